using Newtonsoft.Json;
using Shared.Core.Utilities;
using Shared.Resource.SyncProfileService;

namespace Shared.Resource.TenantInformation
{
    /// <summary>
    /// Represents the document which could have tenant related attributes
    /// </summary>
    public class TenantDocumentBase
    {
        /// <summary>
        /// Azure data base document id
        /// Document id is nothing but the tenant id
        /// </summary>
        private string documentId;

        /// <summary>
        /// The tenant id
        /// </summary>
        private string tenantId;

        /// <summary>
        /// Gets or sets the tenant Id
        /// We would use the document Id as the tenant Id if the Tenant Id is not present
        /// </summary>
        public string TenantId
        {
            get
            {
                if (string.IsNullOrWhiteSpace(this.tenantId))
                {
                    this.tenantId = documentId;
                }

                return this.tenantId;
            }
            set { this.tenantId = value; }
        }

        /// <summary>
        /// Gets or sets the document Id
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        [JsonRequired]
        public string Id
        {
            get
            {
                if (string.IsNullOrWhiteSpace(this.documentId))
                {
                    this.documentId = CreateTenantDocumentId(this.TenantId, this.SdsMetadataDocumentType);
                }

                return this.documentId;
            }
            set { this.documentId = value; }
        }

        /// <summary>
        /// Gets the SDS metadata document type for the document
        /// </summary>
        [JsonRequired]
        public virtual SdsMetadataDocumentType SdsMetadataDocumentType { get; }

        /// <summary>
        /// Creates a document id for the tenant
        /// Id would be generated as {TenantId}.{DocumentType}. For tenant document the id we be the tenant id
        /// </summary>
        /// <param name="tenantId">Tenant id</param>
        /// <param name="docType">Document type</param>
        /// <returns>The id for the document</returns>
        private static string CreateTenantDocumentId(string tenantId, SdsMetadataDocumentType docType)
        {
            CheckExtensions.ThrowArgumentNullException(Check.IfNullOrEmptyOrBlank(tenantId), nameof(tenantId));

            if (docType == SdsMetadataDocumentType.TenantDetails)
            {
                return tenantId;
            }
            else
            {
                return string.Format("{0}.{1}", tenantId, docType);
            }
        }
    }
}
