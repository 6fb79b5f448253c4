// Stand-in for the Unity engine: the log. Each message goes to standard error with a prefix ("[Log] ",
// "[Warning] ", "[Error] ") and to the handlers of Application.logMessageReceived.
using System;
using System.Diagnostics;

namespace UnityEngine
{
    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception,
    }

    public sealed class Debug
    {
        static readonly object gate = new object();
        [ThreadStatic] static bool inHandler;

        public static void Log(object message) { Write(LogType.Log, "[Log] ", message); }

        public static void LogWarning(object message) { Write(LogType.Warning, "[Warning] ", message); }

        public static void LogError(object message) { Write(LogType.Error, "[Error] ", message); }

        static void Write(LogType type, string prefix, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            string stackTrace = new StackTrace(2, false).ToString();
            lock (gate)
            {
                Console.Error.WriteLine(prefix + text);
                if (inHandler) return; // a handler that logs does not reach the handlers again
                inHandler = true;
                try
                {
                    Application.RaiseLog(text, stackTrace, type);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("[Error] log handler failed: " + e.Message);
                }
                finally
                {
                    inHandler = false;
                }
            }
        }
    }
}
