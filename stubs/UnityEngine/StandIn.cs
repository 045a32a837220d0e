// The engine stand-in's own part: the frame loop and the host's few stand-in-only calls (registering the build
// list and prefabs, feeding input, clicking a GUI caption, resetting for tests, quitting). It keeps the live
// objects and sends Unity's messages to MonoBehaviours by reflection, in Unity's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

[assembly: InternalsVisibleTo("Plugins")]

namespace UnityEngine
{
    public static class StandIn
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> pending = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly List<InvokeCall> invokes = new List<InvokeCall>();
        static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static int suppress;

        internal static SceneData activeScene = new SceneData("Untitled", -1);
        internal static SceneData dontDestroyScene = new SceneData("DontDestroyOnLoad", -1);
        internal static SceneData loadingScene;

        /// <summary>Raised by Reset so that each stand-in part clears its static state.</summary>
        internal static event Action Resetting;

        class InvokeCall
        {
            public MonoBehaviour target;
            public string method;
            public float time;
        }

        internal static IEnumerable<GameObject> Objects
        {
            get { return objects.Where(Object.IsAlive).ToArray(); }
        }

        /// <summary>Stand-in only: writes one of the stand-in's own log lines to standard output.</summary>
        public static void Log(string what)
        {
            Console.WriteLine("[engine] " + what);
        }

        /// <summary>Stand-in only: adds a scene to the build list; its index is the order of registration.</summary>
        public static void RegisterScene(string name, Action build)
        {
            SceneManager.buildList.Add(new KeyValuePair<string, Action>(name, build));
        }

        /// <summary>Stand-in only: a prefab asset that Resources.Load returns and Instantiate copies.</summary>
        public static GameObject CreatePrefab(string resourcePath)
        {
            var go = new GameObject(Path.GetFileName(resourcePath));
            SetAsset(go);
            prefabs[resourcePath] = go;
            return go;
        }

        internal static GameObject LoadPrefab(string path)
        {
            return prefabs.TryGetValue(path, out GameObject go) ? go : null;
        }

        /// <summary>Stand-in only: a live scene object by name, active or not (the host's print and click).</summary>
        public static GameObject Find(string name)
        {
            return Objects.FirstOrDefault(go => go.name == name);
        }

        /// <summary>Stand-in only: names a layer of the project's settings, for LayerMask.NameToLayer.</summary>
        public static void DefineLayer(int layer, string name)
        {
            LayerMask.names[layer] = name;
        }

        /// <summary>
        /// Stand-in only: builds objects as a scene file would hold them: no message is sent while build runs, then
        /// the new active objects get Awake and OnEnable in order, and Start before their first Update.
        /// </summary>
        public static void Build(Action build)
        {
            suppress++;
            try
            {
                build();
            }
            finally
            {
                suppress--;
            }
            if (suppress > 0) return;
            MonoBehaviour[] woken = pending.ToArray();
            pending.Clear();
            foreach (MonoBehaviour mb in woken) Awaken(mb);
        }

        // Input, fed by the host.
        public static void SetAxis(string name, float value)
        {
            Input.axes[name] = value;
        }

        public static void SetKey(KeyCode key, bool down)
        {
            if (down) Input.held.Add(key);
            else Input.held.Remove(key);
        }

        /// <summary>Stand-in only: a touch of that finger; Began and Moved become Stationary after a frame, Ended
        /// and Canceled touches are gone after a frame.</summary>
        public static void SetTouch(int finger, Vector2 position, TouchPhase phase)
        {
            int i = Input.touchList.FindIndex(t => t.fingerId == finger);
            var touch = new Touch { fingerId = finger, position = position, phase = phase };
            if (i >= 0) Input.touchList[i] = touch;
            else Input.touchList.Add(touch);
        }

        public static void SetAcceleration(Vector3 acceleration)
        {
            Input.acceleration = acceleration;
        }

        /// <summary>Stand-in only: the next OnGUI pass reports a click on the GUI button with that caption.</summary>
        public static void ClickGUI(string caption)
        {
            GUI.pendingClick = caption;
        }

        /// <summary>Stand-in only: runs frames for that long.</summary>
        public static void Run(float seconds, float dt = 1f / 60)
        {
            for (float t = 0; t < seconds - 1e-4f; t += dt) Frame(dt);
        }

        /// <summary>Stand-in only: one frame of the game loop, in Unity's order.</summary>
        public static void Frame(float dt = 1f / 60)
        {
            SceneManager.Process();
            Time.BeginFrame(dt);
            CallStarts();
            AudioSource.WakeAll();
            while (Time.NextFixedStep())
            {
                CallStarts();
                Broadcast("FixedUpdate");
                Physics.Simulate(Time.fixedDeltaTime);
            }
            Time.EndFixedSteps();
            CallStarts();
            Broadcast("Update");
            RunInvokes();
            Coroutine.RunAll(false);
            Animator.UpdateAll(Time.deltaTime);
            Broadcast("LateUpdate");
            Broadcast("OnGUI");
            GUI.pendingClick = null;
            Coroutine.RunAll(true);
            foreach (var d in destroyQueue.ToArray())
            {
                if (d.Value > Time.time) continue;
                destroyQueue.Remove(d);
                DestroyNow(d.Key);
            }
            Input.EndFrame();
        }

        /// <summary>Stand-in only: what the engine does at quit: every object is destroyed, then PlayerPrefs saved.</summary>
        public static void Quit()
        {
            foreach (GameObject go in Objects) if (go.transform.parent == null) DestroyNow(go);
            PlayerPrefs.Save();
        }

        /// <summary>
        /// Stand-in only, for tests: forgets every object, scene, prefab, invoke and input without sending messages;
        /// PlayerPrefs start empty in a new persistentDataPath folder and time starts at zero.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            objects.Clear();
            behaviours.Clear();
            pending.Clear();
            destroyQueue.Clear();
            invokes.Clear();
            prefabs.Clear();
            suppress = 0;
            activeScene = new SceneData("Untitled", -1);
            dontDestroyScene = new SceneData("DontDestroyOnLoad", -1);
            loadingScene = null;
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "standin-" + Guid.NewGuid().ToString("N"), "Android", "data", "app", "files");
            Random.InitState(0);
            Resetting?.Invoke();
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        internal static void Register(MonoBehaviour mb)
        {
            behaviours.Add(mb);
            if (suppress > 0) pending.Add(mb);
        }

        internal static void SetAsset(GameObject go)
        {
            go.asset = true;
            objects.Remove(go);
            foreach (Transform child in go.transform) SetAsset(child.gameObject);
        }

        internal static void SetSceneRecursive(GameObject go, SceneData scene)
        {
            go.sceneData = scene;
            foreach (Transform child in go.transform) SetSceneRecursive(child.gameObject, scene);
        }

        static bool Live(MonoBehaviour mb)
        {
            return Object.IsAlive(mb) && !mb.gameObject.asset && mb.gameObject.activeInHierarchy;
        }

        /// <summary>Awake once the object is active, then OnEnable while it is enabled.</summary>
        internal static void Awaken(MonoBehaviour mb)
        {
            if (suppress > 0 || !Live(mb)) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake", null);
            }
            if (Live(mb) && mb.enabledField && !mb.onEnabledSent)
            {
                mb.onEnabledSent = true;
                Send(mb, "OnEnable", null);
            }
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (suppress > 0 || !mb.awoken || !Live(mb)) return;
            if (mb.enabledField && !mb.onEnabledSent)
            {
                mb.onEnabledSent = true;
                Send(mb, "OnEnable", null);
            }
            else if (!mb.enabledField && mb.onEnabledSent)
            {
                mb.onEnabledSent = false;
                Send(mb, "OnDisable", null);
            }
        }

        /// <summary>After a change of activeSelf or parent: wakes the newly active scripts or disables the others.</summary>
        internal static void ActivationChanged(GameObject go, bool wasActive)
        {
            if (suppress > 0 || go.asset || go.activeInHierarchy == wasActive) return;
            foreach (GameObject g in Subtree(go))
            {
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (go.activeInHierarchy) Awaken(mb);
                    else Disable(mb);
                }
            }
        }

        static void Disable(MonoBehaviour mb)
        {
            Coroutine.StopAll(mb);
            if (!mb.onEnabledSent) return;
            mb.onEnabledSent = false;
            Send(mb, "OnDisable", null);
        }

        static List<GameObject> Subtree(GameObject go)
        {
            var all = new List<GameObject> { go };
            for (int i = 0; i < all.Count; i++)
            {
                foreach (Transform child in all[i].transform) all.Add(child.gameObject);
            }
            return all;
        }

        static void CallStarts()
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.started || !mb.awoken || !mb.enabledField || !Live(mb)) continue;
                mb.started = true;
                Send(mb, "Start", null);
            }
        }

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.started && mb.enabledField && Live(mb)) Send(mb, message, null);
            }
            behaviours.RemoveAll(mb => mb.destroyed);
        }

        static MethodInfo FindMethod(Type type, string name)
        {
            var key = new KeyValuePair<Type, string>(type, name);
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            }
            return methods[key] = found;
        }

        /// <summary>Calls the named method if the script has it; a returned IEnumerator runs as a coroutine.</summary>
        internal static bool Send(MonoBehaviour mb, string name, object arg)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m == null) return false;
            if (Call(mb, name, arg) is IEnumerator routine) mb.StartCoroutine(routine);
            return true;
        }

        internal static object Call(MonoBehaviour mb, string name, object arg)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m == null)
            {
                Debug.LogError("Method " + name + " not found on " + mb);
                return null;
            }
            try
            {
                return m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        internal static void AddInvoke(MonoBehaviour mb, string method, float delay)
        {
            invokes.Add(new InvokeCall { target = mb, method = method, time = Time.time + delay });
        }

        internal static void RemoveInvokes(MonoBehaviour mb)
        {
            invokes.RemoveAll(i => i.target == mb);
        }

        static void RunInvokes()
        {
            foreach (InvokeCall call in invokes.Where(i => i.time <= Time.time).OrderBy(i => i.time).ToArray())
            {
                if (!invokes.Remove(call) || !Object.IsAlive(call.target)) continue;
                Call(call.target, call.method, null);
            }
        }

        internal static void ScheduleDestroy(Object obj, float time)
        {
            destroyQueue.Add(new KeyValuePair<Object, float>(obj, time));
        }

        /// <summary>OnDisable and OnDestroy for the scripts that were woken, then the objects count as destroyed.</summary>
        internal static void DestroyNow(Object obj)
        {
            if (!Object.IsAlive(obj)) return;
            if (obj is GameObject go)
            {
                List<GameObject> all = Subtree(go);
                foreach (GameObject g in all) foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>()) Disable(mb);
                foreach (GameObject g in all) foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>()) if (mb.awoken && !g.asset) Send(mb, "OnDestroy", null);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                foreach (GameObject g in all)
                {
                    g.destroyed = true;
                    foreach (Component c in g.components) c.destroyed = true;
                    objects.Remove(g);
                }
            }
            else if (obj is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour mb)
                {
                    Disable(mb);
                    if (mb.awoken) Send(mb, "OnDestroy", null);
                }
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }
    }
}
