// Stand-in for the Unity engine: colliders, rays and layers. There is no physics here: a raycast never hits.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
        [SerializeField] Vector3 centerValue;
        [SerializeField] Vector3 sizeValue = Vector3.one;

        public Vector3 center { get { return centerValue; } set { centerValue = value; } }
        public Vector3 size { get { return sizeValue; } set { sizeValue = value; } }
    }

    public class CharacterController : Collider
    {
    }

    public struct Ray
    {
        internal readonly Vector3 origin, direction;

        internal Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        /// <summary>Nothing is ever hit, so a hit is always empty.</summary>
        public Collider collider { get { return null; } }
        public Vector3 point { get { return Vector3.zero; } }
    }

    public sealed class Physics
    {
        /// <summary>Nothing to hit: always false, with an empty hit.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            return false;
        }
    }

    public struct LayerMask
    {
        static readonly Dictionary<string, int> layers = new Dictionary<string, int>
        {
            { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 },
        };

        /// <summary>Unity's built-in layers keep their numbers; any other name gets the next free user layer
        /// (8 to 31) the first time it is asked for, and keeps it. -1 when all are taken.</summary>
        public static int NameToLayer(string layerName)
        {
            lock (layers)
            {
                int layer;
                if (layers.TryGetValue(layerName, out layer)) return layer;
                int next = 8 + layers.Count - 5;
                if (next > 31) return -1;
                layers[layerName] = next;
                return next;
            }
        }
    }
}
