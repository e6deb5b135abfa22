using System;
using System.Collections.Concurrent;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Hosting;
using Shared.Core.Logging;
using Xunit;

namespace Tests.SharedCore
{
    /// <summary>
    /// The Shared.Core tests share process-wide state (telemetry, trace listeners, HttpContext.Current),
    /// so they run one after another.
    /// </summary>
    [CollectionDefinition(Name)]
    public class SharedCoreCollection
    {
        public const string Name = "SharedCore";
    }

    /// <summary>
    /// Starts telemetry once, as a service does at start-up, and keeps every traced line.
    /// </summary>
    public static class Telemetry
    {
        private static readonly ConcurrentQueue<string> Lines = new ConcurrentQueue<string>();
        private static readonly Lazy<bool> Started = new Lazy<bool>(() =>
        {
            Trace.Listeners.Add(new LineListener());
            LoggingConfig.ConfigureTraceLogging("RosterTests");
            return EventTrace.Log.IsInitialized;
        });

        public static void Start()
        {
            Assert.True(Started.Value);
        }

        public static bool Traced(string text)
        {
            return Lines.Any(line => line.Contains(text));
        }

        private class LineListener : TraceListener
        {
            public override void Write(string message)
            {
                Lines.Enqueue(message);
            }

            public override void WriteLine(string message)
            {
                Lines.Enqueue(message);
            }
        }
    }

    /// <summary>
    /// A request as the web server hands it to System.Web: from a given address, with given headers.
    /// </summary>
    public class TestWorkerRequest : SimpleWorkerRequest
    {
        private readonly string remoteAddress;
        private readonly string userAgent;
        private readonly string[][] headers;

        public TestWorkerRequest(string page, string remoteAddress, string userAgent = null, params string[][] headers)
            : base("/", Path.GetTempPath(), page, string.Empty, new StringWriter())
        {
            this.remoteAddress = remoteAddress;
            this.userAgent = userAgent;
            this.headers = headers;
        }

        public static HttpContext Context(string page, string remoteAddress, string userAgent = null, params string[][] headers)
        {
            var context = new HttpContext(new TestWorkerRequest(page, remoteAddress, userAgent, headers));

            // Mono's System.Web puts its web configuration system in place when it first starts. A test
            // host is no web application, so the application's own one (tests/App.config) is put back.
            var configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            if (configSystem?.GetValue(null)?.GetType().Name == "HttpConfigurationSystem")
            {
                var clientSystem = typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem");
                configSystem.SetValue(null, Activator.CreateInstance(clientSystem, true));
            }

            return context;
        }

        public override string GetRemoteAddress() => remoteAddress;

        public override string GetKnownRequestHeader(int index) => index == HeaderUserAgent ? userAgent : null;

        public override string[][] GetUnknownRequestHeaders() => headers;
    }
}
