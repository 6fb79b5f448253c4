using System;
using System.Collections.Generic;

namespace Seed
{
    /// <summary>
    /// One group of monsters on a battle map: its state and the net ids of its monsters.
    /// </summary>
    public class NPCGroup
    {
        /// <summary>
        /// 2 while the group is in the fight.
        /// </summary>
        public int state = 0;
        public List<int> playerObjects = new List<int>();
    }
}
