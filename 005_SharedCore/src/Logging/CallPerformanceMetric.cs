using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Shared.Core.Logging
{
    /// <summary>
    /// Times a call and, when disposed, emits its duration in milliseconds through
    /// <see cref="EventTrace.Metric(string, string, string, IMeasurable, DateTime?, string, string, int)"/>,
    /// with the call's service, action, call point, endpoint, return status and result as dimensions.
    /// </summary>
    public class CallPerformanceMetric : IMeasurable, IDisposable
    {
        private const string SuccessResult = "Success";
        private const string FailureResult = "Failure";

        private readonly string _metricName;
        private readonly string _tenantId;
        private readonly string _userId;
        private readonly bool _traceCall;
        private readonly Stopwatch _stopwatch = new Stopwatch();
        private bool _disposed;

        /// <summary>
        /// Creates a call metric.
        /// </summary>
        /// <param name="metricName">Name of the metric emitted.</param>
        /// <param name="tenantId">Tenant the call is made for, if any.</param>
        /// <param name="userId">User the call is made for, if any.</param>
        /// <param name="traceCall">Whether the call's outcome and duration are also written to the trace log.</param>
        public CallPerformanceMetric(string metricName, string tenantId = null, string userId = null, bool traceCall = false)
        {
            _metricName = metricName;
            _tenantId = tenantId;
            _userId = userId;
            _traceCall = traceCall;
        }

        /// <summary>
        /// Gets or sets the name of the service called.
        /// </summary>
        public string ServiceName { get; set; }

        /// <summary>
        /// Gets or sets the action called.
        /// </summary>
        public string ActionName { get; set; }

        /// <summary>
        /// Gets or sets where the call is made from.
        /// </summary>
        public string CallPoint { get; set; }

        /// <summary>
        /// Gets or sets the endpoint called.
        /// </summary>
        public string Endpoint { get; set; }

        /// <summary>
        /// Gets or sets what the call returned, such as Hit or Miss.
        /// </summary>
        public string ReturnStatus { get; set; }

        /// <summary>
        /// Gets Success or Failure once the call has ended, null before.
        /// </summary>
        public string Result { get; private set; }

        /// <summary>
        /// Gets the type name of the exception the call failed with, if any.
        /// </summary>
        public string ExceptionType { get; private set; }

        /// <summary>
        /// Starts timing.
        /// </summary>
        /// <returns>This metric.</returns>
        public CallPerformanceMetric Start()
        {
            _stopwatch.Start();
            return this;
        }

        /// <summary>
        /// Ends timing with success.
        /// </summary>
        public void Succeed()
        {
            _stopwatch.Stop();
            Result = SuccessResult;
        }

        /// <summary>
        /// Ends timing with failure.
        /// </summary>
        /// <param name="exception">The exception the call failed with, if any.</param>
        public void Fail(Exception exception = null)
        {
            _stopwatch.Stop();
            Result = FailureResult;
            ExceptionType = exception?.GetType().Name;
        }

        /// <summary>
        /// Times a call and emits the metric; a call that throws is failed and the exception rethrown.
        /// </summary>
        /// <param name="call">The call.</param>
        /// <param name="onResult">Sets further properties, such as ReturnStatus, from the result.</param>
        /// <returns>The result of the call.</returns>
        public T CallWrapped<T>(Func<T> call, Action<CallPerformanceMetric, T> onResult = null)
        {
            using (Start())
            {
                try
                {
                    var result = call();
                    onResult?.Invoke(this, result);
                    Succeed();
                    return result;
                }
                catch (Exception ex)
                {
                    Fail(ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Times a call and emits the metric; a call that throws is failed and the exception rethrown.
        /// </summary>
        /// <param name="call">The call.</param>
        public void CallWrapped(Action call)
        {
            CallWrapped<object>(() =>
            {
                call();
                return null;
            });
        }

        /// <summary>
        /// GetMetricDimension to store metric dimensions against
        /// </summary>
        /// <returns>Dictionary of dimension names and values for metrics</returns>
        public IDictionary<string, string> GetMetricDimensions()
        {
            return new Dictionary<string, string>
            {
                { nameof(ServiceName), ServiceName },
                { nameof(ActionName), ActionName },
                { nameof(CallPoint), CallPoint },
                { nameof(Endpoint), Endpoint },
                { nameof(ReturnStatus), ReturnStatus },
                { nameof(Result), Result },
                { nameof(ExceptionType), ExceptionType },
            };
        }

        /// <summary>
        /// Duration of the call in milliseconds.
        /// </summary>
        /// <returns>Elapsed milliseconds</returns>
        public long GetMetricValue()
        {
            return _stopwatch.ElapsedMilliseconds;
        }

        /// <summary>
        /// Stops timing and emits the metric, once.
        /// </summary>
        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }

            _disposed = true;
            _stopwatch.Stop();
            EventTrace.Log.Metric(_metricName, _tenantId, _userId, this);

            if (_traceCall)
            {
                EventTrace.Log.VerboseMessage($"{_metricName} {CallPoint}: {Result ?? EventTrace.ValueNotAvailable} in {GetMetricValue()} ms", GetMetricDimensions());
            }
        }
    }
}
