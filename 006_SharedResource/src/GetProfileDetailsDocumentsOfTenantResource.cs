#nullable enable

using Shared.Resource.SyncProfileService;

namespace Shared.Resource
{
    ///<summary>
    ///Resource which has properties to be set for fetching ProfileDetails documents of a tenant
    ///</summary>
    public class GetProfileDetailsDocumentsOfTenantResource : Resource
    {
        private const string RelName = "GetProfileDetailsDocumentsOfTenant";

        public override string Rel => RelName;

        public string TenantId { get; set; }

        public bool? FetchInsightsEnabledProfilesOnly { get; set; }
        public SdsMetadataDocumentType SdsMetadataDocumentType { get; set; }
        public bool? FetchSchemaProperties { get; set; }
    }
}
