/*
 * Wraps each Web API action call in an instrumentation Operation tagged with user, selected action
 * arguments and correlation data, and times the action itself. Before the action runs, the
 * correlation id and context headers are set on the request message and, when an ASP.NET context
 * exists, on the ASP.NET request too. Afterwards the response status or the exception decides
 * success or failure, a per-call metric is logged, and the correlation id is put on whichever
 * response exists. Exceptions are mapped to status codes; most become error responses, while
 * HttpResponseException is rethrown for exception filters to handle. All per-call state is local,
 * so one instance can serve concurrent requests.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using System.Web.Http.Controllers;
using Microsoft.Cloud.InstrumentationFramework;
using Shared.Core.Exceptions;
using Shared.Core.Utilities;

namespace Shared.Core.Logging
{
    public class LoggingWebApiActionInvoker : ApiControllerActionInvoker
    {
        /// <summary>
        /// Only action arguments with these names and a non-null value are added to the operation,
        /// as their ToString text.
        /// </summary>
        private static readonly string[] ActionContextArgumentsToLog = {
            "activityId",
            "announcementId",
            "assignmentId",
            "contentId",
            "conversationId",
            "folderId",
            "id",
            "notificationId",
            "pageId",
            "sectionId",
            "studentId",
            "threadId",
            "tenantId",
            "originalAssignmentId"
        };
        private ExceptionHttpStatusCodeMapper exceptionStatusCodeMapper;

        public LoggingWebApiActionInvoker(ExceptionHttpStatusCodeMapper exceptionStatusCodeMapper)
        {
            // A null mapper is replaced by a default ExceptionHttpStatusCodeMapper.
            this.exceptionStatusCodeMapper = exceptionStatusCodeMapper ?? new ExceptionHttpStatusCodeMapper();
        }

        public override async Task<HttpResponseMessage> InvokeActionAsync(HttpActionContext actionContext, CancellationToken cancellationToken)
        {
            HttpResponseMessage responseMsg = null;
            string tenantId = null;
            string userId = null;
            string userType = null;
            // The three user fields start null and are filled by reference from the dependency
            // resolver.
            Utilities.TryGetUserInfo(ref tenantId, ref userId, ref userType, actionContext.ControllerContext.Configuration.DependencyResolver);

            var controllerName = actionContext.ControllerContext.ControllerDescriptor.ControllerType.FullName;
            var actionName = actionContext.ActionDescriptor.ActionName;
            var opName = controllerName + "_" + actionName;
            using (var operation = Operation.StartNew(opName))
            {
                // In debug builds this asserts that the operation runs under an existing parent
                // activity instead of starting a new root.
                Debug.Assert(operation.Id != operation.RootActivityId, "Root operation not expected");

                string correlationId = null;
                var actionDurationStopwatch = new Stopwatch();
                try
                {
                    operation.OperationType = Operation.OperationApiType.InternalCall;
                    operation.TargetEndpointAddress = actionContext.Request.RequestUri.AbsoluteUri;
                    operation.AddProperty("tenantId", tenantId);
                    operation.AddProperty("userId", userId);

                    foreach (var arg in ActionContextArgumentsToLog)
                    {
                        if (actionContext.ActionArguments.ContainsKey(arg) && actionContext.ActionArguments[arg] != null)
                        {
                            operation.AddProperty(arg, actionContext.ActionArguments[arg].ToString());
                        }
                    }

                    correlationId = operation.RootActivityId;
                    // Throws only when the id is null and the event log is initialized.
                    Check.IfTrue(correlationId == null && EventTrace.Log.IsInitialized).ThrowInvalidOperationException("Correlation Id can't be null from ifx operation");
                    var correlationContext = Correlation.GetActiveCorrelationContext();

                    // With no ASP.NET context, only the request message gets the correlation
                    // headers and no caller IP is recorded.
                    if (HttpContext.Current != null)
                    {
                        Debug.Assert(HttpContext.Current.Request.GetHeader("X-Classroom-Correlation-Id") == null || correlationId == HttpContext.Current.Request.GetHeader("X-Classroom-Correlation-Id"), "correlation id from header != operation activity root id");
                        var request = HttpContext.Current.Request;
                        operation.CallerIpAddress = request.IsLocal ? "localhost" : request.UserHostAddress;

                        Correlation.CurrentHttpRequest.SetHeader("X-Classroom-Correlation-Id", correlationId);
                        Correlation.CurrentHttpRequest.SetHeader("X-Classroom-Correlation-Context", correlationContext);
                    }

                    actionContext.Request.SetHeader("X-Classroom-Correlation-Id", correlationId);
                    actionContext.Request.SetHeader("X-Classroom-Correlation-Context", correlationContext);

                    // The stopwatch covers only the base action call, not the setup above or the
                    // logging below.
                    actionDurationStopwatch.Start();
                    responseMsg = await base.InvokeActionAsync(actionContext, cancellationToken);
                    actionDurationStopwatch.Stop();

                    // For example, 200 gives Succeed("200;"). 404 gives a ClientError failure with
                    // the response body as detail, and 302 a plain Failure.
                    if (responseMsg.IsSuccessStatusCode)
                    {
                        operation.Succeed($"{(int)responseMsg.StatusCode};");
                    }
                    else
                    {
                        var operationResult = GetOperationResult(null, responseMsg.StatusCode);
                        operation.Fail($"{responseMsg.StatusCode} from error response", responseMsg.Content == null ? null : await responseMsg.Content.ReadAsStringAsync(), null, null, operationResult);
                    }
                    return responseMsg;
                }
                catch (Exception ex)
                {
                    actionDurationStopwatch.Stop();
                    // A non-null result is an error response to return in place of the exception.
                    // Null means an HttpResponseException, whose own response is kept so the
                    // finally block can log its status before the exception is rethrown.
                    responseMsg = HandleException(ex, actionContext, operation, tenantId, userId);
                    if (responseMsg != null)
                    {
                        return responseMsg;
                    }
                    responseMsg = (ex as HttpResponseException)?.Response;
                    throw;
                }
                finally
                {
                    //this can be used to log more accurate duration for slow downstream service calls, see WebApiMessageHandler
                    actionContext.Request.Properties["DurationInMs"] = actionDurationStopwatch.ElapsedMilliseconds;

                    // The status comes from the response message if there is one, otherwise from
                    // the ASP.NET response.
                    LogControllerWebCallMetric(actionContext, controllerName, actionName, tenantId, userId, userType, (int?)responseMsg?.StatusCode ?? HttpContext.Current.Response.StatusCode);

                    if (responseMsg != null)
                    {
                        responseMsg.SetHeader("X-Classroom-Correlation-Id", correlationId);
                    }
                    else
                    {
                        HttpContext.Current.Response.SetHeader("X-Classroom-Correlation-Id", correlationId);
                    }
                }
            }
        }

        /// <summary>
        /// Timeout wins if either the client exception or the given code is 408. Otherwise 400–499
        /// is ClientError and anything else is Failure. For example, 404 gives ClientError, 500
        /// gives Failure, and a WebClientException carrying 408 with a mapped 502 gives Timeout.
        /// </summary>
        private static Operation.ResultState GetOperationResult(WebClientException clientException, HttpStatusCode returnCode)
        {
            var isTimeOut = (clientException?.StatusCode == HttpStatusCode.RequestTimeout || returnCode == HttpStatusCode.RequestTimeout);
            var isClientSideError = returnCode >= HttpStatusCode.BadRequest && returnCode < HttpStatusCode.InternalServerError;

            if (isTimeOut)
            {
                return Operation.ResultState.Timeout;
            }

            if (isClientSideError)
            {
                return Operation.ResultState.ClientError;
            }

            return Operation.ResultState.Failure;
        }

        private HttpResponseMessage HandleException(Exception ex, HttpActionContext actionContext, Operation operation, string tenantId, string userId, [CallerMemberName]string callingMember = "", [CallerFilePath]string callingMemberFile = "", [CallerLineNumber]int callingMemberLine = 0)
        {
            var statusCode = exceptionStatusCodeMapper.MapException(ex);
            var httpRespEx = ex as System.Web.Http.HttpResponseException;
            var webClientEx = ex as WebClientException;

            var operationResult = GetOperationResult(webClientEx, statusCode);
            // The result text is the numeric code with a semicolon, such as "500;", and the detail
            // names the exception type and message.
            operation.Fail($"{(int)statusCode};", ex.GetType().Name + " occured. " + ex.Message, ex, null, operationResult);

            // WebClientException is only recorded on the operation. Other exceptions are also
            // written to the error log with the controller name and mapped status.
            if (webClientEx == null)
            {
                StackTrace.TryGetExceptionSourceInfo(ex, out callingMember, out callingMemberFile, out callingMemberLine);
                EventTrace.Log.Error($"{ex.GetType().Name} in controller {actionContext.ControllerContext.ControllerDescriptor.ControllerName}, returning: {statusCode}", ex);
            }

            // handled in filter attributes by OnExceptionAsync
            if (httpRespEx != null)
            {
                return null;
            }

            // Builds the response with the mapped status code and an HttpError body made from the
            // exception.
            return actionContext.Request.CreateErrorResponse(
                    statusCode,
                    HttpErrors.CreateHttpErrorForException(ex));
        }

        /// <summary>
        /// Virtual so a subclass can change or enrich the metric. The base version records
        /// controller, action, status and user type under "ApiControllerWebCall".
        /// </summary>
        protected virtual void LogControllerWebCallMetric(HttpActionContext actionContext, string controllerName, string actionName, string tenantId, string userId, string userType, int statusCode)
        {
            EventTrace.Log.Metric("ApiControllerWebCall", tenantId, userId, new DynamicMeasurable()
                .With("Controller", controllerName,
                      "Action", actionName,
                      "Status", statusCode.ToString(),
                      "UserType", userType));
        }

        private string GetOperationResultDetails(string exceptionMessage = null)
        {
            return EventTrace.Serialize(new { exceptionMessage });
        }
    }
}
