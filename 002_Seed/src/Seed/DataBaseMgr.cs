using System;

namespace Seed
{
    public class DataBaseMgr
    {
    }
}
