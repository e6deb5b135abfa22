namespace Shared.Resource.Notifications
{
    using System.Collections.Generic;
    using Microsoft.Substrate.Sns.ClientLib.DataModel;

    /// <summary>
    /// Contains metadata for the result of test emailing to be sent to SubstrateService
    /// </summary>
    public class NotificationTestResult
    {
        /// <summary>
        /// Gets the notification.
        /// </summary>
        public NotificationRequest NotificationRequest { get; set; }

        /// <summary>
        /// Gets the App Asserted Token to be used during Notification Send.
        /// </summary>
        public string AppAssertedToken { get; set; }

        /// <summary>
        /// Gets the endpoints for notification.
        /// </summary>
        public List<EndpointRequest> EndpointRequests { get; set; }
    }
}
