using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Dependencies;
using System.Web.Http.ExceptionHandling;
using Microsoft.Cloud.InstrumentationFramework;
using Newtonsoft.Json.Linq;
using Shared.Core.Configuration;
using Shared.Core.ExceptionHandling;
using Shared.Core.Exceptions;
using Shared.Core.Filters;
using Shared.Core.Logging;
using Shared.Core.Models;
using Shared.Core.Security;
using Xunit;

namespace Tests.SharedCore
{
    public class RosterProbeController : ApiController
    {
        public string Get(string id)
        {
            if (id == "missing")
            {
                throw new NotFoundException<RosterProbeController>(id);
            }

            return "school " + id;
        }
    }

    public class RosterBrokenController : ApiController
    {
        public RosterBrokenController()
        {
            throw new InvalidOperationException("controller cannot start");
        }

        public string Get() => string.Empty;
    }

    [Collection(SharedCoreCollection.Name)]
    public class WebApiPipelineTests
    {
        private class Resolver : IDependencyResolver, IUserFactory, IUserIdResolver
        {
            public object GetService(Type serviceType)
            {
                if (serviceType == typeof(IApplicationSettings))
                {
                    return new ApplicationSettings();
                }

                return serviceType == typeof(IUserFactory) || serviceType == typeof(IUserIdResolver) ? this : null;
            }

            public IEnumerable<object> GetServices(Type serviceType) => Enumerable.Empty<object>();

            public IDependencyScope BeginScope() => this;

            public void Dispose()
            {
            }

            public CurrentUser GetUser(System.Security.Claims.ClaimsIdentity identity = null) =>
                new CurrentUser { Id = "teacher-1", TenantId = "tenant-1", UserType = UserType.Teacher };

            public bool IsAnonymous() => false;

            public string GetUserId() => "teacher-1";
        }

        private static HttpClient NewServer()
        {
            // As a service's WebApiConfig wires them.
            var config = new HttpConfiguration { DependencyResolver = new Resolver() };
            config.Routes.MapHttpRoute("default", "api/{controller}/{id}", new { id = RouteParameter.Optional });
            config.Services.Replace(typeof(IHttpActionInvoker), new LoggingWebApiActionInvoker(null));
            config.Services.Add(typeof(IExceptionLogger), new TraceExceptionLogger());
            config.Filters.Add(new HttpDiagnosticsFilterAttribute("roster", config));
            return new HttpClient(new HttpServer(config));
        }

        [Theory]
        [InlineData("7", HttpStatusCode.OK, "school 7", "Success")]
        [InlineData("missing", HttpStatusCode.NotFound, "RosterProbeController 'missing' was not found.", "ClientError")]
        public async Task ApiCall_IsLoggedCorrelatedAndMappedToItsStatus(string id, HttpStatusCode status, string body, string operationState)
        {
            Telemetry.Start();
            var activityId = Guid.NewGuid().ToString();
            Correlation.ActivityId = activityId;

            var response = await NewServer().GetAsync("http://localhost/api/rosterprobe/" + id);

            Assert.Equal(status, response.StatusCode);
            Assert.Contains(body, await response.Content.ReadAsStringAsync());
            Assert.Equal(activityId, response.Headers.GetValues("X-Classroom-Correlation-Id").Single());
            var metric = MeasureMetric.LoggedValues.Last(m => m.MetricName == "ApiControllerWebCall");
            Assert.Equal(((int)status).ToString(), metric.Dimensions["Status"]);
            Assert.Equal("tenant-1", metric.Dimensions["TenantId"]);
            Assert.Equal("Teacher", metric.Dimensions["UserType"]);
            Assert.True(Telemetry.Traced($"Operation {typeof(RosterProbeController).FullName}_Get ended {operationState} "));
            if (status == HttpStatusCode.OK)
            {
                var diagnostics = JObject.Parse(response.Headers.GetValues("X-Classroom-Diagnostics").Single());
                Assert.Equal("TestRegion", (string)diagnostics["roster"]["Region"]);
                Assert.Equal("None", (string)diagnostics["roster"]["InstanceId"]);
            }
        }

        [Fact]
        public async Task UnhandledException_IsTracedByTheExceptionLogger()
        {
            Telemetry.Start();

            var response = await NewServer().GetAsync("http://localhost/api/rosterbroken");

            Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
            Assert.True(Telemetry.Traced("Unhandled exception while processing GET for http://localhost/api/rosterbroken."));
        }
    }
}
