using System.Collections.Generic;
using System.Text.RegularExpressions;
using Shared.Resource;

namespace DataProcessor.Utility.VerificationRules
{
    /// <summary>
    /// Rule that validates the phone number. Phone numbers are expected as a plus sign followed by the digits.
    /// </summary>
    /// <seealso cref="DataProcessor.Utility.VerificationRules.IFileDataValidationRule" />
    public class PhoneNumberValidationRule : IFileDataValidationRule
    {
        /// <summary>
        /// The phone number regular expression
        /// </summary>
        public const string PhoneNumberValidationRegex = @"^\+[1-9]\d{10,14}$";

        /// <summary>
        /// Initializes a new instance of the <see cref="PhoneNumberValidationRule"/> class.
        /// </summary>
        /// <param name="columnHeaders">The column headers.</param>
        /// <param name="messageTypeOnFailure">The message type attached to the validation message with this rule on failure.</param>
        /// <param name="returnRowData">if set to <c>true</c> the rule will return row data with validation messages.</param>
        public PhoneNumberValidationRule(List<string> columnHeaders, MessageType messageTypeOnFailure = MessageType.ErrorBlob, bool returnRowData = false)
        {
            this.ColumnHeaders = columnHeaders;
            this.MessageTypeOnFailure = messageTypeOnFailure;
            this.ReturnRowData = returnRowData;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [return row data].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [return row data]; otherwise, <c>false</c>.
        /// </value>
        public bool ReturnRowData { get; set; }

        /// <summary>
        /// Gets or sets the type of the message on failure.
        /// </summary>
        /// <value>
        /// The type of the message on failure.
        /// </value>
        private MessageType MessageTypeOnFailure { get; set; }

        /// <summary>
        /// Gets or sets the column headers.
        /// </summary>
        /// <value>
        /// The column headers.
        /// </value>
        private List<string> ColumnHeaders { get; set; }

        /// <summary>
        /// Executes the specified row data.
        /// </summary>
        /// <param name="rowData">The row data.</param>
        /// <param name="rowNumber">The row number.</param>
        /// <returns>Returns the validation messages from the verification.</returns>
        public List<ValidationMessage> Execute(Dictionary<string, string> rowData, int rowNumber)
        {
            var validationMessages = new List<ValidationMessage>();

            foreach (var header in this.ColumnHeaders)
            {
                if (rowData.ContainsKey(header) && !string.IsNullOrWhiteSpace(rowData[header]) && !this.IsPhoneNumberValid(rowData[header]))
                {
                    var validationMessage = new ValidationMessage()
                    {
                        DetailMessageType = DetailMessageType.IncorrectPhoneNumberFormat,
                        Type = this.MessageTypeOnFailure,
                        Description = Resource.ValidationMessage_IncorrectPhoneNumberFormat,
                        RowData = new List<ErrorDataRow>()
                        {
                            new ErrorDataRow()
                            {
                                RowNumber = rowNumber,
                                ColumnName = header,
                                Value = rowData[header],
                                RowData = this.ReturnRowData ? rowData : null,
                            },
                        },
                    };

                    validationMessages.Add(validationMessage);
                }
            }

            return validationMessages;
        }

        /// <summary>
        /// Gets a value indicating whether [phone number valid] [the specified phone number string].
        /// </summary>
        /// <param name="phoneNumberString">The phone number string.</param>
        /// <returns>
        ///   <c>true</c> if [phone number valid] [the specified phone number string]; otherwise, <c>false</c>.
        /// </returns>
        private bool IsPhoneNumberValid(string phoneNumberString)
        {
            return Regex.IsMatch(phoneNumberString, PhoneNumberValidationRegex, RegexOptions.None, Constants.RegexTimeout);
        }
    }
}
