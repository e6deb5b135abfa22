namespace Shared.Resource.Metrics
{
    using System.Collections.Generic;
    using Core.Logging;

    /// <summary>
    /// Metric to measure the event when tenant's basic info were captured
    /// </summary>
    public class TenantInfoMetric : IMeasurable
    {
        public string CountryCode { get; set; }

        public IDictionary<string, string> GetMetricDimensions()
        {
            return new Dictionary<string, string>{
                {"CountryCode", CountryCode}
            };
        }

        public long GetMetricValue()
        {
            return 1;
        }
    }
}
