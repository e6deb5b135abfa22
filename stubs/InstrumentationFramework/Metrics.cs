// Stand-in for the telemetry agent's metrics (MeasureMetric and MeasureMetric1D to 5D). Each
// logged value is kept in memory, in LoggedValues, so a test can read what was emitted.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Cloud.InstrumentationFramework
{
    /// <summary>
    /// A value logged for a metric.
    /// </summary>
    public sealed class MetricValue
    {
        public string MonitoringAccount { get; internal set; }

        public string MetricNamespace { get; internal set; }

        public string MetricName { get; internal set; }

        public DateTime Timestamp { get; internal set; }

        public long Value { get; internal set; }

        public IDictionary<string, string> Dimensions { get; internal set; }
    }

    /// <summary>
    /// A metric with any number of dimensions.
    /// </summary>
    public class MeasureMetric
    {
        private static readonly ConcurrentQueue<MetricValue> Logged = new ConcurrentQueue<MetricValue>();

        private readonly string _monitoringAccount;
        private readonly string _metricNamespace;
        private readonly string _metricName;
        private readonly string[] _dimensionNames;

        protected MeasureMetric(string monitoringAccount, string metricNamespace, string metricName, string[] dimensionNames)
        {
            _monitoringAccount = monitoringAccount;
            _metricNamespace = metricNamespace;
            _metricName = metricName;
            _dimensionNames = dimensionNames ?? new string[0];
        }

        /// <summary>
        /// Gets every value logged so far, oldest first.
        /// </summary>
        public static IReadOnlyList<MetricValue> LoggedValues => Logged.ToArray();

        /// <summary>
        /// Creates a metric.
        /// </summary>
        public static MeasureMetric Create(string monitoringAccount, string metricNamespace, string metricName, params string[] dimensionNames)
        {
            return new MeasureMetric(monitoringAccount, metricNamespace, metricName, dimensionNames);
        }

        /// <summary>
        /// Logs a value now, with one value for each dimension.
        /// </summary>
        public bool LogValue(long value, ref ErrorContext errorContext, params string[] dimensionValues)
        {
            return LogValue(DateTime.UtcNow, value, ref errorContext, dimensionValues);
        }

        /// <summary>
        /// Logs a value at the given time, with one value for each dimension.
        /// </summary>
        public bool LogValue(DateTime timestamp, long value, ref ErrorContext errorContext, params string[] dimensionValues)
        {
            dimensionValues = dimensionValues ?? new string[0];
            if (dimensionValues.Length != _dimensionNames.Length)
            {
                errorContext.ErrorCode = 1;
                errorContext.ErrorMessage = $"Metric {_metricName} has {_dimensionNames.Length} dimensions but {dimensionValues.Length} values were given.";
                return false;
            }

            Logged.Enqueue(new MetricValue
            {
                MonitoringAccount = _monitoringAccount,
                MetricNamespace = _metricNamespace,
                MetricName = _metricName,
                Timestamp = timestamp,
                Value = value,
                Dimensions = _dimensionNames.Zip(dimensionValues, (name, dimensionValue) => new KeyValuePair<string, string>(name, dimensionValue))
                    .ToDictionary(kvp => kvp.Key, kvp => kvp.Value)
            });
            return true;
        }
    }

    public sealed class MeasureMetric1D : MeasureMetric
    {
        private MeasureMetric1D(string account, string ns, string name, string[] dimensions) : base(account, ns, name, dimensions)
        {
        }

        public static MeasureMetric1D Create(string monitoringAccount, string metricNamespace, string metricName, string dimension1)
        {
            return new MeasureMetric1D(monitoringAccount, metricNamespace, metricName, new[] { dimension1 });
        }

        public bool LogValue(long value, string dimensionValue1, ref ErrorContext errorContext)
        {
            return LogValue(value, ref errorContext, dimensionValue1);
        }
    }

    public sealed class MeasureMetric2D : MeasureMetric
    {
        private MeasureMetric2D(string account, string ns, string name, string[] dimensions) : base(account, ns, name, dimensions)
        {
        }

        public static MeasureMetric2D Create(string monitoringAccount, string metricNamespace, string metricName, string dimension1, string dimension2)
        {
            return new MeasureMetric2D(monitoringAccount, metricNamespace, metricName, new[] { dimension1, dimension2 });
        }

        public bool LogValue(long value, string dimensionValue1, string dimensionValue2, ref ErrorContext errorContext)
        {
            return LogValue(value, ref errorContext, dimensionValue1, dimensionValue2);
        }
    }

    public sealed class MeasureMetric3D : MeasureMetric
    {
        private MeasureMetric3D(string account, string ns, string name, string[] dimensions) : base(account, ns, name, dimensions)
        {
        }

        public static MeasureMetric3D Create(string monitoringAccount, string metricNamespace, string metricName, string dimension1, string dimension2, string dimension3)
        {
            return new MeasureMetric3D(monitoringAccount, metricNamespace, metricName, new[] { dimension1, dimension2, dimension3 });
        }

        public bool LogValue(long value, string dimensionValue1, string dimensionValue2, string dimensionValue3, ref ErrorContext errorContext)
        {
            return LogValue(value, ref errorContext, dimensionValue1, dimensionValue2, dimensionValue3);
        }
    }

    public sealed class MeasureMetric4D : MeasureMetric
    {
        private MeasureMetric4D(string account, string ns, string name, string[] dimensions) : base(account, ns, name, dimensions)
        {
        }

        public static MeasureMetric4D Create(string monitoringAccount, string metricNamespace, string metricName, string dimension1, string dimension2, string dimension3, string dimension4)
        {
            return new MeasureMetric4D(monitoringAccount, metricNamespace, metricName, new[] { dimension1, dimension2, dimension3, dimension4 });
        }

        public bool LogValue(long value, string dimensionValue1, string dimensionValue2, string dimensionValue3, string dimensionValue4, ref ErrorContext errorContext)
        {
            return LogValue(value, ref errorContext, dimensionValue1, dimensionValue2, dimensionValue3, dimensionValue4);
        }
    }

    public sealed class MeasureMetric5D : MeasureMetric
    {
        private MeasureMetric5D(string account, string ns, string name, string[] dimensions) : base(account, ns, name, dimensions)
        {
        }

        public static MeasureMetric5D Create(string monitoringAccount, string metricNamespace, string metricName, string dimension1, string dimension2, string dimension3, string dimension4, string dimension5)
        {
            return new MeasureMetric5D(monitoringAccount, metricNamespace, metricName, new[] { dimension1, dimension2, dimension3, dimension4, dimension5 });
        }

        public bool LogValue(long value, string dimensionValue1, string dimensionValue2, string dimensionValue3, string dimensionValue4, string dimensionValue5, ref ErrorContext errorContext)
        {
            return LogValue(value, ref errorContext, dimensionValue1, dimensionValue2, dimensionValue3, dimensionValue4, dimensionValue5);
        }
    }
}
