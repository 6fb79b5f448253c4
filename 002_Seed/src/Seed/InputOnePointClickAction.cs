using System;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// A click or tap at one point of the screen.
    /// </summary>
    public class InputOnePointClickAction : InputAction
    {
        public Vector3 screenPos;

        public InputOnePointClickAction()
        {
            id = 1;
        }
    }
}
