/*
 * Checks AADVerifier by comparing a source CSV, read through a sync schema, with a directory
 * snapshot kept as a JSON file named after the tenant id. Each test writes its directory entries
 * and CSV into a temporary folder, runs one verify method, and reads the ErrorsInSource and
 * ErrorsInTarget texts. Other tests cover two readers of a new tenant starting at the same moment,
 * and a schema that lacks entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DataProcessor.Utility;
using Microsoft.Azure.ActiveDirectory.GraphClient.Education;
using Newtonsoft.Json.Linq;
using Shared.Resource.DataProcessor;
using Shared.Resource.GraphResources;
using Shared.Resource.SISInventory.Models;
using Shared.Resource.SyncProfileService;
using Xunit;

namespace Tests.DataProcessor.DirectoryVerification
{
    /// <summary>
    /// AADVerifier against a directory folder the tests write; EduAADReader keeps one accessor per tenant id, so each test has its own.
    /// </summary>
    public class AADVerifierTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own folder, which the
        /// constructor creates and Dispose deletes with everything in it.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "aadverifier_" + Guid.NewGuid().ToString("N"));
        private readonly string tenantId = Guid.NewGuid().ToString();

        public AADVerifierTests()
        {
            new DirectoryInfo(folder).Create();
        }

        public void Dispose()
        {
            new DirectoryInfo(folder).Delete(true);
        }

        /// <summary>
        /// The token provider returns a fixed string, since the directory is read from the folder.
        /// </summary>
        private static Task<string> Token()
        {
            return Task.FromResult("token");
        }

        /// <summary>
        /// IsReference is set only when a mapping name is given, and that name is the mapping used
        /// to resolve the value.
        /// </summary>
        private static PropertyMapping Map(string source, string target, bool joining = false, string referenceMapping = null)
        {
            return new PropertyMapping
            {
                Source = source,
                TargetProperty = target,
                IsJoiningProperty = joining,
                Reference = new PropertyMappingReference { IsReference = referenceMapping != null, MappingName = referenceMapping }
            };
        }

        /// <summary>
        /// Defines three entities with no properties and four mappings. Each mapping's joining
        /// property is the sync source id. The two section mappings resolve SIS ID through
        /// TeacherToUser into the section's members or owners.
        /// </summary>
        private static SyncSchemaResource Schema()
        {
            return new SyncSchemaResource
            {
                SchemaDefinition = new[] { "Student", "Teacher", "TeacherRoster" }
                    .Select(name => new EntityDefinition { Name = name, EntityProperties = new List<PropertyDefinition>() }).ToList(),
                Mappings = new List<EntityMapping>
                {
                    new EntityMapping { MappingName = "StudentToUser", Mappings = new List<PropertyMapping> { Map("SIS ID", EduExtensions.StudentSyncSourceId, true), Map("First Name", "displayName") } },
                    new EntityMapping { MappingName = "TeacherToUser", Mappings = new List<PropertyMapping> { Map("SIS ID", EduExtensions.TeacherSyncSourceId, true) } },
                    new EntityMapping { MappingName = "TeacherToSectionMember", Mappings = new List<PropertyMapping> { Map("Section SIS ID", EduExtensions.SectionSyncSourceId, true), Map("SIS ID", "members", false, "TeacherToUser") } },
                    new EntityMapping { MappingName = "TeacherToSectionAdmin", Mappings = new List<PropertyMapping> { Map("Section SIS ID", EduExtensions.SectionSyncSourceId, true), Map("SIS ID", "owners", false, "TeacherToUser") } },
                }
            };
        }

        /// <summary>
        /// A null syncId leaves the sync id property out. Members and owners must be given
        /// together, because owners is split whenever members is set.
        /// </summary>
        private static JObject Entry(string objectId, string educationObjectType, string displayName, string syncIdName, string syncId, string members = null, string owners = null)
        {
            var entry = new JObject { ["objectId"] = objectId, [EduExtensions.EducationObjectType] = educationObjectType, ["displayName"] = displayName };
            if (syncId != null)
            {
                entry[syncIdName] = syncId;
            }

            if (members != null)
            {
                // Space-separated object ids become JSON arrays of ids.
                entry["members"] = new JArray(members.Split(' '));
                entry["owners"] = new JArray(owners.Split(' '));
            }

            return entry;
        }

        private static JObject Student(string objectId, string displayName, string syncId)
        {
            return Entry(objectId, "Student", displayName, EduExtensions.StudentSyncSourceId, syncId);
        }

        private void WriteDirectory(IEnumerable<JObject> entries)
        {
            // The whole directory is one JSON array in a file named after the tenant id.
            File.WriteAllText(Path.Combine(folder, tenantId + ".json"), new JArray(entries).ToString());
        }

        private FileSource WriteCsv(string name, string content)
        {
            var path = Path.Combine(folder, name);
            File.WriteAllText(path, content);
            return new FileSource(path);
        }

        [Fact]
        public async Task VerifyStudents_ReportsMismatchObjectsMissingOnEachSideAndEachObjectWithoutSyncId()
        {
            // s1 matches. s2 has the name Rob in the directory and Bob in the CSV. s4 is only in
            // the directory, and two entries have no sync id. The CSV's s3 is missing from the
            // directory.
            WriteDirectory(new[] { Student("u1", "Ann", "s1"), Student("u2", "Rob", "s2"), Student("u4", "Dee", "s4"), Student("u5", "Ghost A", null), Student("u6", "Ghost B", null) });
            var verifier = new AADVerifier(tenantId, Token, folder, WriteCsv("Student.csv", "SIS ID,First Name\ns1,Ann\ns2,Bob\ns3,Cy\n"), Schema());

            var errors = await verifier.VerifyStudentsAsync();

            // Only s4 is a source error. The target errors are sorted so that the four messages
            // can be checked by position.
            Assert.Equal(new[] { "Found in directory but missing in source file s4" }, errors.SelectMany(error => error.ErrorsInSource));
            var inTarget = errors.SelectMany(error => error.ErrorsInTarget).OrderBy(error => error).ToList();
            Assert.Equal(4, inTarget.Count);
            // A value mismatch names the column and shows both values in braces.
            Assert.Contains("First Name", inTarget[0]);
            Assert.Contains("{Bob}", inTarget[0]);
            Assert.Contains("{Rob}", inTarget[0]);
            Assert.Equal("Found in source file but missing in directory s3", inTarget[1]);
            Assert.Equal("Invalid target entity with display name Ghost A. Missing sync source id.", inTarget[2]);
            Assert.Equal("Invalid target entity with display name Ghost B. Missing sync source id.", inTarget[3]);
        }

        [Fact]
        public async Task VerifyStudents_WithDisplayNameRanges_ReadsEveryPageOfEachRangeAndNothingOutside()
        {
            // Builds 120 names Ann000 to Ann119 plus Zed. Max is added only to the directory.
            var names = Enumerable.Range(0, 120).Select(i => "Ann" + i.ToString("000")).Concat(new[] { "Zed" }).ToList();
            WriteDirectory(names.Select(name => Student("u" + name, name, "s" + name)).Concat(new[] { Student("uMax", "Max", "sMax") }));
            var csv = WriteCsv("Student.csv", "SIS ID,First Name\n" + string.Concat(names.Select(name => "s" + name + "," + name + "\n")));

            // The ranges A;B and Y;Zz cover every Ann name and Zed but not Max. No errors means
            // all 120 Ann names were found and Max, outside both ranges, was not reported.
            var errors = await new AADVerifier(tenantId, Token, folder, csv, Schema()).VerifyStudentsAsync(new List<string> { "A;B", "Y;Zz" });

            Assert.Empty(errors);
        }

        /// <summary>
        /// The roster puts t1 and t2 in sec1 and t1 in sec2. In the directory, sec1 has member ut1
        /// and owner ut2, and sec3 exists only there. So the members check misses t2 and the owners
        /// check misses t1, while both report sec2 and sec3.
        /// </summary>
        [Theory]
        [InlineData("members", "Missing target reference t2 in sec1")]
        [InlineData("owners", "Missing target reference t1 in sec1")]
        public async Task VerifyTeacherRoster_ReportsSectionsMissingOnEachSideAndMissingMemberships(string link, string missingReference)
        {
            WriteDirectory(new[]
            {
                Entry("ut1", "Teacher", "Tia", EduExtensions.TeacherSyncSourceId, "t1"),
                Entry("ut2", "Teacher", "Tom", EduExtensions.TeacherSyncSourceId, "t2"),
                Entry("g1", "Section", "Maths", EduExtensions.SectionSyncSourceId, "sec1", "ut1", "ut2"),
                Entry("g3", "Section", "Art", EduExtensions.SectionSyncSourceId, "sec3", "ut1", "ut2"),
            });
            var schema = Schema();
            var csv = WriteCsv("TeacherRoster.csv", "Section SIS ID,SIS ID\nsec1,t1\nsec1,t2\nsec2,t1\n");
            // Builds the verifier from a CSVReader and an EduAADReader rather than from tenant id,
            // token, folder and file.
            var verifier = new AADVerifier(new CSVReader(csv, schema), new EduAADReader(tenantId, Token, folder), schema);

            var errors = link == "owners" ? await verifier.VerifyTeacherOwnershipAsync() : await verifier.VerifyTeacherMembershipAsync();

            Assert.Equal(new[] { "Missing from source file. sec3" }, errors.SelectMany(error => error.ErrorsInSource));
            Assert.Equal(new[] { "Missing from directory. sec2", missingReference }, errors.SelectMany(error => error.ErrorsInTarget).OrderBy(error => error));
        }

        [Fact]
        public async Task VerifyTeacherMembership_SectionsSharingASyncId_EachGiveTheirMembers()
        {
            // g1 and g2 share the sync id sec1, with ut1 in one and ut2 in the other. The check
            // passes only if the members of both sections count for sec1.
            WriteDirectory(new[]
            {
                Entry("ut1", "Teacher", "Tia", EduExtensions.TeacherSyncSourceId, "t1"),
                Entry("ut2", "Teacher", "Tom", EduExtensions.TeacherSyncSourceId, "t2"),
                Entry("g1", "Section", "Maths", EduExtensions.SectionSyncSourceId, "sec1", "ut1", "ut1"),
                Entry("g2", "Section", "Maths", EduExtensions.SectionSyncSourceId, "sec1", "ut2", "ut2"),
            });
            var schema = Schema();
            var csv = WriteCsv("TeacherRoster.csv", "Section SIS ID,SIS ID\nsec1,t1\nsec1,t2\n");

            var errors = await new AADVerifier(new CSVReader(csv, schema), new EduAADReader(tenantId, Token, folder), schema).VerifyTeacherMembershipAsync();

            Assert.Empty(errors.SelectMany(error => error.ErrorsInSource.Concat(error.ErrorsInTarget)));
        }

        [Fact]
        public void ReadersOfANewTenant_StartingAtOnce_EachReadTheDirectory()
        {
            // Each of the 200 rounds uses a fresh tenant, so every round races on creating that
            // tenant's first accessor.
            for (var i = 0; i < 200; i++)
            {
                var tenant = Guid.NewGuid().ToString();
                File.WriteAllText(Path.Combine(folder, tenant + ".json"), new JArray(Student("u1", "Ann", "s1")).ToString());
                // Each thread counts this down once, and neither reads until it reaches zero.
                var waiting = 2;
                // LongRunning gives each task its own thread, so one task's spinning cannot keep
                // the other from starting.
                var reads = Enumerable.Range(0, 2).Select(_ => Task.Factory.StartNew(
                    () =>
                    {
                        // Each thread spins until both run, so that both ask for the new tenant's accessor at once.
                        Interlocked.Decrement(ref waiting);
                        while (Volatile.Read(ref waiting) > 0)
                        {
                        }

                        // Result blocks on the read within the task's own thread.
                        return new EduAADReader(tenant, Token, folder).GetResourcesEntitiesAsync<Student>().Result;
                    },
                    TaskCreationOptions.LongRunning)).ToArray();

                // Both readers must return the one student u1, not an empty or failed read.
                Assert.All(reads, read => Assert.Equal("u1", read.Result.Single().ObjectId));
            }
        }

        /// <summary>
        /// With only Student defined, the StudentToUser mapping is missing. With only Teacher
        /// defined, the Student entity itself is missing.
        /// </summary>
        [Theory]
        [InlineData("Student", "Cannot find a mapping for the argument. StudentToUser")]
        [InlineData("Teacher", "Cannot find entity Student")]
        public async Task VerifyStudents_WithoutTheSchemaEntries_Throws(string definedEntity, string message)
        {
            var schema = new SyncSchemaResource { SchemaDefinition = new List<EntityDefinition> { new EntityDefinition { Name = definedEntity } }, Mappings = new List<EntityMapping>() };

            // Both readers are null, so the schema lookups must throw before either reader is
            // used.
            var exception = await Assert.ThrowsAsync<ArgumentException>(() => new AADVerifier(null, null, schema).VerifyStudentsAsync());

            Assert.Equal(message, exception.Message);
        }
    }
}
