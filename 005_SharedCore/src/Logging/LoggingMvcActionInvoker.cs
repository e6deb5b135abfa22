/*
 * Wraps each MVC action in an instrumentation Operation that records caller, target URL, user,
 * status and outcome, and stamps correlation headers on the request and response.
 * BeginInvokeAction starts the operation, InvokeActionResult records a metric and marks success or
 * failure after the result has run, and EndInvokeAction closes it. They must run in that order
 * because they share the operation through an instance field. One invoker therefore handles one
 * action at a time; the controller factory gives each controller its own invoker.
 */
using System;
using System.Diagnostics;
using System.Web;
using System.Web.Mvc;
using Microsoft.Cloud.InstrumentationFramework;
using Shared.Core.Security;
using Shared.Core.Utilities;

namespace Shared.Core.Logging
{
    public class LoggingMvcActionInvoker : System.Web.Mvc.Async.AsyncControllerActionInvoker
    {
        /// <summary>
        /// Holds the operation for the action in progress. It is null between actions, and
        /// EndInvokeAction sets it back to null.
        /// </summary>
        private Operation _operation;

        public override IAsyncResult BeginInvokeAction(ControllerContext controllerContext, string actionName, AsyncCallback callback, object state)
        {
            Debug.Assert(_operation == null);
            // For example, HomeController and action "Index" give
            // "MyApp.Controllers.HomeController_Index".
            var opName = controllerContext.Controller.GetType().FullName + "_" + actionName;
            _operation = Operation.StartNew(opName);
            _operation.TargetEndpointAddress = controllerContext.HttpContext.Request.Url?.AbsoluteUri;
            _operation.OperationType = Operation.OperationApiType.InternalCall;

            var request = controllerContext.HttpContext.Request;

            //the operation's RootActivityId should be set the CorrelationId header by the API GW
            var correlationId = _operation.RootActivityId;

            // In debug builds this checks that the operation's root activity id is set and matches
            // any correlation id header the request arrived with.
            Debug.Assert(!String.IsNullOrEmpty(correlationId), "Correlation Id can't be null from ifx operation");
            Debug.Assert(request.Headers.GetHeader("X-Classroom-Correlation-Id") == null || correlationId == request.Headers.GetHeader("X-Classroom-Correlation-Id"), "correlation id from header != operation activity root id");

            // Local requests are recorded as "localhost" rather than the loopback address.
            _operation.CallerIpAddress = request.IsLocal ? "localhost" : request.UserHostAddress;

            // The id goes on the request so later code in this request can read it, and on the
            // response so the caller can see it.
            Correlation.CurrentHttpRequest.SetHeader("X-Classroom-Correlation-Id", correlationId);
            Correlation.CurrentHttpResponse.SetHeader("X-Classroom-Correlation-Id", correlationId);

            // Setting the CorrelationContext, which transparently flows activity tracing info across the call flow
            // Downstream service calls (direct or indirect) after this call, will include this CorrelationContext header
            var correlationContext = Correlation.GetActiveCorrelationContext();
            Correlation.CurrentHttpRequest.SetHeader("X-Classroom-Correlation-Context", correlationContext);

            // The base call comes after the headers are set, so the action already sees them.
            return base.BeginInvokeAction(controllerContext, actionName, callback, state);
        }

        protected override void InvokeActionResult(ControllerContext controllerContext, ActionResult actionResult)
        {
            Debug.Assert(_operation != null);

            // The status code is read after the result has run, so it reflects what the result
            // wrote.
            base.InvokeActionResult(controllerContext, actionResult);
            var statusCode = controllerContext.HttpContext.Response.StatusCode;

            // A missing route value becomes "N/A".
            var controllerName = (string)controllerContext.RouteData?.Values["controller"] ?? "N/A";
            var actionName = (string)controllerContext.RouteData?.Values["action"] ?? "N/A";

            var resolver = DependencyResolver.Current;
            var userFactory = resolver.GetService(typeof(IUserFactory)) as IUserFactory;
            var userIdResolver = resolver.GetService(typeof(IUserIdResolver)) as IUserIdResolver;

            string tenantId = "N/A";
            string userId = "N/A";
            // User details are looked up only when both services are registered and the user is
            // not anonymous; otherwise tenant and user stay "N/A" and are not added to the
            // operation.
            if (userFactory != null && userIdResolver != null && !userIdResolver.IsAnonymous())
            {
                var user = userFactory.GetUser();
                tenantId = user.TenantId;
                userId = user.Id;
                _operation?.AddProperty("tenantId", tenantId);
                _operation?.AddProperty("userId", userId);
            }

            EventTrace.Log.Metric("MvcControllerWebCall", tenantId, userId, new DynamicMeasurable()
                .With("Controller", controllerName,
                      "Action", actionName,
                      "Status", statusCode.ToString()));

            // Only 5xx counts as a failure; for example a 404 is recorded as Succeed("404").
            if (statusCode >= 500)
            {
                _operation?.Fail(statusCode.ToString());
            }
            else
            {
                _operation?.Succeed(statusCode.ToString());
            }
        }

        public override bool EndInvokeAction(IAsyncResult asyncResult)
        {
            Debug.Assert(_operation != null);
            try
            {
                return base.EndInvokeAction(asyncResult);
            }
            finally
            {
                // The finally block runs even if the base call throws. An operation still
                // Undefined means InvokeActionResult never marked it, so it is failed before
                // disposal, and clearing the field lets the next BeginInvokeAction assertion pass.
                if (_operation != null)
                {
                    if (_operation.State == Operation.ResultState.Undefined)
                    {
                        _operation?.Fail();
                    }

                    _operation?.Dispose();
                    _operation = null;
                }
            }
        }
    }
}
