using UnityEngine;

namespace Seed
{
    /// <summary>
    /// The game's log calls, passed to the engine's log.
    /// </summary>
    public class Debuger
    {
        public static void Log(string message)
        {
            Debug.Log(message);
        }

        public static void LogError(string message)
        {
            Debug.LogError(message);
        }
    }
}
