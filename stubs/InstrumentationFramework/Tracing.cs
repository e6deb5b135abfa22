// Stand-in for the telemetry agent's tracing entry points (IfxInitializer, IfxTracer,
// IfxTracingLevel, ErrorContext). Messages go to System.Diagnostics.Trace, so any trace listener
// the host adds reads them.
using System.Diagnostics;

namespace Microsoft.Cloud.InstrumentationFramework
{
    /// <summary>
    /// Severity of a trace message; a lower value is more severe.
    /// </summary>
    public enum IfxTracingLevel
    {
        Critical = 1,
        Error = 2,
        Warning = 3,
        Informational = 4,
        Verbose = 5
    }

    /// <summary>
    /// Starts the instrumentation session.
    /// </summary>
    public static class IfxInitializer
    {
        /// <summary>
        /// State of the instrumentation session.
        /// </summary>
        public enum IfxInitState
        {
            NotInitialized,
            Initialized,
            InitializationFailed
        }

        /// <summary>
        /// Gets the state of the instrumentation session.
        /// </summary>
        public static IfxInitState IfxInitializeStatus { get; private set; } = IfxInitState.NotInitialized;

        /// <summary>
        /// Gets the name of the session that was started.
        /// </summary>
        public static string SessionName { get; private set; }

        /// <summary>
        /// Starts a named session; a session needs a name.
        /// </summary>
        /// <param name="sessionName">Name of the session.</param>
        public static void Initialize(string sessionName)
        {
            if (string.IsNullOrWhiteSpace(sessionName))
            {
                IfxInitializeStatus = IfxInitState.InitializationFailed;
                return;
            }

            SessionName = sessionName;
            IfxInitializeStatus = IfxInitState.Initialized;
        }
    }

    /// <summary>
    /// Writes trace messages.
    /// </summary>
    public static class IfxTracer
    {
        /// <summary>
        /// Writes a message at the given level, tagged with where it comes from.
        /// </summary>
        /// <param name="level">Severity.</param>
        /// <param name="tag">Where the message comes from.</param>
        /// <param name="message">The message.</param>
        public static void LogMessage(IfxTracingLevel level, string tag, string message)
        {
            Trace.WriteLine($"{tag} {message}", level.ToString());
        }
    }

    /// <summary>
    /// Tells why a metric value could not be logged.
    /// </summary>
    public struct ErrorContext
    {
        /// <summary>
        /// Error code, zero when there is no error.
        /// </summary>
        public uint ErrorCode;

        /// <summary>
        /// Error description.
        /// </summary>
        public string ErrorMessage;

        public override string ToString()
        {
            return $"ErrorCode: {ErrorCode}, ErrorMessage: {ErrorMessage}";
        }
    }
}
