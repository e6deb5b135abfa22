using System;
using Newtonsoft.Json;
using Shared.Core.Logging;
using Shared.Resource.Notifications;

namespace Shared.Resource.TenantInformation
{
    /// <summary>
    /// A resource representing email notification information.
    ///
    /// This class and its descendants are designed for serailization/deserialization (such as for
    /// transmission/storage/retrieval).  It is not suitable for use in document storage, which is
    /// not able to deal with open hierarchies.
    /// </summary>
    public class NotificationBase : Resource
    {
        /// <summary>
        /// The relative Uri for this resource.
        /// </summary>
        public const string RelName = "NotificationBaseResource";

        /// <summary>
        /// Gets Rel for email notification resource
        /// </summary>
        public override string Rel 
        {
            get { return RelName; } 
        }

        /// <summary>
        /// Gets or sets the notification type
        /// </summary>
        public EmailNotificationType Type { get; set; }

        /// <summary>
        /// Gets or sets the notification trigger
        /// </summary>
        public NotificationTrigger Trigger { get; set; }

        /// <summary>
        /// Gets or sets the timezone offset at which the notification is supposed to be triggered
        /// </summary>
        public TimeSpan Timezone { get; set; }
    }

}
