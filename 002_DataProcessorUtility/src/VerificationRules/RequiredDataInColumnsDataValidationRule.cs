/*
 * Reports each configured column that is present in a row but empty or whitespace. Instead of the
 * empty cell, the message's Value carries the row's identifier, taken from the first SIS-style ID
 * column found, or an empty string when none exists.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.Resource;

namespace DataProcessor.Utility.VerificationRules
{
	public class RequiredDataInColumnsDataValidationRule : IFileDataValidationRule
	{
		public RequiredDataInColumnsDataValidationRule(List<string> columnHeaders, MessageType messageTypeOnFailure = MessageType.Error, bool returnRowData = false)
		{
			this.ColumnHeaders = columnHeaders;
			this.MessageTypeOnFailure = messageTypeOnFailure;
			this.ReturnRowData = returnRowData;
		}

		public bool ReturnRowData { get; set; }

		private MessageType MessageTypeOnFailure { get; set; }
		private List<string> ColumnHeaders { get; set; }

		/// <summary>
		/// Searched in this order, and the first name present in the row supplies the identifier;
		/// matching uses the row dictionary's own key comparer.
		/// </summary>
		private static readonly List<string> SdsSisIdColumnNames = new List<string> { "SIS ID", "sourcedId", "userSourcedId" };

		/// <summary>
		///  Validate for all MANDATORY columns whether or not the data is present
		/// </summary>
		/// <param name="rowData"></param>
		/// <param name="rowNumber"></param>
		/// <returns></returns>
		public List<ValidationMessage> Execute(Dictionary<string, string> rowData, int rowNumber)
		{
			var validationMessages = new List<ValidationMessage>();
			foreach (var columnHeader in this.ColumnHeaders)
			{
				// A column missing from the row altogether is not reported here.
				if (rowData.ContainsKey(columnHeader) && string.IsNullOrWhiteSpace(rowData[columnHeader]))
				{
					// Example: with "SIS ID" = "S42" and an empty required cell, Value is "S42";
					// if that ID column is itself the empty one, Value is empty too.
					string dataValue = GetValidationMessageValue(rowData);
					var message = new ValidationMessage()
					{
						DetailMessageType = DetailMessageType.ErrorDataMissing,
						Type = this.MessageTypeOnFailure,
						Description = string.Format(Resource.ValidationMessage_MissingData, "{0}", columnHeader),
						RowData = new List<ErrorDataRow>
						{
							new ErrorDataRow
							{
								RowNumber = rowNumber,
								ColumnName = columnHeader,
								Value = dataValue,
								RowData = ReturnRowData ? rowData : null
							}
						}
					};
					validationMessages.Add(message);
				}
			}
			return validationMessages;
		}

		/// <summary>
		/// Return the data value. If the data value is empty, then return the Data Id value.
		/// </summary>
		/// <param name="rowData"></param>
		/// <returns></returns>
		private string GetValidationMessageValue(Dictionary<string, string> rowData)
		{
			Dictionary<string, string>.KeyCollection headerValues = rowData.Keys;
			foreach (string columnHeader in SdsSisIdColumnNames)
			{
				if (headerValues.Contains(columnHeader))
				{
					return rowData[columnHeader];
				}
			}
			// A row with no known ID column gives an empty string rather than null.
			return string.Empty;
		}
	}
}
