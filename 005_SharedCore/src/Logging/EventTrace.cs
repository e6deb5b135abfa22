namespace Shared.Core.Logging
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using Diagnostics = System.Diagnostics;
    using Microsoft.Cloud.InstrumentationFramework;
    using System.Linq;
    using System.Globalization;

    /// <summary>
    /// A wrapper class for the IfxTracer (more accurately called IFxLogger) to centralize the emit
    /// logging to both the IFxLogger as well as the local log
    /// </summary>
    /// <remarks>
    /// All log methods append the source code information appended to the message parameter.
    /// <para>For all formatting, the single dot or period is used as the "No value" indicator</para>
    /// </remarks>
    public class EventTrace
    {
        #region Constants
        /// <summary>
        /// This is a placeholder for a string value that is not available
        /// </summary>
        public const string ValueNotAvailable = "N/A";

        /// <summary>Data/Log value of metrics is always incremented by one BUT as an additional dimension.</summary>
        private const Int32 MetricIncrement = 1;

        /// <summary>
        /// When writing to an external logging system like IFx log / Geneva fails...
        /// </summary>
        private const String IfxLogFailureMessage = "IFX Logging Failure";

        /// <summary>
        /// Value of authentication failure metric
        /// </summary>
        private const String AuthenticationFailuresMetricName = "AuthenticationFailures";

        /// <summary>Name of the exception type dimension</summary>
        private const String ExceptionTypeDimensionName = "ExceptionType";

        /// <summary>Name of the exception component dimension</summary>
        private const String ExceptionComponentDimensionName = "ExceptionComponent";

        /// <summary>Name of the external service name dimension</summary>
        private const String ExternalServiceNameDimensionName = "ExternalServiceName";

        /// <summary>Name of the external service uri dimension</summary>
        private const String ExternalServiceUriDimensionName = "ExternalServiceUri";

        /// <summary>
        /// Value of failed external service calls metric name
        /// </summary>
        private const String FailedExternalServiceCallsMetricName = "FailedExternalServiceCalls";

        /// <summary>
        /// Value of assertion metric name
        /// </summary>
        private const String AssertionFailureMetricName = "AssertionFailed";

        /// <summary>
        /// Name of the assertion condition dimension
        /// </summary>
        private const String AssertionFailureConditionMetricName = "AssertionCondition";

        /// <summary>
        /// Name of the assertion location dimension
        /// </summary>
        private const String AssertionFailureLocationMetricName = "AssertionLocation";

        /// <summary>Name of the remote ip/network address dimension</summary>
        private const String RemoteIpAddressDimensionName = "RemoteIPAddress";

        /// <summary>Name of the request Uri dimension</summary>
        private const String RequestUriDimensionName = "RequestUri";

        /// <summary>Name of the user id dimension</summary>
        private const String UserIdDimensionName = "UserId";

        /// <summary>Name of the issuer for authentication requests</summary>
        private const String IssuerDimensionName = "Issuer";

        /// <summary>Name of the resource for authentication requests</summary>
        private const String ResourceDimensionName = "Resource";

        /// <summary>Name of the unhandled exceptions metric</summary>
        private const String UnhandledExceptionsMetricName = "UnhandledExceptions";

        /// <summary>Name of the error format string</summary>
        private const String SerializationFailedErrorFormat = "Tracing serialization failed. Error: {0}";

        /// <summary>Name of the IFx session</summary>
        private const String IfxSessionName = "ifxsession";

        /// <summary>Name of the max length(excluding header) of the iFx message, so that we could try to fit 4 trace messages in the circular buffer</summary>
        private const Int32 MaxMessageSizeInBytes = 3800;

        /// <summary>Format string for splitting messages.</summary>
        private const String MessageSplitTemplate = "## SPLIT {0} #{1} of {2} ##\n {3}";

        #endregion

        #region Singleton implementation
        private static readonly Lazy<EventTrace> Instance = new Lazy<EventTrace>(() => new EventTrace());

        /// <summary>
        /// Gets an instance of the <see cref="EventTrace"/> logger
        /// </summary>
        public static EventTrace Log
        {
            get { return Instance.Value; }
        }
        #endregion

        #region Fields
        private static readonly JsonSerializerSettings SerializerSettings = new JsonSerializerSettings
        {
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
        };
        private MeasureMetric5D authenticationFailuresMetric;
        private MeasureMetric2D assertionFailedMetric;
        private MeasureMetric2D unhandledExceptionsMetric;
        private bool iFxInitialized = false;
        private string moduleName = null;
        internal bool LocalDebugTraceEnabled { get; private set; } = true;
        #endregion

        private EventTrace()
        {
        }

        /// <summary>
        /// Indicates whether the Log has been initialized
        /// </summary>
        public bool IsInitialized { get { return this.iFxInitialized; }  }

        /// <summary>
        /// Serialize an object and output properties in Json format
        /// </summary>
        /// <param name="input">Input model</param>
        /// <returns>Serialization output</returns>
        public static string Serialize(object input)
        {
            if (input == null)
            {
                return string.Empty;
            }

            try
            {
                return JsonConvert.SerializeObject(input, Formatting.None, SerializerSettings);
            }
            catch (Exception ex)
            {
                return string.Format(SerializationFailedErrorFormat, ex.Message);
            }
        }

        /// <summary>
        /// Explicitly initializes all logging resources
        /// </summary>
        /// <param name="cmaLoggingEnabled">true for Production</param>
        public void Initialize(string tenant, string role, string roleInstance, string module = null, string cloudLocation = null, bool localTraceEnabled = true, bool cmaLoggingEnabled = true)
        {
            if (cmaLoggingEnabled)
            {
                try
                {
                    IfxInitializer.Initialize(IfxSessionName);
                    if (IfxInitializer.IfxInitializeStatus != IfxInitializer.IfxInitState.InitializationFailed)
                    {
                        iFxInitialized = true;
                    }

                    Shared.Core.Logging.Metric.InitializeMetricSettings(tenant, role, roleInstance, module, cloudLocation);
                    this.InitializeMetrics(tenant, role);
                }
                catch
                {
                    Debug.WriteLine($"{IfxLogFailureMessage} (@ init) {tenant} / {role} / {roleInstance} / {module??string.Empty}");
                    iFxInitialized = false;
                }
            }

            this.moduleName = module;
            LocalDebugTraceEnabled = localTraceEnabled;
        }

        /// <summary>
        /// Emits an authentication failure
        /// </summary> 
        public void AuthenticationFailed(
            String requestUri,
            String remoteIpAddress,
            String userId,
            String issuer,
            String resource,
            Exception exception,
            [CallerMemberName] string callingMember = "",
            [CallerFilePath] string callingMemberFile = "",
            [CallerLineNumber] int callingMemberLine = 0)
        {
            this.HandleMetricLogAction(() =>
            {
                const string message = "Authentication Failed for ";

                this.LogMessage(
                    message: $"{message}{userId ?? EventTrace.ValueNotAvailable}",
                    ifxTracingLevel: IfxTracingLevel.Warning,
                    exception: exception,
                    state: new { userId = userId ?? EventTrace.ValueNotAvailable, requestUri = requestUri ?? EventTrace.ValueNotAvailable, remoteIpAddress = remoteIpAddress ?? EventTrace.ValueNotAvailable, issuer = issuer ?? EventTrace.ValueNotAvailable, resource = resource ?? EventTrace.ValueNotAvailable },
                    callingMember: callingMember,
                    callingMemberFile: callingMemberFile,
                    callingMemberLine: callingMemberLine);

                return this.CallMetric(
                    metric: this.authenticationFailuresMetric,
                    data: MetricIncrement,
                    dimensionValue1: requestUri,
                    dimensionValue2: remoteIpAddress,
                    dimensionValue3: userId,
                    dimensionValue4: issuer,
                    dimensionValue5: resource
                );
            });
        }

        /// <summary>
        /// Increments the performance counter for all cases when an audit is logged.
        /// </summary>
        public void Audit(
            string operationName,
            string userId,
            string clientIpAddress,
            string correlationId = null,
            string description = null,
            IAuditable auditable = null,
            OperationResult operationResult = OperationResult.Success)
        {
            this.HandleLogAction(() =>
            {
                // Mandatory properties
                var auditMandatoryProperties = new AuditMandatoryProperties()
                {
                    OperationName = operationName,
                    ResultType = operationResult
                };

                // Audit all user actions
                auditMandatoryProperties.AddAuditCategory(AuditEventCategory.APPACCESS);

                // Caller
                auditMandatoryProperties.AddCallerIdentities(new CallerIdentity(CallerIdentityType.WindowsSID, userId));

                // Target Resource
                string auditableName = auditable?.AuditableName ?? String.Empty;
                auditMandatoryProperties.AddTargetResource("AuditableName", auditableName);

                // Optional properties
                var auditOptionalProperties = new AuditOptionalProperties
                {
                    CallerIpAddress = PiiFormat.Default.ToPiiString(clientIpAddress),
                    ResultDescription = description,
                };
                if (!String.IsNullOrEmpty(correlationId))
                {
                    auditOptionalProperties.RequestId = correlationId;
                }

                var extendedBondObject = new ExtendedBondObject();
                if (auditable != null)
                {
                    extendedBondObject.Name = auditable.AuditableName;
                    extendedBondObject.State = auditable.SerializeFieldsforAudit();
                }

                this.WriteToAlternateLogs(extendedBondObject.Name,
                    extendedBondObject.State, DateTime.UtcNow, IfxTracingLevel.Informational);
                // Audit
                if (this.iFxInitialized)
                {
                    IfxAudit.LogExtendedApplicationAudit(extendedBondObject, auditMandatoryProperties,
                        auditOptionalProperties);
                }
            });
        }

        /// <summary>
        /// Logs an error to external sources and the application's local event log
        /// </summary>
        /// <param name="message">Short string describing the error</param>
        /// <param name="exception">Exception, if any, related to the issue</param>
        /// <param name="state">Object with dynamic state information (e.g. "{userId:\"joe\", operationCount: 1}")</param>
        /// <param name="eventSource">Narrow event source, such as a class or operation</param>
        public void Error(
            string message = null,
            Exception exception = null,
            object state = null,
            string eventSource = null,
            [CallerMemberName] string callingMember = "",
            [CallerFilePath] string callingMemberFile = "",
            [CallerLineNumber] int callingMemberLine = 0)
        {
            this.LogMessage(message, IfxTracingLevel.Error, exception, state, eventSource, callingMember, callingMemberFile, callingMemberLine);
        }

        /// <summary>
        /// Logs a warning to external sources and the application's local event log
        /// </summary>
        /// <param name="message">Short string describing the error</param>
        /// <param name="exception">Exception, if any, related to the issue</param>
        /// <param name="state">Object with dynamic state information (e.g. "{userId:\"joe\", operationCount: 1}")</param>
        /// <param name="eventSource">Narrow event source, such as a class or operation</param>
        public void Warning(
            string message,
            Exception exception = null,
            object state = null,
            string eventSource = null,
            [CallerMemberName] string callingMember = "",
            [CallerFilePath] string callingMemberFile = "",
            [CallerLineNumber] int callingMemberLine = 0)
        {
            this.LogMessage(message, IfxTracingLevel.Warning, exception, state, eventSource, callingMember, callingMemberFile, callingMemberLine);
        }

        /// <summary>
        /// Logs an informational message to external sources and the application's local event log
        /// </summary>
        /// <param name="message">Short string describing the error</param>
        /// <param name="state">Object with dynamic state information (e.g. "{userId:\"joe\", operationCount: 1}")</param>
        /// <param name="eventSource">Narrow event source, such as a class or operation</param>
        public void Message(
            string message,
            object state = null,
            string eventSource = null,
            [CallerMemberName] string callingMember = "",
            [CallerFilePath] string callingMemberFile = "",
            [CallerLineNumber] int callingMemberLine = 0)
        {
            this.LogMessage(message, IfxTracingLevel.Informational, null, state, eventSource, callingMember, callingMemberFile, callingMemberLine);
        }

        /// <summary>
        /// Logs a verbose message to external sources and the application's local event log
        /// </summary>
        /// <param name="message">Short string describing the error</param>
        /// <param name="state">Object with dynamic state information (e.g. "{userId:\"joe\", operationCount: 1}")</param>
        /// <param name="eventSource">Narrow event source, such as a class or operation</param>
        public void VerboseMessage(
            string message,
            object state = null,
            string eventSource = null,
            [CallerMemberName] string callingMember = "",
            [CallerFilePath] string callingMemberFile = "",
            [CallerLineNumber] int callingMemberLine = 0)
        {
            this.LogMessage(message: $"(-) {message}", ifxTracingLevel: IfxTracingLevel.Informational, state: state, eventSource: eventSource, callingMember: callingMember, callingMemberFile: callingMemberFile, callingMemberLine: callingMemberLine);
        }

        /// <summary>
        /// Logs a custom metric defined by a disposable object.
        /// </summary>
        /// <param name="metricName">The metric name.</param>
        /// <param name="measurableEntity">A reference to the disposable object containing the definition and value
        /// of the custom metric.</param>
        /// <param name="timestamp">Optional timestamp for the IFxMetrics event.  When null, the current time is used.</param>
        public void Metric(
            string metricName,
            IMeasurable measurableEntity,
            DateTime? timestamp = null,
            [CallerMemberName] string callingMember = "",
            [CallerFilePath] string callingMemberFile = "",
            [CallerLineNumber] int callingMemberLine = 0)
        {
            this.Metric(metricName, EventTrace.ValueNotAvailable, EventTrace.ValueNotAvailable, measurableEntity, timestamp, callingMember, callingMemberFile, callingMemberLine);
        }

        /// <summary>
        /// Logs a custom metric defined by a disposable object.
        /// </summary>
        /// <param name="metricName">The metric name.</param>
        /// <param name="tenantId">The organization identifier.</param>
        /// <param name="userId">The identifier of the logged in user.</param>
        /// <param name="measurableEntity">A reference to the disposable object containing the definition and value
        /// of the custom metric.</param>
        /// <param name="timestamp">Optional timestamp for the IFxMetrics event.  When null, the current time is used.</param>
        public void Metric(
            string metricName,
            string tenantId,
            string userId,
            IMeasurable measurableEntity,
            DateTime? timestamp = null,
            [CallerMemberName] string callingMember = "",
            [CallerFilePath] string callingMemberFile = "",
            [CallerLineNumber] int callingMemberLine = 0)
        {
            this.HandleMetricLogAction(() =>
            {
                if (!this.iFxInitialized)
                {
                    return new Tuple<bool, ErrorContext>(true, default(ErrorContext));
                }

                ErrorContext rc = default(ErrorContext);

                Metric metric = new Metric(metricName, tenantId, userId, measurableEntity);

                return new Tuple<bool, ErrorContext>(metric.Emit(ref rc, timestamp), rc);                
            });
        }

        /// <summary>
        /// Emits a failed assert to external sources and the application's local event log
        /// </summary>
        /// <param name="assertionCondition">The expression that evaluated to false</param>
        public void AssertionFailed(
            string assertionCondition,
            [CallerMemberName] string callingMember = "",
            [CallerFilePath] string callingMemberFile = "",
            [CallerLineNumber] int callingMemberLine = 0)
        {
            assertionCondition = assertionCondition ?? EventTrace.ValueNotAvailable;

            this.HandleMetricLogAction(() =>
            {
                return this.CallMetric(
                    metric: this.assertionFailedMetric,
                    data: MetricIncrement,
                    dimensionValue1: assertionCondition,
                    dimensionValue2: $"{callingMemberFile}:{callingMemberLine}");
            }, AssertionFailureMetricName);
        }

        /// <summary>
        /// Logs the details of the loaded modules to the trace logs.
        /// </summary>
        /// <param name="message">The message to log.</param>
        /// <param name="callingMember">The calling member method/property name.</param>
        /// <param name="callingMemberFile">The calling member source code file.</param>
        /// <param name="callingMemberLine">The calling member line number.</param>
        public void LogLoadedModuleDetails(
            string message = "Loaded modules",
            [CallerMemberName] string callingMember = "",
            [CallerFilePath] string callingMemberFile = "",
            [CallerLineNumber] int callingMemberLine = 0)
        {
            EventTrace.Log.Message(message, LoadedModuleInspector.GetModuleDetails(), callingMember: callingMember, callingMemberFile: callingMemberFile, callingMemberLine: callingMemberLine);
        }

        /// <summary>
        /// Logs a startup message to the trace logs.
        /// </summary>
        /// <param name="callingMember">The calling member method/property name (default).</param>
        /// <param name="callingMemberFile">The calling member source code file (default).</param>
        /// <param name="callingMemberLine">The calling member line number (default).</param>
        public void Startup(
            [CallerMemberName] string callingMember = "",
            [CallerFilePath] string callingMemberFile = "",
            [CallerLineNumber] int callingMemberLine = 0)
        {
            this.Message("Starting up", null, null, callingMember, callingMemberFile, callingMemberLine);
            LogLoadedModuleDetails();            
        }

        private Tuple<bool, ErrorContext> CallMetric(MeasureMetric1D metric, Int64 data, String dimensionValue1, ErrorContext? rc = default(ErrorContext?))
        {
            if (this.iFxInitialized)
            {
                ErrorContext context = rc ?? default(ErrorContext);
                return new Tuple<bool, ErrorContext>(metric.LogValue(data, dimensionValue1, ref context), context);
            }
            else
            {
                return new Tuple<bool, ErrorContext>(true, default(ErrorContext));
            }
        }

        private Tuple<bool, ErrorContext> CallMetric(MeasureMetric2D metric, Int64 data, String dimensionValue1, String dimensionValue2, ErrorContext? rc = default(ErrorContext?))
        {
            if (this.iFxInitialized)
            {
                ErrorContext context = rc ?? default(ErrorContext);
                return new Tuple<bool, ErrorContext>(metric.LogValue(data, dimensionValue1, dimensionValue2, ref context), context);
            }
            else
            {
                return new Tuple<bool, ErrorContext>(true, default(ErrorContext));
            }
        }

        private Tuple<bool, ErrorContext> CallMetric(MeasureMetric3D metric, Int64 data, String dimensionValue1, String dimensionValue2, String dimensionValue3, ErrorContext? rc = default(ErrorContext?))
        {
            if (this.iFxInitialized)
            {
                ErrorContext context = rc ?? default(ErrorContext);
                return new Tuple<bool, ErrorContext>(metric.LogValue(data, dimensionValue1, dimensionValue2, dimensionValue3, ref context), context);
            }
            else
            {
                return new Tuple<bool, ErrorContext>(true, default(ErrorContext));
            }
        }

        private Tuple<bool, ErrorContext> CallMetric(MeasureMetric4D metric, Int64 data, String dimensionValue1, String dimensionValue2, String dimensionValue3, String dimensionValue4, ErrorContext? rc = default(ErrorContext?))
        {
            if (this.iFxInitialized)
            {
                ErrorContext context = rc ?? default(ErrorContext);
                return new Tuple<bool, ErrorContext>(metric.LogValue(data, dimensionValue1, dimensionValue2, dimensionValue3, dimensionValue4, ref context), context);
            }
            else
            {
                return new Tuple<bool, ErrorContext>(true, default(ErrorContext));
            }
        }

        private Tuple<bool, ErrorContext> CallMetric(MeasureMetric5D metric, Int64 data, String dimensionValue1, String dimensionValue2, String dimensionValue3, String dimensionValue4, String dimensionValue5, ErrorContext? rc = default(ErrorContext?))
        {
            if (this.iFxInitialized)
            {
                ErrorContext context = rc ?? default(ErrorContext);
                return new Tuple<bool, ErrorContext>(metric.LogValue(data, dimensionValue1, dimensionValue2, dimensionValue3, dimensionValue4, dimensionValue5, ref context), context);
            }
            else
            {
                return new Tuple<bool, ErrorContext>(true, default(ErrorContext));
            }
        }

        private void HandleLogAction(Action logAction)
        {
            if (!this.iFxInitialized && !this.LocalDebugTraceEnabled)
            {
                return;
            }

            try
            {
                logAction.Invoke();
            }
            catch
            {
                this.WriteToAlternateLogs(IfxLogFailureMessage, null, DateTime.UtcNow, IfxTracingLevel.Critical, force: true);
                if (Debugger.IsAttached)
                {
                    throw;
                }
            }
        }

        private void HandleMetricLogAction(
            Func<Tuple<bool, ErrorContext>> logAction,
            [CallerMemberName] string callingMember = "",
            [CallerFilePath] string callingMemberFile = "",
            [CallerLineNumber] int callingMemberLine = 0)
        {
            this.HandleLogAction(() =>
            {
                Tuple<bool, ErrorContext> result = logAction.Invoke();
                bool success = result.Item1;
                ErrorContext rc = result.Item2;

                if (!success)
                {
                    this.LogMetricFailure(rc, callingMember: callingMember, callingMemberFile: callingMemberFile, callingMemberLine: callingMemberLine);                    
                }
            });
        }

        private void InitializeMetrics(string tenant, string role)
        {
            this.authenticationFailuresMetric = MeasureMetric5D.Create(tenant, role, AuthenticationFailuresMetricName, RequestUriDimensionName, RemoteIpAddressDimensionName, UserIdDimensionName, IssuerDimensionName, ResourceDimensionName);
            this.unhandledExceptionsMetric = MeasureMetric2D.Create(tenant, role, UnhandledExceptionsMetricName, ExceptionTypeDimensionName, ExceptionComponentDimensionName);
            this.assertionFailedMetric = MeasureMetric2D.Create(tenant, role, AssertionFailureMetricName, AssertionFailureConditionMetricName, AssertionFailureLocationMetricName);
        }

        private void LogMetricFailure(ErrorContext error, [CallerMemberName] string callingMember = "",  [CallerFilePath] string callingMemberFile = "", [CallerLineNumber] int callingMemberLine = 0)
        {
            var message = "Metric Failure";
            WriteToAlternateLogs(message, error.ToString(), DateTime.UtcNow, IfxTracingLevel.Critical, force: true);
            LogMessage(message: message, ifxTracingLevel: IfxTracingLevel.Warning, state: error, callingMember: callingMember, callingMemberFile: callingMemberFile, callingMemberLine: callingMemberLine);
        }

        private string FormatCallerInfo(string eventSource, string memberName, string memberFile, int memberLine)
        {
            if (String.IsNullOrEmpty(memberName) && String.IsNullOrEmpty(memberFile) && (memberLine < 1))
            {
                return ValueNotAvailable;
            }

            return String.Format(
               "[{0}] {1}:{2} \"{3}\"",
               eventSource ?? this.moduleName ?? ValueNotAvailable,
               String.IsNullOrWhiteSpace(memberName) ? "<unknownMethod>" : memberName,
               (memberLine < 1) ? "<unknownLine>" : memberLine.ToString(),
               String.IsNullOrWhiteSpace(memberFile) ? "<unknownFile>" : memberFile);
        }

        private void LogMessage(
            string message = null,
            IfxTracingLevel ifxTracingLevel = IfxTracingLevel.Warning,
            Exception exception = null,
            object state = null,
            string eventSource = null,
            string callingMember = "",
            string callingMemberFile = "",
            int callingMemberLine = 0)
        {
            var time = DateTime.UtcNow;

            this.HandleLogAction(() =>
            {
                var callerInfo = this.FormatCallerInfo(eventSource, callingMember, callingMemberFile, callingMemberLine);

                message = message?.Trim().Replace("{", String.Empty).Replace("}", String.Empty);

                if ((exception != null) && (message == null))
                {
                    message = exception.GetType().Name;
                }

                var objectState = state as IAuditable;

                var messageDetails = ((exception ?? state) == null)
                    ? String.Empty
                    : Serialize(new { message, exception, state = (objectState == null) ? state : objectState.SerializeFieldsforAudit() });

                this.WriteToAlternateLogs(message, messageDetails, time, ifxTracingLevel, exception, callerInfo);

                if (this.iFxInitialized)
                {
                    var correlationContext = CorrelationContext.Get();

                    var messageToSend = !String.IsNullOrEmpty(messageDetails)
                        ? $"{message}\n{messageDetails}"
                        : message ?? String.Empty;

                    var messageLength = messageToSend.Length;
                    var numberOfSplits = (messageLength - 1) / MaxMessageSizeInBytes + 1;

                    if (numberOfSplits == 1)
                    {
                        IfxTracer.LogMessage(ifxTracingLevel, callerInfo, messageToSend);
                    }
                    else
                    {
                        var splitMessages = SplitMessage(messageToSend, numberOfSplits);
                        foreach (var splitMessage in splitMessages)
                        {
                            IfxTracer.LogMessage(ifxTracingLevel, callerInfo, splitMessage);
                        }
                    }

                    // Count exceptions logged at warning level or above
                    if ((exception != null) && (ifxTracingLevel <= IfxTracingLevel.Warning))
                    {
                        this.CallMetric(
                            metric: unhandledExceptionsMetric,
                            data: MetricIncrement,
                            dimensionValue1: exception.GetType().Name,
                            dimensionValue2: eventSource ?? moduleName);
                    }
                }
            });
        }

        private static IEnumerable<string> SplitMessage(string message, int numberOfSplits)
        {
            if (string.IsNullOrWhiteSpace(message))
            {
                return Enumerable.Empty<string>();
            }

            var messageLength = message.Length;
            var messageId = Guid.NewGuid().ToString();

            var result = new List<string>(numberOfSplits);
            try
            {
                var splitLength = MaxMessageSizeInBytes;
                for (int i = 0; i < numberOfSplits; i++)
                {
                    var startIndex = i * splitLength;

                    string str;
                    if ((startIndex + splitLength) > messageLength)
                    {
                        // str fragment does not require a splitLength..
                        str = message.Substring(startIndex);
                    }
                    else
                    {
                        str = message.Substring(startIndex, splitLength);
                    }

                    str = string.Format(CultureInfo.InvariantCulture, EventTrace.MessageSplitTemplate, messageId, i + 1, numberOfSplits, str);
                    result.Add(str);
                }
            }
            catch (Exception)
            {
                result.Add(message);
            }

            return result;
        }

        /// <summary>
        /// Writes any log event (info/metric, audit) to the local debug output
        /// </summary>
        /// <param name="level">the logging level</param>
        /// <param name="exception">exception (convenience function to avoid extract from serialized message)</param>
        /// <param name="callerInfo">the method/member that was called</param>
        private void WriteToAlternateLogs(
            string messageSummary,
            string messageDetails,
            DateTime time,
            IfxTracingLevel level = IfxTracingLevel.Informational,
            Exception exception = null,
            string callerInfo = null,
            bool force = false)
        {
            if (this.LocalDebugTraceEnabled || force)
            {
                const string logFormat = "[{4}] {0}\t{1} {2}\t{3}";

                Debug.WriteLine(String.Format(logFormat, callerInfo??string.Empty,  // 0
                    messageSummary ?? string.Empty, // 1
                    messageDetails ?? string.Empty, // 2
                    exception?.ToString() ?? string.Empty, // 3
                    level.ToString()[0]
                    )); // 4
            }
        }
    }
}
