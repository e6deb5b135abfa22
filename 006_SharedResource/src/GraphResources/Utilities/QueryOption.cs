/*
 * Describes one query clause: a field name, a value, a comparison, how it joins the previous
 * clause, and its kind. It can be converted into the directory client library's QueryOption.
 */
using Microsoft.Azure.ActiveDirectory.GraphClient.Education;

namespace Shared.Resource.GraphResources.Utilities
{
    public class QueryOption
    {
        public ComparisonOperator ComparisonOperator { get; set; }
        public LogicalOperator LogicalOperator { get; set; }
        public string Name { get; set; }
        public QueryType QueryType { get; set; }
        public string Value { get; set; }

        /// <summary>
        /// Each enum is cast by its numeric value, so the members of both enum types must line up
        /// one-to-one.
        /// </summary>
        public Microsoft.Azure.ActiveDirectory.GraphClient.Education.QueryOption ToAADQueryOption()
        {
            return new Microsoft.Azure.ActiveDirectory.GraphClient.Education.QueryOption
            {
                ComparisonOperator = (Microsoft.Azure.ActiveDirectory.GraphClient.Education.ComparisonOperator)ComparisonOperator,
                LogicalOperator = (Microsoft.Azure.ActiveDirectory.GraphClient.Education.LogicalOperator)LogicalOperator,
                Name = Name,
                QueryType = (Microsoft.Azure.ActiveDirectory.GraphClient.Education.QueryType)QueryType,
                Value = Value
            };
        }
    }
}
