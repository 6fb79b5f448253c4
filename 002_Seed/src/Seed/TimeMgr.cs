using System;

namespace Seed
{
    public class TimeMgr
    {
    }
}
