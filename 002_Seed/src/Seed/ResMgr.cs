using System;

namespace Seed
{
    public class ResMgr
    {
    }
}
