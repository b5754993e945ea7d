// Stand-in for the Unity player's frame loop: scene objects, Awake/Start/Update/LateUpdate/OnGUI,
// coroutines, Invoke, delayed destroys and scene loads, driven one frame at a time by player/.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public static readonly List<(string name, Action build)> BuildSettings = new List<(string, Action)>();
        public static bool QuitRequested { get; set; }
        public static int frameCount { get; private set; }
        internal static bool Building, MakingAssets;
        internal static int activeScene = -1, pendingScene = -1;

        static List<GameObject> objects = new List<GameObject>();
        static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour mb, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<(Object obj, double at)> destroys = new List<(Object, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static double time => frameCount * (double)Time.deltaTime;

        /// <summary>Builds assets (prefabs) that live outside every scene.</summary>
        public static GameObject Asset(Func<GameObject> make)
        {
            MakingAssets = true;
            try { return make(); } finally { MakingAssets = false; }
        }

        internal static void Register(GameObject go) => objects.Add(go);
        internal static void Register(MonoBehaviour mb) => behaviours.Add(mb);
        internal static IEnumerable<GameObject> SceneObjects() => objects.Where(g => !g.destroyed);
        public static IEnumerable<T> SceneComponents<T>() => SceneObjects().ToList().SelectMany(g => g.components.OfType<T>());

        internal static void Awaken(GameObject go)
        {
            if (Building || go.asset || !go.activeInHierarchy) return;
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToList()) Awake(mb);
            foreach (Transform child in go.transform.children.ToList()) Awaken(child.gameObject);
        }

        internal static void Awake(MonoBehaviour mb)
        {
            if (mb.awoken) return;
            mb.awoken = true;
            Call(mb, "Awake");
        }

        /// <summary>Loads a scene of the build settings at once (the player's start, and pending loads).</summary>
        public static void LoadScene(int index)
        {
            foreach (var go in objects.Where(g => g.transform.parent is null).ToList()) go.DestroyNow();
            objects = new List<GameObject>();
            behaviours = new List<MonoBehaviour>();
            coroutines.Clear(); invokes.Clear(); destroys.Clear();
            Physics.Reset();
            activeScene = index;
            pendingScene = -1;
            Console.WriteLine("scene " + BuildSettings[index].name);
            Building = true;
            try { BuildSettings[index].build(); } finally { Building = false; }
            foreach (var go in objects.ToList()) if (go.transform.parent is null) Awaken(go);
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
            return methods[(type, name)] = m;
        }

        internal static object Call(MonoBehaviour mb, string name, object arg = null)
        {
            var m = Method(mb.GetType(), name);
            if (m == null) return null;
            try { return m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null); }
            catch (TargetInvocationException e) { Console.WriteLine($"{e.InnerException.GetType().Name}: {e.InnerException.Message} ({mb.GetType().Name}.{name})"); return null; }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            try
            {
                if (!co.routine.MoveNext()) { co.done = true; return; }
            }
            catch (Exception e) { Console.WriteLine($"{e.GetType().Name}: {e.Message} ({co.owner.GetType().Name} coroutine)"); co.done = true; return; }
            co.waitingOn = co.routine.Current;
            co.yieldFrame = frameCount;
            if (co.waitingOn is WaitForSeconds w) w.until = time + w.seconds;
        }

        static bool Ready(Coroutine co) => co.yieldFrame != frameCount && co.waitingOn switch
        {
            WaitForSeconds w => time >= w.until - 1e-4,
            Coroutine inner => inner.done,
            _ => true,
        };

        internal static void Invoke(MonoBehaviour mb, string method, float t) => invokes.Add((mb, method, time + t));

        internal static void ScheduleDestroy(Object obj, float t) => destroys.Add((obj, time + t));

        static void RunStarts()
        {
            for (bool more = true; more;)
            {
                var toStart = behaviours.Where(mb => !mb.started && mb.awoken && Runs(mb)).ToList();
                more = toStart.Count > 0;
                foreach (var mb in toStart)
                {
                    mb.started = true;
                    if (Call(mb, "Start") is IEnumerator routine) StartCoroutine(mb, routine);
                }
            }
        }

        static bool Runs(MonoBehaviour mb) => !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;

        /// <summary>One frame: input, Start, Update, animation, LateUpdate, OnGUI, coroutines and Invoke,
        /// physics events, destroys; a scene load asked for during a frame happens at the next one.</summary>
        public static void Frame(Action input = null)
        {
            if (pendingScene >= 0) LoadScene(pendingScene);
            RunStarts();
            try { input?.Invoke(); }
            catch (Exception e) { Console.WriteLine($"{e.GetType().Name}: {e.Message}"); }
            if (Input.GetMouseButtonDown(0)
                && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit))
                foreach (var mb in hit.collider.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(mb, "OnMouseDown");
            RunStarts();
            var running = behaviours.Where(mb => mb.started).ToList();
            foreach (var mb in running) if (Runs(mb)) Call(mb, "Update");
            foreach (var animator in SceneComponents<Animator>()) animator.Tick();
            foreach (var mb in running) if (Runs(mb)) Call(mb, "LateUpdate");
            GUI.BeginPass();
            // OnGUI runs once per frame in this stub. Unity calls it at least once for layout and
            // once for repaint, and again for each input event.
            foreach (var mb in running) if (Runs(mb)) Call(mb, "OnGUI");
            GUI.EndPass();

            // Coroutines resume here after OnGUI. Unity resumes coroutines that yield null or
            // WaitForSeconds after Update and before LateUpdate.
            foreach (var co in coroutines.ToList())
            {
                if (co.done) continue;
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) co.done = true;
                else if (Ready(co)) Step(co);
            }
            coroutines.RemoveAll(co => co.done);
            foreach (var inv in invokes.Where(i => i.at <= time + 1e-4).ToList())
            {
                invokes.Remove(inv);
                if (!inv.mb.destroyed) Call(inv.mb, inv.method);
            }

            // Trigger and collision messages come late in the frame here, after Update and the
            // coroutines. Unity runs its physics step and sends these messages before Update.
            Physics.Step();

            foreach (var d in destroys.Where(d => d.at <= time + 1e-4).ToList())
            {
                destroys.Remove(d);
                d.obj.DestroyNow();
            }
            objects.RemoveAll(g => g.destroyed);
            behaviours.RemoveAll(mb => mb.destroyed);
            frameCount++;
        }
    }
}
