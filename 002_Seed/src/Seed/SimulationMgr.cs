using System;

namespace Seed
{
    public class SimulationMgr
    {
    }
}
