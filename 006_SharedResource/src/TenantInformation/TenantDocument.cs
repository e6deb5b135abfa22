using System.Collections.Generic;
using Shared.Resource.SyncProfileService;

namespace Shared.Resource.TenantInformation
{
    /// <summary>
    /// Represents the document for storing tenant related attributes
    /// </summary>
    public class TenantDocument : TenantStatusDocumentBase
    {
        public TenantDocument() : base(SdsMetadataDocumentType.TenantDetails)
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether SDS is disabled for the tenant
        /// </summary>
        public bool IsSdsDisabled { get; set; }

        /// <summary>
        /// Gets or sets the User's email notification preferences.
        /// </summary>
        public IList<NotificationInformation> EnabledNotifications { get; set; }
    }
}
