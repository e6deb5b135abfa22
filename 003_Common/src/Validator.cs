/*
 * Checks an input folder of entity files against a sync profile's schema and logs a per-file and
 * total tally of critical errors, errors and warnings. The constructor fixes the lowercased set of
 * entities to check, either from the caller or from a default list chosen by data source type.
 * RunValidation first compares that set with the schema definitions. It then walks each schema
 * entity that is also in the set, resolves its file name and sends existing files to ValidateFile.
 * ValidateFile builds header, data and metadata rules from the entity's property definitions, runs
 * them through CSVReader, counts the resulting messages and hands them to LogValidationMessages
 * for grouped output.
 */
using DataProcessor.Utility;
using DataProcessor.Utility.VerificationRules;
using Newtonsoft.Json.Linq;
using Shared.Resource;
using Shared.Resource.DataProcessor;
using Shared.Resource.SISInventory.Models;
using Shared.Resource.SISInventory.Models.Extraction;
using Shared.Resource.SyncProfileService;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common.Resources;
using Shared.Resource.SISService;

namespace Common
{
    /// <summary>
    /// Represents the Validator bl
    /// </summary>
    public class Validator
    {
        /// <summary>
        /// The column data marker
        /// </summary>
        public const string ColumnDataMarker = ">>> ";

        /// <summary>
        /// The entities to extract.
        /// </summary>
        private readonly List<string> entitiesToExtract;

        /// <summary>
        /// The logger instance
        /// </summary>
        private readonly ILogger logger;

        /// <summary>
        /// The default entities for extraction for CSV
        /// </summary>
        private readonly List<string> defaultEntitiesToExtractForCSV = new List<string>
        {
            "School",
            "Section",
            "Student",
            "StudentEnrollment",
            "Teacher",
            "TeacherRoster"
        };

        /// <summary>
        /// The default entities for extraction for Clever format CSV
        /// </summary>
        private readonly List<string> defaultEntitiesToExtractForCleverFormatCSV = new List<string>
        {
            "School",
            "Section",
            "Student",
            "StudentEnrollment",
            "Teacher"
        };

        /// <summary>
        /// The default entities for extraction for SDS v2.x format CSV
        /// </summary>
        private readonly List<string> defaultEntitiesToExtractForSDSV2FormatCSV = new List<string>
        {
            "Org",
            "Class",
            "Enrollment",
            "SourceUser"
        };

        /// <summary>
        /// The file separator
        /// </summary>
        private readonly string fileSeparator = new string('=', 75);

        /// <summary>
        /// The message separator
        /// </summary>
        private readonly string messageSeparator = new string('-', 75);
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Validator" /> class.
        /// </summary>
        /// <param name="logger">The logger.</param>
        /// <param name="entitiesToExtract">The entities to extract.</param>
        /// <param name="dataSourceType">The data source type.</param>
        /// <exception cref="ArgumentNullException">logger</exception>
        public Validator(ILogger logger, IEnumerable<string> entitiesToExtract = null, DataSourceType dataSourceType = DataSourceType.CSV)
        {
            // The logger is checked first because every other method writes through it, and the
            // constructor must not leave a half-built instance.
            if (logger == null)
            {
                throw new ArgumentNullException(nameof(logger));
            }

            // Names from the caller replace the defaults entirely. Every name is lowercased so
            // that it matches the lowercased schema names RunValidation and
            // ValidateSchemaDefinitions compare against.
            if (entitiesToExtract != null)
            {
                this.entitiesToExtract = entitiesToExtract?.Select(x => x.ToLowerInvariant()).ToList();
            }
            else
            {
                // With no caller list, the default set depends on the data source type. For
                // example, CSVClever yields school, section, student, studentenrollment and
                // teacher, without teacherroster. Only the three listed types assign the field.
                switch (dataSourceType)
                {
                    case DataSourceType.CSV:
                        this.entitiesToExtract = this.defaultEntitiesToExtractForCSV?.Select(x => x.ToLowerInvariant()).ToList();
                        break;
                    case DataSourceType.CSVClever:
                        this.entitiesToExtract = this.defaultEntitiesToExtractForCleverFormatCSV?.Select(x => x.ToLowerInvariant()).ToList();
                        break;
                    case DataSourceType.SchoolDataSyncV2:
                        this.entitiesToExtract = this.defaultEntitiesToExtractForSDSV2FormatCSV?.Select(x => x.ToLowerInvariant()).ToList();
                        break;
                }
            }

            this.logger = logger;
        }

        /// <summary>
            /// Runs the validation.
            /// </summary>
            /// <param name="syncProfile">The synchronize profile.</param>
            /// <param name="inputSource">The input source.</param>
            /// <param name="mappingsToValidate">The mappings to validate.</param>
            /// <returns>An instance of <see cref="ValidationResult" />.</returns>
            /// <exception cref="ArgumentNullException">syncProfile</exception>
            public ValidationResult RunValidation(SyncSchemaResource syncProfile, IInputSource inputSource, List<ReferenceMapping> mappingsToValidate = null)
        {
            // The profile, its schema definitions and the input source are all required. Errors
            // about the folder's contents are counted in the result instead of being thrown.
            if (syncProfile == null)
            {
                throw new ArgumentNullException(nameof(syncProfile));
            }

            if (syncProfile.SchemaDefinition == null)
            {
                throw new ArgumentNullException("syncProfile.SchemaDefinition");
            }

            if (inputSource == null)
            {
                throw new ArgumentNullException(nameof(inputSource));
            }

            ValidationResult validationResult = new ValidationResult();

            // A missing root folder counts as exactly one critical error and stops the run. No
            // schema check and no file-level log lines follow.
            if (!inputSource.RootFolderExists)
            {
                validationResult.CriticalErrors++;
                this.logger.Log(LogType.CriticalError, string.Format(Strings.ValidationMessage_ErrorInputPath, inputSource.RootFolder));
                return validationResult;
            }

            // The schema's entity names are lowercased here so that the Where filter below can
            // match them against the already-lowercased entitiesToExtract.
            List<string> enabledEntities = syncProfile.SchemaDefinition
                .Select(definition => definition.Name.ToLowerInvariant())
                .ToList();

            // Verify the Schema Definition
            validationResult.CombineValidationResult(this.ValidateSchemaDefinitions(this.entitiesToExtract, syncProfile.SchemaDefinition));

            // logging message format for file validation result
            this.logger.RawLog(LogType.Message, this.fileSeparator);
            // The column header of the summary table is printed once, before any per-file row is
            // logged by the loop.
            this.logger.RawLog(LogType.Message,
                string.Format(
                    Strings.ValidatingEntity_Message,
                    Strings.FileText,
                    Strings.CriticalErrorsText,
                    Strings.ErrorsText,
                    Strings.WarningsText));
            this.logger.RawLog(LogType.Message, this.messageSeparator);

            // The loop follows the order of the schema definitions and skips schema entities that
            // were not requested. Each visited entity gets its own ValidationResult, which is
            // logged as one table row and then folded into the total.
            using (IEnumerator<string> enumerator = enabledEntities
                .Where(this.entitiesToExtract.Contains)
                .GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    string entityName = enumerator.Current;
                    ValidationResult fileValidationResult = new ValidationResult();
                    // The file name comes from the extractor definition when it lists this entity.
                    // Otherwise it is the lowercased entity name plus ".csv", for example
                    // "student.csv".
                    string fileName = this.GetFileName(entityName, syncProfile.FileExtractorDefinition);
                    string filePath = inputSource.GetFilePath(fileName);
                    ISource fileSource = inputSource.GetFileSource(fileName);

                    // A missing file counts as one critical error for that entity, and its row is
                    // still logged with the other files.
                    if (!inputSource.FileExists(fileName))
                    {
                        fileValidationResult.CriticalErrors++;
                        this.logger.RawLog(LogType.CriticalError, string.Format(Strings.ValidationMessage_FileNotFound, entityName, filePath));
                    }
                    else
                    {
                        // The first mapping whose SourceEntity matches the entity, ignoring case,
                        // supplies the reference rules. With no mappingsToValidate, both rule
                        // lists stay null and no reference checks are added.
                        var entityMapping = mappingsToValidate?.FirstOrDefault(x => x.SourceEntity != null && x.SourceEntity.Equals(entityName, StringComparison.OrdinalIgnoreCase));
                        var mappingRules = entityMapping?.ReferenceMappingRules;
                        // Self-referencing rules are the subset whose ReferenceEntity is the
                        // entity itself. They remain in mappingRules as well, so ValidateFile
                        // receives them in both lists.
                        var selfReferencingRules = mappingRules?.Where(rule => rule.ReferenceEntity.Equals(entityName, StringComparison.OrdinalIgnoreCase)).ToList();
                        ValidationResult entityValidationResult = this.ValidateFile(fileSource, entityName, syncProfile, mappingRules, selfReferencingRules);
                        fileValidationResult.CombineValidationResult(entityValidationResult);
                    }

                    // Each row reports one file's counts. The total row after the loop reuses the
                    // same format with the total label in the file column.
                    this.logger.RawLog(LogType.Message, string.Format(Strings.Validation_FileResult, fileName, fileValidationResult.CriticalErrors, fileValidationResult.Errors, fileValidationResult.Warnings));

                    validationResult.CombineValidationResult(fileValidationResult);
                }
            }

            // logging message format for total validation result
            this.logger.RawLog(LogType.Message, this.messageSeparator);
            this.logger.RawLog(LogType.Message, string.Format(Strings.Validation_FileResult, Strings.TotalText, validationResult.CriticalErrors, validationResult.Errors, validationResult.Warnings));
            this.logger.RawLog(LogType.Message, this.fileSeparator);

            return validationResult;
        }

        /// <summary>
        /// Messages type to log type.
        /// </summary>
        /// <param name="messageType">Type of the message.</param>
        /// <returns>An instance of <see cref="LogType" />.</returns>
        private static LogType MessageTypeToLogType(MessageType messageType)
        {
            // Converts a rule message type into the logger's level. Any type not listed, including
            // values added to MessageType later, falls through to Verbose.
            switch (messageType)
            {
                case MessageType.Warning:
                    return LogType.Warning;
                case MessageType.Error:
                    return LogType.Error;
                case MessageType.CriticalError:
                    return LogType.CriticalError;
                case MessageType.Exception:
                    return LogType.Exception;
                default:
                    return LogType.Verbose;
            }
        }

        /// <summary>
        /// Validates the file.
        /// </summary>
        /// <param name="fileSource">The file source.</param>
        /// <param name="entityName">Name of the entity.</param>
        /// <param name="syncProfile">The synchronize profile.</param>
        /// <param name="referenceMappingRules">The reference mapping rules.</param>
        /// <param name="selfReferencingRules">The self referencing rules.</param>
        /// <returns>An instance of <see cref="ValidationResult" />.</returns>
        /// <exception cref="ArgumentNullException">fileSource</exception>
        private ValidationResult ValidateFile(ISource fileSource, string entityName, SyncSchemaResource syncProfile, List<ReferenceMappingRule> referenceMappingRules = null, List<ReferenceMappingRule> selfReferencingRules = null)
        {
            // Only a null source is thrown. Problems with the file's content are instead recorded
            // as counts in the returned result.
            if (fileSource == null)
            {
                throw new ArgumentNullException(nameof(fileSource));
            }

            // The entity definition is looked up by name, ignoring case. Without it, or without
            // properties, no rule can be built, so the file counts as one critical error and
            // reading is skipped.
            EntityDefinition entityDefinition = syncProfile.SchemaDefinition.FirstOrDefault(x => x.Name.Equals(entityName, StringComparison.OrdinalIgnoreCase));
            string fileName = fileSource.GetFileName();
            ValidationResult validationResult = new ValidationResult();

            if (entityDefinition == null || entityDefinition.EntityProperties == null)
            {
                this.logger.Log(LogType.CriticalError, string.Format(Strings.ValidationMessage_SchemaDefinitionNotFound, entityName));
                this.logger.Log(LogType.Message, this.fileSeparator);
                validationResult.CriticalErrors++;
                return validationResult;
            }

            List<PropertyDefinition> properties = entityDefinition.EntityProperties;

            // Each of the lists below is derived from the same property definitions. Which
            // properties qualify as required or as needing validation is decided by the static
            // PropertyDefinition predicates.
            List<string> requiredFields = properties
                .Where(x => PropertyDefinition.ShouldGenerateDataValidationError(x))
                .Select(x => x.Name)
                .ToList();

            List<string> validationFields = properties
                .Where(x => PropertyDefinition.ShouldRunDataValidation(x))
                .Select(x => x.Name)
                .ToList();

            List<string> uniqueFields = properties
                .Where(x => x.IsUnique == true)
                .Select(x => x.Name)
                .ToList();

            // Only properties with a non-blank regex and no special-character constraint get a
            // regex check. Two such properties with the same name would make ToDictionary throw,
            // and because this happens before the try block, the exception leaves ValidateFile.
            Dictionary<string, Tuple<string, string>> propertyRegexMapping = properties
                .Where(fieldResource => !string.IsNullOrWhiteSpace(fieldResource.ValidationRegex) && !fieldResource.SpecialCharacterConstraint)
                .ToDictionary(
                    property => property.Name,
                    property => new Tuple<string, string>(property.ValidationRegex, property.ValidationBehavior));

            List<string> dateTimeFields = properties
                .Where(property => property.DateValidation)
                .Select(property => property.Name)
                .ToList();

            // Properties that allow empty values are passed to the reference, self-reference and
            // enum rules below.
            List<string> emptyFields = properties
                .Where(x => x.EmptyValueSupported == true)
                .Select(x => x.Name)
                .ToList();

            // Header rules treat a missing header as critical, while missing or duplicate columns
            // count as errors.
            List<IFileHeaderValidationRule> fileHeaderValidationRules = new List<IFileHeaderValidationRule>
            {
                new HeaderExistsHeaderValidationRule(validationFields, MessageType.CriticalError),
                new RequiredColumnsHeaderValidationRule(validationFields, MessageType.Error),
                new DuplicateColumnsHeaderValidationRule(MessageType.Error)
            };

            // Empty data is an error in required fields but only a warning in other validated
            // fields. The Except call keeps a field from being reported at both levels.
            List<IFileDataValidationRule> fileDataValidationRules = new List<IFileDataValidationRule>
            {
                new RequiredDataInColumnsDataValidationRule(requiredFields, MessageType.Error, true),
                new RequiredDataInColumnsDataValidationRule(validationFields.Except(requiredFields).ToList(), MessageType.Warning, true),
                new UniqueDataInColumnsDataValidationRule(uniqueFields, MessageType.Warning, true, true),
                new DateTimeValidationRule(dateTimeFields, MessageType.Error, returnRowData: true),
                new RegexMatchDataValidationRule(propertyRegexMapping, returnRowData: true, detailMessageType: DetailMessageType.ErrorDataFormat)
            };

            // The profile's MaxRowsPerFile limit is applied as a metadata rule on the record
            // count.
            List<IFileMetadataValidationRule> fileMetadataValidationRules = new List<IFileMetadataValidationRule>
            {
                new MaximumNumberOfRecordsValidationRule(syncProfile.MaxRowsPerFile)
            };

            // Reference checks resolve other entity files from the same folder as this file. The
            // unchecked cast means fileSource must be a FileSource whenever mapping rules are
            // passed.
            if (referenceMappingRules != null)
            {
                InputSource inputSource = new InputSource(Path.GetDirectoryName(((FileSource)fileSource).FilePath));
                MappingReferenceValidationRule validationRule = new MappingReferenceValidationRule(referenceMappingRules, inputSource, MessageType.Error, false, emptyFields);
                fileDataValidationRules.Add(validationRule);
            }

            // A self-referencing rule is added only when at least one such rule exists. An empty
            // list therefore adds nothing.
            if (selfReferencingRules != null && selfReferencingRules.Any())
            {
                SelfReferencingValidationRule validationRule = new SelfReferencingValidationRule(selfReferencingRules, entityName, MessageType.Error, false, emptyFields);
                fileDataValidationRules.Add(validationRule);
            }

            // Enum checks are built only when some property carries a reference value constraint
            // and the helper returns a non-empty mapping. The entity must then have an anchor
            // property, or First throws, because the check names rows by the anchor field.
            if (properties.Any(fieldResource => fieldResource.ReferenceValueConstraint == true))
            {
                Dictionary<string, HashSet<string>> enumsForEntity = EnumReferenceHelper.GetEnumValidationMappingForEntity(entityDefinition);

                if (enumsForEntity.Any())
                {
                    PropertyDefinition anchorPropertyDefinition = properties.First(fieldResource => fieldResource.IsAnchor);
                    fileDataValidationRules.Add(new EnumDataValidationRule(enumsForEntity, anchorPropertyDefinition.Name, MessageType.Error, false, emptyFields));
                }
            }

            // Exceptions raised while reading or checking the file are caught, so one bad file
            // adds a critical error instead of ending the whole run.
            try
            {
                long noOfRows;
                // The reader applies all three rule groups in one pass. The row count returned
                // through noOfRows is not used afterwards.
                List<ValidationMessage> validationMessages = new CSVReader(fileSource, syncProfile).VerifyFile(fileHeaderValidationRules, fileDataValidationRules, fileMetadataValidationRules, out noOfRows);

                foreach (var validationMessage in validationMessages)
                {
                    // A message weighs as many as its offending rows, or 1 when it has none. For
                    // example, a warning listing three rows adds 3 to Warnings. Messages of type
                    // Exception are not counted.
                    int messageCount = validationMessage.RowData == null || validationMessage.RowData.Count == 0 ? 1 : validationMessage.RowData.Count;
                    switch (validationMessage.Type)
                    {
                        case MessageType.Warning:
                            validationResult.Warnings += messageCount;
                            break;
                        case MessageType.Error:
                            validationResult.Errors += messageCount;
                            break;
                        case MessageType.CriticalError:
                            validationResult.CriticalErrors += messageCount;
                            break;
                    }
                }

                // Messages are logged only after counting, so the totals do not depend on whether
                // logging succeeds.
                this.LogValidationMessages(validationMessages);
            }
            catch (Exception unExpected)
            {
                // Any caught exception counts as exactly one critical error, whatever the reader
                // had found before it failed.
                validationResult.CriticalErrors++;
                this.logger.Log(unExpected);
                this.logger.Log(LogType.Message, $"{MessageType.CriticalError} : {fileName} : {Strings.Validation_CaughtException}");
            }

            return validationResult;
        }

        /// <summary>
        /// Logs the validation messages.
        /// </summary>
        /// <param name="validationMessages">The validation messages.</param>
        private void LogValidationMessages(List<ValidationMessage> validationMessages)
        {
            // Null or empty input logs nothing, not even a separator.
            if (validationMessages == null || !validationMessages.Any())
            {
                return;
            }

            // Output is grouped by message type first and then by file name. Each file's messages
            // therefore appear once per severity, under that severity's log level.
            foreach (var validationMessageGroup in validationMessages.GroupBy(x => x.Type))
            {
                var logLevel = MessageTypeToLogType(validationMessageGroup.Key);

                foreach (var logMessageGroup in validationMessageGroup.GroupBy(x => x.FileName))
                {
                    var fileName = logMessageGroup.Key;

                    // Each file group has its own try block, so a failure while logging one group
                    // is reported as an exception and the remaining groups are still logged.
                    try
                    {
                        this.logger.Log(logLevel, $"{fileName}");

                        foreach (ValidationMessage validationMessage in logMessageGroup)
                        {
                            this.logger.Log(logLevel, $"\t{validationMessage.Description}");

                            // Row details are shown for errors and critical errors always, but for
                            // warnings only when the logger is verbose.
                            if (validationMessage.RowData != null
                                && (validationMessage.Type == MessageType.Error ||
                                    validationMessage.Type == MessageType.CriticalError ||
                                    this.logger.Verbose))
                            {
                                if (validationMessage.RowData.Any())
                                {
                                    var groupedByColumnError = validationMessage.RowData.GroupBy(x => x.ColumnName);
                                    // A column heading is printed only when the rows span more
                                    // than one column. With a single column, the row and value
                                    // table follows the description directly.
                                    var logColumnDetails = groupedByColumnError.Count() > 1;
                                    foreach (var errorGroup in groupedByColumnError)
                                    {
                                        if (logColumnDetails)
                                        {
                                            var columnName = errorGroup.Key;
                                            this.logger.Log(logLevel, $"\t{Strings.ColumnNameText}: {columnName}");
                                            this.logger.Log(logLevel, $"{new string('-', 20)}");
                                        }

                                        // Row numbers are left-aligned in a 15-character field so
                                        // that the values line up after the tab.
                                        this.logger.Log(logLevel, $"\t\t{Strings.ValidationMessage_RowNumber,-15}\t{Strings.ValueText}");
                                        this.logger.Log(logLevel, $"\t\t{new string('-', 21)}");

                                        foreach (ErrorDataRow errorDataRow in errorGroup)
                                        {
                                            this.logger.Log(logLevel, $"\t\t{errorDataRow.RowNumber,-15}\t{errorDataRow.Value}");
                                        }
                                    }
                                }
                            }
                        }

                        // Each file group ends with the long separator line.
                        this.logger.Log(logLevel, $"{fileSeparator}");
                    }
                    catch (Exception ex)
                    {
                        this.logger.Log(
                            LogType.Exception,
                            $"{fileName} : {Strings.Validation_LogException}: {ex}");
                    }
                }
            }
        }

        /// <summary>
        /// Validates the schema definitions.
        /// </summary>
        /// <param name="entitiesToExtract">The entities to extract.</param>
        /// <param name="schemaDefinitions">The schema definitions.</param>
        /// <returns>An instance of <see cref="ValidationResult" />.</returns>
        private ValidationResult ValidateSchemaDefinitions(IEnumerable<string> entitiesToExtract, IEnumerable<EntityDefinition> schemaDefinitions)
        {
            // Reports entities requested for extraction that have no schema definition. Names are
            // compared after lowercasing the schema side, because entitiesToExtract is already
            // lowercase.
            ValidationResult validationResult = new ValidationResult();

            var enabledEntities = schemaDefinitions.Select(definition => definition.Name.ToLowerInvariant()).ToList();

            // The HashSet drops duplicate requested names, so each missing entity is counted once.
            // For example, requesting school and teacher against a schema holding only School
            // gives 1 critical error, for teacher.
            var missingEntityNames = new HashSet<string>(entitiesToExtract);
            missingEntityNames.ExceptWith(enabledEntities);

            foreach (var missingEntity in missingEntityNames)
            {
                validationResult.CriticalErrors++;
                this.logger.Log(LogType.CriticalError, string.Format(Strings.ValidationMessage_SchemaDefinitionNotFound, missingEntity));
                this.logger.Log(LogType.Message, this.fileSeparator);
            }

            return validationResult;
        }

        /// <summary>
        /// Gets the name of the file.
        /// </summary>
        /// <param name="entityName">Name of the entity.</param>
        /// <param name="fileExtractorDefinition">The file extractor definition.</param>
        /// <returns>A string value that represents the file name.</returns>
        private string GetFileName(string entityName, FileExtractorDefinition fileExtractorDefinition)
        {
            // With no extractor definition, or no media entry for the entity, the default name is
            // used. The entry match ignores case, but its ResourceAddress is returned as stored.
            if (fileExtractorDefinition != null)
            {
                var extractableEntityMediaInfo = fileExtractorDefinition.SourceMediaInfo.FirstOrDefault(entityMediaInfo => entityMediaInfo.EntityDefinition.EntityName.Equals(entityName, StringComparison.OrdinalIgnoreCase));
                if (extractableEntityMediaInfo != null)
                {
                    return extractableEntityMediaInfo.ResourceAddress;
                }
            }

            // entityName arrives lowercased from RunValidation, so the default is, for example,
            // "teacherroster.csv" and not "TeacherRoster.csv".
            return entityName + ".csv";
        }
    }
}
