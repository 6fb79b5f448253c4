// Stand-in for the Unity engine: the player loop (not Unity API). The host calls Engine.Frame() once per frame;
// it sends the script messages (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnGUI, OnDisable,
// OnDestroy, OnApplicationPause, OnApplicationQuit) by reflection, as Unity does, and keeps the live objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> live = new List<GameObject>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<Type, Messages> messageCache = new Dictionary<Type, Messages>();
        /// <summary>
        /// Time moves on by this fixed step each frame, however much real time passed; Unity's
        /// Time.deltaTime measures the real time of the frame.
        /// </summary>
        static float step = 0.02f;

        /// <summary>The fixed game time one frame lasts (Time.deltaTime), 0.02 s unless set.</summary>
        public static float DeltaTime
        {
            get { return step; }
            set { step = value; }
        }

        /// <summary>The live objects at the top of their trees, for the host's view of the scene.</summary>
        public static GameObject[] Roots()
        {
            return live.FindAll(go => !go.destroyed && go.transform.parent == null).ToArray();
        }

        /// <summary>Runs one frame over every active live object: Start (once, before the first update),
        /// FixedUpdate, Update, coroutine steps, LateUpdate, OnGUI, then the destroys that are due.</summary>
        public static void Frame()
        {
            Time.Advance(step);
            GameObject[] objects = live.ToArray();
            foreach (MonoBehaviour mb in Running(objects, false))
            {
                if (mb.started) continue;
                mb.started = true;
                Call(mb, Of(mb).Start);
            }
            // FixedUpdate runs exactly once per frame here, always before Update. Unity runs it
            // zero or more times in a frame, as many fixed timesteps as fit in the time that has
            // passed.
            Send(objects, m => m.FixedUpdate);
            Send(objects, m => m.Update);
            foreach (GameObject go in objects)
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                foreach (Component c in go.components.ToArray())
                {
                    var mb = c as MonoBehaviour;
                    if (mb == null || mb.destroyed || mb.coroutines.Count == 0) continue;
                    foreach (Coroutine co in mb.coroutines.ToArray())
                    {
                        if (go.activeInHierarchy) co.Step();
                    }
                    mb.coroutines.RemoveAll(co => co.done);
                }
            }
            Send(objects, m => m.LateUpdate);
            // OnGUI gets one call per frame here. Unity calls it once for each GUI event, so
            // usually several times in a frame.
            Send(objects, m => m.OnGUI);
            ProcessDestroys();
        }

        /// <summary>Sends OnApplicationQuit to every active script, then destroys every live object (OnDisable, OnDestroy).</summary>
        public static void Quit()
        {
            GameObject[] objects = live.ToArray();
            foreach (MonoBehaviour mb in Awoken(objects)) Call(mb, Of(mb).OnApplicationQuit);
            foreach (GameObject go in objects)
            {
                if (go.transform.parentT == null) DestroyNow(go);
            }
            foreach (GameObject go in live.ToArray()) DestroyNow(go);
            pendingDestroy.Clear();
        }

        /// <summary>Sends OnApplicationPause(paused) to every active script.</summary>
        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour mb in Awoken(live.ToArray())) Call(mb, Of(mb).OnApplicationPause, paused);
        }

        // ---- registry ----

        internal static void Register(GameObject go)
        {
            if (go.live) return;
            go.live = true;
            live.Add(go);
        }

        internal static void RegisterTree(GameObject root)
        {
            Register(root);
            foreach (Transform child in root.transform.children) RegisterTree(child.go);
        }

        internal static GameObject FindLive(string name)
        {
            if (name == null) return null;
            foreach (GameObject go in live)
            {
                if (!go.destroyed && go.name == name && go.activeInHierarchy) return go;
            }
            if (name.IndexOf('/') < 0) return null;
            bool rootOnly = name.StartsWith("/");
            string path = name.TrimStart('/');
            int cut = path.IndexOf('/');
            string first = cut < 0 ? path : path.Substring(0, cut);
            string rest = cut < 0 ? "" : path.Substring(cut + 1);
            foreach (GameObject go in live)
            {
                if (go.destroyed || go.name != first || (rootOnly && go.transform.parentT != null)) continue;
                Transform t = go.transform.Find(rest);
                if (t != null && t.go.activeInHierarchy) return t.go;
            }
            return null;
        }

        // ---- Awake / OnEnable / OnDisable ----

        /// <summary>After an object was (de)activated or moved: wakes, enables or disables the scripts below it.</summary>
        internal static void Refresh(GameObject root)
        {
            if (!root.live || root.destroyed) return;
            foreach (Component c in root.components.ToArray()) Refresh(c);
            foreach (Transform child in root.transform.children.ToArray()) Refresh(child.go);
        }

        internal static void Refresh(Component c)
        {
            var mb = c as MonoBehaviour;
            if (mb == null || mb.destroyed || ReferenceEquals(mb.go, null) || !mb.go.live || mb.go.destroyed) return;
            bool active = mb.go.activeInHierarchy;
            if (active && !mb.awoken)
            {
                mb.awoken = true;
                Call(mb, Of(mb).Awake);
                if (mb.destroyed) return;
                active = mb.go.activeInHierarchy;
            }
            bool on = active && mb.enabled && mb.awoken;
            if (on && !mb.enabledState)
            {
                mb.enabledState = true;
                Call(mb, Of(mb).OnEnable);
            }
            else if (!on && mb.enabledState)
            {
                mb.enabledState = false;
                Call(mb, Of(mb).OnDisable);
            }
            if (!mb.go.activeInHierarchy) mb.StopCoroutines();
        }

        internal static void Reparented(GameObject go)
        {
            Transform p = go.transform.parentT;
            if (p != null && p.go.live && !go.live) RegisterTree(go);
            Refresh(go);
        }

        // ---- destroy ----

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        static void ProcessDestroys()
        {
            if (pendingDestroy.Count == 0) return;
            var due = new List<Object>();
            pendingDestroy.RemoveAll(p =>
            {
                if (p.Value > Time.time) return false;
                due.Add(p.Key);
                return true;
            });
            foreach (Object obj in due) DestroyNow(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            var go = obj as GameObject;
            if (go != null)
            {
                DestroyTree(go);
                go.transform.Attach(null);
                return;
            }
            var c = obj as Component;
            if (c != null)
            {
                if (c is Transform)
                {
                    Debug.LogError("Can't destroy Transform component of '" + c.name + "'. Destroy the GameObject instead.");
                    return;
                }
                Leave(c);
                if (!ReferenceEquals(c.go, null)) c.go.components.Remove(c);
                return;
            }
            obj.destroyed = true;
        }

        static void DestroyTree(GameObject go)
        {
            if (go.destroyed) return;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is Transform)) Leave(c);
            }
            foreach (Transform child in go.transform.children.ToArray()) DestroyTree(child.go);
            go.transform.destroyed = true;
            go.destroyed = true;
            if (go.live)
            {
                go.live = false;
                live.Remove(go);
            }
        }

        static void Leave(Component c)
        {
            var mb = c as MonoBehaviour;
            if (mb != null && !mb.destroyed)
            {
                if (mb.enabledState)
                {
                    mb.enabledState = false;
                    Call(mb, Of(mb).OnDisable);
                }
                mb.StopCoroutines();
                if (mb.awoken) Call(mb, Of(mb).OnDestroy);
            }
            c.destroyed = true;
        }

        // ---- messages ----

        sealed class Messages
        {
            public MethodInfo Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnGUI, OnDisable, OnDestroy,
                OnApplicationQuit, OnApplicationPause;
        }

        static Messages Of(MonoBehaviour mb)
        {
            Type t = mb.GetType();
            Messages m;
            if (messageCache.TryGetValue(t, out m)) return m;
            m = new Messages
            {
                Awake = FindMethod(t, "Awake", 0),
                OnEnable = FindMethod(t, "OnEnable", 0),
                Start = FindMethod(t, "Start", 0),
                FixedUpdate = FindMethod(t, "FixedUpdate", 0),
                Update = FindMethod(t, "Update", 0),
                LateUpdate = FindMethod(t, "LateUpdate", 0),
                OnGUI = FindMethod(t, "OnGUI", 0),
                OnDisable = FindMethod(t, "OnDisable", 0),
                OnDestroy = FindMethod(t, "OnDestroy", 0),
                OnApplicationQuit = FindMethod(t, "OnApplicationQuit", 0),
                OnApplicationPause = FindMethod(t, "OnApplicationPause", 1),
            };
            messageCache[t] = m;
            return m;
        }

        /// <summary>The most derived instance method of that name and parameter count, of any visibility, declared below MonoBehaviour.</summary>
        internal static MethodInfo FindMethod(Type type, string name, int parameterCount)
        {
            const BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(flags))
                {
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == parameterCount) return m;
                }
            }
            return null;
        }

        /// <summary>Calls a script method; an exception is logged as Unity does, and the frame goes on.
        /// A method that returns IEnumerator (such as a coroutine Start) is started as a coroutine.</summary>
        static void Call(MonoBehaviour mb, MethodInfo method, params object[] args)
        {
            if (method == null) return;
            try
            {
                // Any message whose method returns IEnumerator is started as a coroutine here,
                // Awake and Update included. Unity lets Start and some other event methods be
                // coroutines, but not Awake or Update.
                var routine = method.Invoke(mb, args) as IEnumerator;
                if (routine != null) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                // The exception is logged as LogType.Error, so the handlers of
                // Application.logMessageReceived see Error here. Unity reports an uncaught script
                // exception as LogType.Exception.
                Debug.LogError((e.InnerException ?? e).ToString());
            }
            catch (Exception e)
            {
                Debug.LogError(e.ToString());
            }
        }

        static bool Runs(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.awoken && mb.enabled && !ReferenceEquals(mb.go, null) && !mb.go.destroyed && mb.go.activeInHierarchy;
        }

        /// <summary>The scripts of the given objects that may run now, checked as each is reached.</summary>
        static IEnumerable<MonoBehaviour> Running(GameObject[] objects, bool startedOnly)
        {
            foreach (GameObject go in objects)
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                foreach (Component c in go.components.ToArray())
                {
                    var mb = c as MonoBehaviour;
                    if (mb != null && Runs(mb) && (mb.started || !startedOnly)) yield return mb;
                }
            }
        }

        /// <summary>The awoken scripts of the active given objects, enabled or not.</summary>
        static IEnumerable<MonoBehaviour> Awoken(GameObject[] objects)
        {
            foreach (GameObject go in objects)
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                foreach (Component c in go.components.ToArray())
                {
                    var mb = c as MonoBehaviour;
                    if (mb != null && !mb.destroyed && mb.awoken) yield return mb;
                }
            }
        }

        static void Send(GameObject[] objects, Func<Messages, MethodInfo> pick)
        {
            foreach (MonoBehaviour mb in Running(objects, true)) Call(mb, pick(Of(mb)));
        }

        /// <summary>GameObject.SendMessage: calls methodName on each script of an active object. With a value,
        /// a one-parameter method that takes it is preferred; else a method without parameters.</summary>
        internal static void Send(GameObject go, string methodName, object value)
        {
            if (go.destroyed || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
            {
                var mb = c as MonoBehaviour;
                if (mb == null || mb.destroyed) continue;
                // No error is logged here when no script on the object has the method. Unity's
                // SendMessage logs an error in that case unless it is called with
                // SendMessageOptions.DontRequireReceiver.
                MethodInfo one = FindMethod(mb.GetType(), methodName, 1);
                MethodInfo none = FindMethod(mb.GetType(), methodName, 0);
                object arg;
                if (one != null && (value != null || none == null) && TryConvert(value, one.GetParameters()[0].ParameterType, out arg))
                    Call(mb, one, arg);
                else if (none != null)
                    Call(mb, none);
            }
        }

        static bool TryConvert(object value, Type type, out object result)
        {
            result = null;
            if (value == null)
            {
                if (type.IsValueType) result = Activator.CreateInstance(type);
                return true;
            }
            if (type.IsInstanceOfType(value))
            {
                result = value;
                return true;
            }
            try
            {
                result = type.IsEnum ? Enum.ToObject(type, value) : Convert.ChangeType(value, type);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
