// Temporary stand-in for the few engine members the core needs until the full engine stand-in lands.
using System;
namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }
    public static class Debug
    {
        public static void Log(object m) { Emit(m, LogType.Log); }
        public static void LogWarning(object m) { Emit(m, LogType.Warning); }
        public static void LogError(object m) { Emit(m, LogType.Error); }
        static void Emit(object m, LogType t) { Console.Error.WriteLine("[" + t + "] " + m); if (Application.logMessageReceived != null) Application.logMessageReceived(Convert.ToString(m), Environment.StackTrace, t); }
    }
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static LogCallback logMessageReceived;
        public static string dataPath { get { return System.IO.Directory.GetCurrentDirectory(); } }
        public static string persistentDataPath { get { return dataPath; } }
    }
}
