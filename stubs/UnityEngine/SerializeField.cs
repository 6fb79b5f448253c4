// Stand-in for the Unity engine: marks a non-public field as saved with the object (bound by Resources.Load, copied by Instantiate).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
