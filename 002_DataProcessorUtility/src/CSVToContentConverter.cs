/*
 * Turns CSV source files into target CSV text according to a DataConversionResource schema, and
 * also offers standalone rewrites of single CSV files. Convert loads each mapping's source file
 * into a CsvFileModel keyed by mapping name through GetSourceData. It then walks the enabled
 * mappings in Priority order and picks a builder by schema Id. Most builders return text that is
 * appended under the target file name. The "us-csv-onerostertosds-v3" and
 * "us-csv-powerschooltosds-v3" ids instead keep one model per file, merge later models into the
 * first through CombineTargetData, and serialize them once at the end. GetCsvContentForMapping,
 * GetMappedProperties and GetTargetRowData do the row projection: they index referenced files by
 * joining key, expand comma-separated joining values into several rows and evaluate expression
 * mappings, while the public helpers each read one or two ISource files through CSVReader and
 * return a model or serialized text.
 */
namespace DataProcessor.Utility
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Diagnostics.CodeAnalysis;
    using System.Text;
    using System.Text.RegularExpressions;
    using DataProcessor.Utility.DataModels;
    using DataProcessor.Utility.Expressions;
    using Shared.Core.Logging;
    using Shared.Core.Utilities;
    using Shared.Resource;
    using Shared.Resource.DataProcessor;
    using Shared.Resource.SISInventory.Models;
    using Shared.Resource.SyncProfileService;
    using Shared.Utility.Helpers;
    /// <summary>
    /// The class keeps no fields; each call builds its own readers, dictionaries and trace text, so
    /// calls share no state and the enrollment helpers pass data to each other only through the
    /// CsvFileModel objects that callers hand between them.
    /// </summary>
    public class CSVToContentConverter : ICSVToContentConverter
    {
        /// <summary>
        /// Returns a map from target file name to CSV text. The target file name is the
        /// ResourceAddress of the SourceMediaInfo entry whose entity name matches the mapping's
        /// target entity, so several mappings can feed one file. A mapping whose target name cannot
        /// be resolved adds nothing, and a mapping whose schema Id matches no case adds an empty
        /// string under its file name. Failures are logged and rethrown, and the trace with the
        /// elapsed time is written in the finally block either way.
        /// </summary>
        public Dictionary<string, string> Convert(
            string tenantId,
            string instanceId,
            IEnumerable<ISource> sourceFiles,
            DataConversionResource fileConversionSchema)
        {
            Check.IfNull(sourceFiles).ThrowArgumentNullException(nameof(sourceFiles));
            Check.IfNull(fileConversionSchema).ThrowArgumentNullException(nameof(fileConversionSchema));

            // Text results for the non-deferred schema ids, keyed by target file name; the two
            // deferred ids replace this dictionary wholesale after the loop.
            var targetFiles = new Dictionary<string, string>();
            // Per-target-file models for the deferred ids: the first model stored for a file
            // becomes the base that later models for the same file are merged into.
            var targetCSVFileModelForApolSpecialCaseOneRoster = new Dictionary<string, CsvFileModel>();
            var targetCSVFileModelForApolSpecialCasePowerSchool = new Dictionary<string, CsvFileModel>();

            var watch = new Stopwatch();
            watch.Start();
            // All progress lines are gathered here and emitted as one log message in the finally
            // block, so a failed run still logs how far it got.
            var tracingString = new StringBuilder();
            tracingString.AppendLine($"Convert: Starting Convert Source CSV to string content for target CSV for tenant {tenantId} and profile {instanceId}");

            try
            {
                // Keys are mapping names, not file names. A mapping whose source file is absent
                // from sourceFiles has no entry, and the builders below react to that in different
                // ways: an explicit throw, a warning, or a KeyNotFoundException from a dictionary
                // indexer.
                var csvFileModelForSourceEntities = this.GetSourceData(sourceFiles, fileConversionSchema);

                tracingString.AppendLine($"Starting csv file conversion for mapping {fileConversionSchema.Id}");

                // Sort based on priority
                fileConversionSchema.Mappings.Sort((mapping1, mapping2) => mapping1.Priority.CompareTo(mapping2.Priority));

                // The Sort above reorders the schema's own Mappings list in place, ascending by
                // Priority, so the caller sees the new order and the earliest enabled mapping for
                // a file supplies its first text part or its base model. With no source data the
                // loop is skipped, and the deferred ids then still yield an empty dictionary.
                if (csvFileModelForSourceEntities.Any())
                {
                    foreach (var mapping in fileConversionSchema.Mappings.Where(mapping => mapping.IsEnabled))
                    {
                        // SingleOrDefault on the entity name (case-insensitive) throws
                        // InvalidOperationException if two media entries share the target entity,
                        // and a missing extractor definition or media list yields null through the
                        // ?. chain. The variable holds the target file name, not a source file
                        // name.
                        var sourceFileName = fileConversionSchema.FileExtractorDefinition?.SourceMediaInfo?.SingleOrDefault(source => source.EntityDefinition.EntityName.Equals(mapping.TargetEntityTypeShortName, StringComparison.OrdinalIgnoreCase))?.ResourceAddress;
                        tracingString.AppendLine($"{Environment.NewLine}Starting processing mapping {mapping.MappingName} for target file {sourceFileName} in schema {fileConversionSchema.Id}");
                        // Only the teacher-roster case reads this flag; it leaves out the header
                        // row when a second mapping writes into a file that an earlier mapping
                        // already created.
                        bool targetFileAlreadyExists = false;
                        if (!string.IsNullOrEmpty(sourceFileName) && targetFiles.ContainsKey(sourceFileName))
                        {
                            targetFileAlreadyExists = true;
                        }
                        string fileContent = string.Empty;
                        if (!string.IsNullOrEmpty(sourceFileName))
                        {
                            switch (fileConversionSchema.Id)
                            {
                                case "us-csv-sectiontocourse-v3":
                                    // Deduplicates rows on the target entity's unique property and
                                    // rewrites reference columns with ids looked up in the
                                    // referenced mapping's file.
                                    fileContent = this.GetContentForCourseGroups(mapping, csvFileModelForSourceEntities, fileConversionSchema);                        
                                    break;
                                case "us-csvclever-teacherroster-v3":
                                    fileContent = this.GetContentForTeacherRoster(mapping, csvFileModelForSourceEntities, fileConversionSchema, targetFileAlreadyExists);
                                    break;
                                case "us-csv-onerostertosds-v3":
                                    // Projects each filtered row onto every target property
                                    // without joins. When the mapping has no source data, the
                                    // model comes back with null Headers and the check below skips
                                    // it.
                                    var sourceCSVFileModelForApolSpecialCaseOneRoster = this.GetContentFromOneRoster(mapping, csvFileModelForSourceEntities);
                                    if (sourceCSVFileModelForApolSpecialCaseOneRoster?.Headers != null && sourceCSVFileModelForApolSpecialCaseOneRoster.Headers.Any())
                                    {
                                        // The first mapping for a file is stored as it is. Each
                                        // later one contributes only its new columns, copied into
                                        // the stored rows by matching the joining property, and
                                        // CombineTargetData returns the same mutated base model.
                                        if (targetCSVFileModelForApolSpecialCaseOneRoster.ContainsKey(sourceFileName))
                                        {
                                            tracingString.AppendLine($"Joining two CsvFileModels for OneRoster data into one model for target file {sourceFileName}");
                                            // Exact, case-sensitive name match. A null definition
                                            // is allowed and makes CombineTargetData treat the
                                            // joining property as required.
                                            var targetSchemaEntityDefinition = fileConversionSchema.SchemaDefinition.SingleOrDefault(definition => definition.Name.Equals(mapping.TargetEntityTypeShortName));
                                            targetCSVFileModelForApolSpecialCaseOneRoster[sourceFileName] = this.CombineTargetData(tenantId, instanceId, mapping, targetSchemaEntityDefinition, targetCSVFileModelForApolSpecialCaseOneRoster[sourceFileName], sourceCSVFileModelForApolSpecialCaseOneRoster);
                                        }
                                        else
                                        {
                                            targetCSVFileModelForApolSpecialCaseOneRoster.Add(sourceFileName, sourceCSVFileModelForApolSpecialCaseOneRoster);
                                        }
                                    }

                                    break;
                                case "us-csv-powerschooltosds-v3":
                                    CsvFileModel csvFileModel = null;
                                    // Exact, case-sensitive comparison; only this mapping takes
                                    // the grouped path that collapses rows sharing both joining
                                    // values.
                                    if (mapping.MappingName.Equals("PSEnrollmentToStudentEnrollment"))
                                    {
                                        csvFileModel = this.GetPowerSchoolEnrollments(mapping, csvFileModelForSourceEntities);
                                    }
                                    else
                                    {
                                        // Optional columns whose source header is missing are
                                        // dropped, the mapping filter is not applied, and source
                                        // rows with no matching reference value produce no target
                                        // row.
                                        csvFileModel = this.GetCsvContentForMapping(mapping, csvFileModelForSourceEntities, fileConversionSchema, ignoreMissingOptionalHeader: true, evaluateFilter: false, alwaysGenerateTargetRow: false);
                                    }

                                    // Models with no header columns neither create nor extend a
                                    // file entry.
                                    if (csvFileModel?.Headers != null && csvFileModel.Headers.Any())
                                    {
                                        if (targetCSVFileModelForApolSpecialCasePowerSchool.ContainsKey(sourceFileName))
                                        {
                                            tracingString.AppendLine($"Joining two CsvFileModels for PowerSchool data into one model for target file {sourceFileName}.");
                                            var targetSchemaEntityDefinition = fileConversionSchema.SchemaDefinition.SingleOrDefault(definition => definition.Name.Equals(mapping.TargetEntityTypeShortName));
                                            targetCSVFileModelForApolSpecialCasePowerSchool[sourceFileName] = this.CombineTargetData(tenantId, instanceId, mapping, targetSchemaEntityDefinition, targetCSVFileModelForApolSpecialCasePowerSchool[sourceFileName], csvFileModel);
                                        }
                                        else
                                        {
                                            targetCSVFileModelForApolSpecialCasePowerSchool.Add(sourceFileName, csvFileModel);
                                        }
                                    }

                                    break;
                                case "us-csv-relatedcontactstosds-v3":
                                case "us-canvas-enrollment-v3":
                                case "us-schooldatasyncv2-enrollments-v3":
                                case "us-schooldatasyncv2-users-v3":
                                case "us-schooldatasyncv2rev1-orgs-v1":
                                case "us-schooldatasyncv2rev1-relatedcontactstosds-v1":
                                case "us-schooldatasyncv2rev1-roles-v1":
                                case "us-schooldatasyncv2rev1-candidateaadusers-v1":
                                    // Same projection as the deferred path, but with the mapping
                                    // Filter evaluated and the result serialized at once.
                                    fileContent = this.GetContentForMapping(mapping, csvFileModelForSourceEntities, fileConversionSchema, ignoreMissingOptionalHeader: true, evaluateFilter: true);
                                    break;
                                case "us-schooldatasyncv2rev1-classes-v1":
                                    // Also emits a target row for a source row whose joining
                                    // values match nothing in the reference data.
                                    fileContent = this.GetContentForMapping(mapping, csvFileModelForSourceEntities, fileConversionSchema, ignoreMissingOptionalHeader: true, evaluateFilter: true, alwaysGenerateTargetRow: true);
                                    break;
                            }

                            // For special mapping conversion, defer file creation till we have processed all source files
                            if (fileConversionSchema.Id == "us-csv-onerostertosds-v3" ||
                                fileConversionSchema.Id == "us-csv-powerschooltosds-v3")
                            {
                                // The deferred ids skip the text append; their models are
                                // serialized only after all mappings have been merged.
                                continue;
                            }

                            tracingString.AppendLine($"For all cases but us-csv-onerostertosds-v3 and us-csv-powerschooltosds-v3, append new rows to existing files");
                            // For the rest of the mapping conversion such as Teacher Roster or Section To Course
                            if (targetFiles.ContainsKey(sourceFileName))
                            {
                                // A later mapping's text is added after a newline separator. Of
                                // the builders here, only the teacher-roster one is told to omit
                                // its header row for such later parts.
                                targetFiles[sourceFileName] = targetFiles[sourceFileName] + "\n" + fileContent;
                            }
                            else
                            {
                                targetFiles.Add(sourceFileName, fileContent);
                            }
                        }

                        tracingString.AppendLine($"Finished processing mapping {mapping.MappingName} for target file {sourceFileName} in schema {fileConversionSchema.Id}");
                    }
                }

                // Replaces targetFiles outright: for this id nothing was appended to it inside the
                // loop, so the serialized models are the whole result.
                if (fileConversionSchema.Id == "us-csv-onerostertosds-v3")
                {
                    // handle complicated files such as OneRoster Enrollment.csv
                    targetFiles = this.GetContentFromCsv(targetCSVFileModelForApolSpecialCaseOneRoster);
                    tracingString.AppendLine($"Converted OneRoster Dictionary of CsvFileModels to final dictionary of paired data + file names");
                }

                if (fileConversionSchema.Id == "us-csv-powerschooltosds-v3")
                {
                    // handle complicated files such as Powerschool Enrollment.csv
                    targetFiles = this.GetContentFromCsv(targetCSVFileModelForApolSpecialCasePowerSchool);
                    tracingString.AppendLine($"Converted Powerschool Dictionary of CsvFileModels to final dictionary of paired data + file names");
                }
            }
            catch (Exception e)
            {
                // The error log carries the schema id, and throw without an operand keeps the
                // original stack trace for the caller.
                EventTrace.Log.Error($"CSV Conversion failed for {fileConversionSchema.Id}, thrown exception: {e.Message}", e);
                throw;
            }
            finally
            {
                watch.Stop();
                // Runs on success and on failure, so every call logs its duration and the
                // collected trace exactly once.
                tracingString.AppendLine($"Convert: total time taken: {watch.ElapsedMilliseconds} ms. for conversion {fileConversionSchema.Id}");
                EventTrace.Log.Message(tracingString.ToString());
            }

            return targetFiles;
        }

        /// <summary>
        /// Keeps only enrollment rows whose classSourcedId equals a sourcedId in the classes file,
        /// and serializes them with the enrollment headers. If the classes file has no rows, every
        /// enrollment is removed and only the headers remain to serialize. The classes file is read
        /// only when there is at least one enrollment row.
        /// </summary>
        public string GetFilteredOneRosterEnrollmentContent(
            ISource enrollmentSource,
            ISource classesLookupSource)
        {
            Check.IfNull(enrollmentSource).ThrowArgumentNullException(nameof(enrollmentSource));
            Check.IfNull(classesLookupSource).ThrowArgumentNullException(nameof(classesLookupSource));

            CSVReader enrollmentCsvReader = new CSVReader(enrollmentSource);
            CsvFileModel enrollmentData = enrollmentCsvReader.GetData();
            CSVReader classesLookupCsvReader = new CSVReader(classesLookupSource);

            if (enrollmentData?.Rows?.Any() == true)
            {
                CsvFileModel classesLookupData = classesLookupCsvReader.GetData();
                // Matching is exact and case-sensitive. Every classes row needs a sourcedId column
                // and every enrollment row a classSourcedId column, or the indexer throws
                // KeyNotFoundException.
                List<string> classesLookup = classesLookupData?.Rows?.Select(classRow => classRow["sourcedId"]).ToList();
                if (classesLookup?.Any() != true)
                {
                    // abort when there are no classes in this delta -- partial deltas are expected but not zero rows
                    enrollmentData.Rows.Clear();
                }
                else
                {
                    // Grouping before filtering changes the row order to grouped by class, in
                    // first-seen order: enrollments for classes A, B, A come out as A, A, B when
                    // both classes are in the lookup.
                    var groupings = enrollmentData.Rows
                        .GroupBy(enrollment => enrollment["classSourcedId"])
                        .ToList()
                        .Where(group => classesLookup.Contains(group.Key));
                    // Replaces the model's Rows list rather than editing it in place.
                    enrollmentData.Rows = groupings
                        .SelectMany(group => group)
                        .ToList();
                }
            }

            return SerializationHelper.CreateFileContentForCsv(
                enrollmentData.Rows,
                enrollmentData.Headers,
                mapRequiredColumns: true);
        }

        /// <summary>
        /// Keeps the first row for each value of uniqueColumnName and drops later rows with the
        /// same value. For the values 1, 2, 1, 3, the output rows are those with 1, 2 and 3, in
        /// that order.
        /// </summary>
        public string GetDeduplicatedCSVContent(
            ISource fileSource,
            string uniqueColumnName)
        {
            Check.IfNull(fileSource).ThrowArgumentNullException(nameof(fileSource));
            Check.IfNullOrEmptyOrBlank(uniqueColumnName).ThrowArgumentException(nameof(uniqueColumnName));

            CSVReader csvFileReader = new CSVReader(fileSource);
            CsvFileModel data = csvFileReader.GetData();

            // Fails fast with ArgumentException when the key column is absent, before any row is
            // touched.
            if (data?.Headers == null || !data.Headers.Contains(uniqueColumnName))
            {
                throw new ArgumentException($"CSV header does not contain expected column name {uniqueColumnName}");
            }

            // The HashSet uses ordinal, case-sensitive comparison, so "A1" and "a1" both survive.
            // RemoveAll keeps a row only when Add reports a value it has not seen before. Zero or
            // one row needs no pass.
            if (data?.Rows?.Count > 1)
            {
                var uniquePropertyValues = new HashSet<string>();
                data.Rows.RemoveAll(row => !uniquePropertyValues.Add(row[uniqueColumnName]));
            }

            return SerializationHelper.CreateFileContentForCsv(
                rows: data.Rows,
                headers: data.Headers,
                mapRequiredColumns: true);
        }

        /// <summary>
        /// Fills each empty username cell with "s-" followed by first name, last name and id joined
        /// with dots, and leaves non-empty usernames alone. First name "A", last name "B" and id
        /// "42" give "s-A.B.42". All four columns must be in the header, or ArgumentException is
        /// thrown.
        /// </summary>
        public string GeneratePOLAMissingUsernames(ISource fileSource, string usernameColumnName)
        {
            Check.IfNull(fileSource).ThrowArgumentNullException(nameof(fileSource));
            Check.IfNullOrEmptyOrBlank(usernameColumnName).ThrowArgumentException(nameof(usernameColumnName));

            CSVReader csvFileReader = new CSVReader(fileSource);
            CsvFileModel data = csvFileReader.GetData();

            if (data?.Headers == null || !data.Headers.Contains("id") || !data.Headers.Contains("name.first_name") || !data.Headers.Contains("name.last_name") || !data.Headers.Contains(usernameColumnName))
            {
                throw new ArgumentException("CSV header does not contain all the expected column names: id, name.first_name, name.last_name, " + usernameColumnName + ".");
            }

            foreach (var row in data.Rows)
            {
                // Only an exact empty string counts as missing; a cell that holds spaces is kept
                // as it is.
                if (row[usernameColumnName].Equals(string.Empty))
                {
                    var id = row["id"];
                    var firstName = row["name.first_name"];
                    var lastName = row["name.last_name"];
                    // The parts are concatenated as read, without trimming, so spaces or dots
                    // inside a name end up in the username.
                    row[usernameColumnName] = "s-" + firstName + "." + lastName + "." + id;
                }
            }

            return SerializationHelper.CreateFileContentForCsv(
                rows: data.Rows,
                headers: data.Headers,
                mapRequiredColumns: true);
        }

        /// <summary>
        /// Rewrites the first school affiliation status column into display text. A cell that
        /// parses as PowerSchoolTeacherStatus becomes "Current" for the Current member and "No
        /// longer here" for any other value. A cell that does not parse is left unchanged.
        /// </summary>
        public string ReplacePOLATeacherStatusEnum(ISource fileSource)
        {
            Check.IfNull(fileSource).ThrowArgumentNullException(nameof(fileSource));

            CSVReader csvFileReader = new CSVReader(fileSource);
            CsvFileModel data = csvFileReader.GetData();

            if (data?.Headers == null || !data.Headers.Contains("school_affiliations.school_affiliation[0].status"))
            {
                throw new ArgumentException("CSV header does not contain the expected column name: school_affiliations.school_affiliation[0].status");
            }

            foreach (var row in data.Rows)
            {
                // Enum.TryParse accepts case-sensitive member names and also numeric strings. A
                // numeric string parses even when no member has that value, so it also becomes "No
                // longer here".
                if (Enum.TryParse(row["school_affiliations.school_affiliation[0].status"], out Constants.PowerSchoolLogicApps.PowerSchoolTeacherStatus teacherStatus))
                {
                    row["school_affiliations.school_affiliation[0].status"] = teacherStatus == Constants.PowerSchoolLogicApps.PowerSchoolTeacherStatus.Current ? "Current" : "No longer here";
                }
            }

            return SerializationHelper.CreateFileContentForCsv(
                rows: data.Rows,
                headers: data.Headers,
                mapRequiredColumns: true);
        }

        /// <summary>
        /// Drops the enrollment rows whose "type" value
        /// CanvasEnrollmentHelper.IsCanvasTestUserEnrollmentType flags, and returns the model
        /// itself. The caller can then pass its rows to GetCanvasUserCsvWithTestUsersRemoved and
        /// the model to the other enrollment helpers. hasTestUsers is true only when the row count
        /// went down.
        /// </summary>
        public CsvFileModel GetCanvasEnrollmentCsvWithTestUsersRemoved(
            ISource enrollmentSource,
            out bool hasTestUsers)
        {
            Check.IfNull(enrollmentSource).ThrowArgumentNullException(nameof(enrollmentSource));
            hasTestUsers = false;

            CSVReader enrollmentCsvReader = new CSVReader(enrollmentSource);
            var enrollmentData = enrollmentCsvReader.GetData();

            // Count is nullable here. With no data, both counts are null and compare equal, so
            // hasTestUsers stays false.
            var initialEnrollmentCount = enrollmentData?.Rows?.Count();
            EventTrace.Log.Message($"GetCanvasEnrollmentCsvWithTestUsersRemoved: Removing test users from {initialEnrollmentCount} enrollment entries");

            if (enrollmentData?.Rows?.Any() == true)
            {
                // Every row must have a "type" column, or the indexer throws KeyNotFoundException.
                enrollmentData.Rows = enrollmentData.Rows
                    .Where(entry => !CanvasEnrollmentHelper.IsCanvasTestUserEnrollmentType(entry["type"]))
                    .ToList();
            }

            var newEnrollmentCount = enrollmentData?.Rows?.Count();
            if (initialEnrollmentCount != newEnrollmentCount)
            {
                EventTrace.Log.Message($"GetCanvasEnrollmentCsvWithTestUsersRemoved: {initialEnrollmentCount - newEnrollmentCount} enrollment entries with test users were removed");
                hasTestUsers = true;
            }

            return enrollmentData;
        }

        /// <summary>
        /// Keeps only the user rows whose id appears as a user_id in the supplied enrollment rows,
        /// compared case-insensitively under the current culture. Users with no remaining
        /// enrollment are dropped as well, not only test users.
        /// </summary>
        public CsvFileModel GetCanvasUserCsvWithTestUsersRemoved(
            IEnumerable<Dictionary<string, string>> enrollmentRowsWithoutTestUsers,
            ISource userSource)
        {
            Check.IfNull(userSource).ThrowArgumentNullException(nameof(userSource));
            Check.IfNull(enrollmentRowsWithoutTestUsers).ThrowArgumentNullException(nameof(enrollmentRowsWithoutTestUsers));

            // Deferred query: the Select and Distinct over the enrollment rows run again inside
            // every Contains call below, against the enrollment rows as they are at that moment.
            var validUserIds = enrollmentRowsWithoutTestUsers.Select(entry => entry["user_id"]).Distinct(StringComparer.CurrentCultureIgnoreCase);

            CSVReader userCsvReader = new CSVReader(userSource);
            var userData = userCsvReader.GetData();

            EventTrace.Log.Message($"GetCanvasUserCsvWithTestUsersRemoved: Removing test users from {userData?.Rows?.Count()} user entries");

            if (userData?.Rows?.Any() == true)
            {
                // The model's Rows list is replaced, and the user model is returned so the caller
                // can serialize it.
                userData.Rows = userData.Rows
                    .Where(entry => validUserIds.Contains(entry["id"]))
                    .ToList();
            }

            EventTrace.Log.Message($"GetCanvasUserCsvWithTestUsersRemoved: {userData?.Rows?.Count()} user entries remain");

            return userData;
        }

        /// <summary>
        /// For each enrollment whose limit_privileges_to_course_section is "False"
        /// (case-insensitive), adds one copy per section of the same course, with course_section_id
        /// set to that section's id, appending to enrollmentCsv in place. An enrollment in course
        /// C1, where C1 has sections S1 and S2, yields two extra rows for S1 and S2. The original
        /// row stays, so the S1 copy can duplicate it, which RemoveConflictingCanvasEnrollments can
        /// collapse.
        /// </summary>
        public void GenerateAdditionalCanvasEnrollments(
            CsvFileModel enrollmentCsv,
            ISource sectionSource)
        {
            Check.IfNull(sectionSource).ThrowArgumentNullException(nameof(sectionSource));

            EventTrace.Log.Message($"GenerateAdditionalCanvasEnrollments: {enrollmentCsv?.Rows?.Count()} initial enrollments");

            // Lazy filter over the current Rows; Any, Count and the Join enumerate it before Rows
            // is replaced below.
            var unrestrictedEnrollments = enrollmentCsv?.Rows?.Where(entry => string.Equals(entry["limit_privileges_to_course_section"], "False", StringComparison.OrdinalIgnoreCase));
            if (unrestrictedEnrollments?.Any() != true)
            {
                EventTrace.Log.Message($"GenerateAdditionalCanvasEnrollments: Null or empty unrestricted enrollments");
                // With no unrestricted enrollments, the section file is never read and
                // enrollmentCsv is left untouched.
                return;
            }

            EventTrace.Log.Message($"GenerateAdditionalCanvasEnrollments: {unrestrictedEnrollments?.Count()} unrestricted enrollments");

            CSVReader sectionCsvReader = new CSVReader(sectionSource);
            CsvFileModel sectionData = sectionCsvReader.GetData();

            if (sectionData?.Rows?.Any() == true)
            {
                var sectionRows = sectionData.Rows;

                // Inner join on course_id with ordinal, case-sensitive keys, so an enrollment
                // whose course has no section rows gains nothing. Each result is a new dictionary
                // copied from the enrollment, and the original rows are not changed.
                var additionalEnrollments = unrestrictedEnrollments.Join(
                    sectionRows,
                    enrollment => enrollment["course_id"],
                    section => section["course_id"],
                    (enrollment, section) => new Dictionary<string, string>(enrollment)
                    {
                        ["course_section_id"] = section["id"]
                    }).ToList();

                EventTrace.Log.Message($"GenerateAdditionalCanvasEnrollments: {additionalEnrollments?.Count()} additional enrollments");

                // concat additional enrollments
                enrollmentCsv.Rows = enrollmentCsv.Rows
                    .Concat(additionalEnrollments)
                    .ToList();
            }

            EventTrace.Log.Message($"GenerateAdditionalCanvasEnrollments: {enrollmentCsv?.Rows?.Count()} enrollments in the full set");
        }

        /// <summary>
        /// Collapses enrollments to one row per (course_id, course_section_id, user_id) triple,
        /// letting CanvasEnrollmentHelper.GetHighestEnrollment pick the row kept from each group.
        /// Tuple equality compares the three strings ordinally, so ids that differ only by case
        /// stay separate. A null model is only logged.
        /// </summary>
        public void RemoveConflictingCanvasEnrollments(CsvFileModel enrollmentCsv)
        {
            EventTrace.Log.Message($"RemoveConflictingCanvasEnrollments: {enrollmentCsv?.Rows?.Count()} initial enrollments");

            if (enrollmentCsv != null)
            {
                // Groups appear in the order their first row was seen, and every row needs all
                // three columns.
                enrollmentCsv.Rows = enrollmentCsv?.Rows?
                     .GroupBy(entry => new Tuple<string, string, string>(entry["course_id"], entry["course_section_id"], entry["user_id"]))
                     .Select(group => CanvasEnrollmentHelper.GetHighestEnrollment(group?.ToList()))
                     .ToList();
            }

            EventTrace.Log.Message($"RemoveConflictingCanvasEnrollments: {enrollmentCsv?.Rows?.Count()} enrollments after removing conflicts");
        }

        /// <summary>
        /// Flattens every cell of every row, across all columns, into one list and removes
        /// duplicates case-insensitively under the current culture, so "X1" and "x1" yield one
        /// entry. The result is plain lines joined by CRLF, with no header row added and no
        /// trailing line break.
        /// </summary>
        public string GetDeduplicatedIdsContent(ISource idsSource)
        {
            Check.IfNull(idsSource).ThrowArgumentNullException(nameof(idsSource));

            CSVReader idsCsvReader = new CSVReader(idsSource);
            var idsData = idsCsvReader.GetData();

            var deduplicatedIds = idsData.Rows.SelectMany(x => x.Values).Distinct(StringComparer.CurrentCultureIgnoreCase);

            return string.Join("\r\n", deduplicatedIds.ToArray());
        }

        /// <summary>
        /// Replaces cell values through normalizationMapping, which maps a column name to a table
        /// of old value to new value. Only columns present in both the file and the mapping are
        /// touched, lookups are exact, and values missing from the table stay as they are. With
        /// {"role": {"Teacher": "teacher"}}, a role cell "Teacher" becomes "teacher" while "Staff"
        /// is kept.
        /// </summary>
        public string GetContentWithNormalizedRefValues(ISource fileSource, Dictionary<string, Dictionary<string, string>> normalizationMapping)
        {
            Check.IfNull(fileSource).ThrowArgumentNullException(nameof(fileSource));

            CSVReader csvFileReader = new CSVReader(fileSource);
            CsvFileModel data = csvFileReader.GetData();

            // Intersect is lazy and is evaluated again for each row in the loop below; it compares
            // header names ordinally and case-sensitively.
            var intersectingHeaders = data.Headers.Intersect(normalizationMapping.Keys);

            if (data?.Rows?.Any() == true && intersectingHeaders?.Any() == true)
            {
                foreach (var row in data.Rows)
                {
                    foreach (var header in intersectingHeaders)
                    {
                        if (normalizationMapping[header].ContainsKey(row[header]))
                        {
                            row[header] = normalizationMapping[header][row[header]];
                        }
                    }
                }
            }

            return SerializationHelper.CreateFileContentForCsv(
                rows: data.Rows,
                headers: data.Headers,
                mapRequiredColumns: true);
        }

        /// <summary>
        /// Applies a delta file to a full file, keyed by uniqueColumnName, and returns the merged
        /// CSV with the full file's headers. Delta rows replace full rows with the same key or are
        /// added, except rows whose status is "tobedeleted" or "inactive" (case-insensitive), which
        /// remove the key. Full rows 1 and 2 with delta rows 1 tobedeleted, 2 active and 3 active
        /// give row 2 in its delta form and row 3.
        /// </summary>
        public string GetOneRosterCSVContentPostDeltaApplication(
            ISource fullFileSource,
            ISource deltaFileSource,
            string uniqueColumnName)
        {
            Check.IfNull(fullFileSource).ThrowArgumentNullException(nameof(fullFileSource));
            Check.IfNull(deltaFileSource).ThrowArgumentNullException(nameof(deltaFileSource));
            Check.IfNullOrEmptyOrBlank(uniqueColumnName).ThrowArgumentException(nameof(uniqueColumnName));

            EventTrace.Log.Message("GetOneRosterCSVContentPostDeltaApplication: Combining " + fullFileSource.GetFileName() + " and " + deltaFileSource.GetFileName());

            // Read full CSV
            CSVReader fullCSVReader = new CSVReader(fullFileSource);

            // Read modified CSV
            CSVReader deltaCSVReader = new CSVReader(deltaFileSource);

            CsvFileModel fullData = fullCSVReader.GetData();
            CsvFileModel deltaData = deltaCSVReader.GetData();

            // Catching exceptions
            if (fullData?.Headers == null || !fullData.Headers.Contains(uniqueColumnName) || deltaData?.Headers == null || !deltaData.Headers.Contains(uniqueColumnName))
            {
                throw new ArgumentException($"CSV header does not contain expected column name {uniqueColumnName}");
            }

            // Combine the full CSVs and modified CSVs
            fullData.Rows = fullData.Rows ?? new List<Dictionary<string, string>>();
            // Together with the line above, this turns null Rows lists into empty ones, so the
            // counts and loops below need no null checks.
            deltaData.Rows = deltaData.Rows ?? new List<Dictionary<string, string>>();

            EventTrace.Log.Message($"GetOneRosterCSVContentPostDeltaApplication: Total rows in full set: {fullData.Rows.Count}; total modified rows: {deltaData.Rows.Count}");

            // if there are no delta rows, return the full data, regardless of Oneroster or ISDv2 files
            if (deltaData.Rows.Count == 0)
            {
                // An empty delta returns the full file re-serialized, without building the keyed
                // dictionary.
                return SerializationHelper.CreateFileContentForCsv(
                    rows: fullData.Rows,
                    headers: fullData.Headers,
                    mapRequiredColumns: true);
            }

            // Keyed by the unique column value with ordinal, case-sensitive comparison. If the
            // full file repeats a key, the later row overwrites the earlier one, so duplicates
            // collapse to the last.
            Dictionary<string, Dictionary<string, string>> dictionary = new Dictionary<string, Dictionary<string, string>>();
            foreach (var row in fullData.Rows)
            {
                dictionary[row[uniqueColumnName]] = row;
            }

            // Process deltaData:
            // Rows without a "status" column are added or updated.
            // Rows with status "tobedeleted" or "inactive" are removed; all other rows are added or updated.
            foreach (var deltaRow in deltaData.Rows)
            {
                // A row that lacks a status column and a row with any status other than the two
                // removal values are handled the same way: they add or replace the keyed row.
                if (!deltaRow.ContainsKey("status"))
                {
                    dictionary[deltaRow[uniqueColumnName]] = deltaRow;
                }
                else if (deltaRow["status"].Equals("tobedeleted", StringComparison.OrdinalIgnoreCase) || deltaRow["status"].Equals("inactive", StringComparison.OrdinalIgnoreCase))
                {
                    // Removing a key that is not in the dictionary does nothing and raises no
                    // error.
                    dictionary.Remove(deltaRow[uniqueColumnName]);
                }
                else
                {
                    dictionary[deltaRow[uniqueColumnName]] = deltaRow;
                }
            }

            // Serialization below uses fullData.Headers only, so the header row follows the full
            // file even when rows were taken from the delta.
            fullData.Rows = dictionary.Values.ToList();

            string fileContent = SerializationHelper.CreateFileContentForCsv(
                rows: fullData.Rows,
                headers: fullData.Headers,
                mapRequiredColumns: true);
            EventTrace.Log.Message($"GetOneRosterCSVContentPostDeltaApplication: Combining {fullFileSource.GetFileName()} and {deltaFileSource.GetFileName()} is completed");
            return fileContent;
        }

        // Creates a dictionary of CsvFileModel corresponding to source files by entity and mapping names
        // Extracted out of the foreach loops for testability of the method.
        private Dictionary<string, CsvFileModel> GetSourceData(IEnumerable<ISource> sourceFiles, DataConversionResource fileConversionSchema)
        {
            // Check to throw an exception if source is null.
            Check.IfNull(sourceFiles).ThrowArgumentNullException(nameof(sourceFiles));
            Check.IfNull(fileConversionSchema).ThrowArgumentNullException(nameof(fileConversionSchema));

            Dictionary<string, CsvFileModel> csvFileModelForSourceEntities = new Dictionary<string, CsvFileModel>();

            // Iterates all mappings, disabled ones included, so a disabled mapping's source file
            // is still read.
            foreach (EntityMapping mapping in fileConversionSchema.Mappings)
            {
                // The source file is found through the mapping's source entity, compared
                // case-insensitively. When several media entries share that entity, the first
                // entry's ResourceAddress is used.
                var sourceFileName = fileConversionSchema.FileExtractorDefinition?.SourceMediaInfo?.Where(
                    source => source.EntityDefinition.EntityName.Equals(
                        mapping.SourceEntityTypeShortName,
                        StringComparison.OrdinalIgnoreCase)).Select(
                            source => source.ResourceAddress).FirstOrDefault();
                if (!string.IsNullOrWhiteSpace(sourceFileName))
                {
                    // File names match case-insensitively. SingleOrDefault throws if two supplied
                    // files share the name, and a missing file simply leaves the mapping out of
                    // the result.
                    var sourceFile = sourceFiles.SingleOrDefault(source => source.GetFileName().Equals(sourceFileName, StringComparison.OrdinalIgnoreCase));
                    if (sourceFile != null)
                    {
                        // This reader is given the schema as well, unlike the readers in the
                        // single-file helpers.
                        CSVReader csvFileReader = new CSVReader(sourceFile, fileConversionSchema);
                        // Dictionary.Add throws ArgumentException if two mappings share a
                        // MappingName. Mappings that use the same source file each get their own
                        // reader and model.
                        csvFileModelForSourceEntities.Add(mapping.MappingName, csvFileReader.GetData());
                    }
                }
            }

            return csvFileModelForSourceEntities;
        }

        /// <summary>
        /// Builds the text for "us-csv-sectiontocourse-v3". It keeps the first row for each value
        /// of the target entity's single IsUnique property. When the mapping has a reference
        /// property, it records pairs of the row's reference source value and the value found in
        /// the referenced file, and GetTargetCsvContent then writes the looked-up value into the
        /// reference column. A class row with course "C-1", matched to a referenced row whose
        /// target property holds "K9", outputs "K9" in that column.
        /// </summary>
        private string GetContentForCourseGroups(EntityMapping mapping, Dictionary<string, CsvFileModel> sourceCsvFileModelData, SyncSchemaResource fileConversionSchema)
        {
            // The indexer throws KeyNotFoundException when this mapping's source file was not
            // supplied.
            CsvFileModel csvFileData = sourceCsvFileModelData[mapping.MappingName];

            // SingleOrDefault throws if the target entity has more than one unique property; with
            // none, no deduplication happens.
            var groupingProperty = fileConversionSchema.SchemaDefinition.Where(definition => definition.Name.Equals(mapping.TargetEntityTypeShortName, StringComparison.OrdinalIgnoreCase)).SelectMany(definition => definition.EntityProperties).Where(definition => definition.IsUnique).SingleOrDefault();

            // The deduplicated model shares the source Headers list and starts with no rows.
            var targetCSVFileModel = new CsvFileModel() { Headers = csvFileData.Headers, Rows = new List<Dictionary<string, string>>() };
            List<EntityReferenceData> entityReferenceData = new List<EntityReferenceData>();

            // For SectionToCourse conversion, we have Courses.csv as reference file and it is processed prior to Classes.csv
            var referenceMapping = mapping.Mappings.SingleOrDefault(reference => reference.Reference.IsReference);
            // The reference property mapping above comes from SingleOrDefault, which throws if
            // more than one property is a reference. The referenced file is found by mapping name,
            // case-insensitively; when it is absent, this is a default pair whose Value is null.
            var csvFileForReferenceEntity = sourceCsvFileModelData.SingleOrDefault(data => data.Key.Equals(referenceMapping?.Reference.MappingName, StringComparison.OrdinalIgnoreCase));
            foreach (var data in csvFileData.Rows)
            {
                // A row is kept only if it has the grouping column and no kept row already holds
                // the same value (ordinal string comparison), so rows lacking the column are left
                // out of the deduplicated set.
                if (groupingProperty != null && data.ContainsKey(groupingProperty.Name) && !targetCSVFileModel.Rows.Any(row => row[groupingProperty.Name] == data[groupingProperty.Name]))
                {
                    targetCSVFileModel.Rows.Add(data);
                }

                if (!string.IsNullOrEmpty(referenceMapping?.Source) && csvFileForReferenceEntity.Value?.Rows != null)
                {
                    // Every source row must have the reference Source column here, or the indexer
                    // throws KeyNotFoundException.
                    var referencesourceData = data[referenceMapping.Source];
                    // The lookup matches the value in any column of a referenced row, not in one
                    // particular column, and takes the TargetProperty value of the first such row.
                    var value = csvFileForReferenceEntity.Value.Rows.Where(row => row.ContainsValue(referencesourceData)).Select(row => row[referenceMapping.TargetProperty]).FirstOrDefault();
                    if (value != null)
                    {
                        entityReferenceData.Add(new EntityReferenceData() { ReferenceSourceId = value, ParentSourceId = referencesourceData });
                    }
                }
            }

            // Update csvFileData rows to be replaced with rows we got from target file model for our use case
            if (targetCSVFileModel.Rows.Any())
            {
                // If no row had the grouping column, or no unique property exists, the original
                // rows go through unchanged.
                csvFileData = targetCSVFileModel;
            }

            return this.GetTargetCsvContent(mapping.MappingName, csvFileData, fileConversionSchema, entityReferenceData);
        }

        /// <summary>
        /// Renders this mapping's source rows with GetTargetCsvContent, without reference data.
        /// ignoreHeader comes from Convert and is true when an earlier mapping already created the
        /// same target file, so that file keeps a single header row.
        /// </summary>
        private string GetContentForTeacherRoster(EntityMapping mapping, Dictionary<string, CsvFileModel> sourceCsvFileModelData, SyncSchemaResource fileConversionSchema, bool ignoreHeader)
        {
            Check.IfNull(mapping).ThrowArgumentNullException(nameof(mapping));

            var csvFileData = sourceCsvFileModelData[mapping.MappingName];
            return this.GetTargetCsvContent(mapping.MappingName, csvFileData, fileConversionSchema, ignoreHeader: ignoreHeader);
        }

        /// <summary>
        /// Projects a mapping's source rows onto its target columns and joins the files of
        /// referenced mappings. ignoreMissingOptionalHeader drops columns that lack source data,
        /// evaluateFilter applies the mapping Filter, and alwaysGenerateTargetRow keeps rows that
        /// have no reference match. Throws when the mapping's own source or any referenced source
        /// is missing.
        /// </summary>
        private CsvFileModel GetCsvContentForMapping(EntityMapping currentMapping, Dictionary<string, CsvFileModel> sourceCsvFileModelData, SyncSchemaResource fileConversionSchema, bool ignoreMissingOptionalHeader, bool evaluateFilter, bool alwaysGenerateTargetRow)
        {
            CsvFileModel sourceCsvFileModel = null;
            if (!sourceCsvFileModelData.TryGetValue(currentMapping.MappingName, out sourceCsvFileModel))
            {
                throw new ArgumentNullException("Source for mapping {" + currentMapping.MappingName + "} was not found in the list of sources");
            }

            // Each reference property names another mapping through Reference.MappingName, and
            // that mapping's file becomes lookup data.
            var joiningProperties = currentMapping.Mappings.Where(property => property.Reference.IsReference).ToList();

            // Find out joining/reference file mappings, lookup data for these joining/reference files and store it
            // in a dictionary.
            List<EntityMapping> referenceMappings = new List<EntityMapping>();
            foreach (var referenceProperty in joiningProperties)
            {
                // Case-insensitive name match. A reference that names an unknown mapping is
                // ignored, while one that names a mapping without source data throws below.
                var entityForReference = fileConversionSchema.Mappings.FirstOrDefault(mapping => mapping.MappingName.Equals(referenceProperty?.Reference.MappingName, StringComparison.OrdinalIgnoreCase));
                if (entityForReference != null)
                {
                    referenceMappings.Add(entityForReference);
                }
            }

            var referenceCsvData = new Dictionary<string, CsvFileModel>();
            if (referenceMappings.Any())
            {
                foreach (var mapping in referenceMappings)
                {
                    CsvFileModel referenceCsvFileModel = null;
                    if (!sourceCsvFileModelData.TryGetValue(mapping.MappingName, out referenceCsvFileModel))
                    {
                        throw new InvalidOperationException("Reference data for mapping {" + mapping.MappingName + "} not found in the list of sources");
                    }

                    referenceCsvData[mapping.MappingName] = referenceCsvFileModel;
                }
            }

            // If ignoreMissingOptionalHeader is set to true, ignore header check for optional values
            // and auto create entries rather than setting them it to false.
            IReadOnlyCollection<string> targetHeaders = null;

            // Without the flag, every property mapping's target column is kept, whether or not its
            // source exists.
            if (!ignoreMissingOptionalHeader)
            {
                targetHeaders = currentMapping.Mappings.Select(mapping => mapping.TargetProperty).ToList().AsReadOnly();
            }
            else
            {
                // One Roster has some data is encrypted and derived, which does not originally come from userprofiles.csv, but appears in
                // output. i.e. passwordHash is a derived field that the oneroster configration specific. So include all headers from user
                // profiles. Other cases where csv header might have new columns that are handled by configuration to be added to output
                // csv, including those headers as well.
                var availableHeaders = referenceCsvData.SelectMany(mapping => mapping.Value.Headers).ToList();
                // With no reference files, only the source file's headers count as available.
                var availableJoiningHeaders = (!availableHeaders.Any()) ? sourceCsvFileModel.Headers : sourceCsvFileModel.Headers.Union(availableHeaders);

                // A plain mapping keeps its column when its Source header is available, and an
                // expression mapping keeps it only when all its SourceKeys are available. A
                // mapping that reads "grade" when neither file has that header loses its column
                // instead of failing later.
                targetHeaders = currentMapping.Mappings
                    .Where(mapping => !mapping.IsExpression ? availableJoiningHeaders.Contains(mapping.Source) : !ExpressionFactory.GetExpression(mapping.Source).SourceKeys.Except(availableJoiningHeaders).Any())
                    .Select(mapping => mapping.TargetProperty)
                    .ToList().AsReadOnly();
            }

            // Read data that we need to use to perform lookup into memory and store it into a dictionary for easier
            // lookup afterwards.
            var joiningCsvData = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>(StringComparer.OrdinalIgnoreCase);
            foreach (var mapping in referenceMappings)
            {
                // The reference file's key column is the Source of the referenced mapping's
                // joining property; First throws InvalidOperationException if that mapping has
                // none.
                string sourceJoiningPropertyKey = mapping?.Mappings.First(mappings => mappings.IsJoiningProperty).Source;
                if (referenceCsvData[mapping.MappingName]?.Rows != null)
                {
                    // Reference rows without the key column are skipped rather than failing.
                    foreach (var referenceRow in referenceCsvData[mapping.MappingName].Rows.Where(row => row.ContainsKey(sourceJoiningPropertyKey)))
                    {
                        if (!joiningCsvData.ContainsKey(mapping.MappingName))
                        {
                            joiningCsvData.Add(mapping.MappingName, new Dictionary<string, Dictionary<string, string>>());
                        }

                        // Outer keys (mapping names) compare case-insensitively and inner keys
                        // (join values) case-sensitively; a repeated join value keeps the last
                        // row.
                        joiningCsvData[mapping.MappingName][referenceRow[sourceJoiningPropertyKey]] = referenceRow;
                    }
                }
            }

            // Dictionary instances compare by reference, so this set keeps every added row even
            // when two rows hold equal values.
            var targetCSVFileModel = new HashSet<Dictionary<string, string>>();
            // An is var pattern always matches, so the block always runs; it only names the
            // joining mappings whose target column survived header selection.
            if (currentMapping?.Mappings?.Where(m => m.IsJoiningProperty && targetHeaders.Contains(m.TargetProperty)).ToList() is var joiningPropertyMappings)
            {
                // Property mappings in target header order, so each output row is built column by
                // column in that order.
                var mappedProperties = this.GetMappedProperties(currentMapping, targetHeaders);
                foreach (var row in sourceCsvFileModel.Rows)
                {
                    // The filter is applied only when evaluateFilter is set and the mapping has
                    // one.
                    if (!evaluateFilter || currentMapping.Filter == null || CSVToContentConverterHelper.EvaluateFilter(row, currentMapping.Filter))
                    {
                        // With no reference files, or with alwaysGenerateTargetRow set and every
                        // reference file empty, each row is projected straight from the source
                        // row, with no reference lookups.
                        if (!referenceCsvData.Any() || (alwaysGenerateTargetRow && referenceCsvData.All(data => data.Value.Rows.Count == 0)))
                        {
                            var targetRowData = this.GetTargetRowData(mappedProperties, row, null, null);
                            targetCSVFileModel.Add(targetRowData);
                        }
                        else if (joiningPropertyMappings.Any() && joiningCsvData.Any())
                        {
                            // Reached only when joining mappings exist and at least one reference
                            // file yielded indexed rows; otherwise a row that has reference files
                            // produces no output. joinedRows starts as the source row and is
                            // expanded once per joining column.
                            var isNonEmpty = false;
                            var joinedRows = new List<Dictionary<string, string>> { row };

                            foreach (var joiningPropertyMapping in joiningPropertyMappings)
                            {
                                // The joining cell is read from the source row by the joining
                                // mapping's Source column. An empty or whitespace cell leaves
                                // joinedRows unchanged for this column.
                                var joiningValues = row[joiningPropertyMapping.Source];

                                if (!string.IsNullOrWhiteSpace(joiningValues))
                                {
                                    // Comma-separated values are split with empty entries dropped.
                                    // DisableMultipleTargetRowGeneration keeps only the first
                                    // value, so "T1,T2" becomes just "T1".
                                    var individualJoiningValues = joiningPropertyMapping.DisableMultipleTargetRowGeneration ? new string[] { joiningValues.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).First() } : joiningValues.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                                    // Values the helper reports as present in the indexed
                                    // reference data. If none are found, all split values are
                                    // still used for the expansion.
                                    var foundJoiningValues = individualJoiningValues.Where(joiningValue => CSVToContentConverterHelper.CheckIfJoiningValueExists(joiningValue, joiningCsvData)).ToArray();
                                    // Cartesian expansion: each current row is copied once per
                                    // value, with the joining column set to that single value.
                                    // Teachers "T1,T2" (both found) and sections "S1" give two
                                    // rows, (T1,S1) and (T2,S1); two columns with two and three
                                    // found values give six.
                                    joinedRows = joinedRows.SelectMany(joinedRow => (foundJoiningValues.Any() ? foundJoiningValues : individualJoiningValues).Select(joiningValue => new Dictionary<string, string>(joinedRow) { [joiningPropertyMapping.Source] = joiningValue })).ToList();
                                    foreach (var joiningValue in individualJoiningValues)
                                    {
                                        // Becomes true once any value in any joining column was
                                        // found, so one matching column is enough to emit all the
                                        // expanded rows with lookups.
                                        isNonEmpty = isNonEmpty || foundJoiningValues.Contains(joiningValue);
                                    }
                                }
                            }

                            if (isNonEmpty)
                            {
                                // One target row per joining value found in the reference rows (per combination of such values)
                                foreach (var joinedRow in joinedRows)
                                {
                                    // Lookups go through joiningCsvData, and a reference column
                                    // whose join value was not found is left null.
                                    var targetRowData = this.GetTargetRowData(mappedProperties, joinedRow, joiningPropertyMappings, joiningCsvData);
                                    targetCSVFileModel.Add(targetRowData);
                                }
                            }
                            else if (alwaysGenerateTargetRow)
                            {
                                foreach (var joinedRow in joinedRows)
                                {
                                    // Rows with no found join value are emitted only in this mode,
                                    // with reference lookups off, so their columns come from the
                                    // source row where present.
                                    var targetRowData = this.GetTargetRowData(mappedProperties, joinedRow, null, null);
                                    targetCSVFileModel.Add(targetRowData);
                                }
                            }
                        }
                    }
                }
            }

            // Headers follow the targetHeaders order.
            return new CsvFileModel
            {
                Headers = targetHeaders.ToList(),
                Rows = targetCSVFileModel.ToList()
            };
        }

        /// <summary>
        /// Same projection as GetCsvContentForMapping, serialized through SerializationHelper with
        /// required-column mapping on; alwaysGenerateTargetRow defaults to false.
        /// </summary>
        private string GetContentForMapping(EntityMapping currentMapping, Dictionary<string, CsvFileModel> sourceCsvFileModelData, SyncSchemaResource fileConversionSchema, bool ignoreMissingOptionalHeader, bool evaluateFilter, bool alwaysGenerateTargetRow = false)
        {
            var csvFileModel = this.GetCsvContentForMapping(currentMapping, sourceCsvFileModelData, fileConversionSchema, ignoreMissingOptionalHeader, evaluateFilter, alwaysGenerateTargetRow);
            return SerializationHelper.CreateFileContentForCsv(
                rows: csvFileModel.Rows,
                headers: csvFileModel.Headers,
                mapRequiredColumns: true);
        }

        /// <summary>
        /// Used for "us-csv-onerostertosds-v3": every property mapping becomes a column, and each
        /// source row that passes the mapping Filter becomes one target row, with no joins. A
        /// missing source only logs a warning and returns an empty model whose Headers and Rows are
        /// null, which Convert skips.
        /// </summary>
        private CsvFileModel GetContentFromOneRoster(
            EntityMapping currentMapping,
            Dictionary<string, CsvFileModel> sourceCsvFileModelData)
        {
            CsvFileModel sourceCsvFileModel = null;
            CsvFileModel targetCsvFileModel = new CsvFileModel();

            if (sourceCsvFileModelData.TryGetValue(currentMapping.MappingName, out sourceCsvFileModel))
            {
                targetCsvFileModel.Headers = currentMapping.Mappings.Select(mapping => mapping.TargetProperty).ToList();
                targetCsvFileModel.Rows = new List<Dictionary<string, string>>();
                // Target headers come straight from this mapping, so GetMappedProperties finds a
                // mapping for each one.
                var mappedProperties = this.GetMappedProperties(currentMapping, targetCsvFileModel.Headers);
                foreach (var row in sourceCsvFileModel.Rows)
                {
                    if (currentMapping.Filter == null || CSVToContentConverterHelper.EvaluateFilter(row, currentMapping.Filter))
                    {
                        // Without reference rows, plain properties read their source column or get
                        // null, but an expression key missing from the row throws
                        // KeyNotFoundException.
                        targetCsvFileModel.Rows.Add(this.GetTargetRowData(mappedProperties, row));
                    }
                }
            }
            else
            {
                EventTrace.Log.Warning("Skipping content generation for mapping {" + currentMapping.MappingName + "} as data was not found in the list of sources");
            }

            return targetCsvFileModel;
        }

        /// <summary>
        /// Merges appendedCsvFileModel into baseCsvFileModel in place and returns the base. Columns
        /// of the appended model that the base lacks are added to the headers, and each base row
        /// copies those columns from the appended row whose joining property value matches. Base
        /// headers id,name and appended headers id,email give id,name,email, and the base row with
        /// id 7 takes the email of the appended row with id 7.
        /// </summary>
        private CsvFileModel CombineTargetData(
            string tenantId,
            string instanceId,
            EntityMapping mapping,
            EntityDefinition targetEntity,
            CsvFileModel baseCsvFileModel,
            CsvFileModel appendedCsvFileModel)
        {
            Check.IfNull(mapping).ThrowArgumentNullException(nameof(mapping));

            // Computed before any row work, so the header order is the base columns followed by
            // the new columns in appended order.
            List<string> newHeadersToBeAppended = appendedCsvFileModel.Headers.Except(baseCsvFileModel.Headers).ToList();

            baseCsvFileModel.Headers = baseCsvFileModel.Headers.Concat(newHeadersToBeAppended).ToList();

            // Assuming Primary Joining is same in Source1 and Source2 file as part of merge.
            string joiningProperty = mapping.Mappings.SingleOrDefault(property => property.IsJoiningProperty)?.TargetProperty;
            // Null when the entity or property is unknown. Only an explicit false lets base rows
            // with an empty joining value pass without a match.
            var isPropertyMandatory = targetEntity?.EntityProperties.SingleOrDefault(property => property.Name.Equals(joiningProperty))?.IsRequired;
            string valueForJoiningProperty = string.Empty;
            Dictionary<string, string> csvFileRow = new Dictionary<string, string>();
            // Counts duplicate join values in the appended file; the counts are reported only in
            // the error log.
            Dictionary<string, int> exceptionProperties = new Dictionary<string, int>();
            int exceptionOccurrenceCount = 0;
            Exception combineTargetDataException = null;
            StringBuilder tracingString = new StringBuilder();
            tracingString.AppendLine($"CombiningTargetData: for tenant: {tenantId} & profile: {instanceId} and joining property {joiningProperty}.");
            try
            {
                // With no base rows, or with the joining column missing from either header list,
                // the rows are left as they are and only the headers grow.
                if (appendedCsvFileModel != null && baseCsvFileModel != null && baseCsvFileModel.Rows != null && baseCsvFileModel.Rows.Any() && appendedCsvFileModel.Headers.Contains(joiningProperty) && baseCsvFileModel.Headers.Contains(joiningProperty))
                {
                    // Prepared map for Second csv file with first Header corresponding to the joining key value.
                    var csvFileDictionaryMapWithFirstHeaderAsKey = new Dictionary<string, Dictionary<string, string>>();
                    foreach (var row in appendedCsvFileModel.Rows)
                    {
                        // For duplicate join values, the first appended row wins and later ones
                        // are only counted.
                        if (csvFileDictionaryMapWithFirstHeaderAsKey.ContainsKey(row[joiningProperty]))
                        {
                            if (exceptionProperties.TryGetValue(joiningProperty, out exceptionOccurrenceCount))
                            {
                                exceptionProperties[joiningProperty] = ++exceptionOccurrenceCount;
                            }
                            else
                            {
                                exceptionProperties[joiningProperty] = 1;
                            }
                        }
                        else
                        {
                            csvFileDictionaryMapWithFirstHeaderAsKey[row[joiningProperty]] = row;
                        }
                    }

                    // Iterating through each row in first csv file to identify corresponding row present in
                    // csvFileDictionaryMapWithFirstHeaderAsKey map.
                    for (int csvFileRowIndex = 0; csvFileRowIndex < baseCsvFileModel.Rows.Count; csvFileRowIndex++)
                    {
                        csvFileRow = baseCsvFileModel.Rows[csvFileRowIndex];
                        valueForJoiningProperty = string.Empty;

                        // A base row without the joining key aborts the whole merge with
                        // KeyNotFoundException.
                        if (!csvFileRow.TryGetValue(joiningProperty, out valueForJoiningProperty))
                        {
                            tracingString.AppendLine($"ERROR: JoiningProperty does not exist for tenantId :{tenantId} and instanceId :{instanceId}");
                            throw new KeyNotFoundException(string.Format("CombineTargetData: Key for joining property {{{0}}} was not found in the list of existing CSV file type {1}", joiningProperty, baseCsvFileModel.GetType()));
                        }

                        // When isPropertyMandatory is true or null, every row must find a match,
                        // even for an empty value. When it is explicitly false, rows with an empty
                        // value are skipped, while non-empty values must still match.
                        if (isPropertyMandatory != false || !string.IsNullOrEmpty(valueForJoiningProperty))
                        {
                            // An unmatched join value throws, so one base row without a partner
                            // fails the whole conversion through Convert's rethrow.
                            if (!csvFileDictionaryMapWithFirstHeaderAsKey.TryGetValue(valueForJoiningProperty, out Dictionary<string, string> appendCSVDataRow))
                            {
                                tracingString.AppendLine($"ERROR: joining Property Value does not exist for tenantId :{tenantId} and instanceId :{instanceId}");
                                throw new KeyNotFoundException(string.Format("CombineTargetData: Key for joining property Value {{{0}}} was not found in the list of appending CSV file type {1}", valueForJoiningProperty, baseCsvFileModel.GetType()));
                            }

                            var cSVFileDictionaryRowWithCorrespondingKey = csvFileDictionaryMapWithFirstHeaderAsKey[valueForJoiningProperty];
                            foreach (var newHeader in newHeadersToBeAppended)
                            {
                                // A new column that the matched appended row lacks is not added,
                                // so that cell is missing from the row dictionary.
                                if (cSVFileDictionaryRowWithCorrespondingKey.TryGetValue(newHeader, out string newHeaderValue))
                                {
                                    csvFileRow.Add(newHeader, newHeaderValue);
                                }
                            }
                        }
                    }
                }

                tracingString.AppendLine($"Successfully combined two CsvFileModels");
            }
            catch (Exception exception)
            {
                // Keeps the exception for the finally block, which then logs the trace as an error
                // together with the duplicate counts; throw without an operand preserves the
                // stack.
                combineTargetDataException = exception;
                throw;
            }
            finally
            {
                if (combineTargetDataException == null)
                {
                    EventTrace.Log.Message(tracingString.ToString());
                }
                else
                {
                    EventTrace.Log.Error(tracingString.ToString(), combineTargetDataException, exceptionProperties);
                }
            }

            return baseCsvFileModel;
        }

        /// <summary>
        /// Used for the enrollment mapping of "us-csv-powerschooltosds-v3". It groups source rows
        /// by the values of exactly two joining properties and emits one target row per distinct
        /// pair, projected from the first row of each group. Rows (S1,C1), (S1,C1) and (S1,C2) give
        /// two target rows.
        /// </summary>
        private CsvFileModel GetPowerSchoolEnrollments(
            EntityMapping mapping,
            Dictionary<string, CsvFileModel> sourceCsvFileModelData)
        {
            Check.IfNull(mapping).ThrowArgumentNullException(nameof(mapping));

            CsvFileModel csvFileData = null;

            // Throws exception if not found
            if (!sourceCsvFileModelData.TryGetValue(mapping.MappingName, out csvFileData))
            {
                throw new ArgumentNullException("Source for mapping {" + mapping.MappingName + "} was not found in the list of sources");
            }

            var joiningProperties = mapping.Mappings.Where(property => property.IsJoiningProperty);
            // Any other count, whether zero or three, throws ArgumentException. The lazy query is
            // enumerated again by Count, First and Last.
            if (joiningProperties.Count() != 2)
            {
                throw new ArgumentException($"Mapping {mapping} doesn't have expected 2 joining properties");
            }

            // First and last follow the mapping list order. The pair key is a Tuple compared
            // ordinally and case-sensitively.
            var firstJoiningProperty = joiningProperties.First();
            var lastJoiningProperty = joiningProperties.Last();
            var targetHeaders = mapping.Mappings.Select(property => property.TargetProperty).ToList();

            // Group by joining property values and populate data
            var targetCSVData = new HashSet<Dictionary<string, string>>();
            var csvGrouping = csvFileData.Rows.Select(row => new Tuple<string, string, Dictionary<string, string>>(row[firstJoiningProperty.Source], row[lastJoiningProperty.Source], row)).GroupBy(tuple => new Tuple<string, string>(tuple.Item1, tuple.Item2));
            var mappedProperties = this.GetMappedProperties(mapping, targetHeaders);
            foreach (var resultGroup in csvGrouping)
            {
                // No joining data is passed, so reference properties read the source row directly.
                var targetRowData = this.GetTargetRowData(mappedProperties, resultGroup.First().Item3);
                targetCSVData.Add(targetRowData);
            }

            return new CsvFileModel
            {
                Headers = targetHeaders,
                Rows = targetCSVData.ToList()
            };
        }

        /// <summary>
        /// Builds one output row keyed by each property's TargetProperty. Plain properties read
        /// their Source column from the source row; for a reference property, when referenceRows is
        /// given, they read it from the referenced row found through the helper-derived join value.
        /// Expression properties gather a value for each SourceKey in the same way and pass them to
        /// Evaluate. A lookup that finds no referenced row leaves the value null.
        /// </summary>
        private Dictionary<string, string> GetTargetRowData(
            IEnumerable<PropertyMapping> properties,
            IDictionary<string, string> sourceRow,
            IList<PropertyMapping> joiningPropertyMappings = null,
            Dictionary<string, Dictionary<string, Dictionary<string, string>>> referenceRows = null)
        {
            var resultRowData = new Dictionary<string, string>();
            foreach (var property in properties)
            {
                string value = null;
                if (property.IsExpression)
                {
                    IExpression expression = ExpressionFactory.GetExpression(property.Source);
                    Dictionary<string, string> dependentKeyValues = new Dictionary<string, string>();
                    foreach (var key in expression.SourceKeys)
                    {
                        string keyValue = null;
                        // With referenceRows null, reference properties fall back to reading the
                        // source row, as in the paths without joins.
                        if (property.Reference.IsReference && referenceRows != null)
                        {
                            var joiningValue = CSVToContentConverterHelper.DetermineJoiningValue(sourceRow, joiningPropertyMappings, property);
                            if (joiningValue != null && referenceRows.ContainsKey(property.Reference.MappingName) && referenceRows[property.Reference.MappingName].ContainsKey(joiningValue))
                            {
                                // The referenced row must contain the key, or the indexer throws.
                                keyValue = referenceRows[property.Reference.MappingName][joiningValue][key];
                            }
                        }
                        else
                        {
                            // Unlike the plain path below, a missing source column here throws
                            // KeyNotFoundException instead of yielding null.
                            keyValue = sourceRow[key];
                        }

                        // Add throws ArgumentException if SourceKeys lists the same key twice.
                        dependentKeyValues.Add(key, keyValue);
                    }

                    value = expression.Evaluate(dependentKeyValues);
                }
                else
                {
                    if (property.Reference.IsReference && referenceRows != null)
                    {
                        var joiningValue = CSVToContentConverterHelper.DetermineJoiningValue(sourceRow, joiningPropertyMappings, property);
                        if (joiningValue != null && referenceRows.ContainsKey(property.Reference.MappingName) && referenceRows[property.Reference.MappingName].ContainsKey(joiningValue))
                        {
                            value = referenceRows[property.Reference.MappingName][joiningValue][property.Source];
                        }
                    }
                    else
                    {
                        // A missing source column yields null rather than an exception.
                        value = sourceRow.ContainsKey(property.Source) ? sourceRow[property.Source] : null;
                    }
                }

                // Indexer assignment: if two properties share a TargetProperty, the later one's
                // value wins.
                resultRowData[property.TargetProperty] = value;
            }

            return resultRowData;
        }

        /// <summary>
        /// Orders the property mappings to match the headers: each header picks the first mapping
        /// whose TargetProperty equals it case-insensitively. First throws
        /// InvalidOperationException for a header with no mapping, and two mappings with the same
        /// target both resolve to the first.
        /// </summary>
        private IList<PropertyMapping> GetMappedProperties(EntityMapping currentMapping, IEnumerable<string> targetHeaders)
        {
            var mappedProperties = new List<PropertyMapping>();
            foreach (var header in targetHeaders)
            {
                var mappedProperty = currentMapping.Mappings.First(prop => prop.TargetProperty.Equals(header, StringComparison.OrdinalIgnoreCase));
                mappedProperties.Add(mappedProperty);
            }

            return mappedProperties;
        }

        /// <summary>
        /// Serializes each per-file model, keeping its target file name as the key, so the result
        /// holds one text entry per target file.
        /// </summary>
        private Dictionary<string, string> GetContentFromCsv(Dictionary<string, CsvFileModel> targetCSVFileModel)
        {
            var csvContent = new Dictionary<string, string>();

            foreach (var targetFile in targetCSVFileModel)
            {
                var fileContent = SerializationHelper.CreateFileContentForCsv(
                    rows: targetFile.Value.Rows,
                    headers: targetFile.Value.Headers,
                    mapRequiredColumns: true);
                csvContent.Add(targetFile.Key, fileContent);
            }

            return csvContent;
        }

        /// <summary>
        /// Writes CSV by hand rather than through SerializationHelper. Unless ignoreHeader is set,
        /// it writes an unquoted header line of the mapping's target properties. Then it writes one
        /// line per row with every value quoted, and joins all lines with "\n" without a trailing
        /// newline. Reference columns take replacement values from entityReferenceData when that
        /// list is non-empty.
        /// </summary>
        private string GetTargetCsvContent(
            string mappingName,
            CsvFileModel sourceCsvFileModel,
            SyncSchemaResource fileConversionSchema,
            IEnumerable<EntityReferenceData> entityReferenceData = null,
            bool ignoreHeader = false)
        {
            // Wraps a value in double quotes and doubles the inner quotes: He said "hi" becomes
            // "He said ""hi""", and a null value becomes "".
            Func<string, string> constructValueForCsvColumn = value => "\"" + value?.Replace("\"", "\"\"") + "\"";

            // Single throws unless exactly one mapping has this name (case-insensitive).
            var targetTableSchema = fileConversionSchema.Mappings.Single(mapping => mapping.MappingName.Equals(mappingName, StringComparison.OrdinalIgnoreCase));

            // Lazy and enumerated again for every row and header. A mapping with no property
            // mappings produces an empty result below.
            var targetTableHeaders = targetTableSchema.Mappings.Select(mapping => mapping.TargetProperty);

            if (targetTableHeaders == null || !targetTableHeaders.Any())
            {
                return string.Empty;
            }

            List<string> rows = new List<string>();

            // Construct Headers row for CSV
            if (!ignoreHeader)
            {
                rows.Add(string.Join(",", targetTableHeaders));
            }

            // Construct data rows for CSV
            foreach (var row in sourceCsvFileModel.Rows)
            {
                List<string> values = new List<string>();
                foreach (var header in targetTableHeaders)
                {
                    string value = string.Empty;
                    // A column missing from the row starts as an empty string.
                    if (row.ContainsKey(header))
                    {
                        value = row[header];
                    }

                    // The Source of the reference mapping that targets this column, or empty for
                    // non-reference columns.
                    var referenceSourceHeader = targetTableSchema.Mappings
                        .Where(mapping => mapping.Reference.IsReference && mapping.TargetProperty.Equals(header, StringComparison.OrdinalIgnoreCase))
                        .Select(mapping => mapping.Source)
                        .FirstOrDefault() ?? string.Empty;

                    if (entityReferenceData?.Any() == true && !string.IsNullOrEmpty(referenceSourceHeader))
                    {
                        // An empty column value falls back to the row's reference source column,
                        // so the lookup can use the original id.
                        if (string.IsNullOrEmpty(value) && row.ContainsKey(referenceSourceHeader))
                        {
                            value = row[referenceSourceHeader];
                        }

                        // Matches ParentSourceId case-insensitively and takes the first pair. With
                        // no match, the value becomes null and is written as "".
                        var referenceValueForRow = entityReferenceData
                            .Where(data => data.ParentSourceId.Equals(value, StringComparison.OrdinalIgnoreCase))
                            .Select(data => data.ReferenceSourceId)
                            .FirstOrDefault();

                        value = referenceValueForRow;
                    }

                    value = constructValueForCsvColumn(value);
                    values.Add(value);
                }

                string rowData = string.Join(",", values);
                rows.Add(rowData);
            }

            return string.Join("\n", rows);
        }
    }
}
