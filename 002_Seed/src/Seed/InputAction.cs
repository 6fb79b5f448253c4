using System;

namespace Seed
{
    /// <summary>
    /// One input from the player; id says which kind (1 a one-point click).
    /// </summary>
    public class InputAction
    {
        public int id;
    }
}
