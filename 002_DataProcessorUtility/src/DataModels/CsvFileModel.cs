/*
 * Holds one CSV file in memory as header names, rows as column-to-value dictionaries, an Id and a
 * long RowByteIndex, and implements ICachable.
 */
using Shared.Core.Models;
using System.Collections.Generic;

namespace DataProcessor.Utility.DataModels
{
    public class CsvFileModel : ICachable
    {
        public List<string> Headers { get; set; }
        public List<Dictionary<string, string>> Rows { get; set; }
        public string Id { get; set; }
        public long RowByteIndex { get; set; }
    }
}
