/*
 * Flags repeated values within the configured columns across all rows seen by one instance. A set
 * for each column remembers every non-blank value, so the first occurrence passes and each later
 * repeat is reported with its row number. Blank and absent cells are ignored.
 */
using System.Collections.Generic;
using Shared.Resource;

namespace DataProcessor.Utility.VerificationRules
{
	public class UniqueDataInColumnsDataValidationRule : IFileDataValidationRule
	{
		/// <summary>
		/// Maps each column header to the values already seen, lowercased first when ignoreCase is
		/// set; it grows for the life of the instance.
		/// </summary>
		private Dictionary<string, HashSet<string>> existingData;
		private bool ignoreCase;

		public UniqueDataInColumnsDataValidationRule(List<string> columnHeaders, MessageType messageTypeOnFailure = MessageType.Error, bool returnRowData = false, bool ignoreCase = true)
		{
			// Validate that each row in the columnHeader is unique
			this.ColumnHeaders = columnHeaders;
			this.MessageTypeOnFailure = messageTypeOnFailure;
			this.existingData = new Dictionary<string, HashSet<string>>();

			this.ReturnRowData = returnRowData;
			this.ignoreCase = ignoreCase;
		}

		public bool ReturnRowData { get; set; }

		private MessageType MessageTypeOnFailure { get; set; }
		private List<string> ColumnHeaders { get; set; }

		public List<ValidationMessage> Execute(Dictionary<string, string> rowData, int rowNumber)
		{
			// Initialize dictionary for column headers
			if (existingData.Count == 0)
			{
				// Filled on the first call; with no configured columns the dictionary stays empty,
				// and this loop runs again on each call with nothing to add.
				foreach (string col in ColumnHeaders)
				{
					existingData.Add(col, new HashSet<string>());
				}
			}

			var validationMessages = new List<ValidationMessage>();
			foreach (var columnHeader in this.ColumnHeaders)
			{
				if (rowData.ContainsKey(columnHeader) && !string.IsNullOrWhiteSpace(rowData[columnHeader]))
				{
					// ToLowerInvariant folds case, so "ABC" in one row and "abc" in a later row
					// count as duplicates; values are not trimmed, so "ABC " differs from "ABC".
					string dataValueToLook = this.ignoreCase ? rowData[columnHeader].ToLowerInvariant() : rowData[columnHeader];
					// HashSet.Add returns false when the value is already stored, so this one step
					// both records the value and tests it.
					bool exists = !existingData[columnHeader].Add(dataValueToLook);
					if (exists)
					{
						var message = new ValidationMessage()
						{
							DetailMessageType = DetailMessageType.NonUniqueDataError,
							Type = this.MessageTypeOnFailure,
							Description = string.Format(Resource.ValidationMessage_NonUniqueDataError, "{0}", columnHeader),
							RowData = new List<ErrorDataRow>
							{
								new ErrorDataRow
								{
									RowNumber = rowNumber,
									ColumnName = columnHeader,
									Value = rowData[columnHeader],
									RowData = ReturnRowData ? rowData : null
								}
							}
						};
						validationMessages.Add(message);
					}
				}
			}

			return validationMessages;
		}
	}
}
