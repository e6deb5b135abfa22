using System.Collections.Generic;

namespace Shared.Core.Logging
{
    /// <summary>
    /// Generic Measurable interface for having an entity as our dimensions value and return a long
    /// </summary>
    public interface IMeasurable
    {
        /// <summary>
        /// GetMetricDimension to store metric dimensions against
        /// </summary>
        /// <returns>Dictionary of dimension names and values for metrics</returns>
        IDictionary<string, string> GetMetricDimensions();

        /// <summary>
        /// Value of metric. This could be a response time in ms or a count like number of entries in a payload. 
        /// In general, it is the numeric long value that needs to be sent to shared metrics.
        /// </summary>
        /// <returns>Long values as metric</returns>
        long GetMetricValue();
    }
}
