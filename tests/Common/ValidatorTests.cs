/*
 * Runs Validator.RunValidation end to end on CSV files written to a new temporary folder, then
 * checks the returned critical-error, error and warning counts and the lines that were logged.
 * xUnit creates a new instance for each test, so each test gets its own folder. The constructor
 * writes school.csv. Run writes student.csv under a fixed header and deserializes the one schema.
 * Dispose deletes the folder. ListLogger keeps every logged line so tests can match them with
 * regular expressions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Common;
using Newtonsoft.Json;
using Shared.Resource.DataProcessor;
using Shared.Resource.SISService;
using Shared.Resource.SyncProfileService;
using Xunit;

namespace Tests.Common
{
    /// <summary>A caller's logger: keeps every line, formatting only when values are given.</summary>
    public class ListLogger : ILogger
    {
        public List<string> Lines { get; } = new List<string>();

        public bool Verbose => false;

        /// <summary>
        /// A line counts as an error when its text starts with the name Error or CriticalError,
        /// which Log puts in front. RawLog lines have no such prefix, so they count only if their
        /// own text starts that way.
        /// </summary>
        public bool ContainsErrors => Lines.Any(line => line.StartsWith(nameof(LogType.Error)) || line.StartsWith(nameof(LogType.CriticalError)));

        public void Log(LogType logType, string logFormat, params object[] args)
        {
            // string.Format runs only when arguments are given, so a message with no arguments is
            // stored as written, braces included. For example, Log(LogType.Error, "x {0}", 5) adds
            // "Error: x 5".
            Lines.Add(logType + ": " + (args.Length == 0 ? logFormat : string.Format(logFormat, args)));
        }

        public void RawLog(LogType logType, string logFormat, params object[] args)
        {
            // Adds no type prefix. This is why the tests match the per-file summary lines, such as
            // "student.csv 0 4 1", with patterns that start at the file name.
            Lines.Add(args.Length == 0 ? logFormat : string.Format(logFormat, args));
        }

        public void Log(Exception exception)
        {
            Lines.Add(LogType.Exception + ": " + exception);
        }

        public bool Has(string pattern)
        {
            // Each pattern is a regular expression tested against one stored entry, so ^ and $ in
            // the tests anchor to the start and end of that entry.
            return Lines.Any(line => Regex.IsMatch(line, pattern));
        }
    }

    public class ValidatorTests : IDisposable
    {
        /// <summary>
        /// Json.NET accepts the single-quoted JSON. MaxRowsPerFile 3 makes a four-row student file
        /// too large. The doubled backslashes become a single backslash in the JSON value, so the
        /// pattern needs a non-space run, an @, and another non-space run: "cat-at-x.org" fails it.
        /// </summary>
        private const string Schema = @"{
  'SchemaDefinition': [
    { 'Name': 'School', 'EntityProperties': [
      { 'Name': 'SIS ID', 'IsAnchor': true, 'IsEnabled': true, 'IsRequired': true, 'IsUnique': true },
      { 'Name': 'Name', 'IsEnabled': true, 'IsRequired': true } ] },
    { 'Name': 'SourceUser', 'EntityProperties': [
      { 'Name': 'SIS ID', 'IsAnchor': true, 'IsEnabled': true, 'IsRequired': true, 'IsUnique': true },
      { 'Name': 'Name', 'IsEnabled': true, 'IsRequired': true },
      { 'Name': 'School', 'IsEnabled': true },
      { 'Name': 'role', 'IsEnabled': true, 'IsRequired': true, 'ReferenceValueConstraint': true },
      { 'Name': 'Birthdate', 'IsEnabled': true, 'EmptyValueSupported': true, 'DateValidation': true },
      { 'Name': 'Email', 'IsEnabled': true, 'ValidationRegex': '^\\S+@\\S+$' } ] } ],
  'FileExtractorDefinition': { 'SourceEntitiesMetadata': [
    { 'EntityDefinition': { 'EntityName': 'School' }, 'ResourceAddress': 'school.csv' },
    { 'EntityDefinition': { 'EntityName': 'SourceUser' }, 'ResourceAddress': 'student.csv' } ] },
  'MaxRowsPerFile': 3
}";

        /// <summary>
        /// The columns follow the order of SourceUser's properties. Because Run always writes this
        /// line first, the header is file row 1 and the first data row is row 2.
        /// </summary>
        private const string Header = "SIS ID,Name,School,role,Birthdate,Email\n";

        private readonly string folder = Path.Combine(Path.GetTempPath(), "validator_" + Guid.NewGuid().ToString("N"));

        private readonly ListLogger logger = new ListLogger();

        public ValidatorTests()
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "school.csv"), "SIS ID,Name\nk1,North\n");
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// A null students argument leaves student.csv unwritten, which is how the missing-file
        /// case is produced. entities and inputFolder default to both schema entities and the test
        /// folder. mappings is passed through unchanged.
        /// </summary>
        private ValidationResult Run(string students, string[] entities = null, List<ReferenceMapping> mappings = null, string inputFolder = null)
        {
            if (students != null)
            {
                File.WriteAllText(Path.Combine(folder, "student.csv"), Header + students);
            }

            var schema = JsonConvert.DeserializeObject<SyncSchemaResource>(Schema);
            return new Validator(logger, entities ?? new[] { "School", "SourceUser" }, DataSourceType.CSV)
                .RunValidation(schema, new InputSource(inputFolder ?? folder), mappings);
        }

        /// <summary>
        /// Builds the pattern for one detail line: "Error: ", two tabs, the row number, whitespace,
        /// a tab, then the value escaped so that dots and similar characters match literally. For
        /// example, Row(3, "u2") matches "Error: \t\t3 \tu2".
        /// </summary>
        private static string Row(int rowNumber, string value)
        {
            return $@"^Error: \t\t{rowNumber}\s+\t{Regex.Escape(value)}$";
        }

        private static void AssertCounts(ValidationResult result, int critical, int errors, int warnings)
        {
            Assert.Equal(new[] { critical, errors, warnings }, new[] { result.CriticalErrors, result.Errors, result.Warnings });
        }

        [Fact]
        public void RunValidation_CountsAndLogsTheFaultyRowsOfEachFile()
        {
            // Row 2 is valid. Row 3 has an empty Name and an unreadable date. Row 4 repeats SIS ID
            // u1, has the role wizard and an address with no @. The test expects four errors and
            // one warning, the warning being the duplicate.
            var result = Run(
                "u1,Ann,k1,student,2010-01-02,ann@x.org\n" +
                "u2,,k1,student,notadate,bob@x.org\n" +
                "u1,Cat,k1,wizard,,cat-at-x.org\n");

            AssertCounts(result, 0, 4, 1);
            // school.csv shows zeros because its only row, k1 North, satisfies both School
            // properties.
            Assert.True(logger.Has(@"^school\.csv\s+0\s+0\s+0$"));
            Assert.True(logger.Has(@"^student\.csv\s+0\s+4\s+1$"));
            Assert.True(logger.Has(@"^Total\s+0\s+4\s+1$"));
            Assert.True(logger.Has("^Warning: \tData is duplicated for column SIS ID"));
            Assert.True(logger.Has("Column Email value was not found to be of the correct format"));
            // Detail lines carry the file row number, with the header counted as row 1, so the
            // second and third data rows are rows 3 and 4.
            Assert.True(logger.Has(Row(3, "u2")));
            Assert.True(logger.Has(Row(3, "notadate")));
            Assert.True(logger.Has(Row(4, "u1")));
            Assert.True(logger.Has(Row(4, "cat-at-x.org")));
        }

        [Theory]
        [InlineData("missing folder", "^CriticalError: .*input path: .*nowhere$")]
        [InlineData("missing file", "^File not found for entity sourceuser: .*student.csv$")]
        [InlineData("missing schema entity", "^CriticalError: Schema definition not found for entity teacher$")]
        public void RunValidation_ReportsOneCriticalErrorWhenSomethingIsMissing(string missing, string logged)
        {
            // "missing folder" points at a subfolder that was never created. "missing file" never
            // writes student.csv. The third case gives student.csv one valid row and asks for a
            // Teacher entity that the schema lacks, so only that gap is reported. The expected
            // patterns show entity names in lower case.
            var result = missing == "missing folder" ? Run(null, inputFolder: Path.Combine(folder, "nowhere"))
                : missing == "missing file" ? Run(null)
                : Run("u1,Ann,k1,student,,ann@x.org\n", new[] { "School", "SourceUser", "Teacher" });

            AssertCounts(result, 1, 0, 0);
            Assert.True(logger.Has(logged));
        }

        [Theory]
        [InlineData("u1,Ann,k1,student,,\"ann@x.org\n")]
        [InlineData("u1,Ann,k1,student\n")]
        [InlineData("u1,Ann,k1,student,,a@x\nu2,Bo,k1,student,,b@x\nu3,Cy,k1,student,,c@x\nu4,Di,k1,student,,d@x\n")]
        public void RunValidation_NeverReportsAnUnreadableOrOversizedFileClean(string students)
        {
            var result = Run(students);

            // The test requires at least one critical error rather than exactly one, and a nonzero
            // first count in the file's summary line. The three cases are an unclosed quote, a row
            // that is too short, and four rows against the limit of 3.
            Assert.True(result.CriticalErrors >= 1);
            Assert.True(logger.Has(@"^student\.csv\s+[1-9]"));
        }

        [Fact]
        public void RunValidation_ReportsAReferenceToAValueMissingFromTheReferencedFile()
        {
            // Links SourceUser's School column to the SIS ID column of school.csv, which holds
            // only k1.
            var mappings = new List<ReferenceMapping>
            {
                new ReferenceMapping
                {
                    SourceEntity = "SourceUser",
                    ReferenceMappingRules = new List<ReferenceMappingRule>
                    {
                        new ReferenceMappingRule { JoiningProperty = "School", ReferenceEntity = "School", ReferenceProperty = "SIS ID", ReferenceFileName = "school.csv" }
                    }
                }
            };

            // Only u2 refers to a missing school, k9. The test expects one error, logged at file
            // row 3 with that value.
            var result = Run("u1,Ann,k1,student,,a@x\nu2,Bo,k9,student,,b@x\n", mappings: mappings);

            AssertCounts(result, 0, 1, 0);
            Assert.True(logger.Has("Data not found in the feed for the column School"));
            Assert.True(logger.Has(Row(3, "k9")));
        }
    }
}
