/*
 * Records a row number, a column name and value, and the row's fields as string pairs.
 */
using System.Collections.Generic;

namespace Shared.Resource
{
    public class ErrorDataRow
    {
        public int RowNumber { get; set; }

        public string ColumnName { get; set; }

        public string Value { get; set; }

        public Dictionary<string, string> RowData { get; set; }
    }
}
