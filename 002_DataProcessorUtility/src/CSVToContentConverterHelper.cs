/*
 * Row-level helpers for turning CSV data into content. Each works on rows held as
 * column-name-to-value dictionaries: one decides whether a row passes a condition, one whether a
 * joining value appears in any file's rows, and one which joining value a property should use.
 */
using System.Linq;
using Shared.Resource.SISInventory.Models;
using Shared.Utility.Extensions;
using System;
using System.Collections.Generic;

namespace DataProcessor.Utility
{
    public static class CSVToContentConverterHelper
    {
        /// <summary>
        /// Evaluates the filter.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="filter">The filter.</param>
        /// <returns>Flag indicating if the filter matches with the data.</returns>
        public static bool EvaluateFilter(Dictionary<string, string> data, PropertyValueContextCondition filter)
        {
            // A row without the filtered column never matches, whatever the operation. Any
            // operation other than Is, Not or Contains also returns false, and Is and Not compare
            // ignoring case.
            if (!data.ContainsKey(filter.Name))
            {
                return false;
            }

            if (filter.Operation == ConditionalOperator.Is)
            {
                return data[filter.Name].Equals(filter.Value, StringComparison.OrdinalIgnoreCase);
            }
            else if (filter.Operation == ConditionalOperator.Not)
            {
                return !data[filter.Name].Equals(filter.Value, StringComparison.OrdinalIgnoreCase);
            }
            else if (filter.Operation == ConditionalOperator.Contains)
            {
                // Contains is true when the filter's value includes the row's value, so filter
                // "K,1,2" matches a row value of "1". Blank row values never match.
                return !string.IsNullOrWhiteSpace(data[filter.Name]) && filter.Value.Contains(data[filter.Name], StringComparison.OrdinalIgnoreCase);
            }

            return false;
        }

        /// <summary>
        /// Returns true as soon as one file's rows, keyed by joining value, hold the value. With no
        /// files it returns false.
        /// </summary>
        public static bool CheckIfJoiningValueExists(string joiningValue, Dictionary<string, Dictionary<string, Dictionary<string, string>>> joinedRows)
        {
            var valueExists = false;
            foreach (var file in joinedRows.Keys)
            {
                if (joinedRows[file].ContainsKey(joiningValue))
                {
                    valueExists = true;
                    break;
                }
            }

            return valueExists;
        }

        /// <summary>
        /// Uses the joining mapping whose reference mapping name matches the property's, falling
        /// back to the first one; First throws if the list is empty. Only the first comma-separated
        /// entry is kept, so "A1,B2" gives "A1" and ",B2" gives "B2". A blank value gives null.
        /// </summary>
        public static string DetermineJoiningValue(IDictionary<string, string> sourceRow, IList<PropertyMapping> joiningPropertyMappings, PropertyMapping property)
        {
            PropertyMapping joiningPropertyMapping = joiningPropertyMappings.Where(mapping => mapping.Reference.MappingName == property.Reference.MappingName).FirstOrDefault();

            if (joiningPropertyMapping == null)
            {
                joiningPropertyMapping = joiningPropertyMappings.First();
            }

            var joiningValue = sourceRow[joiningPropertyMapping.Source];

            if (string.IsNullOrWhiteSpace(joiningValue))
            {
                return null;
            }

            return joiningValue.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).First();
        }
    }
}
