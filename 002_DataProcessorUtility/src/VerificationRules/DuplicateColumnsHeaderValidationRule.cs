using System;
using System.Collections.Generic;
using System.Linq;
using Shared.Resource;

namespace DataProcessor.Utility.VerificationRules
{
    /// <summary>
    /// Rule that validates against duplicated column headers.
    /// </summary>
    /// <seealso cref="DataProcessor.Utility.VerificationRules.IFileHeaderValidationRule" />
    public class DuplicateColumnsHeaderValidationRule : IFileHeaderValidationRule
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DuplicateColumnsHeaderValidationRule"/> class.
        /// </summary>
        /// <param name="messageTypeOnFailure">The message type attached to the validation message with this rule on failure.</param>
        public DuplicateColumnsHeaderValidationRule(MessageType messageTypeOnFailure = MessageType.DataValidationError)
        {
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

            var duplicateHeaderColumns = headers.Aggregate(
                new Dictionary<string, int>(), (dictionary, header) =>
                {
                    if (dictionary.ContainsKey(header))
                    {
                        dictionary[header] += 1;
                    }
                    else
                    {
                        dictionary.Add(header, 1);
                    }

                    return dictionary;
                }, dictionary => dictionary.Where(keyValuePair => keyValuePair.Value > 1)
                    .Select(keyValuePair => keyValuePair.Key));

            validationMessages.AddRange(duplicateHeaderColumns.Select(column => new ValidationMessage()
            {
                DetailMessageType = DetailMessageType.DuplicateColumn,
                Type = this.MessageTypeOnFailure,
                Description = string.Format(Resource.ValidationMessage_DuplicateColumn, column),
                RowData = new List<ErrorDataRow>()
                {
                    new ErrorDataRow()
                    {
                        RowNumber = 0,
                        ColumnName = column,
                        Value = null,
                        RowData = null,
                    },
                },
            }));

            return validationMessages;
        }
    }
}
