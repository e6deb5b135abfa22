/*
 * Kinds of metadata document, each with a fixed number from 0 to 9; IProfileDocument carries one
 * to say which kind it is.
 */
namespace Shared.Resource.SyncProfileService
{
    public enum SdsMetadataDocumentType
    {
        ProfileDetails = 0,
        ProfileEscrowState = 1,
        TenantDetails = 2,
        TeacherAnalyticsTenantDetails = 3,
        TenantSettingsDetails = 4,
        ProfileIndividualTaskDocument = 5,
        TenantIndividualTaskDocument = 6,
        ProfileMasterTaskDocument = 7,
        TenantMasterTaskDocument = 8,
        ProfileDIPDetails = 9

    }
}
