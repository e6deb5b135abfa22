/*
 * Checks cells against per-column regular expressions and yields one message for each present
 * column whose value fails to match. Each mapping supplies a pattern and an optional MessageType
 * name. The constructor fixes whether failures are reported as format errors or as unsupported
 * characters.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Shared.Resource;

namespace DataProcessor.Utility.VerificationRules
{
	public class RegexMatchDataValidationRule : IFileDataValidationRule
	{
		/// <summary>
		/// Maps a column header to a tuple: Item1 is the pattern and Item2 is the name of the
		/// MessageType to report.
		/// </summary>
		public RegexMatchDataValidationRule(Dictionary<string, Tuple<string, string>> columnHeadertoRegExMapping, bool returnRowData = false, DetailMessageType detailMessageType = DetailMessageType.ErrorDataFormat)
		{
			this.ColumnHeadertoRegExMapping = columnHeadertoRegExMapping;
			this.ReturnRowData = returnRowData;
			this.DetailMessageTypeOnFailure = detailMessageType;
		}

		public bool ReturnRowData { get; set; }

		private DetailMessageType DetailMessageTypeOnFailure { get; set; }
		private Dictionary<string, Tuple<string, string>> ColumnHeadertoRegExMapping { get; set; }

		/// <summary>
		/// Validate for column data against a regular expression, if one is provided
		/// </summary>
		/// <param name="rowData"></param>
		/// <param name="rowNumber"></param>
		/// <returns></returns>
		public List<ValidationMessage> Execute(Dictionary<string, string> rowData, int rowNumber)
		{
			var validationMessages = new List<ValidationMessage>();
			foreach (var regexMapping in this.ColumnHeadertoRegExMapping)
			{
				// Absent columns are skipped. IsMatch succeeds on a match anywhere in the value,
				// so a pattern needs anchors to test the whole cell. A match running past
				// Constants.RegexTimeout throws RegexMatchTimeoutException.
				if (rowData.ContainsKey(regexMapping.Key) && !Regex.IsMatch(rowData[regexMapping.Key], regexMapping.Value.Item1, RegexOptions.None, Constants.RegexTimeout))
				{
					MessageType messageType = MessageType.Error;
					// TryParse overwrites messageType with a default when it fails, so the
					// fallback resets it to Error; a null Item2 also gives Error.
					if (regexMapping.Value.Item2 == null || !Enum.TryParse(regexMapping.Value.Item2, out messageType))
					{
						messageType = MessageType.Error;
					}
					// Only ErrorDataFormat selects the incorrect-format text; any other detail
					// type uses the unsupported-characters text.
					var message = new ValidationMessage()
					{
						DetailMessageType = this.DetailMessageTypeOnFailure,
						Type = messageType,
						Description = this.DetailMessageTypeOnFailure == DetailMessageType.ErrorDataFormat ? string.Format(Resource.ValidationMessage_IncorrectDataFormat, "{0}", regexMapping.Key) : string.Format(Resource.ValidationMessage_UnsupportedCharacters, "{0}", regexMapping.Key),
						RowData = new List<ErrorDataRow>
						{
							new ErrorDataRow
							{
								RowNumber = rowNumber,
								ColumnName = regexMapping.Key,
								Value = rowData[regexMapping.Key],
								RowData = ReturnRowData ? rowData : null
							}
						}
					};
					validationMessages.Add(message);
				}
			}

			return validationMessages;
		}
	}
}
