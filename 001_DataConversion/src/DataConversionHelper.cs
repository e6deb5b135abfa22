/*
 * Reads a source CSV file into EntityData rows and writes entity rows out as a target CSV, both
 * guided by the sync schema. ParseFile keys each row's values by header name and takes the sync
 * source id from the entity's anchor column. ExportToTargetCsv looks up a mapping by name, picks
 * the output file from the schema's extractor definition, and emits one column per non-expression
 * property mapping. When the source value is empty or absent, it falls back to the mapping's
 * default value.
 */
using Common;
using Common.Resources;
using Shared.Resource.SISInventory.Models;
using Shared.Resource.SISInventory.Models.Extraction;
using Shared.Resource.SyncProfileService;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DataProcessor.Utility.DataModels;
using Microsoft.VisualBasic.FileIO;

namespace DataConversion
{
    public static class DataConversionHelper
    {

        #region constants

        private const string CsvDelimiter = ",";

        #endregion

        /// <summary>
        /// When isRequired is false, a missing file yields an empty collection and a warning
        /// instead of a FileNotFoundException.
        /// </summary>
        public static IReadOnlyCollection<EntityData> ParseFile(string folderPath, 
            string filename, 
            string entityname, 
            ILogger logger, 
            SyncSchemaResource schema, 
            bool isRequired = true)
        {
            var entityCollection = new List<EntityData>();
            var entityDefinition = schema.SchemaDefinition.SingleOrDefault(definition =>
                definition.Name.Equals(entityname, StringComparison.InvariantCultureIgnoreCase));
            if (entityDefinition == null)
            {
                throw new InvalidDataException(
                    string.Format(Strings.Convert_EntityNotFound, entityname));
            }
            // The entity definition must have exactly one anchor property, otherwise Single throws
            // before the file is opened.
            var anchorProperty = entityDefinition.EntityProperties.Single(property => property.IsAnchor);
            var filePath = Path.Combine(folderPath, filename);
            logger.Log(LogType.Message, Strings.Convert_ReadingFileMessage, filename);
            if (!File.Exists(filePath))
            {
                if (isRequired)
                {
                    throw new FileNotFoundException(string.Format(Strings.Convert_FileNotFoundException, filename, folderPath));
                }
                logger.Log(LogType.Warning, string.Format(Strings.Convert_FileNotFoundException, filename, folderPath));
                return entityCollection;
            }

            var directoryInfo = new DirectoryInfo(folderPath);
            // The name is looked up in the directory so that a warning is logged when the on-disk
            // casing differs from the expected name; the file is still read.
            var actualFileName = directoryInfo.GetFileSystemInfos(filename).Single().Name;
            if (actualFileName != filename)
            {
                logger.Log(LogType.Warning,
                    string.Format(Strings.Convert_FileNameCaseIncorrect, filename, actualFileName, filename));
            }

            // TextFieldParser handles quoted fields by default, so a comma inside quotes stays
            // within one field.
            using var csvReader = new TextFieldParser(filePath) { TextFieldType = FieldType.Delimited };
            csvReader.SetDelimiters(CsvDelimiter);
            var header = csvReader.ReadFields();
            // An empty file gives a null header and is rejected as invalid data.
            if (header == null)
            {
                throw new InvalidDataException(
                    string.Format(Strings.Convert_MissingHeaderException, filename));
            }
            var headerMapping = ConvertColumnNamesToIndex(header);
            // Records are counted from 2 because the header was record 1, and the count also
            // advances for skipped rows so logged numbers stay aligned.
            var lineNumber = 2;
            while (!csvReader.EndOfData)
            {
                var fields = csvReader.ReadFields();
                // Rows whose field count differs from the header are logged as errors and skipped
                // rather than stopping the parse; a 5-column header and a 4-field row log 5 and 4.
                if (fields == null || fields.Length != header.Length)
                {
                    var fieldCount = fields != null ? fields.Length : 0;
                    logger.Log(LogType.Error, Strings.Convert_ColumnCountMismatchError, filename, lineNumber,
                        header.Length, fieldCount);
                    lineNumber++;
                    continue;
                }

                var entity = new EntityData();
                // Only non-blank header columns are copied. The anchor column's value, matched
                // ignoring case, becomes SyncSourceId; if no header matches the anchor,
                // SyncSourceId is left unset.
                foreach (var column in headerMapping)
                {
                    entity.Properties.Add(column.Value, fields[column.Key]);
                    if (column.Value.Equals(anchorProperty.Name, StringComparison.OrdinalIgnoreCase))
                    {
                        entity.SyncSourceId = fields[column.Key];
                    }
                }

                entityCollection.Add(entity);
                lineNumber++;
            }

            return entityCollection;
        }

        /// <summary>
        /// Writes to the file named by the schema's ResourceAddress for the mapping's target
        /// entity; FileMode.Create below replaces any existing file of that name.
        /// </summary>
        public static void ExportToTargetCsv(string mappingName, IEnumerable<EntityData> sourceEntities, string destinationFolder, SyncSchemaResource schema)
        {
            if (!Directory.Exists(destinationFolder))
            {
                throw new DirectoryNotFoundException(
                    string.Format(Strings.Convert_DirectoryNotFoundException, destinationFolder));
            }
            var entityMapping = schema.Mappings.Single(mapping =>
                mapping.MappingName.Equals(mappingName, StringComparison.OrdinalIgnoreCase));

            // The extractor entry is matched on the mapping's short target entity name. Finding
            // none throws InvalidDataException, and finding more than one makes SingleOrDefault
            // throw.
            var destFileAddress = schema.FileExtractorDefinition.SourceMediaInfo
                .SingleOrDefault(mediaInfo => mediaInfo.EntityDefinition.EntityName.Equals(entityMapping.TargetEntityTypeShortName, StringComparison.OrdinalIgnoreCase));
            if (string.IsNullOrEmpty(destFileAddress?.EntityDefinition.EntityName))
            {
                throw new InvalidDataException(
                    string.Format(Strings.Convert_TargetFileForEntityNotFoundException, entityMapping.TargetEntityTypeShortName, entityMapping.TargetEntityType));
            }
            var outputFilePath = Path.Combine(destinationFolder, destFileAddress.ResourceAddress);

            // Add only those mappings that are not expressions to the exported file header.
            var validPropertyMappings = entityMapping.Mappings.Where(propertyMapping => !propertyMapping.IsExpression).ToList();
            // The header and every row are built from the same validPropertyMappings list, so
            // columns stay in the same order.
            var headerEnumerable = validPropertyMappings.Select(mapping => mapping.TargetProperty);
            var headerLine = string.Join(CsvDelimiter, headerEnumerable);
            using (var outputFile = new StreamWriter(new FileStream(outputFilePath, FileMode.Create, FileAccess.Write)))
            {
                outputFile.WriteLine(headerLine);
                foreach (var entityData in sourceEntities)
                {
                    var values = new List<string>();

                    foreach (var propertyMapping in validPropertyMappings)
                    {
                        // The source column is matched ignoring case. When it is absent,
                        // SingleOrDefault yields a default pair whose Value is null, so the
                        // mapping's DefaultValue is used, just as for an empty value.
                        var propertyValue = entityData.Properties.SingleOrDefault(propKeyValue =>
                            propKeyValue.Key.Equals(propertyMapping.Source,
                                StringComparison.OrdinalIgnoreCase));
                        var csvPropertyValue = string.IsNullOrEmpty(propertyValue.Value) ?
                            propertyMapping.DefaultValue : propertyValue.Value;
                        // A value containing a comma or a quote is wrapped in quotes with inner
                        // quotes doubled, so a"b,c becomes "a""b,c".
                        if (csvPropertyValue.Contains(CsvDelimiter) || csvPropertyValue.Contains("\""))
                        {
                            csvPropertyValue = "\"" + csvPropertyValue.Replace("\"", "\"\"") + "\"";
                        }
                        values.Add(csvPropertyValue);
                    }

                    var line = string.Join(CsvDelimiter, values);
                    outputFile.WriteLine(line);
                }
            }
        }

        /// <summary>
        /// Maps each column index to its header name and skips blank names so their columns are
        /// ignored; "Id,,Name" gives {0: Id, 2: Name}.
        /// </summary>
        private static Dictionary<int, string> ConvertColumnNamesToIndex(IEnumerable<string> fields)
        {
            var mapping = new Dictionary<int, string>();
            var index = 0;
            foreach (var field in fields)
            {
                if (!string.IsNullOrWhiteSpace(field))
                {
                    mapping.Add(index, field);
                }
                index++;
            }

            return mapping;
        }
    }
}
