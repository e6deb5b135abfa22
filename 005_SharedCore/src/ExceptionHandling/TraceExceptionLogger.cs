/*
 * Writes each unhandled Web API request exception to EventTrace as an error that names the
 * request's HTTP method and URL, then hands on to the base logger.
 */
using System.Web.Http.ExceptionHandling;
using Shared.Core.Logging;

#pragma warning disable SA1649
namespace Shared.Core.ExceptionHandling
{
    /// <summary>
    /// Used to log exceptions that occurs while handling a request
    /// </summary>
    public class TraceExceptionLogger : ExceptionLogger
    {
        public override void Log(ExceptionLoggerContext context)
        {
            var method = context.Request.Method;
            var url = context.Request.RequestUri;
            EventTrace.Log.Error($"Unhandled exception while processing {method} for {url}.", context.Exception);
            // Base logging runs only after the trace entry is written.
            base.Log(context);
        }
    }
}
#pragma warning restore SA1649
