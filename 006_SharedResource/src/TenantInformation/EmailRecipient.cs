using System;
using Newtonsoft.Json;
using Shared.Core.Logging;

namespace Shared.Resource.TenantInformation
{
    /// <summary>
    /// A resource representing email recepient information.
    /// </summary>
    public class EmailRecipient : Resource
    {
        /// <summary>
        /// The relative Uri for this resource.
        /// </summary>
        public const string RelName = "EmailRecipientResource";

        /// <summary>
        /// Gets rel for this resource
        /// </summary>
        public override string Rel
        {
            get { return RelName; }
        }

        /// <summary>
        /// Gets or sets email id
        /// </summary>
        [PiiData]
        public string EmailId { get; set; }

        /// <summary>
        /// Gets or sets user id
        /// </summary>
        [PiiData]
        public string UserId { get; set; }

        /// <summary>
        /// Gets or sets preferred language
        /// </summary>
        [PiiData]
        public string PreferredLanguage { get; set; }
    }
}
