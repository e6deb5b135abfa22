using System;
using System.Collections.Generic;
using System.Linq;
using DataProcessor.Utility.Expressions;
using Shared.Resource;
using Shared.Resource.DataProcessor;
using Shared.Resource.SISInventory.Models;

namespace DataProcessor.Utility.VerificationRules
{
    /// <summary>
    /// Rule that validates users attributes against candidate identifiers.
    /// </summary>
    /// <seealso cref="IFileDataValidationRule" />
    public class ExistingUserMappingValidationRule : IFileDataValidationRule
    {
        private readonly PropertyMapping propertyMapping;
        private readonly bool returnRowData = false;
        private readonly ISource userReportBlobUriWithSas;
        private HashSet<string> validationValues;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExistingUserMappingValidationRule" /> class.
        /// </summary>
        /// <param name="propertyMapping">Property mapping bearing source column and property name for def file.</param>
        /// <param name="userReportBlobUriWithSas">The source of the user report that is read as CSV for the validation.</param>
        /// <param name="returnRowData">For aggregating error messages, whether to return row data.</param>
        /// <exception cref="ArgumentNullException">userReportBlobUriWithSas.</exception>
        /// <exception cref="ArgumentNullException">propertyMapping.</exception>
        public ExistingUserMappingValidationRule(
            PropertyMapping propertyMapping,
            ISource userReportBlobUriWithSas,
            bool returnRowData = false)
        {
            this.userReportBlobUriWithSas = userReportBlobUriWithSas ?? throw new ArgumentNullException(nameof(userReportBlobUriWithSas));
            this.propertyMapping = propertyMapping ?? throw new ArgumentNullException(nameof(propertyMapping));
            this.returnRowData = returnRowData;
        }

        /// <inheritdoc />
        public List<ValidationMessage> Execute(Dictionary<string, string> rowData, int rowNumber)
        {
            var validationMessages = new List<ValidationMessage>();

            // If it has not been loaded yet, load the user report from blob store into dictionary of key-value pairs for future validations.
            if (this.validationValues == null)
            {
                this.LoadUserReportFromSource();
            }

            // If nothing has been loaded into the previous step, let's not even bother with validation for a given DEF file. Return not messages.
            if (!this.validationValues.Any())
            {
                return validationMessages;
            }

            string sourceColumnName = this.propertyMapping.IsExpression ? ExpressionFactory.GetExpression(this.propertyMapping.Source)?.SourceKeys?.FirstOrDefault() : this.propertyMapping.Source;
            if (rowData.ContainsKey(sourceColumnName))
            {
                // Apply expression processor to the row value before it goes in for validation. This evaluates the location path in case of expressions or just the source column name in case we're dealing with a plain string mapping / JSON path.
                var rowSourceValue = this.propertyMapping.IsExpression ? ExpressionFactory.GetExpression(this.propertyMapping.Source).Evaluate(rowData) : rowData[sourceColumnName];
                var targetValueFromUserReport = this.FormatSourceValueForTarget(rowSourceValue);

                // Proceed to do validation against the entire report.
                if (!this.validationValues.Contains(targetValueFromUserReport))
                {
                    var validationMessage = new ValidationMessage()
                    {
                        DetailMessageType = DetailMessageType.MissingUserRecord,
                        Type = MessageType.DataValidationError,
                        Description = string.Format(Resource.ValidationMessage_MissingUserRecord, "{0}", sourceColumnName),
                        RowData = new List<ErrorDataRow>()
                        {
                        new ErrorDataRow()
                        {
                            RowNumber = rowNumber,
                            ColumnName = sourceColumnName,
                            Value = rowData[sourceColumnName],
                            RowData = this.returnRowData ? rowData : null,
                        },
                        },
                    };

                    validationMessages.Add(validationMessage);
                }
            }

            return validationMessages;
        }

        /// <summary>
        /// Formats the raw string representing the value of a record's column from the CSV report into an    appropriated candidate mapping from a user attribute.
        /// </summary>
        /// <param name="rawSourceValue">The raw source value from the CSV user report.</param>
        /// <returns>
        /// A formatted introspective value of the CSV user report row attribute for a user.
        /// For UPN or email nickname comparison, the part before the first @ is returned.
        /// </returns>
        private string FormatSourceValueForTarget(string rawSourceValue)
        {
            switch (this.propertyMapping.TargetProperty)
            {
                case "mail":
                default:
                    return rawSourceValue;
                case "mailNickname":
                case "userPrincipalName":
                    return rawSourceValue.Split('@')[0];
            }
        }

        /// <summary>
        /// Loads the user report contents stored as CSV into the validation values.
        /// </summary>
        private void LoadUserReportFromSource()
        {
            this.validationValues = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            var source = this.userReportBlobUriWithSas;
            if (source != null)
            {
                using (var csvFileStream = source.GetParser())
                {
                    if (csvFileStream != null)
                    {
                        csvFileStream.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;
                        csvFileStream.SetDelimiters(source.Delimiter);

                        string[] headerFields = csvFileStream.ReadFields();

                        var headers = headerFields?.ToList() ?? new List<string>();

                        while (!csvFileStream.EndOfData)
                        {
                            var fields = csvFileStream.ReadFields();

                            if (fields == null || fields.Length != headerFields.Length)
                            {
                                throw new ArgumentException(nameof(fields));
                            }

                            var value = string.Empty;

                            // Formatting to extract out the plain string value based on what kind of property we're trying to map.
                            switch (this.propertyMapping.TargetProperty)
                            {
                                case "mail":
                                    value = fields[headers.IndexOf("Mail")];
                                    break;
                                case "mailNickname":
                                    value = fields[headers.IndexOf("MailNickname")];
                                    break;
                                case "userPrincipalName":
                                    value = fields[headers.IndexOf("UserPrincipalName")].Split('@')[0];
                                    break;
                            }

                            if (!string.IsNullOrWhiteSpace(value))
                            {
                                this.validationValues.Add(value);
                            }
                        }
                    }
                }
            }
        }
    }
}
