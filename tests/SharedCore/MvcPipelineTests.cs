/*
 * Drives a controller action through the MVC pipeline without a web server. It uses a test
 * HttpContext with a chosen remote address, route data naming RosterHome and Index, and a
 * controller built through LoggingMvcControllerFactory. The test expects the factory to install
 * LoggingMvcActionInvoker. IPAddressFilter must answer 400 for an address outside the allow list
 * or an empty one. The last MvcControllerWebCall metric must record the controller, action and
 * resulting status.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Microsoft.Cloud.InstrumentationFramework;
using Shared.Core.Filters;
using Shared.Core.Logging;
using Xunit;

namespace Tests.SharedCore
{
    public class RosterHomeController : Controller
    {
        [IPAddressFilter]
        public ActionResult Index()
        {
            return Content("roster home");
        }
    }

    [Collection(SharedCoreCollection.Name)]
    public class MvcPipelineTests
    {
        private class Factory : LoggingMvcControllerFactory
        {
            /// <summary>
            /// Exposes the protected GetControllerInstance so the test can build the controller
            /// directly.
            /// </summary>
            public IController Create(RequestContext requestContext, Type controllerType) => GetControllerInstance(requestContext, controllerType);
        }

        // The allow-list is the AllowedIPRanges setting (tests/App.config).
        [Theory]
        [InlineData("192.0.2.10", 200)]
        [InlineData("::ffff:192.0.2.11", 200)]
        [InlineData("2001:db8::5", 200)]
        [InlineData("198.51.100.7", 400)]
        [InlineData("", 400)]
        public void ControllerAction_RunsThroughTheLoggingInvokerAndTheIPAllowList(string remoteAddress, int status)
        {
            Telemetry.Start();
            var context = TestWorkerRequest.Context("home/index", remoteAddress);
            var routeData = new RouteData();
            routeData.Values["controller"] = "RosterHome";
            routeData.Values["action"] = "Index";
            var requestContext = new RequestContext(new HttpContextWrapper(context), routeData);
            // Set for the code that reads the ambient context during execution, and cleared in
            // finally so later tests do not see this request.
            HttpContext.Current = context;
            try
            {
                var controller = (Controller)new Factory().Create(requestContext, typeof(RosterHomeController));
                Assert.IsType<LoggingMvcActionInvoker>(controller.ActionInvoker);

                ((IController)controller).Execute(requestContext);
            }
            finally
            {
                HttpContext.Current = null;
            }

            Assert.Equal(status, context.Response.StatusCode);
            // Last matching value, since LoggedValues also holds metrics from earlier cases.
            var metric = MeasureMetric.LoggedValues.Last(m => m.MetricName == "MvcControllerWebCall");
            Assert.Equal("RosterHome Index", metric.Dimensions["Controller"] + " " + metric.Dimensions["Action"]);
            Assert.Equal(status.ToString(), metric.Dimensions["Status"]);
        }
    }
}
