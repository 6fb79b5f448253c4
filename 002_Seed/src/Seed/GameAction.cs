using System;

namespace Seed
{
    /// <summary>
    /// What an actor is doing (moving, standing, ...). tag names the animation it plays.
    /// </summary>
    public class GameAction
    {
        public string tag = string.Empty;

        /// <summary>
        /// The actor's state while it runs this action: 1 standing, 2 moving.
        /// </summary>
        internal int stateId = 1;
    }
}
