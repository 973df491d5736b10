// Stand-in for the Unity engine: the small runtime that calls the scripts as Unity does, one frame at a time.
// The start in host/ and the tests register the scenes, feed the input and run the frames through it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Runtime
    {
        const double FrameTime = 0.02, Slack = 1e-6;

        internal class Pending
        {
            public MonoBehaviour target;
            public string method;
            public double due;
            public float period;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> doomed = new HashSet<GameObject>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        internal static double time;
        internal static int? nextLevel;

        internal static double Step => FrameTime * Time.timeScale;

        // Set by Application.Quit; the start stops reading input there.
        public static bool quit { get; internal set; }

        public static void Register(int level, Action build) => scenes[level] = build;

        // Destroys every object that DontDestroyOnLoad did not keep and builds the scene registered under level.
        public static void Load(int level)
        {
            doomed.UnionWith(objects.Where(o => o.transform.parent == null && !o.kept));
            Sweep();
            Application.loadedLevel = level;
            scenes[level]();
            Console.WriteLine("scene " + level);
        }

        // An empty world: every object gone, time 0, timeScale 1, no input held, PlayerPrefs read again.
        public static void Reset()
        {
            doomed.UnionWith(objects);
            Sweep();
            touching.Clear();
            time = 0;
            Time.timeScale = 1;
            nextLevel = null;
            quit = false;
            Input.held = false;
            Axes(0, 0);
            PlayerPrefs.values = null;
        }

        public static void Run(float seconds)
        {
            for (var n = (int)Math.Round(seconds / FrameTime); n > 0 && !quit; n--)
                Frame();
        }

        public static void Press(float x, float y) { Input.pressed = Input.held = true; Point(x, y); }
        public static void Drag(float x, float y) => Point(x, y);
        public static void Release(float x, float y) { Input.held = false; Input.released = true; Point(x, y); }

        static void Point(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Frame();
        }

        public static void Key(KeyCode key)
        {
            Input.keyReleased = key;
            Frame();
        }

        public static void Axes(float horizontal, float vertical)
        {
            Input.horizontal = horizontal;
            Input.vertical = vertical;
        }

        /// <summary>
        /// Each frame runs one FixedUpdate pass and one Update pass together, where Unity runs
        /// FixedUpdate on its own fixed clock. At timeScale 0 the step is 0, so game time stands
        /// still; physics is skipped, but Update still runs.
        /// </summary>
        public static void Frame()
        {
            time += Step;
            foreach (var b in Live<MonoBehaviour>().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start", null);
            }
            if (Time.timeScale > 0)
            {
                foreach (var b in Live<MonoBehaviour>().Where(b => b.started))
                    Call(b, "FixedUpdate", null);
                // Bodies move by their velocity alone, with no gravity or drag, unlike Unity's
                // Rigidbody2D.
                foreach (var body in Live<Rigidbody2D>().Where(r => !r.isKinematic))
                {
                    var p = body.transform.position;
                    body.transform.position = new Vector3(p.x + body.velocity.x * (float)Step, p.y + body.velocity.y * (float)Step, p.z);
                }
                Triggers();
            }
            foreach (var p in invokes.Where(p => p.due <= time + Slack).ToList())
            {
                if (p.period > 0) p.due += p.period; else invokes.Remove(p);
                Send(p.target.gameObject, p.method, null);
            }
            foreach (var b in Live<MonoBehaviour>().Where(b => b.started))
                Call(b, "Update", null);
            foreach (var a in Live<Animator>().Where(a => a.eventFunction != null && !a.fired && time - a.gameObject.born >= a.eventTime - Slack))
            {
                a.fired = true;
                a.gameObject.SendMessage(a.eventFunction);
            }
            Sweep();
            Input.pressed = Input.released = false;
            Input.keyReleased = null;
            if (nextLevel is int level)
            {
                nextLevel = null;
                Load(level);
            }
        }

        internal static List<T> Live<T>() => objects.Where(o => o.Live).SelectMany(o => o.components.OfType<T>()).ToList();

        internal static void Send(GameObject target, string method, object argument)
        {
            if (target.Live)
                foreach (var b in target.components.OfType<MonoBehaviour>().ToList())
                    Call(b, method, argument);
        }

        static void Call(MonoBehaviour behaviour, string method, object argument)
        {
            var m = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { argument }, null);
        }

        // OnTriggerEnter2D to both sides of each pair of boxes that overlap now and did not at the last step.
        static void Triggers()
        {
            var colliders = Live<Collider2D>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (var i = 0; i < colliders.Count; i++)
                for (var j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (!Overlap(a, b)) continue;
                    now.Add((a, b));
                    // No trigger flag is checked here: any overlapping pair fires once one side
                    // has a non-kinematic Rigidbody2D. Unity calls OnTriggerEnter2D only when one
                    // of the colliders is a trigger.
                    if (touching.Contains((a, b)) || !(Moving(a) || Moving(b))) continue;
                    Send(a.gameObject, "OnTriggerEnter2D", b);
                    Send(b.gameObject, "OnTriggerEnter2D", a);
                }
            touching = now;
        }

        static bool Moving(Component c) => c.rigidbody2D != null && !c.rigidbody2D.isKinematic;

        static bool Overlap(Collider2D a, Collider2D b)
        {
            Vector3 p = a.transform.position, q = b.transform.position;
            return Math.Abs(p.x - q.x) < (a.size.x + b.size.x) / 2 && Math.Abs(p.y - q.y) < (a.size.y + b.size.y) / 2;
        }

        static void Sweep()
        {
            doomed.ToList().ForEach(Kill);
            doomed.Clear();
            objects.RemoveAll(o => o.destroyed);
            invokes.RemoveAll(p => p.target.destroyed);
        }

        static void Kill(GameObject o)
        {
            o.destroyed = true;
            o.components.ForEach(c => c.destroyed = true);
            o.transform.Attach(null);
            o.transform.children.ToList().ForEach(c => Kill(c.gameObject));
        }
    }
}
