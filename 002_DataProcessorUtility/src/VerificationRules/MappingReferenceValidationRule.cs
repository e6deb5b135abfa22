/*
 * Checks that each row's joining values exist in referenced files, like a foreign key. The first
 * Execute call reads every referenced file once and caches a sorted list of the reference column's
 * values for each joining property. Later rows only binary-search that cache. Each value not found
 * yields one message naming that value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared.Resource;
using Shared.Resource.DataProcessor;
using Microsoft.VisualBasic.FileIO;
using SyncProfileService = Shared.Resource.SyncProfileService;

namespace DataProcessor.Utility.VerificationRules
{
	public class MappingReferenceValidationRule : IFileDataValidationRule
	{
		/// <summary>
		/// Set after loading succeeds, so a load that throws is tried again on the next call.
		/// </summary>
		private bool isFieldDataDictionaryReady = false;
		/// <summary>
		/// Keyed by JoiningProperty, so rules with the same joining property share one merged list
		/// of allowed values.
		/// </summary>
		private Dictionary<string, List<string>> fieldDataDictionary = null;
		private List<SyncProfileService.ReferenceMappingRule> mappingReferences = null;
		private IInputSource inputSource = null;

		public MappingReferenceValidationRule(List<SyncProfileService.ReferenceMappingRule> mappingReferences, IInputSource inputSource, MessageType messageTypeOnFailure = MessageType.Error, bool returnRowData = false, IEnumerable<string> emptyValueSupportedColumns = null)
		{
			this.mappingReferences = mappingReferences;			
			this.inputSource = inputSource;
			this.MessageTypeOnFailure = messageTypeOnFailure;
			this.ReturnRowData = returnRowData;
			// Null or empty input gives an empty set; lookups ignore case.
			this.EmptyValueSupportedColumns = emptyValueSupportedColumns != null && emptyValueSupportedColumns.Any() ? new HashSet<string>(emptyValueSupportedColumns, StringComparer.InvariantCultureIgnoreCase) : new HashSet<string>();
		}

		public bool ReturnRowData { get; set; } = false;

		private HashSet<string> EmptyValueSupportedColumns { get; set; }
		private MessageType MessageTypeOnFailure { get; set; }

		/// <summary>
		/// Validate for foreign key references in files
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

			if (!isFieldDataDictionaryReady)
			{
				fieldDataDictionary = this.LoadDataFromSource();
				isFieldDataDictionaryReady = true;
			}

			foreach (var referenceRule in mappingReferences)
			{
				string joiningProperty = referenceRule.JoiningProperty;
				if (rowData.ContainsKey(joiningProperty))
				{
					var referencePropertyValue = rowData[joiningProperty];
					// Empty values in listed columns bypass the check. Elsewhere an empty string
					// is searched like any other value and is flagged unless the reference file
					// holds an empty value.
					if (EmptyValueSupportedColumns.Contains(joiningProperty) && string.IsNullOrEmpty(referencePropertyValue))
					{
						continue;
					}
					MessageType messageType;
					// The override text must parse as a MessageType member, case-sensitively;
					// otherwise the constructor's default is used.
					if (referenceRule.ValidationBehaviorOverride == null || !Enum.TryParse(referenceRule.ValidationBehaviorOverride, out messageType))
					{
						messageType = this.MessageTypeOnFailure;
					}
					// A referenced file that was missing or had no data rows leaves no key, and
					// then no value of this rule is flagged.
					bool isFieldDataReady = fieldDataDictionary.ContainsKey(joiningProperty);
					var valuestoValidate = new List<string>();
					if (!referenceRule.IsReferencePropertyCommaDelimited)
					{
						valuestoValidate.Add(referencePropertyValue);
					}
					else
					{
						// Example: "A,B" checks "A" and "B" separately; pieces are not trimmed, so
						// "A, B" checks " B" with its leading space.
						valuestoValidate = referencePropertyValue.Split(",".ToCharArray()).ToList();
					}
					foreach (string value in valuestoValidate)
					{
						// The search ignores case, so "abc" finds "ABC"; a negative result means
						// the value is not in the list.
						if (isFieldDataReady && fieldDataDictionary[joiningProperty].BinarySearch(value, StringComparer.OrdinalIgnoreCase) < 0)
						{
							// Each failing piece gets its own message, and Value records that
							// piece rather than the whole cell.
							var message = new ValidationMessage()
							{
								DetailMessageType = DetailMessageType.ForeignKeyConstrainError,
								Type = messageType,
								Description = string.Format(Resource.ValidationMessage_ReferencedDataNotFound, "{0}", joiningProperty),
								RowData = new List<ErrorDataRow>
								{
									new ErrorDataRow
									{
										RowNumber = rowNumber,
										ColumnName = joiningProperty,
										Value = value,
										RowData = ReturnRowData ? rowData : null
									}
								}
							};
							validationMessages.Add(message);
						}
					}	
				}
			}

			return validationMessages;
		}

		/// <summary>
		/// Load all relevant data from source that will be required for processing rows
		/// This is an optimisation step to avoid reading the referenced source every time the rows are being processed
		/// </summary>
		/// <returns></returns>
		private Dictionary<string, List<string>> LoadDataFromSource()
		{
			// Lists are sorted with OrdinalIgnoreCase at the end because BinarySearch in Execute
			// uses the same comparer and gives correct results only on a list in that order.
			var collectiveFieldValues = new Dictionary<string, List<string>>();

			foreach (var rule in this.mappingReferences)
			{
				var referenceEntity = rule.ReferenceEntity;
				var referenceProperty = rule.ReferenceProperty;
				var header = new List<string>();
				// Defaults to the entity name plus ".csv" when no file name is configured.
				var referencedFileName = string.IsNullOrEmpty(rule.ReferenceFileName) ? referenceEntity + ".csv" : rule.ReferenceFileName;
				var source = inputSource.GetFileSource(referencedFileName);

				if (source == null)
				{
					continue;
				}

				var reader = new CSVReader(source);
				TextFieldParser parser = null;

				try
				{
					parser = source.GetParser();
					parser.TextFieldType = FieldType.Delimited;
					parser.SetDelimiters(new string[] { source.Delimiter });
					var values = parser.ReadFields();
		
					// A header row without the reference property throws DataException out of
					// Execute; the finally block still disposes the parser.
					if (!reader.ContainsHeaderRow(values, referenceProperty))
					{
						throw new System.Data.DataException(Resource.ValidationMessage_MissingHeader);
					}
					header = values.ToList();
	
					while (!parser.EndOfData)
					{
						values = parser.ReadFields();
						// The header match ignores case; if it fails, every data row is skipped
						// and no key is added.
						var index = header.FindIndex(column => column.Equals(referenceProperty, StringComparison.OrdinalIgnoreCase));
						if (index < 0)
						{
							continue;
						}
						var fieldValue = values[index];

						string key = rule.JoiningProperty;
		
						if (!collectiveFieldValues.ContainsKey(key))
						{
							collectiveFieldValues.Add(key, new List<string>());
						}
						collectiveFieldValues[key].Add(fieldValue);
					}
				}
				finally
				{
					if (parser != null)
					{
						parser.Dispose();
					}
				}
			}

			//sort all data
			foreach (var key in collectiveFieldValues.Keys)
			{
				collectiveFieldValues[key].Sort(StringComparer.OrdinalIgnoreCase);
			}

			return collectiveFieldValues;
		}
	}
}
