// Stand-in for the Unity engine (UnityEngine.dll): the frame loop, scene loading and the static services
// the scripts call. Engine is the host's side: it registers scene builders, runs frames and reads the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Job
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public float due, rate;
        }

        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        // What GUI and Gizmos drew in the last frame, a line a call.
        public static readonly List<string> Drawn = new List<string>();
        internal static readonly List<GameObject> _objects = new List<GameObject>();
        internal static readonly List<Job> _jobs = new List<Job>();
        internal static bool _loading;
        internal static string _pendingLevel;
        private static int _frames;

        public static IEnumerable<GameObject> Objects { get { return _objects; } }

        // Frames of 1/30 s: Start before a component's first Update, Update, due Invokes and coroutines, OnGUI.
        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds * 30); n > 0; n--)
            {
                _frames++;
                // Every frame is a fixed 1/30 s here, unlike Unity, whose frame time is measured.
                Time.deltaTime = Time.timeScale / 30f;
                Time.time = _frames / 30f;
                foreach (MonoBehaviour behaviour in Running())
                {
                    if (!behaviour._started)
                    {
                        behaviour._started = true;
                        Call(behaviour, "Start");
                    }
                    if (!behaviour._destroyed)
                        Call(behaviour, "Update");
                }
                foreach (Job job in _jobs.ToList())
                {
                    if (job.due > Time.time + 0.001f || !_jobs.Contains(job))
                        continue;
                    if (job.routine != null)
                        Step(job, false);
                    else
                    {
                        if (job.rate < 0)
                            _jobs.Remove(job);
                        else
                            job.due += job.rate;
                        Call(job.owner, job.method);
                    }
                }
                Drawn.Clear();
                foreach (MonoBehaviour behaviour in Running())
                {
                    Call(behaviour, "OnGUI");
                    Call(behaviour, "OnDrawGizmos");
                }
                if (_pendingLevel != null)
                    Load(_pendingLevel);
            }
        }

        // Destroys every object not given to DontDestroyOnLoad, then builds the scene; Awake and OnEnable of
        // what the builder made run after it returns.
        public static void Load(string name)
        {
            _pendingLevel = null;
            Action build;
            if (name == null || !Scenes.TryGetValue(name, out build))
            {
                Debug.Log("Level '" + name + "' couldn't be loaded");
                return;
            }
            foreach (GameObject old in _objects.Where(o => o.transform.parent == null && !o._keep).ToList())
                Destroy(old);
            Application.loadedLevelName = name;
            int first = _objects.Count;
            _loading = true;
            try { build(); }
            finally { _loading = false; }
            foreach (GameObject made in _objects.Skip(first).Where(o => o.activeInHierarchy).ToList())
                foreach (MonoBehaviour behaviour in made._components.OfType<MonoBehaviour>().ToList())
                    Wake(behaviour);
        }

        private static List<MonoBehaviour> Running()
        {
            return _objects.Where(o => o.activeInHierarchy).SelectMany(o => o._components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
        }

        internal static void Step(Job job, bool first)
        {
            bool more;
            try { more = job.routine.MoveNext(); }
            catch (Exception e) { Debug.Log(e); more = false; }
            if (!more)
            {
                _jobs.Remove(job);
                return;
            }
            WaitForSeconds wait = job.routine.Current as WaitForSeconds;
            job.due = Time.time + (wait == null ? 0 : wait._seconds);
            if (first)
                _jobs.Add(job);
        }

        internal static void Activate(GameObject gameObject, bool on)
        {
            if (_loading)
                return;
            foreach (MonoBehaviour behaviour in gameObject._components.OfType<MonoBehaviour>().ToList())
            {
                if (on)
                    Wake(behaviour);
                else if (behaviour.enabled && behaviour._awoken)
                    Call(behaviour, "OnDisable");
            }
            foreach (Transform child in gameObject.transform._children.ToList())
                if (child.gameObject._active)
                    Activate(child.gameObject, on);
        }

        internal static void Wake(MonoBehaviour behaviour)
        {
            if (!behaviour._awoken)
            {
                behaviour._awoken = true;
                Call(behaviour, "Awake");
            }
            if (behaviour.enabled)
                Call(behaviour, "OnEnable");
        }

        internal static void Destroy(GameObject gameObject)
        {
            if (gameObject.activeInHierarchy)
                Activate(gameObject, false);
            Remove(gameObject);
            _jobs.RemoveAll(j => j.owner._destroyed);
            gameObject.transform.parent = null;
        }

        private static void Remove(GameObject gameObject)
        {
            foreach (Transform child in gameObject.transform._children)
                Remove(child.gameObject);
            gameObject._destroyed = true;
            foreach (Component component in gameObject._components)
                component._destroyed = true;
            _objects.Remove(gameObject);
        }

        internal static MethodInfo Method(MonoBehaviour behaviour, string name)
        {
            return behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        private static void Call(MonoBehaviour behaviour, string name) { Call(behaviour, Method(behaviour, name), null); }

        // As in Unity, an exception in a script is logged and the game goes on.
        internal static object Call(MonoBehaviour behaviour, MethodInfo method, object[] args)
        {
            try { return method == null ? null : method.Invoke(behaviour, args); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException); return null; }
        }

        internal static void Draw(string what) { Drawn.Add(what); }
    }

    public static class Time
    {
        public static float time, deltaTime, timeScale = 1;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280x800, unlike Unity, which reports the actual screen or window size; with
        /// it, ScaleController's scale factors both come out as 1.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 800; } }
    }

    // Clicks come from the host as messages, so no mouse button is ever down here.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool GetMouseButtonDown(int button) { return false; }
    }

    public static class Application
    {
        public static string loadedLevelName;
        // The load happens at the end of the frame.
        public static void LoadLevel(string name) { Engine._pendingLevel = name; }
        /// <summary>
        /// Gives 1 for a registered scene and 0 otherwise, whereas Unity can report fractions while
        /// a streamed level downloads.
        /// </summary>
        public static float GetStreamProgressForLevel(string name) { return name != null && Engine.Scenes.ContainsKey(name) ? 1 : 0; }
    }

    // Kept in PlayerPrefs.txt in the working folder, one key=value a line.
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.txt";
        private static Dictionary<string, string> _values;

        private static Dictionary<string, string> Values
        {
            get
            {
                if (_values == null)
                    _values = File.Exists(FileName) ? File.ReadAllLines(FileName).Where(l => l.Contains('=')).ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1)) : new Dictionary<string, string>();
                return _values;
            }
        }

        public static int GetInt(string key) { int value; int.TryParse(GetString(key), out value); return value; }
        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { string value; return Values.TryGetValue(key, out value) ? value : defaultValue; }
        public static void SetString(string key, string value) { Values[key] = value; Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
        private static void Save() { File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value)); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }
        /// <summary>
        /// Unlike Unity, whose PingPong wraps t with Mathf.Repeat and stays in 0..length, this uses
        /// C#'s sign-keeping %, so negative t differs: t = -1 and length = 2 give -1 here and 1 in
        /// Unity.
        /// </summary>
        public static float PingPong(float t, float length) { return length - Math.Abs(t % (2 * length) - length); }
    }

    public static class GUI
    {
        /// <summary>
        /// A plain field here, which DrawTexture and Label ignore, unlike Unity, where it
        /// transforms all GUI drawing.
        /// </summary>
        public static Matrix4x4 matrix;
        public static void DrawTexture(Rect position, Texture image) { Engine.Draw("GUI texture " + image.name + " " + position); }
        public static void BeginGroup(Rect position) { Engine.Draw("GUI group " + position); }
        /// <summary>
        /// Does nothing, and BeginGroup does not offset later calls, unlike Unity, where positions
        /// inside a group are relative to its rect.
        /// </summary>
        public static void EndGroup() { }
        public static void Label(Rect position, string text, GUIStyle style) { Engine.Draw("GUI label \"" + text + "\" " + position); }
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawSphere(Vector3 center, float radius) { Engine.Draw("Gizmos sphere " + center + " radius " + radius + " " + color); }
        public static void DrawLine(Vector3 from, Vector3 to) { Engine.Draw("Gizmos line " + from + " to " + to + " " + color); }
    }
}
