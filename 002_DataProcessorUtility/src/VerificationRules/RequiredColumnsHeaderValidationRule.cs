/*
 * Checks a file's header row. A null or empty header list yields a single missing-header message.
 * Otherwise each configured column absent from the headers yields its own message. All messages
 * use row number 0 to point at the header.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.Resource;

namespace DataProcessor.Utility.VerificationRules
{
	public class RequiredColumnsHeaderValidationRule : IFileHeaderValidationRule
	{
		public RequiredColumnsHeaderValidationRule(List<string> columnHeaders, MessageType messageTypeOnFailure = MessageType.Error)
		{
			this.ColumnHeaders = columnHeaders;
			this.MessageTypeOnFailure = messageTypeOnFailure;
		}

		private MessageType MessageTypeOnFailure { get; set; }
		private List<string> ColumnHeaders { get; set; }

		/// <summary>
		/// Validate for existence of mandatory columns in file header
		/// </summary>
		/// <param name="headers"></param>
		/// <returns></returns>
		public List<ValidationMessage> Execute(List<string> headers)
		{
			var validationMessages = new List<ValidationMessage>();
			//when file header information is missing
			if (headers == null || !headers.Any())
			{
				// Returns at once, so the per-column check never runs on a missing header; this
				// message names no column.
				var message = new ValidationMessage()
				{
					DetailMessageType = DetailMessageType.ErrorHeaderMissing,
					Type = this.MessageTypeOnFailure,
					Description = string.Format(Resource.ValidationMessage_MissingHeader),
					RowData = new List<ErrorDataRow>
					{
						new ErrorDataRow
						{
							RowNumber = 0,
							ColumnName = null,
							Value = null,
							RowData = null
						}
					}
				};
				validationMessages.Add(message);
				return validationMessages;
			}

			foreach (var columnHeader in this.ColumnHeaders)
			{
				// List.Contains uses the default case-sensitive string comparison, so a header
				// "name" does not satisfy a required "Name".
				if (!headers.Contains(columnHeader))
				{
					var message = new ValidationMessage()
					{
						DetailMessageType = DetailMessageType.ErrorHeaderNotFound,
						Type = this.MessageTypeOnFailure,
						Description = string.Format(Resource.ValidationMessage_MissingColumn, columnHeader),
						RowData = new List<ErrorDataRow>
						{
							new ErrorDataRow
							{
								RowNumber = 0,
								ColumnName = columnHeader,
								Value = null,
								RowData = null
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
