// Stand-in for the Unity engine's player loop, not Unity's API: the start program and the tests register scenes built
// in code and run frames of 1/60 s times Time.timeScale. Exceptions in scripts are logged and the frame goes on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string scene;
        public static int errors;

        internal static double time;
        internal static bool loading;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, double at)> doomed = new List<(Object, double)>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // Not part of the scene: it is never found and never runs, only copied by Instantiate.
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name) { inScene = false };
            objects.Remove(prefab);
            return prefab;
        }

        public static void Load(string name)
        {
            if (!scenes.TryGetValue(name, out var build)) throw new ArgumentException("Scene '" + name + "' is not registered");
            // Objects of the old scene are only marked destroyed, so no OnDisable or OnDestroy
            // runs. Unity sends both when a scene is unloaded.
            foreach (var o in objects) Kill(o);
            objects.Clear();
            doomed.Clear();
            loads.Clear();
            scene = name;
            loading = true;
            build();
            loading = false;
            foreach (var o in Live().ToList()) Enable(o);
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds * 60); i > 0; i--) Frame();
        }

        public static void Frame()
        {
            Time.deltaTime = Time.timeScale / 60f;
            time += Time.deltaTime;
            var live = Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in live.Where(b => !b.started && b.isActiveAndEnabled))
            {
                b.started = true;
                Call(b, "Start");
            }
            Physics();
            foreach (var b in live.Where(b => b.started && b.isActiveAndEnabled)) Call(b, "Update");
            foreach (var b in live.Where(b => b.gameObject.activeInHierarchy))
                foreach (var r in b.routines.ToList())
                    if (b.routines.Contains(r) && r.frame < Time.frameCount && r.wakeAt <= time) b.Step(r);
            foreach (var b in live.Where(b => b.started && b.isActiveAndEnabled)) Call(b, "LateUpdate");
            foreach (var d in doomed.Where(d => d.at <= time).ToList())
            {
                doomed.Remove(d);
                if (d.obj is GameObject o && objects.Remove(o)) Kill(o);
            }
            // A scene load's progress rises to 0.9 and holds there until its activation is allowed.
            foreach (var op in loads.ToList())
                if (op.progress < 0.9f) op.progress = Math.Min(0.9f, op.progress + 0.3f);
                else if (op.allowSceneActivation)
                {
                    SceneManager.LoadScene(op.scene);
                    op.isDone = true;
                }
            Time.frameCount++;
        }

        // Calls the method of that name on each of the object's behaviours; false when none has it.
        public static bool Send(GameObject o, string method, object arg = null)
        {
            bool found = false;
            foreach (var b in o.components.OfType<MonoBehaviour>().ToList()) found |= Call(b, method, arg);
            return found;
        }

        internal static IEnumerable<GameObject> Live() => objects.Where(o => o.active);

        internal static void Enable(GameObject o)
        {
            foreach (var b in o.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList()) Call(b, "OnEnable");
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out var m))
                methods[(type, name)] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m;
        }

        internal static void Error(Exception e)
        {
            errors++;
            Console.Error.WriteLine(e);
        }

        static bool Call(MonoBehaviour b, string name, object arg = null)
        {
            var m = Method(b.GetType(), name);
            if (m == null) return false;
            try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Error(e.InnerException); }
            return true;
        }

        static void Kill(GameObject o)
        {
            o.inScene = false;
            o.destroyed = true;
            foreach (var c in o.components) c.destroyed = true;
        }

        // Triggers: each collider whose object handles them is tested against the rest; a pair that begins to
        // overlap gets OnTriggerEnter on both sides, and OnTriggerStay every frame while it overlaps.
        static void Physics()
        {
            // Velocity moves a body once per frame, before Update. Unity moves bodies in fixed
            // physics steps instead.
            foreach (var body in Object.FindObjectsOfType<Rigidbody>()) body.position += body.velocity * Time.deltaTime;
            // Any two enabled colliders whose unrotated boxes overlap trigger each other here.
            // Unity needs one of them to be a trigger and one to have a Rigidbody.
            var colliders = Live().SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider, Collider)>();
            foreach (var a in colliders.Where(c => Handles(c.gameObject)))
                foreach (var b in colliders)
                {
                    var pair = a.id < b.id ? (a, b) : (b, a);
                    if (a.gameObject == b.gameObject || !Overlap(a, b) || !now.Add(pair)) continue;
                    bool enter = !touching.Contains(pair);
                    foreach (var (self, other) in new[] { (a, b), (b, a) })
                    {
                        if (!self.enabled || !self.gameObject.activeInHierarchy) continue;
                        if (enter) Send(self.gameObject, "OnTriggerEnter", other);
                        Send(self.gameObject, "OnTriggerStay", other);
                    }
                }
            touching = now;
        }

        static bool Handles(GameObject o) =>
            o.components.OfType<MonoBehaviour>().Any(b => Method(b.GetType(), "OnTriggerEnter") != null || Method(b.GetType(), "OnTriggerStay") != null);

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position, ea = Extent(a), eb = Extent(b);
            return Math.Abs(pa.x - pb.x) <= ea.x + eb.x && Math.Abs(pa.y - pb.y) <= ea.y + eb.y && Math.Abs(pa.z - pb.z) <= ea.z + eb.z;
        }

        static Vector3 Extent(Collider c)
        {
            Vector3 size = c.Size, scale = c.transform.localScale;
            return new Vector3(Math.Abs(size.x * scale.x) / 2, Math.Abs(size.y * scale.y) / 2, Math.Abs(size.z * scale.z) / 2);
        }
    }
}
