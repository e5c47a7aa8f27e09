// Stand-in for the Unity engine: the player loop, time and input, driven by the host.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// The host side: runs frames and clears the scene.
    /// </summary>
    public static class Engine
    {
        internal static List<(MonoBehaviour behaviour, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static List<(Object obj, float due)> destroys = new List<(Object, float)>();

        /// <summary>
        /// Empties the scene and sets time, input and the recorded requests back to their start.
        /// </summary>
        public static void Reset()
        {
            GameObject.all.Clear();
            invokes.Clear();
            destroys.Clear();
            Time.time = 0;
            Time.deltaTime = 0;
            Input.held.Clear();
            Input.pressed.Clear();
            Input.mousePosition = new Vector3(0, 0, 0);
            SceneManagement.SceneManager.loadedScene = -1;
            Application.quitRequested = false;
        }

        /// <summary>
        /// Runs frames of dt seconds each. Behaviours on active objects get Awake and Start once, then
        /// FixedUpdate, a physics step, Update; then due Invokes and Destroys run. Objects made during a
        /// frame take part from the next one.
        /// </summary>
        public static void Run(int frames = 1, float dt = 0.02f)
        {
            for (int i = 0; i < frames; i++)
            {
                Time.deltaTime = dt;
                Time.time += dt;
                List<Component> scene = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList();
                List<MonoBehaviour> behaviours = scene.OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
                Each(behaviours.Where(b => b.stage == 0), b => b.stage = 1, "Awake");
                Each(behaviours.Where(b => b.stage == 1), b => b.stage = 2, "Start");
                Each(behaviours, b => { }, "FixedUpdate");
                foreach (Rigidbody2D body in scene.OfType<Rigidbody2D>())
                {
                    body.Step(dt);
                }
                Each(behaviours, b => { }, "Update");
                foreach (var due in invokes.Where(v => v.due <= Time.time).ToList())
                {
                    invokes.Remove(due);
                    if (due.behaviour != null)
                    {
                        due.behaviour.Call(due.method);
                    }
                }
                foreach (var due in destroys.Where(d => d.due <= Time.time).ToList())
                {
                    destroys.Remove(due);
                    if (due.obj != null)
                    {
                        due.obj.DestroyNow();
                    }
                }
                Input.pressed.Clear();
            }
        }

        static void Each(IEnumerable<MonoBehaviour> behaviours, System.Action<MonoBehaviour> before, string method)
        {
            foreach (MonoBehaviour b in behaviours.ToList())
            {
                if (b.isActiveAndEnabled)
                {
                    before(b);
                    b.Call(method);
                }
            }
        }
    }

    /// <summary>
    /// The time of the current frame.
    /// </summary>
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    /// <summary>
    /// Keys named as the engine names them.
    /// </summary>
    public enum KeyCode
    {
        A,
        D,
        S,
        W,
        Alpha1,
        Alpha2,
        Alpha3,
        Alpha4,
        Alpha5,
        Alpha6
    }

    /// <summary>
    /// Keyboard and mouse. The host presses and releases keys by name ("w", "space", "1", and
    /// "mouse 0" for the left button) and sets the mouse position in screen pixels.
    /// </summary>
    public static class Input
    {
        internal static HashSet<string> held = new HashSet<string>();
        internal static HashSet<string> pressed = new HashSet<string>();

        public static Vector3 mousePosition { get; set; }
        public static bool anyKey => held.Count > 0;

        public static void Press(string name)
        {
            held.Add(name);
            pressed.Add(name);
        }

        public static void Release(string name)
        {
            held.Remove(name);
        }

        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKeyDown(string name) => pressed.Contains(name);
        public static bool GetKey(KeyCode key) => GetKey(Name(key));
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(Name(key));
        public static bool GetMouseButton(int button) => GetKey("mouse " + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown("mouse " + button);

        static string Name(KeyCode key) => key >= KeyCode.Alpha1 ? key.ToString().Substring(5) : key.ToString().ToLowerInvariant();
    }

    /// <summary>
    /// Writes log lines to standard output.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    /// <summary>
    /// Records a request to quit, for the host to read.
    /// </summary>
    public static class Application
    {
        public static bool quitRequested;

        public static void Quit()
        {
            quitRequested = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Records the scene that was asked for, for the host to read; -1 when none was.
    /// </summary>
    public static class SceneManager
    {
        public static int loadedScene = -1;

        public static void LoadScene(int sceneBuildIndex)
        {
            loadedScene = sceneBuildIndex;
        }
    }
}
