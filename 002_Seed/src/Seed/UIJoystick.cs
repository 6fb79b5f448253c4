using System;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The on-screen stick: outputPosition is how far it is pushed on each axis, zero when
    /// released.
    /// </summary>
    public class UIJoystick
    {
        public static Vector2 outputPosition = Vector2.zero;
    }
}
