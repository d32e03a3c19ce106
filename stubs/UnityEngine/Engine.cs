// Engine stand-in: the frame loop that the engine would run (messages found by name, coroutines,
// touch, triggers, visibility, recorded GUI, level loads), plus the host's own few calls to reset,
// step frames, feed input and read what was drawn. Not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GuiItem
    {
        public string kind, text;
        public Rect rect;
        public Texture image;
        public Color color;
        public int depth;
    }

    public static class Engine
    {
        internal class Invoke
        {
            public MonoBehaviour owner;
            public string method;
            public double at;
            public float rate;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, double at)> destroyQueue = new List<(Object, double)>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invoke> invokes = new List<Invoke>();
        static readonly List<Behaviour> pendingAwake = new List<Behaviour>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly HashSet<(Component, Component)> touching = new HashSet<(Component, Component)>();
        static readonly HashSet<Renderer> visible = new HashSet<Renderer>();
        internal static double time;
        internal static float deltaTime, timeScale = 1;
        internal static string level = "", levelToLoad;
        static bool loading = true;
        static GameObject pressed;

        /// <summary>Seconds of real time each frame lasts.</summary>
        public static float FrameTime = 0.02f;
        public static int frameCount;
        /// <summary>Scene builders by level name, run when that level loads.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        /// <summary>What Debug.Log received.</summary>
        public static readonly List<string> Logs = new List<string>();
        /// <summary>What the GUI drew in the last frame.</summary>
        public static readonly List<GuiItem> Drawn = new List<GuiItem>();

        /// <summary>Empties the scene and resets time, input and screen; objects made next load as a scene.</summary>
        public static void Reset(string levelName = "")
        {
            objects.Clear(); destroyQueue.Clear(); coroutines.Clear(); invokes.Clear(); pendingAwake.Clear();
            touching.Clear(); visible.Clear(); Scenes.Clear(); Logs.Clear(); Drawn.Clear();
            time = 0; deltaTime = 0; timeScale = 1; frameCount = 0;
            level = levelName; levelToLoad = null; loading = true; pressed = null;
            Input.Clear();
            Screen.width = 800; Screen.height = 480; Screen.fullScreen = false;
            AudioListener.volume = 1;
            Random.Seed(0);
        }

        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++) Frame();
        }

        /// <summary>Runs frames for that many seconds of real time.</summary>
        public static void Run(float seconds) => Step((int)Math.Ceiling(seconds / FrameTime - 1e-3));

        public static void Press(float x, float y) { Input.position = new Vector3(x, y, 0); Input.nextHeld = true; }
        public static void Move(float x, float y) => Input.position = new Vector3(x, y, 0);
        public static void Release() => Input.nextHeld = false;

        public static void Key(KeyCode key, bool held)
        {
            if (held) Input.nextKeys.Add(key); else Input.nextKeys.Remove(key);
        }

        public static void Tilt(Vector3 acceleration) => Input.accel = acceleration;

        public static GameObject Find(string name) => objects.FirstOrDefault(g => g.name == name);

        static void Frame()
        {
            FlushAwake();
            frameCount++;
            // Every frame advances time by exactly FrameTime times timeScale, so time here is
            // simulated, whereas in Unity deltaTime follows the real time the frame took.
            deltaTime = FrameTime * timeScale;
            time += deltaTime;
            Input.BeginFrame();
            Triggers();
            Mouse();
            foreach (var b in Live())
                if (!b.started && Alive(b)) { b.started = true; Send(b, "Start"); }
            ForEach("Update");
            RunCoroutines();
            ForEach("LateUpdate");
            Visibility();
            Drawn.Clear();
            // OnGUI is sent once per frame here, whereas Unity calls it at least twice per frame,
            // for a Layout and a Repaint event, and again for input events.
            foreach (var b in Live())
                if (Alive(b)) { GUI.Begin(); Send(b, "OnGUI"); }
            EndOfFrame();
        }

        static List<MonoBehaviour> Live() =>
            objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(Alive).ToList();

        static bool Alive(Behaviour b) => b && b.awoken && b.enabled && b.gameObject.activeInHierarchy;

        static void ForEach(string message)
        {
            foreach (var b in Live())
                if (Alive(b)) Send(b, message);
        }

        static void SendAll(GameObject g, string message, params object[] args)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                if (Alive(b)) Send(b, message, args);
        }

        internal static MethodInfo Method(Type type, string name, int count)
        {
            if (methods.TryGetValue((type, name, count), out var found)) return found;
            MethodInfo m = null;
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == count);
            return methods[(type, name, count)] = m;
        }

        /// <summary>Calls a message by name; an exception is logged and the loop goes on.</summary>
        internal static void Send(Behaviour b, string message, params object[] args)
        {
            var m = Method(b.GetType(), message, args.Length);
            if (m == null) return;
            try
            {
                if (m.Invoke(b, args) is IEnumerator e && b is MonoBehaviour mb) StartCoroutine(mb, e);
            }
            catch (TargetInvocationException ex)
            {
                Debug.LogException(ex.InnerException);
            }
        }

        internal static void Awaken(Behaviour b)
        {
            if (loading)
            {
                if (!pendingAwake.Contains(b)) pendingAwake.Add(b);
                return;
            }
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b && b.enabled && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
        }

        static void FlushAwake()
        {
            loading = false;
            var pending = pendingAwake.ToList();
            pendingAwake.Clear();
            foreach (var b in pending)
                if (b && !b.awoken && b.gameObject.activeInHierarchy) Awaken(b);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                c.done = true;
                return c;
            }
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            c.stepFrame = frameCount;
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception ex) { Debug.LogException(ex); more = false; }
            if (!more || c.done)
            {
                c.done = true;
                coroutines.Remove(c);
                return;
            }
            object y = c.routine.Current;
            c.waitFor = y as Coroutine;
            c.resumeAt = y is WaitForSeconds w ? time + w.seconds : 0;
        }

        internal static void StopCoroutines(Behaviour b, string methodName = null)
        {
            foreach (var c in coroutines.Where(c => c.owner == (object)b && (methodName == null || c.methodName == methodName)).ToList())
            {
                c.done = true;
                coroutines.Remove(c);
            }
        }

        static void RunCoroutines()
        {
            foreach (var c in coroutines.ToList())
            {
                if (c.done || c.stepFrame == frameCount) continue;
                if (c.waitFor != null && !c.waitFor.done) continue;
                if (time + 1e-5 < c.resumeAt) continue;
                Advance(c);
            }
            foreach (var i in invokes.ToList())
                if (time + 1e-5 >= i.at && Alive(i.owner))
                {
                    i.at += i.rate;
                    Send(i.owner, i.method);
                }
        }

        static void Mouse()
        {
            if (Input.GetMouseButtonDown(0))
            {
                pressed = Pick();
                if (pressed) SendAll(pressed, "OnMouseDown");
            }
            else if (Input.GetMouseButton(0) && pressed) SendAll(pressed, "OnMouseDrag");
            if (Input.GetMouseButtonUp(0))
            {
                if (pressed) SendAll(pressed, "OnMouseUp");
                pressed = null;
            }
        }

        static IEnumerable<Component> Colliders() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components)
                .Where(c => c is Collider2D k2 && k2.enabled || c is Collider k3 && k3.enabled);

        static Rect Box(Component c)
        {
            // The box used for picking and triggers is the collider's size times the object's
            // scale, centred on its position, with rotation and any collider offset ignored; Unity
            // tests the real collider shape.
            Vector2 size = c is BoxCollider2D b2 ? b2.size : c is BoxCollider b3 ? (Vector2)b3.size : Vector2.zero;
            Vector3 s = c.transform.lossyScale, p = c.transform.position;
            float w = size.x * Math.Abs(s.x), h = size.y * Math.Abs(s.y);
            return new Rect(p.x - w / 2, p.y - h / 2, w, h);
        }

        static GameObject Pick()
        {
            Camera cam = Camera.main;
            if (!cam) return null;
            Vector3 p = cam.ScreenToWorldPoint(Input.mousePosition);
            return Colliders().Where(c => Box(c).Contains(p)).OrderBy(c => c.transform.position.z)
                .Select(c => c.gameObject).FirstOrDefault();
        }

        static void Triggers()
        {
            var all = Colliders().ToList();
            var now = new HashSet<(Component, Component)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Component a = all[i], b = all[j];
                    bool is2D = a is Collider2D;
                    if (is2D != b is Collider2D || a.gameObject == b.gameObject) continue;
                    // A pair counts when either side is a trigger and the boxes overlap, and no
                    // Rigidbody is needed here, whereas Unity raises trigger messages only when
                    // one of the pair has a Rigidbody or Rigidbody2D.
                    bool trigger = is2D ? ((Collider2D)a).isTrigger || ((Collider2D)b).isTrigger
                        : ((Collider)a).isTrigger || ((Collider)b).isTrigger;
                    if (trigger && Box(a).Overlaps(Box(b))) now.Add((a, b));
                }
            foreach (var pair in now)
                TriggerMessage(pair, touching.Contains(pair) ? "Stay" : "Enter");
            foreach (var pair in touching.Where(p => !now.Contains(p) && p.Item1 && p.Item2).ToList())
                TriggerMessage(pair, "Exit");
            touching.Clear();
            touching.UnionWith(now);
        }

        static void TriggerMessage((Component a, Component b) pair, string kind)
        {
            string message = "OnTrigger" + kind + (pair.a is Collider2D ? "2D" : "");
            SendAll(pair.a.gameObject, message, pair.b);
            SendAll(pair.b.gameObject, message, pair.a);
        }

        static void Visibility()
        {
            Camera cam = Camera.main;
            // Visibility is judged only against Camera.main, using a box the size of the object's
            // scale rather than the renderer's bounds, whereas Unity tests the real bounds against
            // every camera, the editor's scene view included.
            foreach (var r in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Renderer>()).ToList())
            {
                Vector3 p = r.transform.position, s = r.transform.lossyScale;
                bool inView = cam && r.enabled && cam.View().Overlaps(
                    new Rect(p.x - Math.Abs(s.x) / 2, p.y - Math.Abs(s.y) / 2, Math.Abs(s.x), Math.Abs(s.y)));
                if (inView == visible.Contains(r)) continue;
                if (inView) visible.Add(r); else visible.Remove(r);
                SendAll(r.gameObject, inView ? "OnBecameVisible" : "OnBecameInvisible");
            }
        }

        internal static void Record(string kind, Rect rect, string text, Texture image)
        {
            Drawn.Add(new GuiItem { kind = kind, rect = GUI.Transform(rect), text = text, image = image, color = GUI.color, depth = GUI.depth });
        }

        static void EndOfFrame()
        {
            foreach (var d in destroyQueue.ToList())
                if (time + 1e-5 >= d.at)
                {
                    destroyQueue.Remove(d);
                    DestroyNow(d.obj);
                }
            if (levelToLoad == null) return;
            string name = levelToLoad;
            levelToLoad = null;
            foreach (var g in objects.Where(g => g.transform.parent == null && !g.keep).ToList()) DestroyNow(g);
            level = name;
            loading = true;
            if (Scenes.TryGetValue(name, out var build)) build();
        }

        static void DestroyNow(Object o)
        {
            if (!o) return;
            if (o is GameObject g)
            {
                var all = new List<GameObject>();
                g.transform.Collect(all);
                foreach (var x in all)
                    if (x.activeInHierarchy) x.Activated(false);
                g.transform.SetParentLocal(null);
                foreach (var x in all)
                {
                    x.destroyed = true;
                    foreach (var c in x.components) c.destroyed = true;
                    objects.Remove(x);
                }
                return;
            }
            var comp = (Component)o;
            if (comp is Behaviour b)
            {
                // A destroyed component gets OnDisable but no OnDestroy here, whereas Unity also
                // sends OnDestroy.
                if (Alive(b)) Send(b, "OnDisable");
                StopCoroutines(b);
            }
            comp.gameObject.components.Remove(comp);
            comp.destroyed = true;
        }
    }
}
