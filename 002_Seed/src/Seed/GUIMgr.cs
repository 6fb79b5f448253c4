using System;

namespace Seed
{
    public class GUIMgr
    {
    }
}
