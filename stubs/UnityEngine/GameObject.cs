// Stand-in for the Unity engine: a named, activatable object holding a Transform and other components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeFlag = true;
        internal bool live;
        readonly Transform tr;

        /// <summary>A new object is a live root object in the running game.</summary>
        public GameObject(string name) : this(name, true) { }

        /// <summary>live = false makes a template (a loaded prefab) that gets no messages until instantiated.</summary>
        internal GameObject(string name, bool live)
        {
            this.name = name;
            tr = new Transform();
            tr.go = this;
            components.Add(tr);
            if (live) Engine.Register(this);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return tr; } }
        public int layer { get; set; }

        public bool activeSelf { get { return activeFlag; } }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = tr; t != null; t = t.parentT)
                    if (!t.go.activeFlag) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (activeFlag == value) return;
            activeFlag = value;
            Engine.Refresh(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        /// <summary>Creates the component; on an active live object its Awake (and OnEnable) run at once.</summary>
        public Component AddComponent(Type componentType)
        {
            Component c = Attach(componentType);
            Engine.Refresh(c);
            return c;
        }

        /// <summary>Creates and adds a component without sending any message.</summary>
        internal Component Attach(Type type)
        {
            if (type == typeof(Transform)) return tr;
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
                throw new ArgumentException("AddComponent: " + type + " is not a component type that can be created");
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T && !c.destroyed) return (T)(object)c;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }

        /// <summary>First match on this object or below it, among active objects only.</summary>
        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>(false);
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var found = new List<T>();
            Collect(tr, includeInactive, found);
            return found.ToArray();
        }

        static void Collect<T>(Transform t, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !t.go.activeInHierarchy) return;
            foreach (Component c in t.go.components)
                if (c is T && !c.destroyed) found.Add((T)(object)c);
            foreach (Transform child in t.children)
                Collect(child, includeInactive, found);
        }

        /// <summary>Calls the named method on every script of this object (when active); no receiver is not an error.</summary>
        public void SendMessage(string methodName) { Engine.Send(this, methodName, null); }

        public void SendMessage(string methodName, object value) { Engine.Send(this, methodName, value); }

        /// <summary>An active live object by name, or by a path "Root/Child" (leading '/' = root only).</summary>
        public static GameObject Find(string name) { return Engine.FindLive(name); }
    }
}
