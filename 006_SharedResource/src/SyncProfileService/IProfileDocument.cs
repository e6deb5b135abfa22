/*
 * Common shape of profile documents: an id, tenant and profile keys, and the
 * SdsMetadataDocumentType the document holds.
 */
namespace Shared.Resource.SyncProfileService
{
    public interface IProfileDocument
    {
        string Id { get; set; }
        string TenantId { get; set; }
        string ProfileId { get; set; }

        SdsMetadataDocumentType SdsMetadataDocumentType { get; set; }
    }
}
