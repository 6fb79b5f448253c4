using System;

namespace Seed
{
    public class SceneMgr
    {
    }
}
