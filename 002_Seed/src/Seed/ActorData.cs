namespace Seed
{
    /// <summary>
    /// The fight values of one actor in a battle (PlayerObject.actorData); the local player's are
    /// also localUserData.actorData.
    /// </summary>
    public class ActorData
    {
        public int HP;
        public int HPMAX;
        public int MP;
        public int MPMAX;
        /// <summary>Damage dealt in the current battle.</summary>
        public int MyDamage;
        /// <summary>The battle group (side) the actor fights for.</summary>
        public int Group;
    }
}
