using System;

namespace Seed
{
    public class GuideMgr
    {
    }
}
