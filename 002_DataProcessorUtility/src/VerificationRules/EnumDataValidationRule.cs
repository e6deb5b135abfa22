using System;
using System.Collections.Generic;
using System.Linq;
using Shared.Resource;

namespace DataProcessor.Utility.VerificationRules
{
    /// <summary>
    /// A Rule that validates whether the Row have the attribute value matching with the value of elements of a C# Enum or not
    /// </summary>
    public class EnumDataValidationRule : IFileDataValidationRule
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EnumDataValidationRule"/> class.
        /// </summary>
        /// <param name="columnHeadersToEnumNames">It is a dictionary containing attribute columns mapped with the allowed value of the csv file.</param>
        /// <param name="anchorColumnHeaderName">The row number column name used to show the error file.</param>
        /// <param name="messageTypeOnFailure">The message type on failure.</param>
        /// <param name="returnRowData">if set to <c>true</c> [return row data].</param>
        /// <param name="emptyValueSupportedColumns">The columns which support empty value.</param>
        public EnumDataValidationRule(
            Dictionary<string, HashSet<string>> columnHeadersToEnumNames,
            string anchorColumnHeaderName,
            MessageType messageTypeOnFailure = MessageType.DataValidationError,
            bool returnRowData = false,
            IEnumerable<string> emptyValueSupportedColumns = null)
        {
            this.ReturnRowData = returnRowData;
            this.AnchorColumnHeaderName = anchorColumnHeaderName;
            this.MessageTypeOnFailure = messageTypeOnFailure;
            this.ColumnHeadersToEnumNamesMapping = columnHeadersToEnumNames;
            this.EmptyValueSupportedColumns = (emptyValueSupportedColumns != null && emptyValueSupportedColumns.Any()) ? new HashSet<string>(emptyValueSupportedColumns, StringComparer.InvariantCultureIgnoreCase) : new HashSet<string>();
        }

        /// <summary>
        /// Gets or sets a value indicating whether [return row data].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [return row data]; otherwise, <c>false</c>.
        /// </value>
        public bool ReturnRowData { get; set; }

        /// <summary>
        /// Gets or sets the name of the anchor column header.
        /// </summary>
        /// <value>
        /// The name of the anchor column header.
        /// </value>
        private string AnchorColumnHeaderName { get; set; }

        /// <summary>
        /// Gets or sets the type of the message on failure.
        /// </summary>
        /// <value>
        /// The type of the message on failure.
        /// </value>
        private MessageType MessageTypeOnFailure { get; set; }

        /// <summary>
        /// Gets or sets the column headers to enum names mapping.
        /// </summary>
        /// <value>
        /// The column headers to enum names mapping.
        /// </value>
        private Dictionary<string, HashSet<string>> ColumnHeadersToEnumNamesMapping { get; set; }

        /// <summary>
        /// Gets or sets the empty value supported columns.
        /// </summary>
        /// <value>
        /// The empty value supported columns.
        /// </value>
        private HashSet<string> EmptyValueSupportedColumns { get; set; }

        /// <summary>
        /// Executes the specified row data.
        /// </summary>
        /// <param name="rowData">The row data.</param>
        /// <param name="rowNumber">The row number.</param>
        /// <returns>Returns the validation messages from the verification.</returns>
        public List<ValidationMessage> Execute(Dictionary<string, string> rowData, int rowNumber)
        {
            var validationMessages = new List<ValidationMessage>();
            foreach (var columnHeader in this.ColumnHeadersToEnumNamesMapping)
            {
                if (rowData.ContainsKey(columnHeader.Key))
                {
                    var rowValue = rowData[columnHeader.Key];
                    var anchorValue = rowData[this.AnchorColumnHeaderName];
                    var enumNames = columnHeader.Value;

                    if (!string.IsNullOrEmpty(rowValue) || !this.EmptyValueSupportedColumns.Contains(columnHeader.Key))
                    {
                        bool isValid = enumNames.Contains(rowValue);

                        if (!isValid)
                        {
                            var validationMessage = new ValidationMessage()
                            {
                                DetailMessageType = DetailMessageType.InvalidEnum,
                                Type = this.MessageTypeOnFailure,
                                Description = string.Format(Resource.ValidationMessage_InvalidEnum, "{0}", rowValue, columnHeader.Key),
                                RowData = new List<ErrorDataRow>()
                                    {
                                        new ErrorDataRow()
                                        {
                                            RowNumber = rowNumber,
                                            ColumnName = this.AnchorColumnHeaderName,
                                            Value = anchorValue,
                                            RowData = this.ReturnRowData ? rowData : null
                                        }
                                    }
                            };

                            validationMessages.Add(validationMessage);
                        }
                    }
                }
            }

            return validationMessages;
        }
    }
}
