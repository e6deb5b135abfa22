namespace Shared.Resource.Notifications
{
    using Core.Logging;
    using TenantInformation;

    /// <inheritdoc cref="NotificationBase"/>
    /// <summary>
    /// Contains metadata for a given notification to be sent by the notifications service
    /// </summary>
    public class NotificationPostPayload : NotificationBase
    {
        /// <summary>
        /// The notification action
        /// </summary>
        public NotificationAction Action { get; set; }

        /// <summary>
        /// Optional. Specifies who to send the notification to.
        /// </summary>
        [PiiData]
        public EmailRecipient Recipient { get; set; }

        /// <summary>
        /// Optional. Needed if <see cref="Recipient"/> is null.
        /// </summary>
        [PiiData]
        public string UserId { get; set; }
    }
}
