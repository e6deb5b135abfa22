/*
 * Describes and emits one metric value through the instrumentation framework's MeasureMetric.
 * InitializeMetricSettings must run first: it stores the static settings and creates the cache
 * that Emit relies on. Each instance builds its dimension set once, on first use: the entity's own
 * dimensions plus defaults for any keys it lacks, with every value normalized. MeasureMetric
 * objects are cached by metric name and take their dimension names from whichever instance first
 * created them, so instances that share a name must supply the same dimension keys.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Cloud.InstrumentationFramework;
using Shared.Core.Utilities;

namespace Shared.Core.Logging
{
    internal class Metric
    {
        /// <summary>
        /// Longer values are cut to this length; for example, a 300-character value keeps its first
        /// 256 characters.
        /// </summary>
        private const int MaxDimensionValueLength = 256;
        private static bool _isInitialized;
        private static string _monitoringTenant;
        private static string _monitoringRole;
        private static string _monitoringRoleInstance;
        private static string _moduleName;
        private static string _cloudLocation;
        private static ConcurrentDictionary<string, MeasureMetric> _metricCache;

        private readonly string _metricName;
        private readonly string _tenantId;
        private readonly string _userId;
        private readonly IMeasurable _entity;
        private IDictionary<string, string> _dimensions;

        public Metric(string metricName, string tenantId, string userId, IMeasurable entity)
        {
            _metricName = metricName;
            // Tenant and user are normalized here, so null or blank ids become "N/A" before they
            // reach the default dimensions.
            _tenantId = NormalizeDimensionValue(tenantId);
            _userId = NormalizeDimensionValue(userId);
            _entity = entity;
        }

        public static void InitializeMetricSettings(
            string monitoringTenant,
            string monitoringRole,
            string monitoringRoleInstance,
            string moduleName,
            string cloudLocation)
        {
            // Arguments are checked even on repeat calls. Role instance and cloud location are not
            // checked and become "N/A" when blank.
            Check.IfNullOrEmptyOrBlank(monitoringTenant).ThrowArgumentNullException("monitoringTenant");
            Check.IfNullOrEmptyOrBlank(monitoringRole).ThrowArgumentNullException("monitoringRole");
            Check.IfNullOrEmptyOrBlank(moduleName).ThrowArgumentNullException("moduleName");

            // After the first successful call, later settings are ignored.
            if (_isInitialized)
            {
                return;
            }

            _monitoringTenant = monitoringTenant;
            _monitoringRole = monitoringRole;
            _monitoringRoleInstance = monitoringRoleInstance;
            _moduleName = moduleName;
            _cloudLocation = cloudLocation;
            _metricCache = new ConcurrentDictionary<string, MeasureMetric>();
            _isInitialized = true;
        }

        public IDictionary<string, string> Dimensions
        {
            get
            {
                // Reading Dimensions builds the dimension set if that has not happened yet.
                SetMetricDimensions();
                return _dimensions;
            }
        }

        public bool Emit(ref ErrorContext errorContext, DateTime? timestamp = null)
        {
            SetMetricDimensions();
            // GetOrAdd may run CreateMetric more than once under concurrent calls, but only one
            // instance is kept for the name.
            var metric = _metricCache.GetOrAdd(_metricName, CreateMetric);
            if (timestamp.HasValue)
            {
                // Dimension values are passed in the dictionary's enumeration order, matching the
                // key order used when the metric was created.
                return metric.LogValue(timestamp.Value, _entity.GetMetricValue(), ref errorContext, _dimensions.Values.ToArray());
            }

            return metric.LogValue(_entity.GetMetricValue(), ref errorContext, _dimensions.Values.ToArray());
        }

        private MeasureMetric CreateMetric(string name)
        {
            return MeasureMetric.Create(_monitoringTenant, _monitoringRole, name, _dimensions.Keys.ToArray());
        }

        private void SetMetricDimensions()
        {
            if (_dimensions != null)
            {
                return;
            }

            var defaultDimensions = new Dictionary<string, string>()
            {
                { "Module", _moduleName },
                { "TenantId", _tenantId },
                { "UserId", _userId },
                { "CloudLocation", _cloudLocation },
                { "Role", _monitoringRole },
                { "RoleInstance", _monitoringRoleInstance },
            };

            var entityDimensions = _entity.GetMetricDimensions();
            // Entity dimensions take precedence. For example, an entity returning {"TenantId":"x"}
            // keeps "x" and drops the constructor tenant, and the remaining five defaults are
            // added. The filter keeps keys unique, so ToDictionary does not throw on duplicates.
            _dimensions = entityDimensions.Concat(defaultDimensions.Where(kvp => !entityDimensions.ContainsKey(kvp.Key))).ToDictionary(kvp => kvp.Key, kvp => NormalizeDimensionValue(kvp.Value));
        }

        private static string NormalizeDimensionValue(string value)
        {
            // Null, empty or whitespace-only values become "N/A".
            if (String.IsNullOrWhiteSpace(value))
            {
                return "N/A";
            }

            if (value.Length > MaxDimensionValueLength)
            {
                value = value.Substring(0, MaxDimensionValueLength);
            }

            return value;
        }
    }
}
