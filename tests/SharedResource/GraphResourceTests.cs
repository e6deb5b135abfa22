/*
 * Checks conversions between directory, Microsoft Graph and interop objects and the entity and
 * resource types, and checks how Graph request options are built. Education fields with no typed
 * Graph property travel in the AdditionalData dictionary under the EduExtensions keys, which the
 * school and section tests read directly. GraphRequestOptions.Parse turns a list of QueryOption
 * values into OData filter, order-by, search and top strings. It builds the select list from a
 * type's properties, using the JSON name where one is given.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Resource.GraphResources;
using Shared.Resource.GraphResources.Utilities;
using Xunit;
using AAD = Microsoft.Azure.ActiveDirectory.GraphClient.Education;
using QueryOption = Shared.Resource.GraphResources.Utilities.QueryOption;

namespace Tests.SharedResource
{
    public class GraphResourceTests
    {
        /// <summary>
        /// One property has a JsonProperty attribute with no name, and the other is renamed to
        /// userPrincipalName.
        /// </summary>
        public class UnnamedJsonProperty
        {
            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public string Mail { get; set; }

            [JsonProperty("userPrincipalName")]
            public string PrincipalName { get; set; }
        }

        [Fact]
        public void SchoolConvertsFromTheDirectoryAndToAndFromGraph()
        {
            var unit = new AAD.EducationAdministrativeUnit { ObjectId = "au-1", DisplayName = "North High", SyncSourceId = "s1", Address = "1 Main St", GradeLow = "09", PrincipalName = "Ann Head", EducationObjectType = "School" };

            // The school goes from the directory unit to a Graph administrative unit and back, so
            // the final resource shows which fields survive both steps.
            var school = new SchoolEntity(unit);
            var graphUnit = school.ToGraphAdministrativeUnit();
            var back = new SchoolEntity(graphUnit);
            var resource = back.ToSchoolResource();

            Assert.Equal(("au-1", "North High"), (graphUnit.Id, graphUnit.DisplayName));
            // Address, principal name, sync source id and education object type have no typed
            // Graph property and are read from AdditionalData.
            Assert.Equal("1 Main St", graphUnit.AdditionalData[EduExtensions.Address]);
            Assert.Equal("Ann Head", graphUnit.AdditionalData[EduExtensions.PrincipalName]);
            Assert.Equal("s1", graphUnit.AdditionalData[EduExtensions.SchoolSyncSourceId]);
            Assert.Equal("School", graphUnit.AdditionalData[EduExtensions.EducationObjectType]);
            Assert.Equal(("North High", "s1", "au-1", "1 Main St", "09"), (resource.Name, resource.SchoolId, resource.GraphId, resource.Address, resource.GradeLow));
            Assert.Equal("s1", school.ToLegacyEducationAdministrativeUnit().SyncSourceId);
        }

        [Fact]
        public void UsersAndGroupsConvert()
        {
            // This user carries an @removed entry in AdditionalData and its resource is expected
            // to report IsDeleted; the interop user below has no such entry and is not deleted.
            var removed = new Microsoft.Graph.User { Id = "u1", Mail = "a@example.org", UserPrincipalName = "a@example.org", AdditionalData = new Dictionary<string, object> { { "@removed", "deleted" } } };
            var interop = new Graph.Interop.Models.User { Id = "u2", MailNickname = "b" };
            var created = new DateTimeOffset(2024, 2, 3, 4, 5, 6, TimeSpan.Zero);
            var group = new Microsoft.Graph.Group
            {
                Id = "g1", DisplayName = "Maths 7", CreatedDateTime = created,
                AdditionalData = new Dictionary<string, object> { { EduExtensions.SectionSyncSourceId, "sec-1" }, { EduExtensions.CourseName, "Maths" } },
            };
            var dynamic = new AAD.DynamicGroup { ObjectId = "g2", ObjectType = "Group", DisplayName = "All students", EducationObjectType = "DynamicGroupStudents", MembershipRule = "rule" };

            var user = new UserEntity(removed).ToUserResource();
            var section = new SectionEntity(group).ToSectionResource();
            var dynamicResource = new DynamicGroupResource(dynamic);
            var simple = dynamicResource.ToSimpleDirectoryResource();
            var securityGroup = new GroupEntity(group).ToEduSecurityGroupResource();

            Assert.Equal((true, "u1", "a@example.org"), (user.IsDeleted, user.ObjectId, user.Mail));
            Assert.Equal(("u2", "b", false), (new UserEntity(interop).ObjectId, new UserEntity(interop).MailNickname, new UserEntity(interop).IsDeleted));
            // CreatedDateTime comes back as a UTC ISO 8601 string ending in Z.
            Assert.Equal(("g1", "sec-1", "Maths 7", "Maths", "2024-02-03T04:05:06Z"), (section.GraphId, section.SectionId, section.Name, section.CourseName, section.CreatedDateTime));
            Assert.Equal(("g2", "Group", "All students", "DynamicGroupStudents"), (simple.ObjectId, simple.ObjectType, simple.DisplayName, simple.EducationObjectType));
            Assert.Equal("rule", dynamicResource.ToLegacyDynamicGroup().MembershipRule);
            Assert.Equal("rule", dynamicResource.ToGraphGroup().MembershipRule);
            Assert.Equal(("g1", "Maths 7"), (securityGroup.GraphId, securityGroup.Name));
        }

        [Fact]
        public void SelectKeepsAPropertyWhoseJsonAttributeHasNoName()
        {
            var select = GraphRequestOptions.Parse<UnnamedJsonProperty>().Select.Split(',');

            // A JsonProperty with no name keeps the C# property name, while a named one supplies
            // the JSON name.
            Assert.Equal(new[] { "Mail", "userPrincipalName" }, select);
        }

        [Fact]
        public void RequestOptionsParseTheQueryOptions()
        {
            // BaseQueryOption comes first and supplies the EducationObjectType eq 'School' clause
            // seen in the expected filter.
            var options = new List<QueryOption>
            {
                SchoolEntity.BaseQueryOption,
                new QueryOption { QueryType = QueryType.Filter, LogicalOperator = LogicalOperator.And, ComparisonOperator = ComparisonOperator.Startswith, Name = "displayName", Value = "O'Brien" },
                new QueryOption { QueryType = QueryType.Filter, LogicalOperator = LogicalOperator.Or, ComparisonOperator = ComparisonOperator.Ge, Name = "displayName", Value = "M" },
                new QueryOption { QueryType = QueryType.OrderBy, Name = "displayName" },
                new QueryOption { QueryType = QueryType.Search, Value = "north" },
            };

            var parsed = GraphRequestOptions.Parse<SchoolEntity>(options);
            var aad = options[2].ToAADQueryOption();

            // Clauses are joined in list order with each option's logical operator and no
            // parentheses, and the apostrophe in O'Brien is doubled, as OData string escaping
            // requires.
            Assert.Equal($"{EduExtensions.EducationObjectType} eq 'School' and startsWith(displayName,'O''Brien') or displayName ge 'M'", parsed.Filter);
            // No Top option is given, so 100 is the expected default.
            Assert.Equal(("displayName", "north", 100), (parsed.OrderBy, parsed.Search, parsed.Top));
            Assert.Contains("Id", parsed.Select.Split(','));
            Assert.Contains(EduExtensions.SchoolSyncSourceId, parsed.Select.Split(','));
            // The select list comes from SchoolEntity's properties: it includes Id and the sync
            // source extension but not ObjectType.
            Assert.DoesNotContain("ObjectType", parsed.Select.Split(','));
            // options[2] is the Or/Ge filter, and the conversion maps Ge to the directory client's
            // GreaterThanOrEqual.
            Assert.Equal((AAD.QueryType.Filter, AAD.LogicalOperator.Or, AAD.ComparisonOperator.GreaterThanOrEqual, "displayName", "M"), (aad.QueryType, aad.LogicalOperator, aad.ComparisonOperator, aad.Name, aad.Value));
            Assert.Equal(AAD.ComparisonOperator.StartsWith, options[1].ToAADQueryOption().ComparisonOperator);
            // With no options the filter is empty, so the school clause appears only when
            // BaseQueryOption is passed in.
            Assert.Equal(string.Empty, GraphRequestOptions.Parse<SchoolEntity>().Filter);
        }
    }
}
