/*
 * Turns a list of query options into OData filter, orderby, search and select strings for a Graph
 * request. Parse always builds Select from T's properties. It builds the other strings only when
 * options are given. Filters are joined in list order, and each one after the first uses its own
 * LogicalOperator to link to the one before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Azure.ActiveDirectory.GraphClient.Education;

namespace Shared.Resource.GraphResources.Utilities
{
    public class GraphRequestOptions
    {
        public string Filter { get; set; } = string.Empty;
        public string OrderBy { get; set; } = string.Empty;
        public string Search { get; set; } = string.Empty;
        public string Select { get; set; } = string.Empty;
        /// <summary>
        /// Parse never changes Top, so every request built here asks for 100 items.
        /// </summary>
        public int Top { get; set; } = 100;

        public static GraphRequestOptions Parse<T>(List<QueryOption> options = null)
        {
            var requestOptions = new GraphRequestOptions();

            requestOptions.PopulateSelectString<T>();

            if (options != null)
            {
                // FindAll keeps the filters in their list order, which sets the order of the
                // and/or joins.
                requestOptions.PopulateFilter(options.FindAll(e => e.QueryType == QueryType.Filter));
                // SingleOrDefault throws if more than one OrderBy option, or more than one Search
                // option, is present.
                requestOptions.PopulateOrderBy(options.SingleOrDefault(e => e.QueryType == QueryType.OrderBy));
                requestOptions.PopulateSearch(options.SingleOrDefault(e => e.QueryType == QueryType.Search));
            }

            return requestOptions;
        }

        private void PopulateFilter(List<QueryOption> filterOptions)
        {
            for (var count = 0; count < filterOptions.Count; count++)
            {
                var queryOption = filterOptions[count];
                // A single quote is doubled to escape it inside an OData string literal. This
                // writes back into the caller's QueryOption objects.
                queryOption.Value = queryOption.Value?.Replace("'", "''");

                // The first filter's LogicalOperator is ignored. For example, surname Eq "O'Neil"
                // followed by givenName Startswith "J" with And gives "surname eq 'O''Neil' and
                // startsWith(givenName,'J')".
                if (count != 0)
                {
                    switch (queryOption.LogicalOperator)
                    {
                        case LogicalOperator.And:
                            Filter = Filter + " and ";
                            break;
                        case LogicalOperator.Or:
                            Filter = Filter + " or ";
                            break;
                        default:
                            throw new Exception("Unexpected LogicalOperator: " + queryOption.LogicalOperator);
                    }
                }

                switch (queryOption.ComparisonOperator)
                {
                    case ComparisonOperator.Eq:
                        Filter = Filter + $"{queryOption.Name} eq '{queryOption.Value}'";
                        break;
                    case ComparisonOperator.Ge:
                        Filter = Filter + $"{queryOption.Name} ge '{queryOption.Value}'";
                        break;
                    case ComparisonOperator.Le:
                        Filter = Filter + $"{queryOption.Name} le '{queryOption.Value}'";
                        break;
                    case ComparisonOperator.Startswith:
                        Filter = Filter + $"startsWith({queryOption.Name},'{queryOption.Value}')";
                        break;
                    default:
                        throw new Exception("Unexpected ComparisonOperator: " + queryOption.ComparisonOperator);
                }
            }
        }

        private void PopulateOrderBy(QueryOption option)
        {
            // With options present but no OrderBy entry, this sets OrderBy to null rather than the
            // empty default.
            OrderBy = option?.Name;
        }

        private void PopulateSearch(QueryOption option)
        {
            Search = option?.Value;
        }

        private void PopulateSelectString<T>()
        {
            var properties = new List<string>();

            foreach (var propertyInfo in typeof(T).GetProperties())
            {
                var graphName = PropertyTool.GetGraphName(propertyInfo);
                // A blank name, which PropertyTool returns for ignored properties, is left out of
                // the select list.
                if (!string.IsNullOrWhiteSpace(graphName))
                {
                    properties.Add(graphName);
                }
            }

            Select = string.Join(",", properties);
        }
    }
}
