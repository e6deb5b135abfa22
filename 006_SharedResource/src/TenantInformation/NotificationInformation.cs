using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Core.Logging;
using Shared.Resource.Notifications;

namespace Shared.Resource.TenantInformation
{
    /// <summary>
    /// A resource representing email notification information.
    /// </summary>
    public class NotificationInformation : NotificationBase
    {
        /// <summary>
        /// Gets or sets the user ids of the recipients of this notification.
        /// </summary>
        [PiiData]
        public List<string> RecipientUserIds { get; set; }

        /// <summary>
        /// Gets or sets the  NotificationUserInfo for this notification.
        /// Key is a notification identifying string.
        /// Value is a date and time indicating when the notification will be triggeed.
        /// </summary>
        [PiiData]
        public Dictionary<string, DateTime> NotificationUserInfo { get; set; }
    }
}
