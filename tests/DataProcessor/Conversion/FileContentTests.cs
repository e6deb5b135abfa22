/*
 * Runs CSVToContentConverter's whole-file fixes and EnumReferenceHelper's enum mappings on small
 * CSV texts passed to Source, and checks the content each fix returns. The inputs separate rows
 * with \n, but the expected output separates rows with \r\n and has no trailing line break. The
 * Canvas test chains four converter calls in order, each working on the rows the one before left.
 * The last test picks one of six named calls to show which bad inputs throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataProcessor.Utility;
using DataProcessor.Utility.DataModels;
using Shared.Resource.SISInventory.Models;
using Xunit;

namespace Tests.DataProcessor.Conversion
{
    /// <summary>The converter's whole-file fixes as the extraction steps call them.</summary>
    public class FileContentTests : ConversionTestBase
    {
        /// <summary>
        /// Three active rows keyed by sourcedId, which every delta test starts from.
        /// </summary>
        private const string Full = "sourcedId,status,name\n1,active,A\n2,active,B\n3,active,C\n";

        private readonly CSVToContentConverter converter = new CSVToContentConverter();

        /// <summary>
        /// Classes c1 and c3 keep e1 and e3 (c1) and e4 (c3), and drop e2 (c2). The expected rows
        /// begin with \r\n because they are appended to the header, so a class file with only a
        /// header leaves only the header.
        /// </summary>
        [Theory]
        [InlineData("sourcedId,title\nc1,Math\nc3,Art\n", "\r\ne1,c1,u1\r\ne3,c1,u2\r\ne4,c3,u1")]
        [InlineData("sourcedId,title\n", "")]
        public void GetFilteredOneRosterEnrollmentContentKeepsTheEnrollmentsOfTheClasses(string classes, string expected)
        {
            var enrollments = Source("enrollments.csv", "sourcedId,classSourcedId,userSourcedId\ne1,c1,u1\ne2,c2,u1\ne3,c1,u2\ne4,c3,u1\n");

            var content = converter.GetFilteredOneRosterEnrollmentContent(enrollments, Source("classes.csv", classes));

            Assert.Equal("sourcedId,classSourcedId,userSourcedId" + expected, content);
        }

        [Fact]
        public void GetOneRosterCSVContentPostDeltaApplicationAppliesTheDelta()
        {
            // Row 2 is marked tobedeleted, row 3 changes its name to C2, and row 4 is new.
            var delta = Source("delta.csv", "sourcedId,status,name\n2,tobedeleted,B\n3,active,C2\n4,active,D\n");

            var content = converter.GetOneRosterCSVContentPostDeltaApplication(Source("full.csv", Full), delta, "sourcedId");

            // The output rows are sorted before the comparison, so only the set of rows is
            // checked, not their order.
            Assert.Equal(new[] { "1,active,A", "3,active,C2", "4,active,D", "sourcedId,status,name" }, content.Split(new[] { "\r\n" }, StringSplitOptions.None).OrderBy(row => row));
        }

        /// <summary>
        /// A status of Inactive, with a capital I, also removes row 2. A delta without a status
        /// column keeps row 2 with an empty status and the new name B2, and the rows stay in the
        /// full file's order.
        /// </summary>
        [Theory]
        [InlineData("sourcedId,status,name\n2,Inactive,B\n", "1,active,A|3,active,C")]
        [InlineData("sourcedId,name\n2,B2\n", "1,active,A|2,,B2|3,active,C")]
        public void GetOneRosterCSVContentPostDeltaApplicationRemovesOnlyDeletedOrInactiveRows(string delta, string expected)
        {
            var content = converter.GetOneRosterCSVContentPostDeltaApplication(Source("full.csv", Full), Source("delta.csv", delta), "sourcedId");

            Assert.Equal("sourcedId,status,name\r\n" + expected.Replace("|", "\r\n"), content);
        }

        [Fact]
        public void GetDeduplicatedCSVContentKeepsTheFirstRowPerValue()
        {
            // The id 1 comes twice, so 1,A stays and the later 1,C is dropped.
            var content = converter.GetDeduplicatedCSVContent(Source("users.csv", "id,name\n1,A\n2,B\n1,C\n"), "id");

            Assert.Equal("id,name\r\n1,A\r\n2,B", content);
        }

        [Fact]
        public void GetDeduplicatedIdsContentListsEachIdOnce()
        {
            // Ids are compared without regard to case, so a1 and B2 count as repeats, and the
            // spelling seen first (A1, b2) is the one listed.
            var content = converter.GetDeduplicatedIdsContent(Source("ids.csv", "id\nA1\nb2\na1\nB2\nc3\n"));

            Assert.Equal("A1\r\nb2\r\nc3", content);
        }

        [Fact]
        public void GeneratePOLAMissingUsernamesFillsOnlyEmptyUsernames()
        {
            // Student 7 has an empty username and gets one, while student 8 keeps bray.
            var students = Source("students.csv", "id,name.first_name,name.last_name,student_username\n7,Ann,Lee,\n8,Bob,Ray,bray\n");

            var content = converter.GeneratePOLAMissingUsernames(students, "student_username");

            // The generated name is s- followed by first name, last name and id joined by dots, so
            // Ann, Lee and 7 give s-Ann.Lee.7.
            Assert.Equal("id,name.first_name,name.last_name,student_username\r\n7,Ann,Lee,s-Ann.Lee.7\r\n8,Bob,Ray,bray", content);
        }

        [Fact]
        public void ReplacePOLATeacherStatusEnumWritesTheStatusText()
        {
            // The status column holds 1, 2, the text NoLongerHere and a value with no mapping.
            var staff = Source("staff.csv", "id,school_affiliations.school_affiliation[0].status\n1,1\n2,2\n3,NoLongerHere\n4,unknown\n");

            var content = converter.ReplacePOLATeacherStatusEnum(staff);

            // 1 becomes Current, both 2 and NoLongerHere become No longer here, and unknown is
            // left as it was.
            Assert.Equal("id,school_affiliations.school_affiliation[0].status\r\n1,Current\r\n2,No longer here\r\n3,No longer here\r\n4,unknown", content);
        }

        [Theory]
        [InlineData("dedup missing column")]
        [InlineData("dedup blank column")]
        [InlineData("dedup null source")]
        [InlineData("usernames missing column")]
        [InlineData("status missing column")]
        [InlineData("delta missing column")]
        public void FileFixesRefuseBadInput(string call)
        {
            // The file's columns are id, name and one with an empty name, so it has no sourcedId
            // or status column.
            var file = Source("file.csv", "id,name,\n1,A,\n");
            // Each case name maps to one call, so a theory can run the calls one at a time.
            var calls = new Dictionary<string, Action>
            {
                ["dedup missing column"] = () => converter.GetDeduplicatedCSVContent(file, "sourcedId"),
                ["dedup blank column"] = () => converter.GetDeduplicatedCSVContent(file, string.Empty),
                ["dedup null source"] = () => converter.GetDeduplicatedCSVContent(null, "id"),
                ["usernames missing column"] = () => converter.GeneratePOLAMissingUsernames(Source("students.csv", "id,name.first_name,name.last_name\n7,Ann,Lee\n"), "student_username"),
                ["status missing column"] = () => converter.ReplacePOLATeacherStatusEnum(file),
                ["delta missing column"] = () => converter.GetOneRosterCSVContentPostDeltaApplication(Source("full.csv", Full), file, "sourcedId")
            };

            // ThrowsAny also accepts types derived from ArgumentException, such as
            // ArgumentNullException for the null source.
            Assert.ThrowsAny<ArgumentException>(calls[call]);
        }

        [Fact]
        public void CanvasCleanUpRemovesTestUsersAddsSectionEnrollmentsAndKeepsTheHighest()
        {
            // t1 teaches sec1 with limit_privileges_to_course_section False and is a student in
            // sec2 of the same course k1. x1 has a StudentViewEnrollment.
            var enrollmentSource = Source("enrollments.csv", "course_id,course_section_id,user_id,type,limit_privileges_to_course_section\n" +
                "k1,sec1,t1,TeacherEnrollment,False\nk1,sec2,t1,StudentEnrollment,True\nk1,sec1,s1,StudentEnrollment,True\nk1,sec1,x1,StudentViewEnrollment,True\n");

            // The enrollment fix runs first and reports whether it removed test users. The user
            // fix then keeps only users found in the remaining enrollment rows.
            var enrollments = converter.GetCanvasEnrollmentCsvWithTestUsersRemoved(enrollmentSource, out bool hasTestUsers);
            var users = converter.GetCanvasUserCsvWithTestUsersRemoved(enrollments.Rows, Source("users.csv", "id,name\nt1,T\ns1,S\nx1,X\n"));
            // The expected result adds a teacher row for t1 in sec2, the other section of k1, and
            // adds nothing for sec3, whose course is k2.
            converter.GenerateAdditionalCanvasEnrollments(enrollments, Source("sections.csv", "id,course_id\nsec1,k1\nsec2,k1\nsec3,k2\n"));
            // Conflict removal then leaves a single row for t1 in sec2, the TeacherEnrollment, in
            // place of the StudentEnrollment.
            converter.RemoveConflictingCanvasEnrollments(enrollments);

            Assert.True(hasTestUsers);
            Assert.Equal(new[] { "t1", "s1" }, users.Rows.Select(row => row["id"]));
            Assert.Equal(
                new[] { "sec1 t1 TeacherEnrollment", "sec2 t1 TeacherEnrollment", "sec1 s1 StudentEnrollment" },
                enrollments.Rows.Select(row => row["course_section_id"] + " " + row["user_id"] + " " + row["type"]));
        }

        /// <summary>
        /// Each case is a list of enrollment types for the same user and section, followed by the
        /// one type expected to stay. TaEnrollment beats StudentEnrollment, DesignerEnrollment
        /// beats both ObserverEnrollment and TeacherEnrollment, and ObserverEnrollment beats
        /// StudentEnrollment.
        /// </summary>
        [Theory]
        [InlineData("StudentEnrollment,TaEnrollment", "TaEnrollment")]
        [InlineData("ObserverEnrollment,DesignerEnrollment,TeacherEnrollment", "DesignerEnrollment")]
        [InlineData("ObserverEnrollment,StudentEnrollment", "ObserverEnrollment")]
        public void RemoveConflictingCanvasEnrollmentsPrefersInstructorTypes(string types, string kept)
        {
            // All rows share course, section and user, so they conflict, and Single in the
            // assertion requires exactly one to remain.
            var enrollments = new CsvFileModel
            {
                Rows = types.Split(',').Select(type => new Dictionary<string, string> { ["course_id"] = "k1", ["course_section_id"] = "sec1", ["user_id"] = "u1", ["type"] = type }).ToList()
            };

            converter.RemoveConflictingCanvasEnrollments(enrollments);

            Assert.Equal(kept, enrollments.Rows.Single()["type"]);
        }

        [Fact]
        public void EnumReferenceMappingsNormalizeTheReferenceValues()
        {
            // grade and title carry a reference value constraint and org does not.
            var course = new EntityDefinition
            {
                Name = "Course",
                EntityProperties = new List<PropertyDefinition>
                {
                    new PropertyDefinition { Name = "grade", ReferenceValueConstraint = true },
                    new PropertyDefinition { Name = "title", ReferenceValueConstraint = true },
                    new PropertyDefinition { Name = "org" }
                }
            };

            var validation = EnumReferenceHelper.GetEnumValidationMappingForEntity(course);
            var normalization = EnumReferenceHelper.GetEnumNormalizationMappingForEntity(course);
            var content = converter.GetContentWithNormalizedRefValues(Source("courses.csv", "sourcedId,grade,title\nc1,1,x\nc2,kg,y\nc3,99,z\n"), normalization);

            // Only grade has an enum for Course, so title gets no validation mapping even though
            // it is constrained.
            Assert.Equal(new[] { "grade" }, validation.Keys);
            // The accepted grades include the padded 01, the bare 1, the mixed-case Kg and alumni,
            // but not 99.
            Assert.All(new[] { "01", "1", "Kg", "alumni" }, value => Assert.Contains(value, validation["grade"]));
            Assert.DoesNotContain("99", validation["grade"]);
            // 1 becomes 01 and kg becomes KG, while 99, which has no mapping, and the title column
            // are written unchanged.
            Assert.Equal("sourcedId,grade,title\r\nc1,01,x\r\nc2,KG,y\r\nc3,99,z", content);
        }

        /// <summary>
        /// The enum depends on both the entity and the property, so grade on Roles normalizes 9 to
        /// 09 while grade on Enrollment gets no mapping. Case is changed in both directions, such
        /// as SCHOOL to school and parent to Parent.
        /// </summary>
        [Theory]
        [InlineData("Org", "type", "SCHOOL", "school")]
        [InlineData("SourceUser", "role", "ITADMIN", "itAdmin")]
        [InlineData("Roles", "grade", "9", "09")]
        [InlineData("Enrollment", "role", "Aide", "aide")]
        [InlineData("GuardianRelationship", "relationshipRole", "parent", "Parent")]
        [InlineData("Enrollment", "grade", "9", null)]
        public void EnumReferenceHelperPicksTheEnumOfTheEntityProperty(string entity, string property, string value, string normalized)
        {
            var definition = new EntityDefinition { Name = entity, EntityProperties = new List<PropertyDefinition> { new PropertyDefinition { Name = property, ReferenceValueConstraint = true } } };

            var normalization = EnumReferenceHelper.GetEnumNormalizationMappingForEntity(definition);

            // The indexer map[value] throws when the value is missing, so a case that expects a
            // mapping also requires the value to be one of its keys.
            Assert.Equal(normalized, normalization.TryGetValue(property, out var map) ? map[value] : null);
        }
    }
}
