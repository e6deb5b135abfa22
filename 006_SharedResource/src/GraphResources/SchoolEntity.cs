/*
 * Models a school as an education administrative unit whose address, grade range, principal and
 * identifier fields live in education extension attributes. Constructors fill it from a legacy
 * unit by matching property name and type, or from a Graph unit, which lacks these names, so the
 * values come from AdditionalData. ToSchoolResource then flattens it into the organization service
 * shape. BaseQueryOption supplies the filter that selects schools.
 */
using Microsoft.Azure.ActiveDirectory.GraphClient.Education;
using Newtonsoft.Json;
using Shared.Core.Logging;
using Shared.Resource.GraphResources.Utilities;
using Shared.Resource.OrganizationService;
using QueryOption = Shared.Resource.GraphResources.Utilities.QueryOption;

namespace Shared.Resource.GraphResources
{
    public class SchoolEntity : EduAdminUnitResource
    {
        public SchoolEntity() { }

        public SchoolEntity(EducationAdministrativeUnit eduAu)
        {
            this.FromLegacyEntity(eduAu);
        }

        public SchoolEntity(Microsoft.Graph.AdministrativeUnit eduAu)
        {
            this.FromGraphEntity(eduAu);
        }

        /// <summary>
        /// Builds a fresh option on each get, pairing the extension key that EducationObjectType
        /// maps to with the value School, so a caller can change it without affecting others.
        /// </summary>
        public static QueryOption BaseQueryOption
        {
            get
            {
                return new QueryOption
                {
                    Name = "extension_fe2174665583431c953114ff7268b7b3_Education_ObjectType",
                    Value = "School"
                };
            }
        }

        /// <summary>
        /// None of these extension keys exists as a property on a Graph administrative unit, so
        /// FromGraphEntity fills each one only when AdditionalData holds its key.
        /// </summary>
        [PiiData]
        [GraphSettings("extension_fe2174665583431c953114ff7268b7b3_Education_Address")]
        public string Address { get; set; }

        [PiiData]
        [GraphSettings("extension_fe2174665583431c953114ff7268b7b3_Education_City")]
        public string City { get; set; }

        /// <summary>
        /// Hides the inherited DisplayName in order to carry the PiiData mark; ToSchoolResource
        /// reads this declaration.
        /// </summary>
        [PiiData]
        public string DisplayName { get; set; }

        [GraphSettings("extension_fe2174665583431c953114ff7268b7b3_Education_HighestGrade")]
        public string GradeHigh { get; set; }

        [GraphSettings("extension_fe2174665583431c953114ff7268b7b3_Education_LowestGrade")]
        public string GradeLow { get; set; }

        [PiiData]
        [GraphSettings("extension_fe2174665583431c953114ff7268b7b3_Education_SchoolNationalCenterForEducationStatisticsId")]
        public string NCES_ID { get; set; }

        [PiiData]
        [GraphSettings("extension_fe2174665583431c953114ff7268b7b3_Education_SchoolNumber")]
        public string Number { get; set; }

        [PiiData]
        [GraphSettings("extension_fe2174665583431c953114ff7268b7b3_Education_Phone")]
        public string Phone { get; set; }

        [PiiData]
        [GraphSettings("extension_fe2174665583431c953114ff7268b7b3_Education_SchoolPrincipalEmail")]
        public string PrincipalEmail { get; set; }

        [PiiData]
        [GraphSettings("extension_fe2174665583431c953114ff7268b7b3_Education_SchoolPrincipalName")]
        public string PrincipalName { get; set; }

        /// <summary>
        /// Uses the same extension key as the inherited SyncSourceId, so a Graph read fills both
        /// from one value; ToSchoolResource takes SchoolId from SyncSourceId.
        /// </summary>
        [PiiData]
        [GraphSettings("extension_fe2174665583431c953114ff7268b7b3_Education_SyncSource_SchoolId")]
        public string SchoolId { get; set; }

        [PiiData]
        [GraphSettings("extension_fe2174665583431c953114ff7268b7b3_Education_State")]
        public string State { get; set; }

        [PiiData]
        [GraphSettings("extension_fe2174665583431c953114ff7268b7b3_Education_StateId")]
        public string State_ID { get; set; }

        [PiiData]
        [GraphSettings("extension_fe2174665583431c953114ff7268b7b3_Education_Zip")]
        public string Zip { get; set; }

        /// <summary>
        /// Renames DisplayName to Name and ObjectId to GraphId, and leaves out Phone, State_ID,
        /// Description and AnchorId.
        /// </summary>
        public SchoolResource ToSchoolResource()
        {
            return new SchoolResource
            {
                Name = this.DisplayName,
                SchoolId = this.SyncSourceId,
                GraphId = this.ObjectId,
                Number = this.Number,
                Address = this.Address,
                City = this.City,
                State = this.State,
                Zip = this.Zip,
                NCES_ID = this.NCES_ID,
                GradeLow = this.GradeLow,
                GradeHigh = this.GradeHigh,
                PrincipalName = this.PrincipalName,
                PrincipalEmail = this.PrincipalEmail
            };
        }
    }
}
