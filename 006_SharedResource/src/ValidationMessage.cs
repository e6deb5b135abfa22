using Newtonsoft.Json;
using Shared.Core.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Shared.Resource
{
    /// <summary>
    /// This class is being used between UI and Backend 
    /// </summary>
    public class ValidationMessageFileRow
    {
        /// <summary>
        /// Type of the message error or warning
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the name of the file that this message is about
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the description in case of error and count in case of warning
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the line number when this error occured
        /// It is 1 based
        /// </summary>
        public int RowNumber { get; set; }

        /// <summary>
        /// Gets or sets the value of the cell that has the problem, if applicable
        /// Invalid for global error
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Gets or sets the name of the column that has this problem
        /// </summary>
        public string ColumnName { get; set; }
    }

    /// <summary>
    /// Represents a message for the file. 
    /// Helps in displaying the validation message
    /// </summary>
    public class ValidationMessage
    {
        /// <summary>
        /// Gets or sets the type of this message
        /// </summary>
        public MessageType Type { get; set; }

        /// <summary>
        /// Gets or sets the name of the file that this message is about
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the description in case of error and count in case of warning
        /// </summary>
        [PiiData]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the message type for the detail section
        /// </summary>
        [PiiData]
        public DetailMessageType DetailMessageType { get; set; }

        /// <summary>
        /// Gets or sets the associated messages.
        /// These message give the location of the problem, like file name / column name / line number etc
        /// </summary>
        [PiiData]
        public List<ErrorDataRow> RowData { get; set; }

        /// <summary>
        /// Gets or sets the error count, if this message type is error
        /// </summary>
        public int ErrorCount { get; set; }

        /// <summary>
        /// Gets or sets the warning count, if this message type is warning
        /// </summary>
        public int WarningCount { get; set; }

        /// <summary>
        /// Sets the error or warning count from the row data
        /// </summary>
        public void SetMessageCount()
        {
            var cnt = RowData.Sum(m => m.RowData?.Count ?? 1);
            if (Type == MessageType.Error || Type == MessageType.SyncError)
            {
                ErrorCount = cnt;
            }
            else if (Type == MessageType.Warning)
            {
                WarningCount = cnt;
            }
        }
    }
}
