/*
 * Stops processing of a file whose row count exceeds a configured maximum, returning one Stop
 * message or none.
 */
using System.Collections.Generic;
using Shared.Resource;

namespace DataProcessor.Utility.VerificationRules
{
	public class MaximumNumberOfRecordsValidationRule : IFileMetadataValidationRule
	{
		private readonly int maxRowsPerFile;

		public MaximumNumberOfRecordsValidationRule(int maxRowsPerFile)
		{
			this.maxRowsPerFile = maxRowsPerFile;
		}

		public List<ValidationMessage> Execute(int fileRowCount)
		{
			var validationMessages = new List<ValidationMessage>();
			// The limit itself is allowed: with a maximum of 1000, 1000 rows pass and 1001 rows
			// produce the message.
			if (fileRowCount > maxRowsPerFile)
			{
				// The message carries ErrorCount 1 and a single empty ErrorDataRow, naming no
				// particular row.
				validationMessages.Add(new ValidationMessage()
				{
					DetailMessageType = DetailMessageType.RowCountLimitExceeded,
					Type = MessageType.Stop,
					Description = string.Format(Resource.ValidationMessage_RowCountLimitExceeded, fileRowCount, maxRowsPerFile),
					ErrorCount = 1,
					RowData = new List<ErrorDataRow>() { new ErrorDataRow() }
				});
			}

			return validationMessages;
		}
	}
}
