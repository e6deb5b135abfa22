/*
 * Reports one CSV validation event as a metric, using the IMeasurable pair of a dimension map and
 * a numeric value. Callers fill the properties, including ValidationMessages, which can hold
 * messages for several files. GetMetricDimensions then sums up only the messages for this
 * FileName, and GetMetricValue supplies the count. ValidationMessages is kept out of JSON and
 * marked as PII, so only the derived counts reach the dimensions.
 */
namespace Shared.Resource.Metrics
{
    using System.Collections.Generic;
    using System.Linq;
    using Core.Logging;
    using Exceptions;
    using Newtonsoft.Json;

    /// <inheritdoc cref="IMeasurable"/>
    /// <summary>
    /// Represents an event that a CSV file was validated. To be used with the MDM Accounts.
    /// </summary>
    public class CSVFileValidated : IMeasurable
    {
        /// <summary>
        /// The profile ID.
        /// </summary>
        public string ProfileId { get; set; }

        /// <summary>
        /// The name of the file.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// The size of the file (in bytes).
        /// </summary>
        public long FileSize { get; set; }

        /// <summary>
        /// The number of data rows in the file.
        /// </summary>
        public long DataRowCount { get; set; }

        /// <summary>
        /// List of all validation messages.
        /// </summary>
        [JsonIgnore]
        [PiiData]
        public List<ValidationMessage> ValidationMessages { get; set; }

        /// <summary>
        /// Whether the Validation Rules successfully executed.
        /// </summary>
        public bool HasValidationRulesExecuted { get; set; }

        /// <summary>
        /// Get the dimensions for the metric.
        /// </summary>
        public IDictionary<string, string> GetMetricDimensions()
        {
            // ValidationMessages must be non-null here, because LINQ Count throws
            // ArgumentNullException on a null source. Each count is a separate pass over the list
            // that keeps only messages whose FileName equals this one. Severity counts (Type) and
            // detail counts (DetailMessageType) are independent, so one message can add to both a
            // severity count and a detail count. For example, with FileName "a.csv" and two
            // Critical MissingData messages for "a.csv" plus one Error for "b.csv",
            // CriticalErrorCount is "2", MissingDataCount is "2" and ErrorCount is "0". Every
            // value is a string, and the keys must stay distinct because the collection
            // initializer calls Add, which throws on a duplicate key.
            return new Dictionary<string, string>
            {
                {"ProfileId", ProfileId},
                {"FileName", FileName},
                {
                    "CriticalErrorCount", ValidationMessages.Count(message => message.Type == MessageType.Critical && message.FileName == FileName)
                        .ToString()
                },
                {
                    "ErrorCount", ValidationMessages.Count(message => message.Type == MessageType.Error && message.FileName == FileName)
                        .ToString()
                },
                {
                    "WarningCount", ValidationMessages.Count(message => message.Type == MessageType.Warning && message.FileName == FileName)
                        .ToString()
                },
                {
                    "DataMisalignedCount", ValidationMessages.Count(message => message.DetailMessageType == DetailMessageType.DataMisaligned && message.FileName == FileName)
                        .ToString()
                },
                {
                    "DuplicateColumnCount", ValidationMessages.Count(message => message.DetailMessageType == DetailMessageType.DuplicateColumn && message.FileName == FileName)
                        .ToString()
                },
                {
                    "MalformedLineCount", ValidationMessages.Count(message => message.DetailMessageType == DetailMessageType.MalformedLine && message.FileName == FileName)
                        .ToString()
                },
                {
                    "IncorrectDataFormatCount", ValidationMessages.Count(message => message.DetailMessageType == DetailMessageType.IncorrectDataFormat && message.FileName == FileName)
                        .ToString()
                },
                {
                    "MissingColumnCount", ValidationMessages.Count(message => message.DetailMessageType == DetailMessageType.MissingColumn && message.FileName == FileName)
                        .ToString()
                },
                {
                    "MissingDataCount", ValidationMessages.Count(message => message.DetailMessageType == DetailMessageType.MissingData && message.FileName == FileName)
                        .ToString()
                },
                {
                    "NonUniqueDataCount", ValidationMessages.Count(message => message.DetailMessageType == DetailMessageType.NonUniqueData && message.FileName == FileName)
                        .ToString()
                },
                {
                    "MissingHeaderCount", ValidationMessages.Count(message => message.DetailMessageType == DetailMessageType.MissingHeader && message.FileName == FileName)
                        .ToString()
                },
                {
                    "RowProcessingErrorCount", ValidationMessages.Count(message => message.DetailMessageType == DetailMessageType.RowProcessingError && message.FileName == FileName)
                        .ToString()
                },
                {
                    "ReferencedDataNotFoundCount", ValidationMessages.Count(message => message.DetailMessageType == DetailMessageType.ReferencedDataNotFound && message.FileName == FileName)
                        .ToString()
                },
                {
                    "FileRowCountLimitExceeded", ValidationMessages.Count(message => message.DetailMessageType == DetailMessageType.FileRowCountLimitExceeded && message.FileName == FileName)
                        .ToString()
                },
                {"FileSize", FileSize.ToString()},
                {"DataRowCount", DataRowCount.ToString()},
            };
        }

        /// <summary>
        /// Get the value for the metric.
        /// </summary>
        public long GetMetricValue()
        {
            // The value is a constant 1, so each instance counts as one validated file, while the
            // file's details travel only in the dimensions.
            return 1;
        }
    }
}
