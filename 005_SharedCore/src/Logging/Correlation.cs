/*
 * Gives logging code one place to reach the current ASP.NET request and response and the
 * instrumentation framework's correlation state, and to pass correlation data on to other
 * services. The request and response properties return null instead of throwing when there is no
 * HTTP context or it cannot supply them. The activity id and the correlation context are turned
 * into strings, the context as Base64, so they can travel as header values and be restored on the
 * receiving side. CopyCorrelationHeaders forwards every incoming header that carries the shared
 * correlation prefix onto an outgoing web request.
 */
using System;
using System.Linq;
using System.Web;
using Microsoft.Cloud.InstrumentationFramework;
using Shared.Core.Utilities;

namespace Shared.Core.Logging
{
    public static class Correlation
    {
        public static class Constants
        {
            /// <summary>
            /// Both header names begin with "X-Classroom-Correlation-", the prefix that
            /// CopyCorrelationHeaders filters on, so both are forwarded by it.
            /// </summary>
            public const string CorrelationIdHeader = "X-Classroom-Correlation-Id";
            public const string CorrelationContextHeader = "X-Classroom-Correlation-Context";
        }

        // we should avoid using HttpContext.Current as possible for better mocking and testing experience
        // see https://msdn.microsoft.com/en-us/library/system.web.httpcontext.current(v=vs.110).aspx#ContextClass
        // use of these Current properties should only be limited around web-api metrics/logging code
        public static HttpRequest CurrentHttpRequest
        {
            get
            {
                if (HttpContext.Current == null)
                {
                    return null;
                }

                // Reading Request can throw where no request is available, such as during
                // application start; that case is reported as null like a missing context.
                try
                {
                    return HttpContext.Current.Request;
                }
                catch
                {
                    return null;
                }
            }
        }

        public static HttpResponse CurrentHttpResponse
        {
            get
            {
                if (HttpContext.Current == null)
                {
                    return null;
                }

                try
                {
                    return HttpContext.Current.Response;
                }
                catch
                {
                    return null;
                }
            }
        }

        public static string ActivityId
        {
            get { return CorrelationContext.GetActivityId().ToString(); }
            // new Guid throws on null or on a string that is not a GUID, so only values read from
            // this getter or from a correlation id header round-trip cleanly.
            set { CorrelationContext.SetActivityId(new Guid(value)); }
        }

        public static string GetActiveCorrelationContext()
        {
            var correlation = CorrelationContext.Get();
            // Throws only when the context is null and the event log is initialized.
            Check.IfTrue(correlation == null && EventTrace.Log.IsInitialized).ThrowInvalidOperationException("IfxCorrelation.Get is null");
            // Base64 lets the raw context bytes be sent as a header value;
            // SetCurrentCorrelationContext reverses this.
            return Convert.ToBase64String(correlation);
        }

        public static void SetCurrentCorrelationContext(string correlationContext)
        {
            // Throws FormatException if the header value is not valid Base64, so the framework
            // context is left unchanged.
            var context = Convert.FromBase64String(correlationContext);
            CorrelationContext.Set(context);
        }

        public static bool CopyCorrelationHeaders(HttpRequest source, IWebRequest target)
        {
            bool foundIfxHeaders = false;

            // The prefix match is case-sensitive, and ToList takes a snapshot of the matching keys
            // before any are copied.
            foreach (var key in source.Headers.AllKeys.Where(k => k.StartsWith("X-Classroom-Correlation-")).ToList())
            {
                foundIfxHeaders = true;
                target.SetHeader(key, source.Headers[key]);
            }

            // True when at least one correlation header was copied, false when the source had
            // none.
            return foundIfxHeaders;
        }
    }
}
