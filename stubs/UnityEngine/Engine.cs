// Stand-in for the Unity engine (not Unity's code): the frame loop, input, time, scene loading, the
// console and PlayerPrefs. Engine is the host's side: the example and the tests run frames with it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public static class Engine {
        class Pending {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public float due, repeat;
            public int frame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Pending> invokes = new List<Pending>(), coroutines = new List<Pending>();
        static readonly List<(Object obj, float due)> doomed = new List<(Object, float)>();
        static readonly HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();
        static readonly List<(string text, int count)> console = new List<(string, int)>();
        internal static List<string> screen = new List<string>();
        static int frame, levelToLoad = -1;

        /// <summary>What the scene files would hold: the builder of each scene by its build index.</summary>
        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
        public static bool QuitCalled;
        public static IReadOnlyList<GameObject> Objects => objects;
        /// <summary>The calls of the last OnGUI pass, one a line.</summary>
        public static IReadOnlyList<string> Screen => screen;

        /// <summary>The console lines since the last call; a run of the same line is one line with its count.</summary>
        public static List<string> TakeConsole() {
            List<string> lines = console.Select(l => l.count == 1 ? l.text : l.text + " (x" + l.count + ")").ToList();
            console.Clear();
            return lines;
        }

        internal static void Log(string text) {
            if (console.Count > 0 && console[^1].text == text)
                console[^1] = (text, console[^1].count + 1);
            else
                console.Add((text, 1));
        }

        /// <summary>Destroys every object and builds scene n, as a level load does.</summary>
        public static void Load(int level) {
            foreach (GameObject o in objects.ToArray())
                DestroyNow(o);
            invokes.Clear();
            coroutines.Clear();
            doomed.Clear();
            overlaps.Clear();
            Application.loadedLevel = level;
            Time.levelLoaded = Time.time;
            Scenes[level]();
        }

        public static void Tap(float x, float y) {
            Input.touches.Add(new Touch { position = new Vector2(x, UnityEngine.Screen.height - y), began = true });
            Frame();
        }

        public static void Hold(float x, float y, float seconds) {
            var finger = new Vector2(x, UnityEngine.Screen.height - y);
            for (int i = 0; i < Frames(seconds) && !QuitCalled; i++) {
                Input.touches.Add(new Touch { position = finger, began = i == 0 });
                Frame();
            }
        }

        public static void Drag(float dx, float dy) {
            Input.mouseX = dx;
            Input.mouseY = dy;
            Frame();
        }

        public static void Key(KeyCode key) {
            Input.keyDown = key;
            Frame();
        }

        public static void Wait(float seconds) {
            for (int i = 0; i < Frames(seconds) && !QuitCalled; i++)
                Frame();
        }

        static int Frames(float seconds) => Math.Max(1, (int)Math.Round(seconds / Time.deltaTime));

        /// <summary>One frame: Start, Update, LateUpdate, due invokes, coroutines, physics, OnGUI, then
        /// the destruction and level load that were asked for.</summary>
        public static void Frame() {
            frame++;
            // Time moves only here, one fixed step per frame; Unity's time follows the real clock.
            Time.time = frame * Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours())
                if (!b.started && b.isActiveAndEnabled) {
                    b.started = true;
                    Send(b, "Start");
                }
            // Unity runs physics and trigger messages before Update and resumes coroutines that
            // yielded null between Update and LateUpdate; here both come after LateUpdate.
            Each("Update");
            Each("LateUpdate");
            foreach (Pending p in invokes.OrderBy(p => p.due).ToList()) {
                if (p.owner.destroyed)
                    invokes.Remove(p);
                // An invoke cancelled earlier in this pass is no longer listed.
                if (!invokes.Contains(p) || p.due > Time.time || !p.owner.isActiveAndEnabled)
                    continue;
                if (p.repeat < 0)
                    invokes.Remove(p);
                p.due += p.repeat;
                Send(p.owner, p.method);
            }
            foreach (Pending c in coroutines.ToList()) {
                if (c.owner.destroyed)
                    coroutines.Remove(c);
                else if (c.frame < frame && c.due <= Time.time && c.owner.isActiveAndEnabled) {
                    coroutines.Remove(c);
                    Step(c.owner, c.routine);
                }
            }
            Physics();
            screen = new List<string>();
            Each("OnGUI");
            foreach (var d in doomed.ToList())
                if (d.due <= Time.time) {
                    doomed.Remove(d);
                    DestroyNow(d.obj);
                }
            Input.touches.Clear();
            Input.keyDown = null;
            Input.mouseX = Input.mouseY = 0;
            if (levelToLoad >= 0) {
                int level = levelToLoad;
                levelToLoad = -1;
                if (Scenes.ContainsKey(level))
                    Load(level);
                else
                    Log("Level " + level + " couldn't be loaded: it is not in the build settings");
            }
        }

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static void Each(string message) {
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && b.isActiveAndEnabled)
                    Send(b, message);
        }

        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        static void Send(MonoBehaviour b, string name, params object[] args) {
            var key = (b.GetType(), name, args.Length);
            if (!methods.TryGetValue(key, out MethodInfo m))
                methods[key] = m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
            object result = m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
            if (result is IEnumerator routine)
                StartCoroutine(b, routine);
        }

        // Runs the routine up to its first yield at once, as Unity does.
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine) => Step(owner, routine);

        static void Step(MonoBehaviour owner, IEnumerator routine) {
            if (routine.MoveNext())
                coroutines.Add(new Pending { owner = owner, routine = routine, frame = frame,
                    due = Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0) });
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat) =>
            invokes.Add(new Pending { owner = owner, method = method, due = Time.time + time, repeat = repeat });

        internal static void CancelInvoke(MonoBehaviour owner, string method) {
            invokes.RemoveAll(p => p.owner == owner && p.method == method);
        }

        internal static void Destroy(Object obj, float t) {
            if (obj != null)
                doomed.Add((obj, Time.time + t));
        }

        static void DestroyNow(Object obj) {
            if (obj.destroyed)
                return;
            obj.destroyed = true;
            if (obj is Component c)
                c.gameObject.components.Remove(c);
            if (!(obj is GameObject g))
                return;
            foreach (Transform child in g.transform.children.ToList())
                DestroyNow(child.gameObject);
            foreach (Component part in g.components)
                part.destroyed = true;
            g.transform.parent?.children.Remove(g.transform);
            objects.Remove(g);
        }

        // Rigidbodies move by their velocity; a trigger hears of a collider on a rigidbody, or under
        // one, when the two start to overlap.
        static void Physics() {
            foreach (GameObject o in objects.ToList())
                if (o.activeInHierarchy && o.rigidbody != null)
                    o.transform.position = o.transform.position + o.rigidbody.velocity * Time.deltaTime;
            List<Collider> colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToList();
            var now = new HashSet<(Collider, Collider)>();
            foreach (Collider trigger in colliders.Where(c => c.isTrigger))
                foreach (Collider other in colliders.Where(c => c != trigger && OnRigidbody(c.transform))) {
                    // Every collider counts as a sphere of its radius, where Unity tests the real
                    // shapes.
                    if ((trigger.transform.position - other.transform.position).magnitude >= trigger.radius + other.radius)
                        continue;
                    now.Add((trigger, other));
                    if (!overlaps.Contains((trigger, other)))
                        foreach (MonoBehaviour b in trigger.gameObject.components.OfType<MonoBehaviour>().ToList())
                            Send(b, "OnTriggerEnter", other);
                }
            overlaps.Clear();
            overlaps.UnionWith(now);
        }

        static bool OnRigidbody(Transform t) => t != null && (t.gameObject.rigidbody != null || OnRigidbody(t.parent));

        internal static void RequestLoad(int level) { levelToLoad = level; }
    }

    public static class Time {
        public static float time { get; internal set; }
        internal static float levelLoaded;
        public static float timeSinceLevelLoad => time - levelLoaded;
        /// <summary>
        /// Fixed at 1/60 second; Unity's is the length of the last frame.
        /// </summary>
        public static float deltaTime => 1 / 60f;
    }

    public enum KeyCode { Escape }

    public struct Touch {
        public Vector2 position;
        internal bool began;
    }

    public static class Input {
        internal static readonly List<Touch> touches = new List<Touch>();
        internal static KeyCode? keyDown;
        internal static float mouseX, mouseY;

        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetKeyDown(KeyCode key) => keyDown == key;
        /// <summary>
        /// Any other name gives 0, where Unity throws for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Mouse X" ? mouseX : axisName == "Mouse Y" ? mouseY : 0;
    }

    /// <summary>
    /// A fixed 1280 by 720, where Unity reports the real window or display.
    /// </summary>
    public static class Screen {
        public static int width => 1280;
        public static int height => 720;
    }

    public static class Application {
        public static int loadedLevel { get; internal set; }
        // Takes effect at the end of the frame.
        public static void LoadLevel(int index) => Engine.RequestLoad(index);
        /// <summary>
        /// Only logs, where Unity opens the address.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
        public static void Quit() {
            Debug.Log("Application.Quit");
            // Unity's player exits here. This stub only logs and raises QuitCalled, which stops
            // Hold, Wait and the example's input loop after the current frame.
            Engine.QuitCalled = true;
        }
    }

    public static class Debug {
        public static void Log(object message) => Engine.Log(message?.ToString() ?? "Null");
        /// <summary>
        /// Draws nothing; Unity draws the line in the editor's Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public enum AndroidActivityIndicatorStyle { Large }

    public static class Handheld {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
        public static void StartActivityIndicator() { }
    }

    // Strings and ints by key; Save writes them to PlayerPrefs.txt in the working folder, read back at start.
    public static class PlayerPrefs {
        /// <summary>
        /// Unity keeps these values in a store of each platform, not in a text file in the working
        /// folder.
        /// </summary>
        const string File = "PlayerPrefs.txt";
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        static PlayerPrefs() {
            if (System.IO.File.Exists(File))
                foreach (string line in System.IO.File.ReadAllLines(File)) {
                    string[] kv = line.Split('\t');
                    values[kv[0]] = kv[1];
                }
        }

        // An int is kept as "i:" and its digits, a string as "s:" and its text.
        public static string GetString(string key) => values.TryGetValue(key, out string v) && v.StartsWith("s:") ? v.Substring(2) : "";
        public static void SetString(string key, string value) { values[key] = "s:" + value; }
        public static void SetInt(string key, int value) { values[key] = "i:" + value; }
        public static void Save() => System.IO.File.WriteAllLines(File, values.Select(kv => kv.Key + "\t" + kv.Value));
    }
}
