using System;

namespace Seed
{
    /// <summary>
    /// The state of the battle being simulated on the client.
    /// </summary>
    public class SimulationMgr
    {
        /// <summary>Result of the single-player PVE battle being played (stars, time).</summary>
        public SinglePveData SinglePveDataIns = new SinglePveData();
        /// <summary>The single-player PVE map being played.</summary>
        public SinglePveData singlePveData = new SinglePveData();
    }
}
