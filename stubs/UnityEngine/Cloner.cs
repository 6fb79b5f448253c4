// Stand-in for the Unity engine: Object.Instantiate's copy of an object tree, and the rule for which fields are saved
// with an object (public and not [NonSerialized], or [SerializeField]; of a type Unity can save).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace UnityEngine
{
    internal static class Cloner
    {
        sealed class ByReference : IEqualityComparer<Object>
        {
            public bool Equals(Object x, Object y) { return ReferenceEquals(x, y); }
            public int GetHashCode(Object o) { return RuntimeHelpers.GetHashCode(o); }
        }

        /// <summary>Copies a GameObject (or a component's GameObject) with its children and components. New components
        /// are built with their constructors, then get the original's saved fields; references into the original tree
        /// are pointed at the copies. The copy is live, named "(Clone)", and its active scripts get Awake at the end.</summary>
        public static Object Clone(Object original)
        {
            if (ReferenceEquals(original, null) || original.destroyed)
                throw new ArgumentException("The Object you want to instantiate is null.");
            var go = original as GameObject;
            var comp = original as Component;
            if (go == null && comp == null)
            {
                Object copy = original.ShallowCopy();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            GameObject source = go ?? comp.gameObject;
            var map = new Dictionary<Object, Object>(new ByReference());
            GameObject root = CopyTree(source, null, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
            }
            root.name = source.name + "(Clone)";
            root.transform.localPosition = source.transform.position;
            root.transform.localEulerAngles = source.transform.eulerAngles;
            Engine.RegisterTree(root);
            Engine.Refresh(root);
            return go != null ? (Object)root : map[comp];
        }

        static GameObject CopyTree(GameObject source, GameObject parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, false);
            copy.activeFlag = source.activeFlag;
            copy.layer = source.layer;
            map[source] = copy;
            if (parent != null) copy.transform.Attach(parent.transform);
            foreach (Component c in source.components)
            {
                if (!c.destroyed) map[c] = copy.Attach(c.GetType());
            }
            foreach (Transform child in source.transform.children)
            {
                if (!child.destroyed) CopyTree(child.go, copy, map);
            }
            return copy;
        }

        static void CopyFields(object source, object target, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in SavedFields(source.GetType()))
                f.SetValue(target, Remap(f.GetValue(source), map, 0));
        }

        static object Remap(object value, Dictionary<Object, Object> map, int depth)
        {
            // A null field stays null in the copy here. Unity's serializer does not keep null for
            // arrays, lists or fields of a serializable class: on Instantiate the copy gets an
            // empty array or list, or a new instance of the class.
            if (value == null) return null;
            var obj = value as Object;
            if (obj != null)
            {
                Object mapped;
                return map.TryGetValue(obj, out mapped) ? mapped : obj;
            }
            Type t = value.GetType();
            if (t.IsValueType || value is string) return value;
            var array = value as Array;
            if (array != null)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map, depth + 1), i);
                return copy;
            }
            if (IsList(t))
            {
                var copy = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)value) copy.Add(Remap(item, map, depth + 1));
                return copy;
            }
            if (depth < 7 && IsSavedClass(t))
            {
                object copy = New(t);
                CopyFields(value, copy, map);
                return copy;
            }
            return value;
        }

        static object New(Type t)
        {
            try { return Activator.CreateInstance(t, true); }
            catch (MissingMethodException) { return FormatterServices.GetUninitializedObject(t); }
        }

        internal static bool IsList(Type t)
        {
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
        }

        static bool IsSavedClass(Type t)
        {
            return t.IsClass && t.IsSerializable && !t.IsAbstract && !t.IsGenericType && !typeof(Delegate).IsAssignableFrom(t)
                && t.Assembly != typeof(object).Assembly;
        }

        static bool CanSave(Type t, bool element)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return !element && t.GetArrayRank() == 1 && CanSave(t.GetElementType(), true);
            if (IsList(t)) return !element && CanSave(t.GetGenericArguments()[0], true);
            if (t.IsValueType) return true;
            return IsSavedClass(t);
        }

        /// <summary>The fields saved with an object of this type, declared in it or its bases.</summary>
        internal static IEnumerable<FieldInfo> SavedFields(Type type)
        {
            const BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(flags))
                {
                    if (f.IsInitOnly || f.IsNotSerialized) continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                    if (CanSave(f.FieldType, false)) yield return f;
                }
            }
        }
    }
}
