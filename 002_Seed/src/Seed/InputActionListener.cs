using System;

namespace Seed
{
    /// <summary>
    /// Receives the player's input actions through callBack while active.
    /// </summary>
    public class InputActionListener
    {
        public bool active = false;
        public Action<InputAction> callBack;
    }
}
