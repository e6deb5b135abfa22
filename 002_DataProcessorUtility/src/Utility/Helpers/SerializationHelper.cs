using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Shared.Utility.Helpers
{
    /// <summary>
    /// Helper methods for serializing data to file content.
    /// </summary>
    public static class SerializationHelper
    {
        /// <summary>
        /// The characters that make a CSV field need quotes.
        /// </summary>
        private static readonly char[] CharactersToQuote = { ',', '"', '\r', '\n' };

        /// <summary>
        /// Creates the CSV file content for the rows: the header line, then one line per row with the values in header order.
        /// </summary>
        /// <param name="rows">The rows, keyed by column name.</param>
        /// <param name="headers">The column names.</param>
        /// <param name="mapRequiredColumns">Whether the rows are written by the header's columns, a column missing from a row as an empty value.</param>
        /// <returns>The CSV file content.</returns>
        public static string CreateFileContentForCsv(List<Dictionary<string, string>> rows, List<string> headers, bool mapRequiredColumns)
        {
            var content = new StringBuilder();
            content.Append(CreateCsvLine(headers));

            foreach (var row in rows)
            {
                content.Append("\r\n");
                content.Append(CreateCsvLine(headers.Select(header => row.TryGetValue(header, out var value) ? value : string.Empty)));
            }

            return content.ToString();
        }

        /// <summary>
        /// Creates one CSV line, quoting the fields that hold a comma, a quote or a line break.
        /// </summary>
        /// <param name="fields">The fields.</param>
        /// <returns>The CSV line.</returns>
        private static string CreateCsvLine(IEnumerable<string> fields)
        {
            return string.Join(",", fields.Select(field => field != null && field.IndexOfAny(CharactersToQuote) >= 0 ? "\"" + field.Replace("\"", "\"\"") + "\"" : field));
        }
    }
}
