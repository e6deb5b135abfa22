/*
 * Checks that data read from a source matches what the education directory holds, and returns a
 * list of ErrorEntry items for each check. Each public method only names a schema entity and a
 * mapping, then hands off to one of two paths. VerifyEntitiesAsync compares entity rows directly.
 * VerifyReferenceEntitiesAsync compares the links between a container entity and the entities it
 * references. Both paths resolve their definitions through GetRelevantMappings against the shared
 * schema, read the source side first and the directory side second, and pass both to Verifier. The
 * three fields are set once in the constructor and only read afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DataProcessor.Utility.DataModels;
using Microsoft.Azure.ActiveDirectory.GraphClient;
using Microsoft.Azure.ActiveDirectory.GraphClient.Education;
using Shared.Resource;
using Shared.Resource.DataProcessor;
using Shared.Resource.SISInventory.Models;
using Shared.Resource.SyncProfileService;
using Intune = Microsoft.Azure.ActiveDirectory.GraphClient.Education.Intune;

namespace DataProcessor.Utility
{
    public class AADVerifier
    {
        /// <summary>
        /// Supplies the source-side rows. The five-argument constructor builds it as a CSVReader
        /// over the source.
        /// </summary>
        private readonly ISourceReader sourceReader;
        /// <summary>
        /// Supplies the directory-side entities and references. The five-argument constructor
        /// builds it as an EduAADReader from the tenant, the token factory and the Graph root URL.
        /// </summary>
        private readonly IEduAADReader aadReader;
        /// <summary>
        /// Holds both the entity definitions and the mappings that GetRelevantMappings looks up by
        /// name.
        /// </summary>
        private readonly SyncSchemaResource schema;

        /// <summary>
        /// Chains to the injecting constructor, so the same schema is both given to the CSVReader
        /// and kept here for mapping lookups.
        /// </summary>
        public AADVerifier(
            string tenantId,
            Func<Task<string>> getAccessTokenTask,
            string graphRootUrl,
            ISource source,
            SyncSchemaResource schema)
            : this(new CSVReader(source, schema), new EduAADReader(tenantId, getAccessTokenTask, graphRootUrl), schema)
        {
        }

        /// <summary>
        /// Stores the collaborators as given, without null checks, so callers can supply their own
        /// reader implementations.
        /// </summary>
        public AADVerifier(ISourceReader sourceReader, IEduAADReader aadReader, SyncSchemaResource schema)
        {
            this.sourceReader = sourceReader;
            this.aadReader = aadReader;
            this.schema = schema;
        }

        public async Task<List<ErrorEntry>> VerifySchoolsAsync()
        {
            return await VerifyEntitiesAsync<School>("School", "SchoolToAdministrativeUnit");
        }

        /// <summary>
        /// The only public check that forwards query filters. They reach the directory read but not
        /// the source read.
        /// </summary>
        public async Task<List<ErrorEntry>> VerifyStudentsAsync(List<string> queryFilters = null)
        {
            return await VerifyEntitiesAsync<Student>("Student", "StudentToUser", queryFilters);
        }

        public async Task<List<ErrorEntry>> VerifyTeachersAsync()
        {
            return await VerifyEntitiesAsync<Teacher>("Teacher", "TeacherToUser");
        }

        public async Task<List<ErrorEntry>> VerifySectionsAsync()
        {
            return await VerifyEntitiesAsync<Section>("Section", "SectionToGroup");
        }

        public async Task<List<ErrorEntry>> VerifyStudentEnrollmentAsync()
        {
            return await VerifyReferenceEntitiesAsync<Section, Student>("StudentEnrollment", "StudentToSection", "Student");
        }

        /// <summary>
        /// The member and ownership checks share the TeacherRoster entity and differ only in
        /// mapping name. That mapping decides whether owners are fetched in
        /// VerifyReferenceEntitiesAsync.
        /// </summary>
        public async Task<List<ErrorEntry>> VerifyTeacherMembershipAsync()
        {
            return await VerifyReferenceEntitiesAsync<Section, Teacher>("TeacherRoster", "TeacherToSectionMember", "Teacher");
        }

        public async Task<List<ErrorEntry>> VerifyTeacherOwnershipAsync()
        {
            return await VerifyReferenceEntitiesAsync<Section, Teacher>("TeacherRoster", "TeacherToSectionAdmin", "Teacher");
        }

        public async Task<List<ErrorEntry>> VerifyStudentInSchoolAsync()
        {
            return await VerifyReferenceEntitiesAsync<School, Student>("SchoolStudents", "StudentToSchool", "Student");
        }

        public async Task<List<ErrorEntry>> VerifyTeacherInSchoolAsync()
        {
            return await VerifyReferenceEntitiesAsync<School, Teacher>("SchoolTeachers", "TeacherToSchool", "Teacher");
        }

        /// <summary>
        /// The three security-group checks all use the School entity definition, but each has a
        /// different Intune type and mapping, so each reads its own directory objects.
        /// </summary>
        public async Task<List<ErrorEntry>> VerifySchoolsToSecurityGroupsAsync()
        {
            return await VerifyEntitiesAsync<Intune.School>("School", "SchoolToSecurityGroup");
        }

        public async Task<List<ErrorEntry>> VerifySchoolTeachersToSecurityGroupsAsync()
        {
            return await VerifyEntitiesAsync<Intune.SchoolTeachers>("School", "SchoolTeachersToSecurityGroup");
        }

        public async Task<List<ErrorEntry>> VerifySchoolStudentsToSecurityGroupsAsync()
        {
            return await VerifyEntitiesAsync<Intune.SchoolStudents>("School", "SchoolStudentsToSecurityGroup");
        }

        public async Task<List<ErrorEntry>> VerifyTeachersInSchoolTeachersGroupAsync()
        {
            return await VerifyReferenceEntitiesAsync<Intune.SchoolTeachers, Teacher>("SchoolTeachers", "TeacherToSchoolSecurityGroup", "Teacher");
        }

        public async Task<List<ErrorEntry>> VerifyStudentsInSchoolStudentsGroupAsync()
        {
            return await VerifyReferenceEntitiesAsync<Intune.SchoolStudents, Student>("SchoolStudents", "StudentToSchoolSecurityGroup", "Student");
        }

        /// <summary>
        /// Checks that each school's students group is linked to the school group. Here the
        /// referenced entity name is a group entity rather than a person.
        /// </summary>
        public async Task<List<ErrorEntry>> VerifySchoolStudentsGroupsInSchoolGroupAsync()
        {
            return await VerifyReferenceEntitiesAsync<Intune.School, Intune.SchoolStudents>("School", "SchoolStudentsSecurityGroupToSchool", "SchoolStudents");
        }

        public async Task<List<ErrorEntry>> VerifySchoolTeachersGroupsInSchoolGroupAsync()
        {
            return await VerifyReferenceEntitiesAsync<Intune.School, Intune.SchoolTeachers>("School", "SchoolTeachersSecurityGroupToSchool", "SchoolTeachers");
        }

        /// <summary>
        /// TEntity picks the directory type that aadReader reads. entityName picks the schema
        /// definition, and mappingName picks the mapping whose single joining property keys both
        /// sides.
        /// </summary>
        private async Task<List<ErrorEntry>> VerifyEntitiesAsync<TEntity>(string entityName, string mappingName, List<string> queryFilters = null)
            where TEntity : class, new()
        {
            EntityDefinition sourceEntity;
            EntityMapping entityMapping;
            PropertyMapping joiningPropertyMapping;
            GetRelevantMappings(entityName, mappingName, out sourceEntity, out entityMapping, out joiningPropertyMapping);

            // Source rows are read before the directory call starts, so a failure reading the
            // source surfaces before any directory request.
            var sourceDataList = this.sourceReader.GetEntities(joiningPropertyMapping);
            List<ErrorEntry> errors;
            var resourceDataList = await this.aadReader.GetResourceDataAsync<TEntity>(joiningPropertyMapping, queryFilters);
            // Properties in Constants.VerificationIgnorePropertyList are left out of the
            // comparison. The errors come back through the out parameter.
            Verifier.Compare(sourceDataList, resourceDataList, sourceEntity, entityMapping, Constants.VerificationIgnorePropertyList, out errors);
            return errors;
        }

        /// <summary>
        /// Example: VerifyTeacherOwnershipAsync resolves TeacherRoster with TeacherToSectionAdmin.
        /// It then reads that mapping's one reference property to get the referenced mapping name,
        /// and resolves Teacher with that name to get the referenced joining property.
        /// </summary>
        private async Task<List<ErrorEntry>> VerifyReferenceEntitiesAsync<TEntity, TReferenceEntity>(
            string entityName,
            string mappingName,
            string referenceEntityName,
            List<string> queryFilters = null)
            where TEntity : class, IEducationObjectBase, IDirectoryObject, new()
            where TReferenceEntity : class, IEducationObjectBase, IDirectoryObject, new()
        {
            EntityDefinition sourceEntity;
            EntityMapping entityMapping;
            EntityMapping referencedEntityMapping;
            PropertyMapping joiningPropertyMapping;
            PropertyMapping referenceJoiningPropertyMapping;
            GetRelevantMappings(entityName, mappingName, out sourceEntity, out entityMapping, out joiningPropertyMapping);
            // Single throws unless exactly one property mapping is marked as a reference, so each
            // such mapping must point at exactly one referenced mapping.
            var referenceMappingName = entityMapping.Mappings.Single(propertyMapping => propertyMapping.Reference.IsReference).Reference.MappingName;
            // Resolving the referenced entity confirms that it exists in the schema and yields its
            // joining property, which keys the referenced side.
            GetRelevantMappings(referenceEntityName, referenceMappingName, out sourceEntity, out referencedEntityMapping, out referenceJoiningPropertyMapping);
            var sourceData = this.sourceReader.GetReferenceEntities(entityMapping, referenceJoiningPropertyMapping);
            List<ErrorEntry> errors;
            // getOwners is true only when some property in the container mapping targets exactly
            // "owners" (a case-sensitive Equals). It is passed on to GetReferencesAsync.
            var getOwners = entityMapping.Mappings.Any(propertyMapping => propertyMapping.TargetProperty.Equals("owners"));
            // All container entities are read with a null filter, and that full list is what the
            // reference read works from.
            var entityList = await this.aadReader.GetResourcesEntitiesAsync<TEntity>(null);
            var refData = await this.aadReader.GetReferencesAsync<TEntity, TReferenceEntity>(entityList, joiningPropertyMapping, referenceJoiningPropertyMapping, getOwners);
            Verifier.CompareReferences(sourceData, refData, out errors);
            return errors;
        }

        /// <summary>
        /// Throws ArgumentException when the entity or mapping name has no match; matching ignores
        /// case. SingleOrDefault also throws if two definitions or mappings share a name, and
        /// Single throws unless the mapping has exactly one joining property.
        /// </summary>
        private void GetRelevantMappings(string entityName, string mappingName, out EntityDefinition sourceEntity, out EntityMapping entityMapping, out PropertyMapping joiningPropertyMapping)
        {
            sourceEntity = this.schema.SchemaDefinition.SingleOrDefault(definition => definition.Name.Equals(entityName, StringComparison.OrdinalIgnoreCase));
            if (sourceEntity == null)
            {
                throw new ArgumentException($"Cannot find entity {entityName}");
            }

            entityMapping = this.schema.Mappings.SingleOrDefault(mapping => mapping.MappingName.Equals(mappingName, StringComparison.OrdinalIgnoreCase));

            if (entityMapping == null)
            {
                throw new ArgumentException($"Cannot find a mapping for the argument. {mappingName}");
            }

            joiningPropertyMapping = entityMapping.Mappings.Single(propertyMapping => propertyMapping.IsJoiningProperty);
        }
    }
}
