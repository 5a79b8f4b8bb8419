// Part of the stand-in for the Unity engine: Debug, writing to the console and raising
// Application.logMessageReceived for every message.
using System;

namespace UnityEngine
{
    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4
    }

    public static class Debug
    {
        /// <summary>
        /// Messages logged here reach Application.logMessageReceived with an empty stack trace,
        /// unlike Unity, which by default passes the script stack trace of the call.
        /// </summary>
        public static void Log(object message) { Write(LogType.Log, ToText(message), null); }

        public static void LogWarning(object message) { Write(LogType.Warning, ToText(message), null); }

        public static void LogError(object message) { Write(LogType.Error, ToText(message), null); }

        public static void LogException(Exception exception)
        {
            Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "");
        }

        static string ToText(object message)
        {
            if (message == null) return "Null";
            return message.ToString();
        }

        static void Write(LogType type, string text, string stackTrace)
        {
            string prefix;
            switch (type)
            {
                case LogType.Warning: prefix = "[Warning] "; break;
                case LogType.Error: prefix = "[Error] "; break;
                case LogType.Assert: prefix = "[Assert] "; break;
                case LogType.Exception: prefix = "[Exception] "; break;
                default: prefix = ""; break;
            }
            Console.Out.WriteLine(prefix + text + (string.IsNullOrEmpty(stackTrace) ? "" : Environment.NewLine + stackTrace));
            Application.RaiseLog(text, stackTrace ?? "", type);
        }
    }
}
