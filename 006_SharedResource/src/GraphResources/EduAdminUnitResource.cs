/*
 * Models an education administrative unit. It is filled from a legacy unit by matching property
 * names and types, or from a Graph unit through the GraphSettings names, and converts back to
 * both.
 */
using Microsoft.Azure.ActiveDirectory.GraphClient.Education;
using Newtonsoft.Json;

namespace Shared.Resource.GraphResources
{
    public class EduAdminUnitResource : DirectoryObjectResource
    {
        public EduAdminUnitResource() { }

        public EduAdminUnitResource(EducationAdministrativeUnit eduAu)
        {
            this.FromLegacyEntity(eduAu);
        }

        public EduAdminUnitResource(Microsoft.Graph.AdministrativeUnit au)
        {
            this.FromGraphEntity(au);
        }

        /// <summary>
        /// A Graph administrative unit has no property of this name, so FromGraphEntity reads it
        /// from AdditionalData and leaves it null when the key is absent.
        /// </summary>
        [GraphSettings("extension_fe2174665583431c953114ff7268b7b3_Education_AnchorId", true)]
        public string AnchorId { get; set; }

        public string Description { get; set; }

        [GraphSettings("extension_fe2174665583431c953114ff7268b7b3_Education_SyncSource_SchoolId", true)]
        public string SyncSourceId { get; set; }

        public Microsoft.Graph.AdministrativeUnit ToGraphAdministrativeUnit()
        {
            return this.ToGraphEntity<Microsoft.Graph.AdministrativeUnit>();
        }

        public EducationAdministrativeUnit ToLegacyEducationAdministrativeUnit()
        {
            return this.ToLegacyEntity<EducationAdministrativeUnit>();
        }
    }
}
