using System;

namespace Common
{
    public interface ILogger
    {
        /// <summary>
        /// Determines whether information about further
        /// execution of the program should be logged.
        /// </summary>
        bool Verbose { get; }
        bool ContainsErrors { get; }

        void Log(LogType logType, string logFormat, params object[] args);
        void RawLog(LogType logType, string logFormat, params object[] args);
        void Log(Exception exception);
    }

    public enum LogType
    {
        Verbose,
        Message,
        Warning,
        Exception,
        Error,
        CriticalError
    }
}
