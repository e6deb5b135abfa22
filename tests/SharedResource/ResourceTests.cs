/*
 * Exercises the shared resource models as plain objects. The tests cover how the models serialize
 * to JSON for API links and audit records, the metric dimensions they report, their value
 * equality, status predicates and validation, and how the REST response models read JSON. Each
 * test builds small instances inline and asserts on the result, so no service or storage is
 * involved.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Shared.Resource;
using Shared.Resource.EduConnect;
using Shared.Resource.LogicApps;
using Shared.Resource.Metrics;
using Shared.Resource.OrganizationService;
using Shared.Resource.SISInventory.Models.Extraction;
using Shared.Resource.SISService;
using Shared.Resource.SisRestClient;
using Shared.Resource.SyncProfileService;
using Xunit;

namespace Tests.SharedResource
{
    public class ResourceTests
    {
        [Fact]
        public void ResourceSerializesItsLinksEmbeddedResourcesAndRel()
        {
            var listing = new StudentListingResource { SchoolId = "s1" };
            listing.Mylinks.Self = new Link("self", "/schools/s1/students");
            listing.Embedded.Students = new Collection<StudentResource> { new StudentResource { StudentId = "st1" } };
            // A Link built with one argument sets only Href. With two arguments, the first is the
            // Title and the second the Href, as the assertion on Next's title shows.
            var paging = new PagingLinks { Self = new Link("/page/2"), Prev = new Link("prev", "/page/1"), Next = new Link("next", "/page/3") };

            // A resource serializes its links under "_links" and its embedded resources under
            // "_embedded", and writes its Rel value, which here is StudentList.
            var json = JObject.Parse(JsonConvert.SerializeObject(listing));
            var links = JObject.Parse(JsonConvert.SerializeObject(paging));

            Assert.Equal("StudentList", (string)json["Rel"]);
            Assert.Equal("/schools/s1/students", (string)json["_links"]["Self"]["Href"]);
            Assert.Equal("st1", (string)json["_embedded"]["Students"][0]["StudentId"]);
            Assert.Equal(new[] { "/page/2", "/page/1", "/page/3" }, new[] { "Self", "Prev", "Next" }.Select(k => (string)links[k]["Href"]));
            Assert.Equal("next", (string)links["Next"]["Title"]);
        }

        [Fact]
        public void AuditFieldsAndMetricDimensions()
        {
            var profile = new SyncProfileResource { InstanceId = "p1", SISId = "sis-1", Version = new Version(2, 1), EnableGuardianSync = true };
            profile.Embedded.SyncConnectionSettings = new SyncConnectionSettingsResource { SyncOption = SyncOption.Hybrid };
            var secret = AuthenticationSecretResource.FromPassword("api key", "hunter2");
            var messages = new List<ValidationMessage>
            {
                new ValidationMessage { FileName = "a.csv", Type = MessageType.Error, DetailMessageType = DetailMessageType.MissingData },
                new ValidationMessage { FileName = "a.csv", Type = MessageType.Warning, DetailMessageType = DetailMessageType.MissingData },
                new ValidationMessage { FileName = "b.csv", Type = MessageType.Error, DetailMessageType = DetailMessageType.MissingData },
            };
            var validated = new CSVFileValidated { ProfileId = "p1", FileName = "a.csv", FileSize = 10, DataRowCount = 2, ValidationMessages = messages };

            // The audit JSON renames some fields, for example SISId becomes SchemaId. It writes
            // values as strings, so the version is "2.1", the enum is "Hybrid" and the boolean is
            // "True".
            var audit = JObject.Parse(profile.SerializeFieldsforAudit());
            var secretAudit = JObject.Parse(secret.SerializeFieldsforAudit());
            var dimensions = validated.GetMetricDimensions();

            Assert.Equal("SyncProfile", (string)audit["AuditableName"]);
            Assert.Equal("p1", (string)audit["ProfileId"]);
            Assert.Equal("sis-1", (string)audit["SchemaId"]);
            Assert.Equal("Hybrid", (string)audit["SyncOption"]);
            Assert.Equal("2.1", (string)audit["Version"]);
            Assert.Equal("True", (string)audit["EnableGuardianSync"]);
            Assert.Equal("api key", (string)secretAudit["SecretDisplayName"]);
            // The audit form of a secret keeps the display name but leaves out the secret value.
            Assert.Null(secretAudit["SecretValue"]);
            // Only messages for a.csv are counted, which is the file this result describes, so the
            // b.csv error is left out. That gives 1 error and 1 warning. MissingDataCount is 2
            // because it counts both a.csv messages whatever their Type, and FileSize is reported
            // as the string "10".
            Assert.Equal(("1", "1", "2", "10"), (dimensions["ErrorCount"], dimensions["WarningCount"], dimensions["MissingDataCount"], dimensions["FileSize"]));
            Assert.Equal("GB", new TenantInfoMetric { CountryCode = "GB" }.GetMetricDimensions()["CountryCode"]);
            Assert.Equal(1, validated.GetMetricValue());
        }

        [Fact]
        public void EqualityMatchingAndText()
        {
            var field = new SyncFieldResource { FieldId = "Student-FirstName", DisplayName = "Given name" };
            var manifest = new ClientManifestResource { BaseUrl = "https://cdn", BuildVersion = "1.2" };

            // A field matches either its DisplayName, ignoring case, or the part of its FieldId
            // after the dash, with "FirstName" accepted as "First Name".
            Assert.True(field.MatchesPropertyInSchema("given NAME"));
            Assert.True(field.MatchesPropertyInSchema("First Name"));
            Assert.False(field.MatchesPropertyInSchema("Last Name"));
            // A FieldId without a dash cannot be split, and the match throws instead of returning
            // false.
            Assert.Throws<InvalidOperationException>(() => new SyncFieldResource { FieldId = "NoDash" }.MatchesPropertyInSchema("x"));
            // The manifest's ToString produces JSON with camel-case keys, which is why the key is
            // "buildVersion".
            Assert.Equal("1.2", (string)JObject.Parse(manifest.ToString())["buildVersion"]);
            Assert.Equal("sis-9", new SisService { SisId = "sis-9" }.ToString());
        }

        [Fact]
        public void CandidatesAndParameterDescriptionsCompareByValue()
        {
            var a = new SyncJoiningPropertyCandidates { ColumnName = "SIS ID", SampleValue = "42" };
            var same = new SyncJoiningPropertyCandidates { ColumnName = "SIS ID", SampleValue = "42" };
            var other = new SyncJoiningPropertyCandidates { ColumnName = "SIS ID", SampleValue = "43" };
            var term = new ExtractionParameterDescriptionResource { Key = "SelectedTermIds", DisplayName = "Terms" };
            var sameKey = new ExtractionParameterDescriptionResource { Key = "SelectedTermIds", DisplayName = "Other" };

            Assert.Equal(a, same);
            Assert.Equal(a.GetHashCode(), same.GetHashCode());
            Assert.NotEqual(a, other);
            Assert.False(a.Equals("SIS ID"));
            // A candidate whose ColumnName and SampleValue are both null hashes to 0.
            Assert.Equal(0, new SyncJoiningPropertyCandidates().GetHashCode());
            // Three equal candidates collapse to one set entry, so Equals and GetHashCode agree.
            Assert.Single(new HashSet<SyncJoiningPropertyCandidates> { a, same, new SyncJoiningPropertyCandidates { ColumnName = "SIS ID", SampleValue = "42" } });
            // Parameter descriptions compare by Key alone, so a different DisplayName does not
            // matter.
            Assert.Equal(term, sameKey);
            Assert.Equal(term.GetHashCode(), sameKey.GetHashCode());
            Assert.NotEqual(term, new ExtractionParameterDescriptionResource { Key = "SelectedSchoolIds" });
        }

        [Fact]
        public void StatusRules()
        {
            // The four statuses cover the predicate cases. A Waiting run is in progress,
            // extracting and counted as enabled. A succeeded run with ExtractionStartTime set
            // still counts as extracting. A Cancelled run counts as failed. An Enabled workflow
            // whose run succeeded is idle.
            var waiting = new ProfileLogicAppStatus { RunStatus = WorkflowRunStatus.Waiting };
            var extracting = new ProfileLogicAppStatus { RunStatus = WorkflowRunStatus.Succeeded, ExtractionStartTime = "2024-01-01" };
            var cancelled = new ProfileLogicAppStatus { WorkflowState = WorkflowState.Disabled, RunStatus = WorkflowRunStatus.Cancelled };
            var idle = new ProfileLogicAppStatus { WorkflowState = WorkflowState.Enabled, RunStatus = WorkflowRunStatus.Succeeded };
            // The group is built positionally with the boolean arguments false then true, and it
            // reports SyncEnabled.
            var required = new SyncObjectGroupResource("Student", "Students", false, true, null, SyncObjectGroupUIBehavior.None, null, false, null, null, null, null, null, null, null);
            var message = new ValidationMessage
            {
                Type = MessageType.Error,
                RowData = new List<ErrorDataRow> { new ErrorDataRow(), new ErrorDataRow { RowData = new Dictionary<string, string> { { "a", "1" }, { "b", "2" } } } },
            };
            // With one empty row and one row holding two cells, the error message counts 3 errors
            // and leaves the warning count at 0.
            message.SetMessageCount();

            Assert.True(waiting.IsRunInProgress() && waiting.IsExtractionInProgress() && waiting.IsLogicAppEnabled() && !waiting.IsRunFailed());
            Assert.True(extracting.IsExtractionInProgress() && !extracting.IsRunInProgress() && !extracting.IsLogicAppEnabled());
            Assert.True(cancelled.IsRunFailed() && !cancelled.IsLogicAppEnabled() && !cancelled.IsExtractionInProgress());
            Assert.True(idle.IsLogicAppEnabled() && !idle.IsRunInProgress() && !idle.IsRunFailed());
            Assert.True(required.SyncEnabled);
            Assert.Equal((3, 0), (message.ErrorCount, message.WarningCount));
            // Preview inclusion depends on the data source. Clever is included and ASM is not. CSV
            // is included only once a TempInstanceId is set.
            Assert.True(new SyncProfileResource { DataSource = DataSourceType.Clever }.IsIncludedInPreview);
            Assert.False(new SyncProfileResource { DataSource = DataSourceType.CSV }.IsIncludedInPreview);
            Assert.True(new SyncProfileResource { DataSource = DataSourceType.CSV, TempInstanceId = "temp-1" }.IsIncludedInPreview);
            Assert.False(new SyncProfileResource { DataSource = DataSourceType.ASM }.IsIncludedInPreview);
        }

        [Fact]
        public void ObjectGroupCloneCopiesItsMappings()
        {
            var group = new SyncObjectGroupResource { Id = "Student", UserEntityToSchoolMappings = new Collection<string> { "School SIS ID" }, UserEntityToSectionMappings = new Collection<string> { "Section SIS ID" } };

            // The copy constructor carries over the Id and both mapping collections.
            var clone = new SyncObjectGroupResource(group);

            Assert.Equal(("Student", "School SIS ID", "Section SIS ID"), (clone.Id, clone.UserEntityToSchoolMappings.Single(), clone.UserEntityToSectionMappings?.Single()));
        }

        [Fact]
        public void JsonDataDefinitionWithoutChildrenIsValidated()
        {
            var leaf = new JsonDataDefinition { Name = "users", JsonPath = "$.users", ValueType = typeof(string) };

            Assert.True(leaf.IsValid(out var leafErrors));
            Assert.Empty(leafErrors);
            // A definition with no JsonPath and no ValueType fails and reports both problems,
            // JsonPath first, with the property name in each message.
            Assert.False(new JsonDataDefinition { Name = "users" }.IsValid(out var errors));
            Assert.Equal(new[] { "JsonPath of property users is empty", "ValueType of property users is null" }, errors);
        }

        [Theory]
        [InlineData(0, "2024-02-25")]
        [InlineData(1, "2024-25-02")]
        [InlineData(2, "02-25-2024")]
        [InlineData(3, "25-02-2024")]
        public void DateStringFormatsReadTheDayMonthAndYear(int index, string text)
        {
            // Each format is a composite string whose {0} is the separator. Day 25 cannot be a
            // month, so the cases tell apart the orders year-month-day, year-day-month,
            // month-day-year and day-month-year.
            var format = string.Format(Constants.DateStringFormats[index], "-");

            Assert.Equal(new DateTime(2024, 2, 25), DateTime.ParseExact(text, format, CultureInfo.InvariantCulture));
        }

        [Fact]
        public void DataSourceTypeDisplayNamesComeFromTheResources()
        {
            // DisplayAttribute.GetName returns the text from its resource type when one is set, so
            // the names checked here come from the resources.
            string Name(DataSourceType type) => typeof(DataSourceType).GetField(type.ToString()).GetCustomAttribute<DisplayAttribute>().GetName();

            Assert.Equal("Simple CSV", Name(DataSourceType.CSV));
            Assert.Equal("Clever (CSV)", Name(DataSourceType.CSVClever));
            Assert.Equal("v2 - Student.csv - Rev1", Name(DataSourceType.SchoolDataSyncV2Rev1));
            // Every DataSourceType value must have a non-empty display name.
            Assert.All(Enum.GetValues(typeof(DataSourceType)).Cast<DataSourceType>(), type => Assert.False(string.IsNullOrEmpty(Name(type))));
        }

        [Fact]
        public void RestResponseModelsReadTheirJson()
        {
            // Json.NET accepts the single-quoted JSON. The "teachers" array is read into Users.
            var users = JsonConvert.DeserializeObject<OneRosterV11Users>(
                "{'teachers':[{'sourcedId':'t1','role':'teacher','status':'active','grades':['09','',' '],'orgs':[{'sourcedId':'o1'}],'dateLastModified':'2024-02-03T04:05:06Z'}]}");
            var schools = JsonConvert.DeserializeObject<CleverSchoolListResource>(
                "{'data':[{'data':{'id':'c1','name':'North'},'uri':'/v2.0/schools/c1'}],'links':[{'rel':'next','uri':'/v2.0/schools?page=2'}],'paging':{'current':1,'count':1,'total':3}}");
            var user = JsonConvert.DeserializeObject<CleverUserResource>("{'data':{'id':'u1','district':'d1','type':'teacher'}}");
            var canvas = JsonConvert.DeserializeObject<CanvasUser>("{'id':'7','login_id':'jo','email':'jo@example.org'}");

            var teacher = users.Users.Single();
            Assert.Equal(("t1", RoleType.teacher, StatusType.active), (teacher.SourcedId, teacher.Role, teacher.Status));
            // Empty and whitespace-only grades are dropped, and only "09" is kept.
            Assert.Equal(new[] { "09" }, teacher.Grades);
            Assert.Equal("o1", teacher.Orgs.Single().SourcedId);
            // The Clever list maps "rel" to Relation and the paging total to TotalPages. The user
            // maps "district" to DistrictId, and the Canvas user maps "login_id" to LoginId.
            Assert.Equal(("c1", "North", "next", 3), (schools.Data[0].Data.Id, schools.Data[0].Data.Name, schools.Links.Single().Relation, schools.Paging.TotalPages));
            Assert.Equal(("u1", "d1", "teacher"), (user.Data.Id, user.Data.DistrictId, user.Data.Type));
            Assert.Equal(("7", "jo"), (canvas.Id, canvas.LoginId));
        }
    }
}
