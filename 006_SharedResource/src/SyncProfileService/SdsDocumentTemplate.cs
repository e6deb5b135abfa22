/*
 * Gives each tenant document an id built on first read. Id returns the stored id, or, when that is
 * null, empty or whitespace, stores and returns CreatedDocumentId. By default that joins TenantId
 * and the document type's name with a dot: TenantId "t1" with a type named "Type" gives "t1.Type".
 */
using Newtonsoft.Json;

namespace Shared.Resource.SyncProfileService
{
    /// <summary>
    /// A document of a tenant whose id is built from its contents.
    /// </summary>
    public abstract class SdsDocumentTemplate
    {
        private string documentId;

        public string TenantId { get; set; }

        [JsonRequired]
        public SdsMetadataDocumentType SdsMetadataDocumentType { get; set; }

        [JsonProperty(PropertyName = "id"), JsonRequired]
        public virtual string Id
        {
            get
            {
                // The built id is kept, so changing TenantId or the document type after Id is
                // first read does not change the id.
                if (string.IsNullOrWhiteSpace(this.documentId))
                {
                    this.documentId = this.CreatedDocumentId();
                }

                return this.documentId;
            }

            private set
            {
                this.documentId = value;
            }
        }

        protected virtual string CreatedDocumentId()
        {
            return this.TenantId + "." + this.SdsMetadataDocumentType.ToString();
        }
    }
}
