/*
 * Flags non-blank cells in the configured date columns that no supported English culture can parse
 * as a date, with one message per bad cell; absent and blank cells pass.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Shared.Resource;

namespace DataProcessor.Utility.VerificationRules
{
	public class DateTimeValidationRule : IFileDataValidationRule
	{
		/// <summary>
		/// Cultures tried when parsing; names missing from the platform's culture list are dropped
		/// without notice.
		/// </summary>
		private readonly string[] majorCultureNames = { "en-001", "en-150", "en-US", "en-GB" };

		public DateTimeValidationRule(List<string> columnHeaders, MessageType messageTypeOnFailure = MessageType.Error, bool returnRowData = false)
		{
			this.ColumnHeaders = columnHeaders;
			this.MessageTypeOnFailure = messageTypeOnFailure;
			this.ReturnRowData = returnRowData;
			// The Where filter is deferred, so it reruns each time the cultures are enumerated;
			// their order follows GetCultures, not this array.
			this.SupportedCultures = CultureInfo.GetCultures(CultureTypes.AllCultures).Where((CultureInfo culture) => majorCultureNames.Contains(culture.Name));
		}

		public bool ReturnRowData { get; set; }

		private MessageType MessageTypeOnFailure { get; set; }

		private List<string> ColumnHeaders { get; set; }

		private IEnumerable<CultureInfo> SupportedCultures { get; set; }

		/// <summary>
		/// Validate for correct date format for all columns marked as DateTime
		/// </summary>
		/// <param name="rowData"></param>
		/// <param name="rowNumber"></param>
		/// <returns></returns>
		public List<ValidationMessage> Execute(Dictionary<string, string> rowData, int rowNumber)
		{
			var validationMessages = new List<ValidationMessage>();
			foreach (var columnHeader in this.ColumnHeaders)
			{
				if (rowData.ContainsKey(columnHeader))
				{
					if (!string.IsNullOrWhiteSpace(rowData[columnHeader]) && !this.IsDateValid(rowData[columnHeader]))
					{
						// Passing "{0}" as the first argument keeps a literal {0} placeholder in
						// the text, with the column name filling the second slot.
						var message = new ValidationMessage()
						{
							DetailMessageType = DetailMessageType.ErrorDataFormat,
							Type = MessageTypeOnFailure,
							Description = string.Format(Resource.ValidationMessage_IncorrectDateFormat, "{0}", columnHeader),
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

		private bool IsDateValid(string dateString)
		{
			DateTime date = DateTime.MinValue;
			// A cell is valid as soon as any culture parses it: "13/01/2020" fails en-US but
			// passes en-GB, so it is accepted.
			foreach (CultureInfo culture in this.SupportedCultures)
			{
				if (DateTime.TryParse(dateString, culture, DateTimeStyles.None, out date))
				{
					return true;
				}
			}
			return false;
		}
	}
}
