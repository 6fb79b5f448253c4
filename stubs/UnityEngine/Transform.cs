// Stand-in for the Unity engine: position, scale and angles of an object, and its place in the parent/child tree.
// World values ignore rotation: position = parent.position + parent's world scale * localPosition,
// eulerAngles = parent.eulerAngles + localEulerAngles.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        [SerializeField] Vector3 localPos;
        [SerializeField] Vector3 localScl = Vector3.one;
        [SerializeField] Vector3 localEuler;

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Vector3 localScale { get { return localScl; } set { localScl = value; } }
        public Vector3 localEulerAngles { get { return localEuler; } set { localEuler = value; } }

        internal Vector3 lossyScale
        {
            get { return parentT == null ? localScl : Vector3.Scale(parentT.lossyScale, localScl); }
        }

        public Vector3 position
        {
            get { return parentT == null ? localPos : parentT.position + Vector3.Scale(parentT.lossyScale, localPos); }
            set { localPos = parentT == null ? value : Vector3.Unscale(value - parentT.position, parentT.lossyScale, localPos); }
        }

        public Vector3 eulerAngles
        {
            get { return parentT == null ? localEuler : parentT.eulerAngles + localEuler; }
            set { localEuler = parentT == null ? value : value - parentT.eulerAngles; }
        }

        /// <summary>Setting the parent keeps the world position, scale and angles, as Unity does.</summary>
        public Transform parent
        {
            get { return parentT; }
            set
            {
                if (ReferenceEquals(value, parentT)) return;
                for (Transform p = value; p != null; p = p.parentT)
                {
                    if (ReferenceEquals(p, this))
                    {
                        Debug.LogError("Cannot make " + name + " a child of its own descendant " + value.name);
                        return;
                    }
                }
                Vector3 worldPos = position, worldScale = lossyScale, worldEuler = eulerAngles;
                Attach(value);
                position = worldPos;
                localScl = parentT == null ? worldScale : Vector3.Unscale(worldScale, parentT.lossyScale, localScl);
                eulerAngles = worldEuler;
                Engine.Reparented(go);
            }
        }

        /// <summary>Moves this transform under newParent (or to the root) without touching local values or sending messages.</summary>
        internal void Attach(Transform newParent)
        {
            if (parentT != null) parentT.children.Remove(this);
            parentT = newParent;
            if (newParent != null) newParent.children.Add(this);
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        /// <summary>Finds a child by name, or a descendant by a path of names separated by '/'; inactive ones too.</summary>
        public Transform Find(string name)
        {
            Transform current = this;
            foreach (string part in name.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = null;
                foreach (Transform child in current.children)
                {
                    if (!child.destroyed && child.go.name == part) { next = child; break; }
                }
                if (next == null) return null;
                current = next;
            }
            return current;
        }

        public Transform FindChild(string name) { return Find(name); }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }
}
