// Stand-in for the directory Graph client's query options (Microsoft.Azure.ActiveDirectory.GraphClient.Education):
// one condition of a directory query and the enums it is built from.
namespace Microsoft.Azure.ActiveDirectory.GraphClient.Education
{
    /// <summary>
    /// How a query option compares an attribute with its value.
    /// </summary>
    public enum ComparisonOperator
    {
        Equal,
        GreaterThanOrEqual,
        LessThanOrEqual,
        StartsWith,
    }

    /// <summary>
    /// How a query option joins the option before it.
    /// </summary>
    public enum LogicalOperator
    {
        And,
        Or,
    }

    /// <summary>
    /// What a query option does.
    /// </summary>
    public enum QueryType
    {
        Filter,
        Paging,
        OrderBy,
        Search,
        Custom,
    }

    /// <summary>
    /// One condition of a directory query.
    /// </summary>
    public class QueryOption
    {
        public ComparisonOperator ComparisonOperator { get; set; }

        public LogicalOperator LogicalOperator { get; set; }

        public string Name { get; set; }

        public QueryType QueryType { get; set; }

        public string Value { get; set; }
    }
}
