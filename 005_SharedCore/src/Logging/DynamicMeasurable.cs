using System.Collections.Generic;

namespace Shared.Core.Logging
{
    /// <summary>
    /// A measurable built on the spot: it counts one event with the dimensions given to it.
    /// </summary>
    public class DynamicMeasurable : IMeasurable
    {
        private readonly Dictionary<string, string> _dimensions = new Dictionary<string, string>();

        /// <summary>
        /// Adds dimensions given as name and value pairs.
        /// </summary>
        /// <param name="namesAndValues">Dimension name, value, name, value, and so on.</param>
        /// <returns>This measurable, for chainability.</returns>
        public DynamicMeasurable With(params string[] namesAndValues)
        {
            for (int i = 0; i + 1 < namesAndValues.Length; i += 2)
            {
                _dimensions[namesAndValues[i]] = namesAndValues[i + 1];
            }

            return this;
        }

        /// <summary>
        /// GetMetricDimension to store metric dimensions against
        /// </summary>
        /// <returns>Dictionary of dimension names and values for metrics</returns>
        public IDictionary<string, string> GetMetricDimensions()
        {
            return _dimensions;
        }

        /// <summary>
        /// One event.
        /// </summary>
        /// <returns>Always 1</returns>
        public long GetMetricValue()
        {
            return 1;
        }
    }
}
