// Stand-in for the Unity engine's player loop (not a rebuild). The host registers scenes as code
// that builds their objects, then drives frames of a fixed length; this class sends the scripts
// their messages, runs coroutines and invokes on scaled time, keeps trigger contacts and loads
// scenes at the end of a frame. An exception thrown by a script is printed and the frame goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Each frame here advances a fixed 0.02 seconds, scaled by timeScale, so a one-second wait
        /// always takes 50 frames; in Unity the length of a frame varies from frame to frame.
        /// </summary>
        public const double FrameLength = 0.02;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly Dictionary<string, int> aliases = new Dictionary<string, int>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, double at, float repeat)> invokes = new List<(MonoBehaviour, string, double, float)>();
        static readonly List<Contact> contacts = new List<Contact>();
        internal static string sceneName, pendingLoad;
        internal static int sceneIndex, frame;
        internal static AsyncOperation pendingAsync;
        static bool building;

        class Contact { public GameObject trigger; public Collider other; public bool touching; }

        /// <summary>Forgets every scene, object, preference and stand-in state, as a new start of the program.</summary>
        public static void Reset()
        {
            roots.Clear(); scenes.Clear(); aliases.Clear(); routines.Clear(); invokes.Clear(); contacts.Clear();
            PlayerPrefs.DeleteAll(); Input.down.Clear(); SystemInfo.Reset();
            Time.now = 0; Time.timeScale = 1; frame = 0;
            sceneName = pendingLoad = null; pendingAsync = null;
            AdsUtility.removed = false; GSSInAppPurchases.AnswerPaid = false;
        }

        /// <summary>Registers a scene in build order; the aliases load the same scene under another name.</summary>
        public static void AddScene(string name, Action build, params string[] otherNames)
        {
            foreach (var other in otherNames) aliases[other] = scenes.Count;
            scenes.Add((name, build));
        }

        internal static string SceneName(int index) => index >= 0 && index < scenes.Count ? scenes[index].name : "#" + index;

        /// <summary>An object that stays out of the scene until Instantiate copies it.</summary>
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name) { prefab = true };
            roots.Remove(prefab);
            return prefab;
        }

        public static IEnumerable<GameObject> Roots => roots.ToList();
        public static IEnumerable<KeyValuePair<string, int>> Prefs => PlayerPrefs.values.ToList();

        /// <summary>Every object of the loaded scene, parents before children, in creation order.</summary>
        public static IEnumerable<GameObject> Objects() => roots.ToList().SelectMany(Tree);

        static IEnumerable<GameObject> Tree(GameObject root) =>
            new[] { root }.Concat(root.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));

        /// <summary>The scripts on an object and on its active children, depth first.</summary>
        static List<MonoBehaviour> Scripts(GameObject root, List<MonoBehaviour> into = null)
        {
            into = into ?? new List<MonoBehaviour>();
            foreach (var component in root.components) if (component is MonoBehaviour script) into.Add(script);
            foreach (var child in root.transform.children) if (child.gameObject.active) Scripts(child.gameObject, into);
            return into;
        }

        static List<MonoBehaviour> ActiveScripts() => roots.ToList().Where(r => r.active).SelectMany(r => Scripts(r)).ToList();

        /// <summary>Unloads the scene and builds the named one; its Awake calls come after all of it is built.</summary>
        public static void Load(string name)
        {
            int index = aliases.TryGetValue(name, out int alias) ? alias : scenes.FindIndex(s => s.name == name);
            if (index < 0) { Console.WriteLine("[scene] no scene named " + name); return; }
            foreach (var script in ActiveScripts())
                if (script.awoken && script.enabled) Send(script, "OnDisable");
            // The unloaded scene's scripts get only OnDisable here; Unity also sends OnDestroy to
            // each of them, and no script receives that message in this stub.
            roots.Clear(); routines.Clear(); invokes.Clear(); contacts.Clear(); pendingAsync = null;
            sceneName = name; sceneIndex = index;
            building = true;
            try { scenes[index].build(); } finally { building = false; }
            foreach (var root in roots.ToList()) Activated(root);
            Console.WriteLine("[scene] loaded " + name);
        }

        internal static void Activated(GameObject root)
        {
            if (building || !root.activeInHierarchy) return;
            // Only Awake is sent when an object becomes active; Unity also sends OnEnable to each
            // enabled script right after its Awake, which never happens here.
            foreach (var script in Scripts(root))
                if (!script.awoken) { script.awoken = true; Send(script, "Awake"); }
        }

        internal static void Deactivated(GameObject root)
        {
            if (building) return;
            foreach (var script in Scripts(root))
            {
                StopRoutines(script, null);
                if (script.awoken && script.enabled) Send(script, "OnDisable");
            }
        }

        /// <summary>One frame: trigger stays, Start and Update, coroutines, invokes, then a pending scene load; true when a scene loaded.</summary>
        public static bool Frame()
        {
            frame++;
            Time.deltaTime = (float)(FrameLength * Time.timeScale);
            Time.now += FrameLength * Time.timeScale;
            foreach (var contact in contacts.ToList()) Touching(contact, "OnTriggerStay");
            var scripts = ActiveScripts().Where(s => s.enabled).ToList();
            foreach (var script in scripts.Where(s => !s.started && s.gameObject.activeInHierarchy)) { script.started = true; Send(script, "Start"); }
            foreach (var script in scripts.Where(s => s.gameObject.activeInHierarchy && s.enabled)) Send(script, "Update");
            foreach (var routine in routines.ToList())
                if (!routine.done && routine.frame < frame && Time.now >= routine.resumeAt - 1e-7) Step(routine);
            routines.RemoveAll(r => r.done);
            var due = invokes.Where(i => Time.now >= i.at - 1e-7).ToList();
            invokes.RemoveAll(i => Time.now >= i.at - 1e-7);
            foreach (var call in due)
            {
                if (call.repeat >= 0) invokes.Add((call.owner, call.method, call.at + call.repeat, call.repeat));
                Send(call.owner, call.method);
            }
            Input.down.Clear();
            if (pendingAsync != null && pendingAsync.allowSceneActivation) { pendingLoad = SceneName(pendingAsync.index); pendingAsync = null; }
            if (pendingLoad == null) return false;
            var name = pendingLoad;
            pendingLoad = null;
            Load(name);
            return true;
        }

        public static void Press(KeyCode key) => Input.down.Add(key);

        /// <summary>A collider starts touching a trigger: OnTriggerEnter now, OnTriggerStay every frame after.</summary>
        public static void Touch(GameObject trigger, Collider other)
        {
            var contact = new Contact { trigger = trigger, other = other };
            contacts.Add(contact);
            Touching(contact, "OnTriggerEnter");
        }

        public static void Untouch(GameObject trigger, Collider other)
        {
            var contact = contacts.Find(c => c.trigger == trigger && c.other == other);
            if (contact == null) return;
            contacts.Remove(contact);
            if (contact.touching && CanTouch(contact)) SendAll(trigger, "OnTriggerExit", other);
        }

        static bool CanTouch(Contact c) =>
            c.trigger.activeInHierarchy && c.trigger.GetComponents<Collider>().Any(x => x.enabled) &&
            c.other.enabled && (!c.other.gameObject.InScene || c.other.gameObject.activeInHierarchy);

        static void Touching(Contact contact, string message)
        {
            if (!CanTouch(contact)) { contact.touching = false; return; }
            SendAll(contact.trigger, contact.touching ? message : "OnTriggerEnter", contact.other);
            contact.touching = true;
        }

        static void SendAll(GameObject target, string message, Collider other)
        {
            foreach (var script in target.GetComponents<MonoBehaviour>()) Send(script, message, other);
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            var coroutine = new Coroutine { owner = owner, routine = routine, name = name };
            routines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        internal static void StopRoutines(MonoBehaviour owner, string name)
        {
            foreach (var r in routines) if (r.owner == owner && (name == null || r.name == name)) r.done = true;
        }

        static void Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; return; }
            }
            catch (Exception e) { c.done = true; Report(e); return; }
            c.frame = frame;
            // Any yielded value other than WaitForSeconds resumes on the next frame. In Unity,
            // yielding a nested coroutine waits until that coroutine ends, and WaitForEndOfFrame
            // resumes later in the same frame.
            c.resumeAt = Time.now + (c.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        internal static void Schedule(MonoBehaviour owner, string method, float time, float repeat) =>
            invokes.Add((owner, method, Time.now + time, repeat));

        internal static MethodInfo Method(Type type, string name)
        {
            for (; type != null; type = type.BaseType)
            {
                var found = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>Calls a script's method by name, as the engine sends a message; an exception is printed.</summary>
        public static object Send(object target, string method, params object[] args)
        {
            var found = Method(target.GetType(), method);
            if (found == null) return null;
            try { return found.Invoke(target, found.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
            return null;
        }

        internal static void Report(Exception e) =>
            Console.WriteLine("[exception] " + e.GetType().Name + ": " + e.Message + " (in " + e.TargetSite?.DeclaringType?.Name + "." + e.TargetSite?.Name + ")");
    }
}
