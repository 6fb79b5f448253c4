using System;

namespace Seed
{
    /// <summary>
    /// The fight values of one actor (PlayerObject.actorData).
    /// </summary>
    public class ActorInfo
    {
        public float HP = 0f;
        public int HPMAX = 0;
        /// <summary>
        /// The battle group (side) the actor fights for.
        /// </summary>
        public int Group = 0;
    }
}
