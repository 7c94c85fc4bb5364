// Stand-in for the Unity player, not part of Unity's API: the example and the tests register the
// scenes with it, run frames, press keys and touch triggers through it, and it calls the scripts'
// messages (Awake, Start, Update, OnTriggerEnter/Exit, Invoke) the way the player does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        public const float FrameLength = 0.02f;
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static IDictionary<string, object> Prefs => PlayerPrefs.values;
        public static bool HasQuit { get; internal set; }

        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<Invocation> invocations = new List<Invocation>();
        static int? pendingLoad;

        class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float due, rate;
        }

        // A fresh player: no scenes, no objects, empty PlayerPrefs, normal time.
        public static void Reset()
        {
            Objects.Clear();
            scenes.Clear();
            invocations.Clear();
            PlayerPrefs.values.Clear();
            keysPressed.Clear();
            keysDown.Clear();
            Time.timeScale = 1;
            Time.time = 0;
            pendingLoad = null;
            HasQuit = false;
        }

        // Scenes are numbered in the order they are added, as in the build settings.
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        public static void Load(string name)
        {
            Application.LoadLevel(name);
            ApplyLoad();
        }

        public static void Press(KeyCode key) => keysPressed.Add(key);

        public static void Touch(GameObject trigger, GameObject other, bool enter)
        {
            foreach (MonoBehaviour b in trigger.components.OfType<MonoBehaviour>().ToList())
                Send(b, enter ? "OnTriggerEnter" : "OnTriggerExit", other.GetComponent<Collider>());
        }

        public static void Frame()
        {
            keysDown = keysPressed;
            keysPressed = new HashSet<KeyCode>();
            Time.deltaTime = FrameLength * Time.timeScale;
            Time.time += Time.deltaTime;
            Awaken();
            foreach (MonoBehaviour b in Scripts())
                if (!b.started && Runs(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            foreach (MonoBehaviour b in Scripts())
                if (b.started && Runs(b)) Send(b, "Update");
            foreach (Invocation i in invocations.ToList())
            {
                if (i.target.destroyed) invocations.Remove(i);
                else if (i.due <= Time.time)
                {
                    if (i.rate > 0) i.due += i.rate;
                    else invocations.Remove(i);
                    Send(i.target, i.method);
                }
            }
            Objects.RemoveAll(g => g.destroyed);
            ApplyLoad();
        }

        internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);

        internal static void RequestLoad(int index, object name)
        {
            if (index < 0 || index >= scenes.Count) Debug.Log("Scene '" + name + "' couldn't be loaded: it is not in the build");
            else pendingLoad = index;
        }

        internal static void Schedule(MonoBehaviour target, string method, float delay, float rate) =>
            invocations.Add(new Invocation { target = target, method = method, due = Time.time + delay, rate = rate });

        static void ApplyLoad()
        {
            if (pendingLoad == null) return;
            int index = pendingLoad.Value;
            pendingLoad = null;
            foreach (GameObject g in Objects.ToList()) Object.Destroy(g);
            Objects.Clear();
            invocations.Clear();
            Application.loadedLevel = index;
            Application.loadedLevelName = scenes[index].name;
            scenes[index].build();
            Awaken();
        }

        static void Awaken()
        {
            foreach (MonoBehaviour b in Scripts())
                if (!b.awoken && b.gameObject.activeInHierarchy)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
        }

        public static List<MonoBehaviour> Scripts() => Objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        static bool Runs(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        // Calls a script's method by name, as a message or a button's On Click does; false when it
        // has none. As in Unity, an exception it throws is printed and the frame goes on.
        public static bool Send(MonoBehaviour b, string method, params object[] args)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                m?.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
            return m != null;
        }
    }
}
