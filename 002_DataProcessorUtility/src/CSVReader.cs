/*
 * Reads a delimited source through TextFieldParser and turns it into row models, entity lists
 * keyed by a joining column, parent-reference pairs, joining-column candidates with sample values,
 * or grouped validation messages. Each method that reads gets a fresh parser from the ISource,
 * sets delimited mode with the source delimiter, treats the first row as the header unless header
 * names are passed in, and disposes the parser before returning. The offset-based methods read a
 * window of at most 4096 bytes from the given offset through GetRowParserResource, so callers
 * starting mid-file supply the header names themselves. CreateIndex and GetDataRow map header
 * names to positions and reject any row whose field count differs from the header.
 */
using DataProcessor.Utility.DataModels;
using DataProcessor.Utility.Expressions;
using DataProcessor.Utility.VerificationRules;
using Shared.Core.Logging;
using Shared.Resource;
using Shared.Resource.DataProcessor;
using Shared.Resource.SISInventory.Models;
using Shared.Resource.SyncProfileService;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Microsoft.VisualBasic.FileIO;

namespace DataProcessor.Utility
{
    /// <summary>
    /// Provides functionality for reading data from csv file.
    /// </summary>
    public class CSVReader : ISourceReader
    {
        private readonly ISource source;
        private readonly SyncSchemaResource schema;
        /// <summary>
        /// Total source length, read once in the constructor; GetRowParserResource subtracts the
        /// offset from it to size each read window.
        /// </summary>
        private readonly long sourceSize;
        /// <summary>
        /// Upper bound, in bytes, of the window handed to GetRowParser for one offset-based read.
        /// </summary>
        private readonly long parserLength = 4096;

        /// <summary>
        ///  Initializes a new instance of the <see cref="CSVReader"/> class for Csv file.
        /// </summary>
        /// <param name="source">The csv file source.</param>
        /// <param name="schema">Defines the schema for this specific sync process.</param>
        public CSVReader(ISource source, SyncSchemaResource schema = null)
        {
            this.source = source;
            this.schema = schema;
            sourceSize = source.Size;
        }

        /// <summary>
        /// Reads data from .csv file.
        /// </summary>
        public CsvFileModel GetData()
        {
            // ReadDataToFileModel configures the delimiter itself and disposes this parser when
            // done.
            var parser = source.GetParser();
            return ReadDataToFileModel(parser);
        }

        /// <summary>
        /// Reads data from .csv file starting at a given offset.
        /// </summary>
        /// <param name="offset">Byte offset of where to start processing rows.</param>
        /// <param name="headers">Headers in the case that the batch does not start with a header row.</param>
        public CsvFileModel GetData(long offset, string[] headers = null)
        {
            // Opens a window of at most 4096 bytes starting at the offset; when headers is null
            // the first row of that window becomes the header.
            var parserResource = GetRowParserResource(offset);
            var fileModel = ReadDataToFileModel(parserResource.TextFieldParser, headers);
            // The resource's LastRowOffset is copied onto the model so the caller receives the
            // offset the row parser reports for its last row.
            fileModel.RowByteIndex = parserResource.LastRowOffset;
            parserResource.Dispose();
            return fileModel;
        }

        /// <summary>
        /// Process the csv file and get valid Entities.
        /// </summary>
        /// <param name="joiningPropertyMapping">Source key.</param>
        public List<EntityData> GetEntities(PropertyMapping joiningPropertyMapping)
        {
            var entities = new List<EntityData>();

            TextFieldParser parser = null;

            IExpression joiningExpression = null;

            try
            {
                parser = source.GetParser();

                parser.TextFieldType = FieldType.Delimited;

                parser.SetDelimiters(source.Delimiter);

                // The first row must be the header; on an empty file ReadFields returns null and
                // the header check below fails.
                var row = parser.ReadFields();
                string[] headerRow = null;

                var sourceIndex = 0;

                var sourceKey = string.Empty;
                // For an expression mapping, the column to look up is the expression's first
                // source key rather than the raw Source text.
                if (joiningPropertyMapping.IsExpression)
                {
                    joiningExpression = ExpressionFactory.GetExpression(joiningPropertyMapping.Source);
                    sourceKey = joiningExpression.SourceKeys.First();
                }
                else
                {
                    sourceKey = joiningPropertyMapping.Source;
                }

                // Matching is case-insensitive, so a header "ID" satisfies a source key "id".
                var hasHeader = ContainsHeaderRow(row, sourceKey);
                var headerConfigured = false;

                if (!hasHeader)
                {
                    throw new InvalidOperationException($"Missing header row for source {sourceKey}");
                }
                else
                {
                    headerRow = row;
                    // Position of the joining column, e.g. header "Name,Id" with key "id" gives 1;
                    // the same index is used for every data row.
                    sourceIndex = Array.FindIndex(headerRow, columnName => columnName.Equals(sourceKey, StringComparison.OrdinalIgnoreCase));
                    headerConfigured = true;
                }

                while (!parser.EndOfData)
                {
                    // The flag is already true after the header branch, so each pass reads the
                    // next row; the header itself is never stored as an entity.
                    if (headerConfigured)
                    {
                        row = parser.ReadFields();
                    }

                    var entity = new EntityData();
                    var index = 0;
                    foreach (var columnValue in row)
                    {
                        // Values are keyed by the header name at the same position, so a row with
                        // more fields than the header runs past headerRow.
                        entity.Properties.Add(headerRow[index], columnValue);
                        index++;
                    }

                    // An expression is evaluated against a single-entry dictionary holding only
                    // the joining column's name and value; otherwise the raw value becomes the id.
                    entity.SyncSourceId = joiningExpression != null ? joiningExpression.Evaluate(new Dictionary<string, string> { { headerRow[sourceIndex], row[sourceIndex] } }) : row[sourceIndex];

                    entities.Add(entity);

                    headerConfigured = true;
                }
            }
            finally
            {
                // Runs on both success and the missing-header exception, so the parser is released
                // either way.
                parser?.Dispose();
            }

            return entities;
        }

        /// <summary>
        /// Process the csv file and get valid reference (parent) entities.
        /// </summary>
        /// <param name="entityMapping">The mapping between channel source file and Graph data model.</param>
        /// <param name="referenceJoiningPropertyMapping">Reference entity source property mapping.</param>
        public List<EntityReferenceData> GetReferenceEntities(EntityMapping entityMapping, PropertyMapping referenceJoiningPropertyMapping)
        {
            var relationships = new List<EntityReferenceData>();

            TextFieldParser parser = null;
            IExpression sourceExpression = null;
            IExpression referenceExpression = null;

            var sourceKey = string.Empty;
            var referenceKey = string.Empty;
            string[] headerRow = null;
            var sourceIndex = 0;
            var referenceIndex = 0;

            try
            {
                parser = source.GetParser();

                parser.TextFieldType = FieldType.Delimited;

                parser.SetDelimiters(source.Delimiter);

                // Single requires exactly one joining mapping and exactly one non-joining mapping;
                // any other count throws before a row is read.
                var sourceProperty = entityMapping.Mappings.Single(mapping => mapping.IsJoiningProperty);
                var targetProperty = entityMapping.Mappings.Single(mapping => !mapping.IsJoiningProperty);

                if (sourceProperty.IsExpression)
                {
                    sourceExpression = ExpressionFactory.GetExpression(sourceProperty.Source);
                    sourceKey = sourceExpression.SourceKeys.First();
                }
                else
                {
                    sourceKey = sourceProperty.Source;
                }

                // Reference key precedence: the target mapping's expression, then the reference
                // joining mapping's expression, and only then the target's plain Source.
                if (targetProperty.IsExpression)
                {
                    referenceExpression = ExpressionFactory.GetExpression(targetProperty.Source);
                    referenceKey = referenceExpression.SourceKeys.First();
                }
                else if (referenceJoiningPropertyMapping.IsExpression)
                {
                    referenceExpression = ExpressionFactory.GetExpression(referenceJoiningPropertyMapping.Source);
                    referenceKey = referenceExpression.SourceKeys.First();
                }
                else
                {
                    referenceKey = targetProperty.Source;
                }

                var row = parser.ReadFields();
                // The header must contain the source key; the reference key is not checked here.
                var hasHeader = this.ContainsHeaderRow(row, sourceKey);
                var headerConfigured = false;
                if (hasHeader)
                {
                    headerConfigured = true;
                    headerRow = row;
                    sourceIndex = Array.FindIndex(headerRow, (columnName) => columnName.Equals(sourceKey, StringComparison.OrdinalIgnoreCase));
                    // FindIndex returns -1 when the reference column is absent, and the row[-1]
                    // access in the loop then throws.
                    referenceIndex = Array.FindIndex(headerRow, (columnName) => columnName.Equals(referenceKey, StringComparison.OrdinalIgnoreCase));
                }
                else
                {
                    throw new InvalidOperationException($"Missing header row for source {sourceKey}");
                }

                while (!parser.EndOfData)
                {
                    if (headerConfigured)
                    {
                        row = parser.ReadFields();
                    }

                    // One pair per data row: the parent id from the joining column and the
                    // reference id from the target column, each passed through its expression when
                    // one is set.
                    var relationship = new EntityReferenceData
                    {
                        ParentSourceId = sourceExpression != null ? sourceExpression.Evaluate(new Dictionary<string, string> { { headerRow[sourceIndex], row[sourceIndex] } }) : row[sourceIndex],
                        ReferenceSourceId = referenceExpression != null ? referenceExpression.Evaluate(new Dictionary<string, string> { { headerRow[referenceIndex], row[referenceIndex] } }) : row[referenceIndex],
                    };

                    relationships.Add(relationship);

                    headerConfigured = true;
                }
            }
            finally
            {
                parser?.Dispose();
            }

            return relationships;
        }

        public List<SyncJoiningPropertyCandidates> GetHeaders()
        {
            TextFieldParser parser = null;
            try
            {
                parser = source.GetParser();

                parser.TextFieldType = FieldType.Delimited;

                parser.SetDelimiters(source.Delimiter);

                var headerRow = parser.ReadFields();

                // A null header row yields an empty candidate list here, but CreateIndex below
                // then throws on null, and the catch returns null.
                var headerRowList = headerRow?.ToList() ?? new List<string>();
                var candidates = headerRowList.Select(column => new SyncJoiningPropertyCandidates { ColumnName = column }).ToList();
                // Duplicate column names keep only their first position in the index.
                var index = CreateIndex(headerRow);
                // Only the first data row is sampled; with no data row every header column stays a
                // candidate without a sample value.
                var firstRow = parser.ReadFields();

                // GetDataRow throws InvalidDataException when this row's field count differs from
                // the header, which the general catch turns into a null result.
                if (firstRow != null)
                {
                    foreach (var item in GetDataRow(index, firstRow))
                    {
                        // A column that is blank in the first data row cannot serve as a joining
                        // property, so it is dropped; e.g. "Id,Name" with row "5," keeps only Id
                        // with sample "5".
                        if (string.IsNullOrWhiteSpace(item.Value))
                        {
                            var candidate = candidates.FirstOrDefault(x => x.ColumnName == item.Key);
                            candidates.Remove(candidate);
                        }
                        else
                        {
                            candidates.First(x => x.ColumnName == item.Key).SampleValue = item.Value;
                        }
                    }
                }

                return candidates;
            }
            catch (MalformedLineException)
            {
                // A malformed line and any other failure both yield null, so callers cannot tell
                // an empty result from a failed read.
                return null;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                parser?.Dispose();
            }
        }

        /// <summary>
        /// Verify the input file for input on structure and data.
        /// </summary>
        /// <param name="headerValidationRules">The header validation rules.</param>
        /// <param name="dataValidationRules">The data validation rules.</param>
        /// <param name="fileMetadataValidationRules">The file metadata validation rules.</param>
        /// <param name="rowCount">[out] Number of rows in the file.</param>
        public List<ValidationMessage> VerifyFile(List<IFileHeaderValidationRule> headerValidationRules, List<IFileDataValidationRule> dataValidationRules, List<IFileMetadataValidationRule> fileMetadataValidationRules, out long rowCount)
        {
            // Stays -1 if an exception is thrown before the count is computed.
            rowCount = -1;

            // Null rule lists are treated as empty so the loops below need no null checks.
            headerValidationRules = headerValidationRules ?? new List<IFileHeaderValidationRule>();
            dataValidationRules = dataValidationRules ?? new List<IFileDataValidationRule>();
            fileMetadataValidationRules = fileMetadataValidationRules ?? new List<IFileMetadataValidationRule>();

            var messages = new List<ValidationMessage>();

            var file = string.Empty;
            var rowNumber = 1;

            TextFieldParser parser = null;
            try
            {
                file = source.GetFileName();

                parser = source.GetParser();

                parser.TextFieldType = FieldType.Delimited;

                parser.SetDelimiters(source.Delimiter);
                
                // Header rules see each header field with surrounding whitespace intact; trimming
                // is turned back on for data rows.
                parser.TrimWhiteSpace = false;

                var row = parser.ReadFields();

                foreach (IFileHeaderValidationRule rule in headerValidationRules)
                {
                    // An empty file gives a null header row, which rules receive as an empty list.
                    var results = rule.Execute(row?.ToList() ?? new List<string>());

                    foreach (var message in results)
                    {
                        message.FileName = file;
                        messages.Add(message);
                    }

                    // Stops running further header rules once any fatal message exists.
                    if (messages.Any(msg => msg.Type == MessageType.FatalError))
                    {
                        break;
                    }
                }

                parser.TrimWhiteSpace = true;

                // Data rows are checked only when header rules produced no Error or FatalError;
                // otherwise rowNumber stays 1.
                if (!messages.Any(message => message.Type == MessageType.Error || message.Type == MessageType.FatalError ))
                {
                    var index = this.CreateIndex(row);

                    // skip the header
                    rowNumber = 2;
                    while (!parser.EndOfData)
                    {
                        // read each row and verify against each data validation rule
                        try
                        {
                            // A field-count mismatch throws InvalidDataException here and is
                            // reported as a fatal message for this row, after which reading
                            // continues.
                            var dataModel = this.GetDataRow(index, parser.ReadFields());
                            foreach (IFileDataValidationRule rule in dataValidationRules)
                            {
                                var results = rule.Execute(dataModel, rowNumber);
                                if (results.Count != 0)
                                {
                                    results.ForEach(message => message.FileName = file);
                                    messages.AddRange(results);
                                }
                            }

                            // Counts every read data row, including those with rule messages.
                            rowNumber++;
                        }
                        catch (InvalidDataException e)
                        {
                            messages.Add(
                                new ValidationMessage
                                {
                                    DetailMessageType = DetailMessageType.DataMalformed,
                                    FileName = file,
                                    Type = MessageType.FatalError,
                                    Description = e.Message,
                                    RowData = new List<ErrorDataRow> { new ErrorDataRow { RowNumber = rowNumber } }
                                });
                            // Malformed rows still advance the counter, so rowCount includes them.
                            rowNumber++;
                        }
                    }
                }

                // -2 to account for header row and 0 based index of data rows
                rowCount = rowNumber - 2;
                // Example: three data rows leave rowNumber at 5, so rowCount is 3; when data rows
                // were skipped rowNumber is 1 and the rules receive -1.
                foreach (IFileMetadataValidationRule rule in fileMetadataValidationRules)
                {
                    var results = rule.Execute((int)rowCount);
                    foreach (var message in results)
                    {
                        message.FileName = file;
                        messages.Add(message);
                    }

                    // Checks all messages so far, so a fatal message from the header or data phase
                    // also stops the metadata rules after the first one runs.
                    if (messages.Any(msg => msg.Type == MessageType.FatalError))
                    {
                        break;
                    }
                }
            }
            catch (MalformedLineException)
            {
                // ReadFields throws MalformedLineException for a line it cannot parse; the current
                // rowNumber is put into the message, and nothing after that line is read.
                messages.Add(new ValidationMessage
                {
                    DetailMessageType = DetailMessageType.ParsingError,
                    FileName = file,
                    Type = MessageType.FatalError,
                    Description = string.Format(Resource.ValidationMessage_MalformedLineError, rowNumber)
                });
            }
            catch (Exception)
            {
                messages.Add(new ValidationMessage
                {
                    DetailMessageType = DetailMessageType.Exception,
                    FileName = file,
                    Type = MessageType.FatalError,
                    Description = string.Format(Resource.ValidationMessage_RowProcessingError, rowNumber)
                });
            }
            finally
            {
                parser?.Dispose();
            }

            // Messages with the same file and description text merge into one, whatever their
            // types.
            var groupedMessages = messages.GroupBy(message => new { message.FileName, message.Description });

            var newMessages = new List<ValidationMessage>();
            foreach (var messageGroup in groupedMessages)
            {
                // Type and detail type come from the first message in the group; row lists are
                // concatenated.
                ValidationMessage newMessage = new ValidationMessage
                {
                    FileName = messageGroup.Key.FileName,
                    Type = messageGroup.First().Type,
                    DetailMessageType = messageGroup.First().DetailMessageType,
                    RowData = new List<ErrorDataRow>(messageGroup.Where(m => m.RowData != null).SelectMany(m => m.RowData)),
                    ErrorCount = messageGroup.Where(message => message.Type == MessageType.Error).Sum(m => m.RowData == null ? 1 : m.RowData.Count),
                    WarningCount = messageGroup.Where(message => message.Type == MessageType.Warning).Sum(m => m.RowData == null ? 1 : m.RowData.Count),
                };
                // The stored description acts as a format string that receives the combined error
                // and warning count; fatal messages add nothing to either count.
                newMessage.Description = string.Format(messageGroup.Key.Description, (newMessage.ErrorCount + newMessage.WarningCount));

                newMessages.Add(newMessage);
            }

            // For any file with a fatal message, only its fatal messages are returned.
            var fileList = newMessages.Where(msg => msg.Type == MessageType.FatalError).Select(msg => msg.FileName).ToList();
            foreach (var singleFile in fileList)
            {
                foreach (var removal in newMessages.Where(message => message.FileName == singleFile && message.Type != MessageType.FatalError).ToList())
                {
                    newMessages.Remove(removal);
                }
            }

            return newMessages;
        }

        public bool ContainsHeaderRow(string[] fields, string sourceKey)
        {
            // A null row, such as the header of an empty file, counts as having no header.
            if (fields == null)
            {
                return false;
            }

            return fields.Any(field => field.Equals(sourceKey, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Get all non empty values from a csv column.
        /// </summary>
        /// <param name="columnName">Name of csv column.</param>
        /// <param name="offset">Byte offset of where to start processing rows.</param>
        /// <param name="maxNonEmptyValues">Maximum number of non-empty values to return.</param>
        /// <param name="headers">Headers in the case that the batch does not start with a header row.</param>
        public IReadOnlyList<string> GetValues(string columnName, long offset, int maxNonEmptyValues = int.MaxValue, string[] headers = null)
        {
            // The window is at most 4096 bytes from the offset; when headers is null its first row
            // is treated as the header.
            var parserResource = GetRowParserResource(offset);
            try
            {
                var parser = parserResource.TextFieldParser;
                parser.TextFieldType = FieldType.Delimited;
                parser.SetDelimiters(source.Delimiter);
                return this.GetColumnValuesFromParser(parser, columnName, maxNonEmptyValues, headers);
            }
            finally
            {
                // Disposing the resource after the values are collected releases the row parser
                // even when collection throws.
                parserResource.Dispose();
            }
        }

        /// <summary>
        /// Get all non empty values from a csv column.
        /// </summary>
        /// <param name="columnName">Name of csv column.</param>
        /// <param name="maxNonEmptyValues">Maximum number of non-empty values to return.</param>
        /// <param name="headers">Headers in the case that the batch does not start with a header row.</param>
        public IReadOnlyList<string> GetValues(string columnName, int maxNonEmptyValues = int.MaxValue, string[] headers = null)
        {
            TextFieldParser parser = null;
            try
            {
                // Reads from the start of the source, so with headers null the file's own first
                // row is the header.
                parser = source.GetParser();
                parser.TextFieldType = FieldType.Delimited;
                parser.SetDelimiters(source.Delimiter);
                return this.GetColumnValuesFromParser(parser, columnName, maxNonEmptyValues, headers);
            }
            finally
            {
                parser?.Dispose();
            }
        }

        private Dictionary<string, string> GetDataRow(IReadOnlyDictionary<string, int> index, IReadOnlyList<string> readFields)
        {
            // A row is accepted only when its field count equals the number of distinct header
            // names.
            if (index.Count != readFields.Count)
            {
                throw new InvalidDataException(string.Format(Resource.ValidationMessage_DataMisaligned, index.Count, readFields.Count));
            }

            // Each header name maps to the field at its recorded position, e.g. index {Id:0,
            // Name:1} and fields ["5","Ann"] give {Id:"5", Name:"Ann"}.
            return index.ToDictionary(column => column.Key, indexValue => readFields[index[indexValue.Key]]);
        }

        private Dictionary<string, int> CreateIndex(string[] fields)
        {
            // Uses the default, case-sensitive string comparer, unlike the case-insensitive
            // lookups in ContainsHeaderRow and FindIndex.
            var index = new Dictionary<string, int>();
            for (var i = 0; i < fields.Length; i++)
            {
                // When a name repeats, the first position wins and later columns with that name
                // are not indexed.
                if (!index.ContainsKey(fields[i]))
                {
                    index.Add(fields[i], i);
                }
            }

            return index;
        }

        private string GetValue(string fieldName, string[] fieldValues, Dictionary<string, int> index, int defaultIndex)
        {
            // Lookup by name first; only when the index is completely empty does the caller's
            // positional default apply, and a name missing from a non-empty index gives null.
            if (index.ContainsKey(fieldName))
            {
                return fieldValues[index[fieldName]];
            }
            else if (index.Count == 0)
            {
                return fieldValues[defaultIndex];
            }

            return null;
        }

        /// <summary>
        /// Reads data from the parser into a CsvFileModel.
        /// </summary>
        /// <param name="parser">Textfield parser already initialized for reading CSV.</param>
        /// <param name="headers">Custom headers to use. The headers will be the first row of the file if not specified.</param>
        private CsvFileModel ReadDataToFileModel(TextFieldParser parser, string[] headers = null)
        {
            var fileModel = new CsvFileModel
            {
                Headers = new List<string>(),
                Rows = new List<Dictionary<string, string>>()
            };

            try
            {
                parser.TextFieldType = FieldType.Delimited;
                parser.SetDelimiters(source.Delimiter);

                string[] headerFields;

                // Without supplied headers the first row is consumed as the header; an empty
                // source returns the model with empty headers and rows.
                if (headers == null)
                {
                    headerFields = parser.ReadFields();
                    if (headerFields == null)
                    {
                        return fileModel;
                    }

                    fileModel.Headers = headerFields.ToList();
                }
                else
                {
                    headerFields = headers;
                    fileModel.Headers = headers.ToList();
                }

                while (!parser.EndOfData)
                {
                    var fields = parser.ReadFields();

                    var row = new Dictionary<string, string>();
                    // Duplicate header names make Add throw ArgumentException, and a row with more
                    // fields than headers runs past headerFields.
                    for (var i = 0; i < fields.Length; i++)
                    {
                        row.Add(headerFields[i], fields[i]);
                    }

                    fileModel.Rows.Add(row);
                }
            }
            finally
            {
                // The parser belongs to this method once passed in and is disposed here, so
                // callers must not read from it afterwards.
                parser?.Dispose();
            }

            return fileModel;
        }

        /// <summary>
        /// Gets the rowParser resource from the source based on the given offset.
        /// </summary>
        /// <param name="offset">The offset to retrieve the line up to.</param>
        private TextFieldParserResource GetRowParserResource(long offset)
        {
            // Example: with a 10000-byte source, offset 8000 leaves 2000 bytes, so 2000 are read
            // and the flag is true; offset 1000 reads 4096 and the flag is false.
            var remainingLength = sourceSize - offset;
            var readLength = parserLength > remainingLength ? remainingLength : parserLength;
            // The flag is true only when the window is shorter than 4096 bytes, which means it
            // reaches the end of the source.
            return source.GetRowParser(offset, readLength, readLength < parserLength);
        }

        private IReadOnlyList<string> GetColumnValuesFromParser(TextFieldParser parser, string columnName, int maxNonEmptyValues = int.MaxValue, string[] headers = null)
        {
            // Supplied headers mean the parser's first row is treated as data rather than as a
            // header.
            var headerFields = headers;
            if (headers == null)
            {
                headerFields = parser.ReadFields();
            }

            var index = this.CreateIndex(headerFields);

            var values = new List<string>();
            // A limit of zero or less returns an empty list without reading any row.
            while (!parser.EndOfData && maxNonEmptyValues > 0)
            {
                try
                {
                    var dataRow = this.GetDataRow(index, parser.ReadFields());
                    // The column name is matched case-sensitively, and empty values are skipped
                    // without counting against the limit; an absent column scans every row and
                    // returns nothing.
                    if (dataRow.ContainsKey(columnName) && !string.IsNullOrEmpty(dataRow[columnName]))
                    {
                        values.Add(dataRow[columnName]);
                        maxNonEmptyValues--;
                    }
                }
                catch (InvalidDataException e)
                {
                    // A row whose field count differs from the header is logged and skipped
                    // instead of stopping the scan.
                    EventTrace.Log.Error("Failed to get values for column {" + columnName + "}", e);
                }
            }

            return values;
        }
    }
}
