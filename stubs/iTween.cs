// Stand-in for the iTween animation plug-in: moves an object's x (MoveTo, MoveFrom) or fades its GUITexture's
// alpha (FadeFrom) linearly over "time" seconds after "delay"; ease types and other keys are ignored.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }

    private bool _fade, _local, _begun;
    private float _from, _to, _time, _delay, _elapsed;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, false, false); }
    public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, false, true); }
    public static void FadeFrom(GameObject target, Hashtable args) { Launch(target, args, true, true); }

    private static float Number(Hashtable args, string key, float fallback)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
    }

    // One tween an object: a new one replaces the running one, unless it repeats it.
    private static void Launch(GameObject target, Hashtable args, bool fade, bool from)
    {
        float value = Number(args, fade ? "a" : "x", 0);
        // Reuses one component per object, whereas iTween itself adds a component for each tween,
        // so several can run at once there.
        iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
        if (!from && tween.enabled && tween._fade == fade && tween._to == value)
            return;
        tween._fade = fade;
        // Reads a "local" key, where iTween itself takes "islocal" for local space.
        tween._local = args.ContainsKey("local") && (bool)args["local"];
        tween._time = Number(args, "time", 1);
        tween._delay = Number(args, "delay", 0);
        tween._elapsed = 0;
        tween._begun = from;
        tween.enabled = true;
        tween._to = from ? tween.Value : value;
        if (from)
            tween.Value = tween._from = value;
    }

    private float Value
    {
        get { return _fade ? guiTexture.color.a : _local ? transform.localPosition.x : transform.position.x; }
        set
        {
            if (_fade)
            {
                Color color = guiTexture.color;
                color.a = value;
                guiTexture.color = color;
            }
            else if (_local)
                transform.localPosition.x = value;
            else
            {
                Vector3 position = transform.position;
                position.x = value;
                transform.position = position;
            }
        }
    }

    void Update()
    {
        _elapsed += Time.deltaTime;
        if (_elapsed < _delay)
            return;
        if (!_begun)
        {
            _from = Value;
            _begun = true;
        }
        Value = Mathf.Lerp(_from, _to, _time > 0 ? (_elapsed - _delay) / _time : 1);
        if (_elapsed - _delay >= _time)
            enabled = false;
    }
}
