/*
 * Runs CSVToContentConverter.Convert with schemas built in code and files written by the base
 * class, then checks the text of each returned target file, keyed by file name. The schema id
 * picks the conversion path. The tests cover role rows joined to orgs and terms, two mappings
 * merged into one User file, enrollments reduced to one per pair, sections grouped into courses,
 * and two mappings appended into one file. The expected output differs by path: some use CRLF with
 * bare values, others LF with quoted values.
 */
using System.Collections.Generic;
using System.Linq;
using DataProcessor.Utility;
using Shared.Resource;
using Shared.Resource.DataProcessor;
using Xunit;

namespace Tests.DataProcessor.Conversion
{
    /// <summary>CSVToContentConverter.Convert driven by the conversion schema's id.</summary>
    public class ConvertTests : ConversionTestBase
    {
        /// <summary>
        /// u1 is a teacher in two orgs, whose ids are quoted because they contain a comma. u2 is a
        /// student and u3 is an aide, all in term t1.
        /// </summary>
        private const string Users = "sourcedId,role,orgSourcedIds,termSourcedId,username\nu1,teacher,\"o1,o2\",t1,ann\nu2,student,o1,t1,bob\nu3,aide,o2,t1,cy\n";
        private const string Orgs = "sourcedId,name\no1,North\no2,South\n";
        /// <summary>
        /// Columns appear in the order of the UserToRole target properties.
        /// </summary>
        private const string RolesHeader = "userSourcedId,orgSourcedId,schoolName,termSourcedId,termTitle,mail";

        private readonly CSVToContentConverter converter = new CSVToContentConverter();

        /// <summary>Users become role rows joined to their orgs and term; orgs and terms are reference mappings.</summary>
        private static DataConversionResource RolesSchema(string id, string filter, bool firstOrgOnly = false)
        {
            return Schema(id, "SourceUser=users.csv;SourceOrg=orgs.csv;SourceTerm=terms.csv;Roles=roles.csv", @"[
  { 'MappingName': 'Orgs', 'SourceEntityType': 'oneroster.SourceOrg', 'Mappings': [ { 'Source': 'sourcedId', 'TargetProperty': 'orgSourcedId', 'IsJoiningProperty': true, 'Reference': {} } ] },
  { 'MappingName': 'Terms', 'SourceEntityType': 'oneroster.SourceTerm', 'Mappings': [ { 'Source': 'sourcedId', 'TargetProperty': 'termSourcedId', 'IsJoiningProperty': true, 'Reference': {} } ] },
  { 'MappingName': 'UserToRole', 'SourceEntityType': 'oneroster.SourceUser', 'TargetEntityType': 'roster.Roles', 'Filter': " + filter + @", 'Mappings': [
    { 'Source': 'sourcedId', 'TargetProperty': 'userSourcedId', 'Reference': {} },
    { 'Source': 'orgSourcedIds', 'TargetProperty': 'orgSourcedId', 'IsJoiningProperty': true, 'DisableMultipleTargetRowGeneration': " + (firstOrgOnly ? "true" : "false") + @", 'Reference': { 'MappingName': 'Orgs' } },
    { 'Source': 'name', 'TargetProperty': 'schoolName', 'Reference': { 'IsReference': true, 'MappingName': 'Orgs' } },
    { 'Source': 'termSourcedId', 'TargetProperty': 'termSourcedId', 'IsJoiningProperty': true, 'Reference': { 'MappingName': 'Terms' } },
    { 'Source': 'title', 'TargetProperty': 'termTitle', 'Reference': { 'IsReference': true, 'MappingName': 'Terms' } },
    { 'Source': 'Append([username], ""@school.org"")', 'TargetProperty': 'mail', 'IsExpression': true, 'Reference': {} } ] } ]");
        }

        private Dictionary<string, string> ConvertRoles(DataConversionResource schema, string users = Users, string terms = "sourcedId,title\nt1,Fall\n")
        {
            // By default terms.csv holds the single term t1 Fall, so every joined row gets the
            // title Fall.
            var sources = new List<ISource> { Source("users.csv", users), Source("orgs.csv", Orgs), Source("terms.csv", terms) };
            return converter.Convert("tenant", "profile", sources, schema);
        }

        [Fact]
        public void ConvertFiltersJoinsAndEvaluatesOnTheGenericPath()
        {
            var result = ConvertRoles(RolesSchema("us-schooldatasyncv2rev1-roles-v1", "{ 'Name': 'role', 'Operation': 'Is', 'Value': 'teacher' }"));

            Assert.Equal(new[] { "roles.csv" }, result.Keys);
            // Only u1 passes the teacher filter. Its two org ids give two rows, joined by CRLF
            // with no line ending after the last row.
            Assert.Equal(RolesHeader + "\r\nu1,o1,North,t1,Fall,ann@school.org\r\nu1,o2,South,t1,Fall,ann@school.org", result["roles.csv"]);
        }

        /// <summary>
        /// Is matches "Teacher" against teacher regardless of case. Not keeps the other two roles.
        /// Contains accepts any role in the comma list, so u1 gives its two org rows and u3 one.
        /// </summary>
        [Theory]
        [InlineData("Is", "Teacher", "u1 u1")]
        [InlineData("Not", "teacher", "u2 u3")]
        [InlineData("Contains", "teacher,aide", "u1 u1 u3")]
        public void ConvertKeepsTheRowsTheFilterMatches(string operation, string value, string users)
        {
            var result = ConvertRoles(RolesSchema("us-schooldatasyncv2-users-v3", "{ 'Name': 'role', 'Operation': '" + operation + "', 'Value': '" + value + "' }"));

            // Splitting on \n leaves a trailing \r on each row except the last. The split on
            // commas reads only the first field, so the \r has no effect.
            Assert.Equal(users, string.Join(" ", result["roles.csv"].Split('\n').Skip(1).Select(row => row.Split(',')[0])));
        }

        /// <summary>
        /// Cases: firstOrgOnly keeps only o1. The roles-v1 id drops an unknown org such as o9 but
        /// keeps the o1 row even with an empty term title, and with only o9 it yields no row at
        /// all. The classes-v1 id keeps unknown orgs, with an empty school name.
        /// </summary>
        [Theory]
        [InlineData("us-schooldatasyncv2rev1-roles-v1", "o1,o2", true, "sourcedId,title\nt1,Fall\n", "u1,o1,North,t1,Fall,ann@school.org")]
        [InlineData("us-schooldatasyncv2rev1-roles-v1", "o1,o9", false, "sourcedId,title\n", "u1,o1,North,t1,,ann@school.org")]
        [InlineData("us-schooldatasyncv2rev1-roles-v1", "o1,o9", false, "sourcedId,title\nt1,Fall\n", "u1,o1,North,t1,Fall,ann@school.org")]
        [InlineData("us-schooldatasyncv2rev1-roles-v1", "o9", false, "sourcedId,title\n", null)]
        [InlineData("us-schooldatasyncv2rev1-classes-v1", "o9", false, "sourcedId,title\n", "u1,o9,,t1,,ann@school.org")]
        [InlineData("us-schooldatasyncv2rev1-classes-v1", "o8,o9", false, "sourcedId,title\n", "u1,o8,,t1,,ann@school.org\r\nu1,o9,,t1,,ann@school.org")]
        public void ConvertJoinsEachJoiningValueWithTheReferenceRows(string id, string orgIds, bool firstOrgOnly, string terms, string expected)
        {
            var schema = RolesSchema(id, "null", firstOrgOnly);

            var result = ConvertRoles(schema, "sourcedId,role,orgSourcedIds,termSourcedId,username\nu1,teacher,\"" + orgIds + "\",t1,ann\n", terms);

            // When no row survives, the file is expected to hold only the header, with no trailing
            // line ending.
            Assert.Equal(RolesHeader + (expected == null ? string.Empty : "\r\n" + expected), result["roles.csv"]);
        }

        /// <summary>
        /// Users has priority 1 and Demographics priority 2. Both target User and are joined on SIS
        /// ID, so First Name comes before DOB. idRequired sets IsRequired on SIS ID in the User
        /// definition.
        /// </summary>
        private static DataConversionResource OneRosterSchema(bool idRequired)
        {
            return Schema("us-csv-onerostertosds-v3", "SourceUser=users.csv;SourceDemographics=demographics.csv;User=User.csv", @"[
  { 'MappingName': 'Demographics', 'Priority': 2, 'SourceEntityType': 'SourceDemographics', 'TargetEntityType': 'User', 'Mappings': [
    { 'Source': 'sourcedId', 'TargetProperty': 'SIS ID', 'IsJoiningProperty': true, 'Reference': {} },
    { 'Source': 'birthDate', 'TargetProperty': 'DOB', 'Reference': {} } ] },
  { 'MappingName': 'Users', 'Priority': 1, 'SourceEntityType': 'SourceUser', 'TargetEntityType': 'User', 'Filter': { 'Name': 'role', 'Operation': 'Is', 'Value': 'student' }, 'Mappings': [
    { 'Source': 'sourcedId', 'TargetProperty': 'SIS ID', 'IsJoiningProperty': true, 'Reference': {} },
    { 'Source': 'givenName', 'TargetProperty': 'First Name', 'Reference': {} } ] } ]",
                "[ { 'Name': 'User', 'EntityProperties': [ { 'Name': 'SIS ID', 'IsRequired': " + (idRequired ? "true" : "false") + " } ] } ]");
        }

        [Fact]
        public void ConvertMergesOneRosterMappingsIntoOneTargetFile()
        {
            var sources = new List<ISource>
            {
                Source("users.csv", "sourcedId,role,givenName\nu1,student,Ann\nu2,teacher,Tom\nu3,student,Cy\n"),
                Source("demographics.csv", "sourcedId,birthDate\nu3,2011-02-03\nu2,1980-01-01\nu1,2010-01-02\n")
            };

            var result = converter.Convert("tenant", "profile", sources, OneRosterSchema(true));

            Assert.Equal(new[] { "User.csv" }, result.Keys);
            // The teacher u2 is filtered out, and its demographics row is dropped with it. The
            // rows follow the order of users.csv, not of demographics.csv.
            Assert.Equal("SIS ID,First Name,DOB\r\nu1,Ann,2010-01-02\r\nu3,Cy,2011-02-03", result["User.csv"]);
        }

        /// <summary>
        /// Cases: a required id where u3 has no demographics throws KeyNotFoundException. An
        /// optional id keeps the user with an empty id and an empty DOB. Two demographics rows for
        /// u1 keep the first birth date.
        /// </summary>
        [Theory]
        [InlineData(true, "u1,student,Ann\nu3,student,Cy", "u1,2010-01-02", null)]
        [InlineData(false, "u1,student,Ann\n,student,Bo", "u1,2010-01-02", "u1,Ann,2010-01-02\r\n,Bo,")]
        [InlineData(true, "u1,student,Ann", "u1,2010-01-02\nu1,1999-09-09", "u1,Ann,2010-01-02")]
        public void ConvertMergesOnTheJoiningPropertyAndRefusesAMissingRequiredMatch(bool idRequired, string users, string demographics, string expected)
        {
            var sources = new List<ISource> { Source("users.csv", "sourcedId,role,givenName\n" + users + "\n"), Source("demographics.csv", "sourcedId,birthDate\n" + demographics + "\n") };

            if (expected == null)
            {
                Assert.Throws<KeyNotFoundException>(() => converter.Convert("tenant", "profile", sources, OneRosterSchema(idRequired)));
                return;
            }

            Assert.Equal("SIS ID,First Name,DOB\r\n" + expected, converter.Convert("tenant", "profile", sources, OneRosterSchema(idRequired))["User.csv"]);
        }

        [Fact]
        public void ConvertKeepsOnePowerSchoolEnrollmentPerSectionAndStudentAndIgnoresFilters()
        {
            // The enrollment mapping joins on both section and student. The student mapping has a
            // filter on u1, yet u2 is expected in the output, so filters are ignored on this path.
            // Grade has no source column and is expected to be absent from Student.csv.
            var schema = Schema("us-csv-powerschooltosds-v3", "SourceEnrollment=enrollments.csv;SourceStudent=students.csv;StudentEnrollment=StudentEnrollment.csv;Student=Student.csv", @"[
  { 'MappingName': 'PSEnrollmentToStudentEnrollment', 'SourceEntityType': 'SourceEnrollment', 'TargetEntityType': 'StudentEnrollment', 'Mappings': [
    { 'Source': 'section_id', 'TargetProperty': 'Section SIS ID', 'IsJoiningProperty': true, 'Reference': {} },
    { 'Source': 'student_id', 'TargetProperty': 'SIS ID', 'IsJoiningProperty': true, 'Reference': {} } ] },
  { 'MappingName': 'PSStudentToStudent', 'Priority': 1, 'SourceEntityType': 'SourceStudent', 'TargetEntityType': 'Student', 'Filter': { 'Name': 'id', 'Operation': 'Is', 'Value': 'u1' }, 'Mappings': [
    { 'Source': 'id', 'TargetProperty': 'SIS ID', 'Reference': {} },
    { 'Source': 'name.first_name', 'TargetProperty': 'First Name', 'Reference': {} },
    { 'Source': 'grade', 'TargetProperty': 'Grade', 'Reference': {} } ] } ]");
            var sources = new List<ISource>
            {
                Source("enrollments.csv", "section_id,student_id,entry_date\ns1,u1,2020-01-01\ns1,u1,2020-02-01\ns2,u1,2020-01-01\n"),
                Source("students.csv", "id,name.first_name\nu1,Ann\nu2,Bob\n")
            };

            var result = converter.Convert("tenant", "profile", sources, schema);

            Assert.Equal("Section SIS ID,SIS ID\r\ns1,u1\r\ns2,u1", result["StudentEnrollment.csv"]);
            Assert.Equal("SIS ID,First Name\r\nu1,Ann\r\nu2,Bob", result["Student.csv"]);
        }

        [Theory]
        [InlineData("s1,c1,Math,North\ns2,c1,Math,North\ns3,c2,Art,South", "\"c1\",\"Math\",\"sch1\"\n\"c2\",\"Art\",\"sch2\"")]
        [InlineData("1,10,Math,North\n2,1,Art,South", "\"10\",\"Math\",\"sch1\"\n\"1\",\"Art\",\"sch2\"")]
        [InlineData("s1,c1,\"Art \"\"A\"\"\",North", "\"c1\",\"Art \"\"A\"\"\",\"sch1\"")]
        public void ConvertGroupsSectionsIntoCoursesWithTheReferencedSchool(string sections, string expected)
        {
            // Course SIS ID is unique, so sections sharing c1 collapse into one course. School
            // Name is looked up through the schools mapping, so North becomes sch1. Output is
            // LF-separated with every value quoted and no trailing line ending.
            var schema = Schema("us-csv-sectiontocourse-v3", "SourceSection=sections.csv;SourceSchool=schools.csv;Course=courses.csv", @"[
  { 'MappingName': 'Schools', 'SourceEntityType': 'SourceSchool', 'Mappings': [ { 'Source': 'SIS ID', 'TargetProperty': 'SIS ID', 'Reference': {} } ] },
  { 'MappingName': 'SectionToCourse', 'Priority': 1, 'SourceEntityType': 'SourceSection', 'TargetEntityType': 'Course', 'Mappings': [
    { 'Source': 'Course SIS ID', 'TargetProperty': 'Course SIS ID', 'Reference': {} },
    { 'Source': 'Course Name', 'TargetProperty': 'Course Name', 'Reference': {} },
    { 'Source': 'School Name', 'TargetProperty': 'SIS ID', 'Reference': { 'IsReference': true, 'MappingName': 'Schools' } } ] } ]",
                "[ { 'Name': 'Course', 'EntityProperties': [ { 'Name': 'Course SIS ID', 'IsUnique': true } ] } ]");
            var sources = new List<ISource>
            {
                Source("sections.csv", "Section SIS ID,Course SIS ID,Course Name,School Name\n" + sections + "\n"),
                Source("schools.csv", "SIS ID,Name\nsch1,North\nsch2,South\n")
            };

            // Case 2 checks that ids 10 and 1 remain separate courses in order of first
            // appearance. Case 3 checks that embedded quotes are written doubled.
            var result = converter.Convert("tenant", "profile", sources, schema);

            Assert.Equal("Course SIS ID,Course Name,SIS ID\n" + expected, result["courses.csv"]);
        }

        [Fact]
        public void ConvertAppendsEachTeacherRosterMappingToTheSameFileUnderOneHeader()
        {
            // Both mappings target TeacherRoster. The expected file has one header, then the
            // priority-1 rows followed by the priority-2 rows.
            var schema = Schema("us-csvclever-teacherroster-v3", "SourceTeacher=teachers.csv;SourceCoTeacher=coteachers.csv;TeacherRoster=roster.csv", @"[
  { 'MappingName': 'Teachers', 'Priority': 1, 'SourceEntityType': 'SourceTeacher', 'TargetEntityType': 'TeacherRoster', 'Mappings': [
    { 'Source': 'Section id', 'TargetProperty': 'Section id', 'Reference': {} }, { 'Source': 'Teacher id', 'TargetProperty': 'Teacher id', 'Reference': {} } ] },
  { 'MappingName': 'CoTeachers', 'Priority': 2, 'SourceEntityType': 'SourceCoTeacher', 'TargetEntityType': 'TeacherRoster', 'Mappings': [
    { 'Source': 'Section id', 'TargetProperty': 'Section id', 'Reference': {} }, { 'Source': 'Teacher id', 'TargetProperty': 'Teacher id', 'Reference': {} } ] } ]");
            var sources = new List<ISource> { Source("teachers.csv", "Section id,Teacher id\ns1,t1\n"), Source("coteachers.csv", "Section id,Teacher id\ns1,t2\n") };

            var result = converter.Convert("tenant", "profile", sources, schema);

            Assert.Equal("Section id,Teacher id\n\"s1\",\"t1\"\n\"s1\",\"t2\"", result["roster.csv"]);
        }
    }
}
