using System.Collections.Generic;
using System.Linq;
using Shared.Resource;

namespace DataProcessor.Utility.VerificationRules
{
    /// <summary>
    /// Rule that validates against a provided mapping to determine wheter the mapping exists.
    /// </summary>
    /// <seealso cref="DataProcessor.Utility.VerificationRules.IFileHeaderValidationRule" />
    public class HeaderExistsHeaderValidationRule : IFileHeaderValidationRule
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HeaderExistsHeaderValidationRule"/> class.
        /// </summary>
        /// <param name="columnHeaders">The column headers.</param>
        /// <param name="messageTypeOnFailure">The message type attached to the validation message with this rule on failure.</param>
        public HeaderExistsHeaderValidationRule(List<string> columnHeaders, MessageType messageTypeOnFailure = MessageType.DefFormatError)
        {
            this.ColumnHeaders = columnHeaders;
            this.MessageTypeOnFailure = messageTypeOnFailure;
        }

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
        /// Executes the specified headers.
        /// </summary>
        /// <param name="headers">The headers.</param>
        /// <returns>Returns the validation messages from the verification.</returns>
        public List<ValidationMessage> Execute(List<string> headers)
        {
            var validationMessages = new List<ValidationMessage>();

            if (headers == null || !headers.Any())
            {
                var validationMessage = new ValidationMessage()
                {
                    DetailMessageType = DetailMessageType.MissingHeader,
                    Type = this.MessageTypeOnFailure,
                    Description = string.Format(Resource.ValidationMessage_MissingHeader),
                    RowData = new List<ErrorDataRow>()
                    {
                        new ErrorDataRow()
                        {
                            RowNumber = 0,
                            ColumnName = null,
                            Value = null,
                            RowData = null,
                        },
                    },
                };

                validationMessages.Add(validationMessage);
                return validationMessages;
            }

            bool fileHeaderExists = false;
            foreach (var header in headers)
            {
                foreach (var expectedHeader in this.ColumnHeaders)
                {
                    if (string.Equals(expectedHeader.Replace(" ", string.Empty), header.Replace(" ", string.Empty), System.StringComparison.CurrentCultureIgnoreCase))
                    {
                        fileHeaderExists = true;
                    }
                }

                if (fileHeaderExists)
                {
                    break;
                }
            }

            if (!fileHeaderExists)
            {
                var validationMessage = new ValidationMessage()
                {
                    DetailMessageType = DetailMessageType.MissingHeader,
                    Type = this.MessageTypeOnFailure,
                    Description = string.Format(Resource.ValidationMessage_MissingHeader),
                    RowData = new List<ErrorDataRow>()
                    {
                        new ErrorDataRow()
                        {
                            RowNumber = 0,
                            ColumnName = null,
                            Value = null,
                            RowData = null,
                        },
                    },
                };

                validationMessages.Add(validationMessage);
            }

            return validationMessages;
        }
    }
}
