// Stand-in for the Unity engine (UnityEngine.dll): the object model the game's scripts use.
// No rendering, physics or audio; the frame loop and scene loading are in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        private string _name;
        internal bool _destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a._destroyed, bNull = (object)b == null || b._destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && _destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type)
        {
            return Engine._objects.Where(o => o.activeInHierarchy).SelectMany(o => o._components).FirstOrDefault(type.IsInstanceOfType);
        }
        /// <summary>
        /// Takes a component's whole GameObject down at once, unlike Unity, which removes only the
        /// given component and finishes destruction at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj) { Engine.Destroy(obj as GameObject ?? ((Component)obj).gameObject); }
        public static void DontDestroyOnLoad(Object obj) { (obj as GameObject ?? ((Component)obj).gameObject)._keep = true; }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal bool _active = true, _keep;
        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine._objects.Add(this);
        }

        public bool activeSelf { get { return _active; } }
        public bool activeInHierarchy { get { return _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            _active = value;
            if (was != activeInHierarchy)
                Engine.Activate(this, value);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            _components.Add(component);
            if (component is MonoBehaviour behaviour && !Engine._loading && activeInHierarchy)
                Engine.Wake(behaviour);
            return component;
        }

        public T GetComponent<T>() where T : class { return _components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() where T : class { return _components.OfType<T>().ToArray(); }

        /// <summary>
        /// Matches the plain name only, unlike Unity, which also accepts a slash-separated path
        /// such as Parent/Child.
        /// </summary>
        public static GameObject Find(string name) { return Engine._objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }

        public void SendMessage(string methodName) { Send(methodName, false, null); }
        public void SendMessage(string methodName, object value) { Send(methodName, true, value); }

        // Calls the method on every MonoBehaviour here, private ones too; one returning IEnumerator starts as a coroutine.
        private void Send(string methodName, bool hasValue, object value)
        {
            if (!activeInHierarchy)
                return;
            bool received = false;
            foreach (MonoBehaviour behaviour in _components.OfType<MonoBehaviour>().ToList())
            {
                var method = Engine.Method(behaviour, methodName);
                if (method == null)
                    continue;
                received = true;
                var parameter = method.GetParameters().FirstOrDefault();
                object[] args = parameter == null ? null : new[] { !hasValue || parameter.ParameterType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, parameter.ParameterType) };
                if (Engine.Call(behaviour, method, args) is IEnumerator routine)
                    behaviour.StartCoroutine(routine);
            }
            if (!received)
                Debug.Log("SendMessage " + methodName + " has no receiver on " + name + "!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public GUITexture guiTexture { get { return gameObject.guiTexture; } }
        public Collider collider { get { return gameObject.collider; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool _awoken, _started;

        public void Invoke(string methodName, float time) { Engine._jobs.Add(new Engine.Job { owner = this, method = methodName, due = Time.time + time, rate = -1 }); }
        public bool IsInvoking(string methodName) { return Engine._jobs.Any(j => j.owner == this && j.method == methodName); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine._jobs.Add(new Engine.Job { owner = this, method = methodName, due = Time.time + time, rate = repeatRate }); }

        public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Engine.Call(this, Engine.Method(this, methodName), null)); }
        public void StartCoroutine(string methodName, object value) { StartCoroutine((IEnumerator)Engine.Call(this, Engine.Method(this, methodName), new[] { value })); }
        // Runs to its first yield at once, as in Unity; the frame loop resumes it.
        public void StartCoroutine(IEnumerator routine) { Engine.Step(new Engine.Job { owner = this, routine = routine }, true); }

        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component
    {
        private Transform _parent;
        internal readonly List<Transform> _children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localEulerAngles;

        public Transform parent
        {
            get { return _parent; }
            set { if (_parent != null) _parent._children.Remove(this); _parent = value; if (value != null) value._children.Add(this); }
        }
        public Vector3 position
        {
            // Adds the parent's position only, unlike Unity, which also applies the parent's
            // rotation and scale.
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent == null ? value : value - _parent.position; }
        }
        /// <summary>
        /// Returns the local angles, unlike Unity, where eulerAngles is the world rotation
        /// including the parents'.
        /// </summary>
        public Vector3 eulerAngles { get { return localEulerAngles; } set { localEulerAngles = value; } }

        public void Rotate(Vector3 eulers) { Rotate(eulers.x, eulers.y, eulers.z); }
        public void Rotate(float x, float y, float z)
        {
            Vector3 e = localEulerAngles + new Vector3(x, y, z);
            // Adds the angles per axis and wraps each into 0..360, unlike Unity, which composes
            // rotations as quaternions, so results can differ when turning about more than one
            // axis.
            localEulerAngles = new Vector3((e.x % 360 + 360) % 360, (e.y % 360 + 360) % 360, (e.z % 360 + 360) % 360);
        }
        public void Translate(Vector3 translation) { localPosition = localPosition + translation; }

        public T GetComponentInParent<T>() where T : class
        {
            for (Transform t = this; t != null; t = t.parent)
                if (t.GetComponent<T>() is T found)
                    return found;
            return null;
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Ignores whether the Camera is enabled, unlike Unity, which returns the first enabled
        /// camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return Engine._objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }
    }

    public class GUITexture : Behaviour
    {
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Texture texture;
        public Rect pixelInset;
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public int fontSize;
    }

    public class TextMesh : Component { public string text = ""; }
    public class Collider : Behaviour { }
    public class ParticleSystem : Component { public bool enableEmission = true; }
    public class Texture : Object { }

    public class GUIStyle
    {
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }
    public class GUIStyleState { public Color textColor; }

    public class WaitForSeconds
    {
        internal readonly float _seconds;
        public WaitForSeconds(float seconds) { _seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}
