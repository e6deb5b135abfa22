/*
 * Runs JsonWebClient against a small HttpListener server, started on a free loopback port in the
 * constructor and closed in Dispose. Serve runs in the background and records every request header
 * it receives in a shared dictionary, so tests can check what the client sent. It replies with
 * JSON for the two known routes and with a 404 plain message for anything else. The tests cover
 * headers set on the client, on one request, and copied from an incoming request by
 * Correlation.CopyCorrelationHeaders. They also cover failures surfacing as WebClientException and
 * a status passed to CreateRequest being tolerated instead of thrown.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Shared.Core.Exceptions;
using Shared.Core.Logging;
using Shared.Core.Utilities;
using Xunit;

namespace Tests.SharedCore
{
    [Collection(SharedCoreCollection.Name)]
    public class JsonWebClientTests : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Keyed by header name with last value winning, and entries persist across requests, so a
        /// test can read headers from any earlier call.
        /// </summary>
        private readonly ConcurrentDictionary<string, string> received = new ConcurrentDictionary<string, string>();
        private readonly string baseAddress;

        public class School
        {
            public string Id { get; set; }

            public string Name { get; set; }
        }

        public JsonWebClientTests()
        {
            // A roster service on loopback: GET schools/1, POST schools (echoed), anything else 404.
            var port = FreePort();
            baseAddress = $"http://127.0.0.1:{port}/";
            listener.Prefixes.Add(baseAddress);
            listener.Start();
            Task.Run(Serve);
        }

        public void Dispose()
        {
            listener.Close();
        }

        private static int FreePort()
        {
            // Binding port 0 makes the operating system pick a free port, which is read and then
            // released for HttpListener.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private async Task Serve()
        {
            // Closing the listener makes GetContextAsync throw, and the catch returns, ending the
            // background task.
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }

                var request = context.Request;
                foreach (var key in request.Headers.AllKeys)
                {
                    received[key] = request.Headers[key];
                }

                // The body is read for every request so that POST can echo it back, which makes
                // the posted School return deserialized.
                var body = new StreamReader(request.InputStream).ReadToEnd();
                var path = request.HttpMethod + " " + request.Url.AbsolutePath;
                context.Response.StatusCode = path == "GET /schools/1" || path == "POST /schools" ? 200 : 404;
                var reply = path == "GET /schools/1" ? "{\"Id\":\"1\",\"Name\":\"North\"}" : path == "POST /schools" ? body : "no such school";
                var bytes = Encoding.UTF8.GetBytes(reply);
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        [Fact]
        public async Task Client_GetsAndPostsJsonWithItsHeaders()
        {
            Telemetry.Start();
            var client = new JsonWebClient { BaseAddress = baseAddress, TargetService = "Roster", ClientRequestIdHeaderName = "Client-Request-Id" };
            client.SetHeader("X-Classroom-TenantId", "tenant-1");
            // A fake incoming request carrying a correlation header, so copying it onto the
            // outgoing request can be observed at the server.
            var incoming = TestWorkerRequest.Context("api/sync", "192.0.2.8", null, new[] { "X-Classroom-Correlation-Id", "corr-7" }).Request;

            var getRequest = client.CreateRequest("GetSchool");
            Assert.True(Correlation.CopyCorrelationHeaders(incoming, getRequest));
            var north = await getRequest.GetAsync<School>("schools/1");
            // Checked right after the GET, the call that carried the copied header.
            Assert.Equal("corr-7", received["X-Classroom-Correlation-Id"]);
            var south = await client.CreateRequest("AddSchool").SetHeader("X-Classroom-UserId", "admin-1").PostAsync("schools", new School { Id = "2", Name = "South" });

            Assert.Equal("North", north.Name);
            Assert.Equal("South", south.Name);
            Assert.Equal("tenant-1", received["X-Classroom-TenantId"]);
            Assert.Equal("admin-1", received["X-Classroom-UserId"]);
            Assert.Equal("application/json", received["Accept"]);
            // The client is expected to send a fresh GUID under the header name set by
            // ClientRequestIdHeaderName.
            Assert.True(Guid.TryParse(received["Client-Request-Id"], out _));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public async Task FailedCall_IsAWebClientExceptionMappedToItsStatus(bool ignoreNotFound)
        {
            Telemetry.Start();
            var client = new JsonWebClient { BaseAddress = baseAddress, TargetService = "Roster" };
            // The last argument of the longer overload names a status to tolerate; the arguments
            // in between are null.
            var request = ignoreNotFound ? client.CreateRequest("GetSchool", null, null, null, HttpStatusCode.NotFound) : client.CreateRequest("GetSchool");

            // Assert.Null runs inside the recorded call, so the tolerated case also proves that
            // the result is null.
            var error = await Record.ExceptionAsync(async () => Assert.Null(await request.GetAsync<School>("schools/99")));

            if (ignoreNotFound)
            {
                Assert.Null(error);
                return;
            }

            var webError = Assert.IsType<WebClientException>(error);
            Assert.Equal(HttpStatusCode.NotFound, webError.StatusCode);
            Assert.Equal("no such school", webError.ResponseBody);
            Assert.Equal(baseAddress + "schools/99", webError.RequestUri);
            Assert.Equal(HttpStatusCode.NotFound, new ExceptionHttpStatusCodeMapper().MapException(webError));
        }

        [Fact]
        public async Task IgnoredFailure_PostedForTheResponseKeepsItsBodyReadable()
        {
            Telemetry.Start();
            var client = new JsonWebClient { BaseAddress = baseAddress, TargetService = "Roster" };

            // Asking for HttpResponseMessage as the result type returns the tolerated 404 response
            // itself, and its content must still be readable afterwards.
            var response = await client.CreateRequest("AddSchool", null, null, null, HttpStatusCode.NotFound).PostAsync<School, HttpResponseMessage>("schools/9", new School { Id = "9" });

            Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
            Assert.Equal("no such school", await response.Content.ReadAsStringAsync());
        }
    }
}
