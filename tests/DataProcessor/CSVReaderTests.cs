/*
 * Tests CSVReader on files written to a temporary folder: VerifyFile with header, data and
 * metadata rules, and its reading methods. Verify sets up the header rules for the three Columns
 * and a row limit, runs VerifyFile on students.csv and checks that every message names that file.
 * Summary flattens each message into its detail type, severity, "row:column=value" pairs and
 * description, so a whole message list can be compared in order. The constructor writes school.csv
 * for the reference rules; its lower-case "sis id" header checks that the lookup ignores case.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DataProcessor.Utility;
using DataProcessor.Utility.VerificationRules;
using Shared.Resource;
using Shared.Resource.DataProcessor;
using Shared.Resource.SISInventory.Models;
using Shared.Resource.SyncProfileService;
using Xunit;

namespace Tests.DataProcessor
{
    public class CSVReaderTests : IDisposable
    {
        /// <summary>
        /// A number the tests expect the phone rule to accept, so only the row given "555" fails
        /// that rule.
        /// </summary>
        private const string Phone = "+12345678901";

        /// <summary>
        /// The columns the header rules require: each one must appear in students.csv.
        /// </summary>
        private static readonly List<string> Columns = new List<string> { "SIS ID", "Name", "Phone" };

        private readonly string folder = Path.Combine(Path.GetTempPath(), "csvreader_" + Guid.NewGuid().ToString("N"));

        public CSVReaderTests()
        {
            Directory.CreateDirectory(folder);
            // sch2 has Type private, which sets off the conditional constraint in the data-rules
            // test. The header is in lower case, while the rules ask for "SIS ID".
            File.WriteAllText(Path.Combine(folder, "school.csv"), "sis id,Type\nsch1,public\nsch2,private\n");
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private FileSource Write(string name, string content)
        {
            var path = Path.Combine(folder, name);
            File.WriteAllText(path, content);
            return new FileSource(path);
        }

        /// <summary>Verifies students.csv with the header and metadata rules as Validator joins them.</summary>
        private List<ValidationMessage> Verify(string content, List<IFileDataValidationRule> dataRules, out long rowCount, int maxRows = 100)
        {
            // A missing header is critical. A missing required column and a repeated column are
            // errors.
            var headerRules = new List<IFileHeaderValidationRule>
            {
                new HeaderExistsHeaderValidationRule(Columns, MessageType.CriticalError),
                new RequiredColumnsHeaderValidationRule(Columns, MessageType.Error),
                new DuplicateColumnsHeaderValidationRule(MessageType.Error)
            };
            // The default limit of 100 is far above any file here. Only the theory lowers it, to
            // 2.
            var metadataRules = new List<IFileMetadataValidationRule> { new MaximumNumberOfRecordsValidationRule(maxRows) };
            var messages = new CSVReader(Write("students.csv", content)).VerifyFile(headerRules, dataRules, metadataRules, out rowCount);
            // Every message, header and row alike, must name the file being verified, not its full
            // path.
            Assert.All(messages, message => Assert.Equal("students.csv", message.FileName));
            return messages;
        }

        private static List<IFileDataValidationRule> RequiredName()
        {
            return new List<IFileDataValidationRule> { new RequiredDataInColumnsDataValidationRule(new List<string> { "Name" }, MessageType.Error, true) };
        }

        private static (DetailMessageType, MessageType, string, string) Summary(ValidationMessage message)
        {
            // The value shown for a message need not be the failing cell. For example, the missing
            // Name in row 3 is summarized as "3:Name=s2", carrying that row's SIS ID.
            return (message.DetailMessageType, message.Type, string.Join(" ", message.RowData.Select(row => $"{row.RowNumber}:{row.ColumnName}={row.Value}")), message.Description);
        }

        [Fact]
        public void VerifyFile_HeaderRules_ReportMissingAndDuplicateColumnsAndSkipTheRows()
        {
            // Phone is missing and Name is repeated. The empty Name in the data row produces no
            // message, because rows are expected to be skipped once the header fails.
            var messages = Verify("SIS ID,Name,Name\n1,,\n", RequiredName(), out _);

            Assert.Equal(
                new[]
                {
                    (DetailMessageType.MissingColumn, MessageType.Error, "0:Phone=", "Required column Phone is missing in the header."),
                    (DetailMessageType.DuplicateColumn, MessageType.Error, "0:Name=", "Column with header Name appears more than once in the feed.")
                },
                messages.Select(Summary));
        }

        [Fact]
        public void VerifyFile_DataRules_ReportEachFailingRowGroupedByRule()
        {
            var users = Write("users.csv", "Mail\nann@x.org\nbob@x.org\ncy@x.org\ndi@x.org\n");
            var emptyFields = new List<string> { "Parent SIS ID" };
            var selfReference = new ReferenceMappingRule { JoiningProperty = "Parent SIS ID", ReferenceEntity = "Student", ReferenceProperty = "SIS ID" };
            // When the referenced school's Type is private, at least one Birth value is required.
            // ValidationBehaviorOverride reports this as a warning instead of an error.
            var schoolConstraint = new ReferenceMappingRule
            {
                JoiningProperty = "School SIS ID",
                ReferenceEntity = "School",
                ReferenceProperty = "SIS ID",
                ReferenceFileName = "school.csv",
                ValidationBehaviorOverride = "Warning",
                ConditionalConstraint = new ConditionalConstraint { DependentEntityProperty = "Type", DependentEntityPropertyValues = "private", CoupledEntityProperties = "Birth", MinimumValuesRequired = 1 }
            };
            var dataRules = new List<IFileDataValidationRule>
            {
                new RequiredDataInColumnsDataValidationRule(new List<string> { "SIS ID", "Name" }, MessageType.Error, true),
                new RequiredDataInColumnsDataValidationRule(new List<string> { "Phone" }, MessageType.Warning, true),
                new UniqueDataInColumnsDataValidationRule(new List<string> { "SIS ID" }, MessageType.Warning, true, true),
                new DateTimeValidationRule(new List<string> { "Birth" }, MessageType.Error, true),
                new RegexMatchDataValidationRule(new Dictionary<string, Tuple<string, string>> { { "Name", Tuple.Create("^[A-Za-z]*$", "Warning") } }, true),
                new PhoneNumberValidationRule(new List<string> { "Phone" }),
                new EnumDataValidationRule(new Dictionary<string, HashSet<string>> { { "Grade", new HashSet<string> { "KG", "01" } } }, "SIS ID", MessageType.Error, false, emptyFields),
                new SelfReferencingValidationRule(new List<ReferenceMappingRule> { selfReference }, "student", MessageType.Error, false, emptyFields),
                new ConditionalConstraintReferenceValidationRule(new List<ReferenceMappingRule> { schoolConstraint }, new InputSource(folder)),
                new ExistingUserMappingValidationRule(new PropertyMapping { Source = "Email", TargetProperty = "mail" }, users)
            };

            // Row 2 is clean. Row 3 lacks Name and Phone. Row 4 repeats s1 in upper case and has
            // the date "someday". Row 5 has the name D@n, the phone 555 and the grade 13. Row 6
            // references itself, points to private school sch2 without a Birth value, and uses an
            // unknown email.
            var messages = Verify(
                "SIS ID,Name,Birth,Phone,Grade,Email,Parent SIS ID,School SIS ID\n" +
                $"s1,Ann,2010-01-02,{Phone},KG,ann@x.org,,sch1\n" +
                "s2,,2010-01-02,,KG,bob@x.org,,sch1\n" +
                $"S1,Cy,someday,{Phone},KG,cy@x.org,,sch1\n" +
                "s4,D@n,2010-01-02,555,13,di@x.org,,sch1\n" +
                $"s5,Ed,,{Phone},01,ed@y.org,s5,sch2\n",
                dataRules,
                out var rowCount);

            // The count covers the five data rows and leaves out the header.
            Assert.Equal(5, rowCount);
            // Messages arrive grouped in the order of the rule list, not in row order. For
            // example, row 6's self-reference comes after row 5's enum error.
            Assert.Equal(
                new[]
                {
                    (DetailMessageType.MissingData, MessageType.Error, "3:Name=s2", "Required column Name is not found or is empty. Rows: 1."),
                    (DetailMessageType.MissingData, MessageType.Warning, "3:Phone=s2", "Required column Phone is not found or is empty. Rows: 1."),
                    (DetailMessageType.NonUniqueData, MessageType.Warning, "4:SIS ID=S1", "Data is duplicated for column SIS ID. Rows: 1."),
                    (DetailMessageType.IncorrectDataFormat, MessageType.Error, "4:Birth=someday", "Property 'Birth' should be a valid date. Rows: 1."),
                    (DetailMessageType.IncorrectDataFormat, MessageType.Warning, "5:Name=D@n", "Column Name value was not found to be of the correct format. Rows: 1."),
                    (DetailMessageType.IncorrectPhoneNumberFormat, MessageType.Error, "5:Phone=555", "Value should be a valid phone number. Rows: 1."),
                    (DetailMessageType.InvalidEnum, MessageType.Error, "5:SIS ID=s4", "Column Grade value 13 was not found to be one of the accepted values. Rows: 1."),
                    (DetailMessageType.SelfReferencingData, MessageType.Error, "6:Parent SIS ID=s5", "Property Parent SIS ID should not reference the parent entity itself. Rows: 1."),
                    (DetailMessageType.MissingData, MessageType.Warning, "6:School SIS ID=sch2", "Conditionally required property Birth was not provided: at least 1 must be given where Type is private in school.csv."),
                    (DetailMessageType.UserAccountNotFound, MessageType.Error, "6:Email=ed@y.org", "User record does not exist for column Email. Rows: 1.")
                },
                messages.Select(Summary));
        }

        [Fact]
        public void VerifyFile_ReferenceNotFound_ReportsEachMissingValueAgainstTheReferencedHeaderInAnyCase()
        {
            // With IsReferencePropertyCommaDelimited, "sch2,sch9" is checked as two values, and
            // only sch9 is missing. SCH1 matches sch1 regardless of case, and the empty value in
            // row 4 produces no message.
            var rule = new ReferenceMappingRule { JoiningProperty = "School SIS ID", ReferenceEntity = "School", ReferenceProperty = "SIS ID", ReferenceFileName = "school.csv", IsReferencePropertyCommaDelimited = true };
            var dataRules = new List<IFileDataValidationRule>
            {
                new MappingReferenceValidationRule(new List<ReferenceMappingRule> { rule }, new InputSource(folder), MessageType.Error, false, new[] { "School SIS ID" })
            };

            var messages = Verify($"SIS ID,Name,Phone,School SIS ID\ns1,Ann,{Phone},SCH1\ns2,Bob,{Phone},\"sch2,sch9\"\ns3,Cy,{Phone},\n", dataRules, out _);

            Assert.Equal(
                new[] { (DetailMessageType.ReferencedDataNotFound, MessageType.Error, "3:School SIS ID=sch9", "Data not found in the feed for the column School SIS ID. Rows: 1.") },
                messages.Select(Summary));
        }

        /// <summary>
        /// The cases are: no header at all, a header with none of the Columns, an unclosed quote on
        /// row 3, a short row, and three rows against a limit of 2. rowCount is -1 where the file
        /// is rejected before counting finishes.
        /// </summary>
        [Theory]
        [InlineData("", 100, DetailMessageType.MissingHeader, "0:=", -1, "Header row is empty or absent in the feed.")]
        [InlineData("Id,Title\n1,2\n", 100, DetailMessageType.MissingHeader, "0:=", -1, "Header row is empty or absent in the feed.")]
        [InlineData("SIS ID,Name,Phone\n1,,1\n2,\"Bob,1\n3,Cy,1\n", 100, DetailMessageType.MalformedLine, "", -1, "Data in the feed has a malformed line at row 3.")]
        [InlineData("SIS ID,Name,Phone\n1,,1\n2,Bob\n3,Cy,1\n", 100, DetailMessageType.DataMisaligned, "3:=", 3, "Column count in the header (3) does not exactly match column count in the data (2).")]
        [InlineData("SIS ID,Name,Phone\n1,,1\n2,Bob,1\n3,Cy,1\n", 2, DetailMessageType.FileRowCountLimitExceeded, "0:=", 3, "The Feed was not uploaded since number of rows \"3\" exceeds the defined limit \"2\"")]
        public void VerifyFile_FileThatCannotBeTaken_IsOneCriticalErrorAndDropsTheRowMessages(string content, int maxRows, DetailMessageType detail, string rows, int expectedRowCount, string description)
        {
            var messages = Verify(content, RequiredName(), out var rowCount, maxRows);

            // A single critical message replaces everything else, including the missing-Name error
            // that row 2 would otherwise raise.
            Assert.Equal(new[] { (detail, MessageType.CriticalError, rows, description) }, messages.Select(Summary));
            Assert.Equal((long)expectedRowCount, rowCount);
        }

        [Fact]
        public void ReadingMethods_ReturnTheFileData()
        {
            const string header = "SIS ID,Name,Teacher IDs\n";
            var reader = new CSVReader(Write("sections.csv", header + "1,,\"t1,t2\"\n2,Bio,t3\n"));

            // The quoted "t1,t2" stays one value, and the empty Name in row 1 stays an empty
            // string.
            var data = reader.GetData();
            Assert.Equal(new[] { "SIS ID", "Name", "Teacher IDs" }, data.Headers);
            Assert.Equal(new[] { "1||t1,t2", "2|Bio|t3" }, data.Rows.Select(row => string.Join("|", row.Values)));

            // Starts reading at the position header.Length, just past the header line, and names
            // the columns from the headers passed in rather than reading them again.
            var batch = reader.GetData(header.Length, data.Headers.ToArray());
            Assert.Equal(new[] { "1", "2" }, batch.Rows.Select(row => row["SIS ID"]));

            // Source "sis id" matches the "SIS ID" header regardless of case and supplies
            // SyncSourceId. Properties are keyed by the file's own header names.
            var entities = reader.GetEntities(new PropertyMapping { Source = "sis id" });
            Assert.Equal(new[] { "1:", "2:Bio" }, entities.Select(entity => entity.SyncSourceId + ":" + entity.Properties["Name"]));

            var mapping = new EntityMapping { Mappings = new List<PropertyMapping> { new PropertyMapping { Source = "sis id", IsJoiningProperty = true }, new PropertyMapping { Source = "Teacher IDs" } } };
            // The joining property gives ParentSourceId. The Teacher IDs cell is expected whole,
            // "t1,t2", and is not split into separate references.
            var references = reader.GetReferenceEntities(mapping, new PropertyMapping { Source = "Teacher IDs" });
            Assert.Equal(new[] { "1>t1,t2", "2>t3" }, references.Select(reference => reference.ParentSourceId + ">" + reference.ReferenceSourceId));

            // The expected list leaves out Name, whose first-row value is empty, and uses
            // first-row values as samples.
            Assert.Equal(new[] { "SIS ID=1", "Teacher IDs=t1,t2" }, reader.GetHeaders().Select(candidate => candidate.ColumnName + "=" + candidate.SampleValue));
            Assert.Equal(new[] { "Bio" }, reader.GetValues("Name"));
            // The second argument caps the number of values returned: one here, against two rows.
            Assert.Equal(new[] { "1" }, reader.GetValues("SIS ID", 1));
        }

        [Fact]
        public void GetValues_ClosesTheFile()
        {
            var source = Write("names.csv", "Name\nAnn\n");

            Assert.Equal(new[] { "Ann" }, new CSVReader(source).GetValues("Name"));

            // Throws IOException if GetValues left a handle open on the file.
            File.Open(source.FilePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
        }
    }
}
