// Stand-in for the Unity engine: the running application: its folders and the log event.
using System.IO;

namespace UnityEngine
{
    public sealed class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        /// <summary>Raised for every Debug.Log/LogWarning/LogError, on the thread that logged.</summary>
        public static event LogCallback logMessageReceived;

        /// <summary>The current working folder when read (the Player runs from 002_Seed/, which holds Resources/).</summary>
        public static string dataPath { get { return Directory.GetCurrentDirectory(); } }

        public static string persistentDataPath { get { return Directory.GetCurrentDirectory(); } }

        public static bool isPlaying { get { return true; } }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            LogCallback handlers = logMessageReceived;
            if (handlers != null) handlers(condition, stackTrace, type);
        }
    }
}
