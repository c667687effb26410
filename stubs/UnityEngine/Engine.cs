// Stand-in for the Unity engine (UnityEngine), which can't be had here: the frame loop, scene
// loading and the runtime services that the game's scripts call. Engine is the host's side: it
// registers the levels' builders and runs frames; the game's scripts never call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public double until;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<(Object obj, double at)> destroyQueue = new List<(Object, double)>();
        static readonly Dictionary<int, (string name, Action build)> levels = new Dictionary<int, (string, Action)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static bool building;
        static bool inFrame;
        static int pendingLevel = -1;
        internal static int frame;
        internal static double time;

        /// <summary>
        /// Registers the builder of a level: it makes the scene's objects with new GameObject and
        /// AddComponent and sets their fields as the Inspector would.
        /// </summary>
        public static void AddLevel(int index, string name, Action build)
        {
            levels[index] = (name, build);
        }

        /// <summary>
        /// Runs one frame of 0.02 s: Start, FixedUpdate, triggers, Update, coroutines, LateUpdate,
        /// then the objects due for Destroy go.
        /// </summary>
        public static void Frame()
        {
            inFrame = true;
            frame++;
            time = frame * 0.02;
            Input.Sample();
            WakeAll();
            foreach (MonoBehaviour behaviour in Live().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            Call("FixedUpdate");
            Physics2D.Step();
            Call("Update");
            foreach (Routine routine in routines.ToList().Where(r => routines.Contains(r) && r.frame < frame && time >= r.until - 1e-6))
            {
                Step(routine);
            }
            Call("LateUpdate");
            foreach (var due in destroyQueue.Where(d => d.at <= time + 1e-6).ToList())
            {
                destroyQueue.Remove(due);
                Kill(due.obj);
            }
            inFrame = false;
            if (pendingLevel >= 0)
            {
                int level = pendingLevel;
                pendingLevel = -1;
                Load(level);
            }
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Time.fixedDeltaTime); i++)
            {
                Frame();
            }
        }

        /// <summary>
        /// A fresh start: every object goes, kept ones too, with the saved prefs.
        /// </summary>
        public static void Reset()
        {
            objects.ToList().ForEach(Kill);
            routines.Clear();
            destroyQueue.Clear();
            PlayerPrefs.DeleteAll();
            Physics2D.Step();
        }

        internal static void LoadLevel(int index)
        {
            if (inFrame)
            {
                pendingLevel = index;
            }
            else
            {
                Load(index);
            }
        }

        internal static void LoadLevel(string name)
        {
            LoadLevel(levels.First(l => l.Value.name == name).Key);
        }

        static void Load(int index)
        {
            objects.Where(go => go.transform.parent == null && !go.kept).ToList().ForEach(Kill);
            Application.loadedLevel = index;
            building = true;
            levels[index].build();
            building = false;
            WakeAll();
        }

        internal static IEnumerable<GameObject> Active()
        {
            return objects.Where(go => go.activeInHierarchy);
        }

        /// <summary>
        /// The behaviours of this moment, each asked again as its turn comes whether it is still
        /// enabled and active, since the calls before it may have changed that.
        /// </summary>
        static IEnumerable<MonoBehaviour> Live()
        {
            return Active().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList().Where(b => b.enabled && b.gameObject.activeInHierarchy);
        }

        static void Call(string message)
        {
            foreach (MonoBehaviour behaviour in Live().Where(b => b.started))
            {
                Send(behaviour, message);
            }
        }

        static void WakeAll()
        {
            foreach (Behaviour behaviour in Active().ToList().SelectMany(go => go.components.OfType<Behaviour>().ToList()).Where(b => !b.awoken))
            {
                Enable(behaviour);
            }
        }

        internal static void Wake(GameObject root)
        {
            if (!root.activeInHierarchy)
            {
                return;
            }
            foreach (Behaviour behaviour in root.components.OfType<Behaviour>().ToList())
            {
                Enable(behaviour);
            }
            foreach (Transform child in root.transform.children.ToList())
            {
                Wake(child.gameObject);
            }
        }

        /// <summary>
        /// Awake once, then OnEnable each time the behaviour comes to life again.
        /// </summary>
        internal static void Enable(Behaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            if (behaviour.enabled && !behaviour.live && behaviour.gameObject.activeInHierarchy)
            {
                behaviour.live = true;
                Send(behaviour, "OnEnable");
            }
        }

        internal static void Sleep(GameObject root)
        {
            root.components.OfType<Behaviour>().ToList().ForEach(b => b.live = false);
            root.transform.children.ForEach(child => Sleep(child.gameObject));
        }

        /// <summary>
        /// Calls a message such as Update on a behaviour, private ones too. What it throws is
        /// logged and the frame goes on, as the engine does.
        /// </summary>
        internal static void Send(Component target, string message, object argument = null)
        {
            MethodInfo method = Method(target.GetType(), message, argument == null ? 0 : 1);
            try
            {
                method?.Invoke(target, argument == null ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        internal static MethodInfo Method(Type type, string name, int parameters)
        {
            if (!methods.TryGetValue((type, name, parameters), out MethodInfo method))
            {
                for (Type t = type; method == null && t != null; t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
                }
                methods[(type, name, parameters)] = method;
            }
            return method;
        }

        internal static void Step(Routine routine)
        {
            bool more;
            try
            {
                more = routine.body.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more)
            {
                routines.Remove(routine);
                return;
            }
            routine.frame = frame;
            routine.until = routine.body.Current is WaitForSeconds wait ? time + wait.seconds : 0;
        }

        static void Kill(Object obj)
        {
            if (obj is null || obj.destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                go.transform.children.ToList().ForEach(child => Kill(child.gameObject));
                go.transform.parent?.children.Remove(go.transform);
                go.components.ForEach(c => c.destroyed = true);
                objects.Remove(go);
            }
            else
            {
                ((Component)obj).gameObject.components.Remove((Component)obj);
            }
            obj.destroyed = true;
            routines.RemoveAll(r => r.owner.destroyed);
        }
    }

    public static class Time
    {
        public static float deltaTime => 0.02f;
        public static float fixedDeltaTime => 0.02f;
        public static float time => (float)Engine.time;
    }

    public enum KeyCode
    {
        Space = 32,
    }

    /// <summary>
    /// The host sets where the mouse is, whether button 0 is held and which keys are held; the
    /// Down and Up answers hold for the frame that sees the change.
    /// </summary>
    public static class Input
    {
        public static Vector3 mousePosition { get; set; }
        public static bool mouseHeld;
        public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        static bool wasHeld;
        static bool down;
        static bool up;
        static HashSet<KeyCode> keysBefore = new HashSet<KeyCode>();
        static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        internal static void Sample()
        {
            down = mouseHeld && !wasHeld;
            up = !mouseHeld && wasHeld;
            wasHeld = mouseHeld;
            keysDown = new HashSet<KeyCode>(keysHeld.Except(keysBefore));
            keysBefore = new HashSet<KeyCode>(keysHeld);
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && mouseHeld;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && down;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && up;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }
    }

    public enum SystemLanguage
    {
        English = 10,
        Russian = 30,
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2,
    }

    public static class Application
    {
        public static SystemLanguage systemLanguage = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ru" ? SystemLanguage.Russian : SystemLanguage.English;
        public static NetworkReachability internetReachability = NetworkReachability.NotReachable;

        public static int loadedLevel { get; internal set; }

        /// <summary>
        /// Ends the scene (all but what DontDestroyOnLoad keeps) and builds the level; called in a
        /// frame, this happens as the frame ends.
        /// </summary>
        public static void LoadLevel(int index)
        {
            Engine.LoadLevel(index);
        }

        public static void LoadLevel(string name)
        {
            Engine.LoadLevel(name);
        }
    }

    /// <summary>
    /// Saved values, kept in memory for the process.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object value) && value is int i ? i : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            return values.TryGetValue(key, out object value) && value is float f ? f : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return values.TryGetValue(key, out object value) && value is string s ? s : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            Console.WriteLine(exception);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// Max is exclusive, and min comes back when max is not above it.
        /// </summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : random.Next(min, max);
        }

        public static int RandomRange(int min, int max)
        {
            return Range(min, max);
        }
    }
}
