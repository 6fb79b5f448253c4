using System;

namespace Seed
{
    public class InputMgr
    {
    }
}
