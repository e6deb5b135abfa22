using System;
using System.Collections.Generic;
using System.Linq;
using Shared.Resource;
using SyncProfileService = Shared.Resource.SyncProfileService;

namespace DataProcessor.Utility.VerificationRules
{
	public class SelfReferencingValidationRule : IFileDataValidationRule
	{
		private List<SyncProfileService.ReferenceMappingRule> mappingReferences = null;

		public SelfReferencingValidationRule(List<SyncProfileService.ReferenceMappingRule> mappingReferences, string sourceEntityName, MessageType messageTypeOnFailure = MessageType.Error, bool returnRowData = false, IEnumerable<string> emptyValueSupportedColumns = null)
		{
			this.mappingReferences = mappingReferences;			
			this.SourceEntityName = sourceEntityName;
			this.MessageTypeOnFailure = messageTypeOnFailure;
			this.ReturnRowData = returnRowData;
			this.EmptyValueSupportedColumns = emptyValueSupportedColumns != null && emptyValueSupportedColumns.Any() ? new HashSet<string>(emptyValueSupportedColumns, StringComparer.InvariantCultureIgnoreCase) : new HashSet<string>();
		}

		public bool ReturnRowData { get; set; } = false;

		private string SourceEntityName { get; set; }
		private HashSet<string> EmptyValueSupportedColumns { get; set; }
		private MessageType MessageTypeOnFailure { get; set; }

		/// <summary>
		/// Validate for self referencing errors
		/// Captures scenario when foreign key (references) is checked against a column in
		/// the same records across the same file
		/// </summary>
		/// <param name="rowData"></param>
		/// <param name="rowNumber"></param>
		/// <returns></returns>
		public List<ValidationMessage> Execute(Dictionary<string, string> rowData, int rowNumber)
		{
			var validationMessages = new List<ValidationMessage>();

			//skip processing if there are no joined entities to validate against
			if (mappingReferences == null || !mappingReferences.Any())
			{
				return validationMessages;
			}

			foreach (var referenceRule in mappingReferences)
			{
				string joiningProperty = referenceRule.JoiningProperty;
				if (rowData.ContainsKey(joiningProperty))
				{
					var referencePropertyValue = rowData[joiningProperty];
					if (EmptyValueSupportedColumns.Contains(joiningProperty) && string.IsNullOrEmpty(referencePropertyValue))
					{
						continue;
					}
					//verify if source and reference data entities are both same, and source and reference data property value are same
					if (string.Equals(SourceEntityName, referenceRule.ReferenceEntity, StringComparison.OrdinalIgnoreCase) && rowData.ContainsKey(referenceRule.ReferenceProperty) && string.Equals(referencePropertyValue, rowData[referenceRule.ReferenceProperty], StringComparison.OrdinalIgnoreCase))
					{
						var message = new ValidationMessage()
						{
							DetailMessageType = DetailMessageType.SelfReferencingDataError,
							Type = MessageTypeOnFailure,
							Description = string.Format(Resource.ValidationMessage_SelfReferencingData, "{0}", joiningProperty),
							RowData = new List<ErrorDataRow>
							{
								new ErrorDataRow
								{
									RowNumber = rowNumber,
									ColumnName = joiningProperty,
									Value = referencePropertyValue,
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
