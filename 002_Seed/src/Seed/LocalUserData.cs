using System;

namespace Seed
{
    public class LocalUserData
    {
    }
}
