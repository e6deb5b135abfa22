using Shared.Resource.SyncProfileService;

namespace Shared.Resource.TenantInformation
{
    /// <summary>
    /// Represents a tenant document of a given type that carries the tenant's state
    /// </summary>
    public abstract class TenantStatusDocumentBase : TenantDocumentBase
    {
        /// <summary>
        /// The metadata document type of the document
        /// </summary>
        private readonly SdsMetadataDocumentType sdsMetadataDocumentType;

        /// <summary>
        /// Initializes a new instance of the <see cref="TenantStatusDocumentBase"/> class.
        /// </summary>
        /// <param name="sdsMetadataDocumentType">Document type</param>
        protected TenantStatusDocumentBase(SdsMetadataDocumentType sdsMetadataDocumentType)
        {
            this.sdsMetadataDocumentType = sdsMetadataDocumentType;
        }

        /// <summary>
        /// Gets the metadata document type for the document
        /// </summary>
        public override SdsMetadataDocumentType SdsMetadataDocumentType => this.sdsMetadataDocumentType;

        /// <summary>
        /// Gets or sets the state of the tenant
        /// </summary>
        public TenantState State { get; set; }
    }
}
