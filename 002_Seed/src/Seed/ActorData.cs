namespace Seed
{
    /// <summary>
    /// The local player's fighting state in a battle.
    /// </summary>
    public class ActorData
    {
        public int HP;
        public int HPMAX;
        public int MP;
        public int MPMAX;
        /// <summary>Damage dealt in the current battle.</summary>
        public int MyDamage;
    }
}
