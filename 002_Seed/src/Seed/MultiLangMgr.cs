using System;

namespace Seed
{
    public class MultiLangMgr
    {
    }
}
