// Stand-in for the Unity engine's player loop: the host that keeps the one scene and the one clock,
// steps frames, keeps prefabs out of the scene, feeds input and records what the game asked of it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Host
    {
        const float frameTime = 1 / 64f;

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Timer> timers = new List<Timer>();
        static int frames;
        static long timerOrder;

        public static readonly List<string> log = new List<string>();
        public static readonly List<string> levelsRequested = new List<string>();
        public static readonly List<string> urlsOpened = new List<string>();
        public static bool quit;
        public static Action<string> sceneLoader;

        /// <summary>
        /// Clears the scene, the clock, the input, the records and the plug-in stand-ins, and seeds
        /// Random with 0.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject gameObject in scene.ToArray())
                Object.Destroy(gameObject);
            timers.Clear();
            frames = 0;
            Time.time = 0;
            Random.generator = new System.Random(0);
            Input.mouseButtonDown = false;
            Input.keyHeld = null;
            Input.mousePosition = Vector3.zero;
            Application.loadedLevelName = "";
            Social.localUser.authenticated = false;
            log.Clear();
            levelsRequested.Clear();
            urlsOpened.Clear();
            quit = false;
            sceneLoader = null;
            AndroidJavaObject.calls.Clear();
            EasyGoogleMobileAds.interstitialManager = new InterstitialManager();
            WRPAndroidVideoPlayerBinding.videosPlayed.Clear();
        }

        /// <summary>
        /// Leaves the objects kept with DontDestroyOnLoad and names the new level.
        /// </summary>
        public static void LoadScene(string levelName)
        {
            scene.Where(g => !g.persistent && g.transform.parent == null).ToList().ForEach(Object.Destroy);
            Application.loadedLevelName = levelName;
        }

        /// <summary>
        /// Takes a GameObject and its children out of the scene, to be copied by Instantiate.
        /// </summary>
        public static GameObject Prefab(GameObject gameObject)
        {
            gameObject.SetInScene(false);
            return gameObject;
        }

        /// <summary>
        /// Runs frames until the clock has moved on by that time; the first frame is at time 0.
        /// </summary>
        public static void Run(float seconds)
        {
            float end = Time.time + seconds;
            do
                Frame();
            while (Time.time < end);
        }

        /// <summary>
        /// One frame: Start where it has not run, FixedUpdate, Update, then the Invokes and waits
        /// that are due.
        /// </summary>
        public static void Frame()
        {
            Time.time = frames++ * frameTime;
            Time.deltaTime = frameTime;
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start", null);
            }
            foreach (string message in new[] { "FixedUpdate", "Update" })
                foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started))
                    Call(behaviour, message, null);
            foreach (Timer timer in timers.Where(t => t.due <= Time.time).OrderBy(t => t.due).ThenBy(t => t.order).ToList())
                if (timers.Remove(timer) && !timer.owner.destroyed)
                    timer.action();
            Input.mouseButtonDown = false;
        }

        /// <summary>
        /// A press as the engine delivers it: OnMouseDown, a tenth of a second of frames, OnMouseUp.
        /// </summary>
        public static void Click(GameObject button)
        {
            button.SendMessage("OnMouseDown");
            Run(0.1f);
            button.SendMessage("OnMouseUp");
        }

        static List<MonoBehaviour> Behaviours() =>
            scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

        internal static void Schedule(Object owner, float delay, string name, Action action) =>
            timers.Add(new Timer { due = Time.time + delay, order = timerOrder++, owner = owner, name = name, action = action });

        /// <summary>
        /// Calls a method of that name, public or not, passing the value when it takes one
        /// parameter; false when there is none.
        /// </summary>
        internal static bool Call(Component component, string methodName, object value)
        {
            if (component.destroyed)
                return false;
            for (Type type = component.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
                if (method == null)
                    continue;
                try
                {
                    method.Invoke(component, method.GetParameters().Length == 1 ? new[] { value } : null);
                }
                catch (TargetInvocationException e)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                return true;
            }
            return false;
        }

        internal class Timer
        {
            public float due;
            public long order;
            public Object owner;
            public string name;
            public Action action;
        }
    }
}
