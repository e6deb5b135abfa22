namespace Shared.Resource.Notifications
{
    using System;
    using SyncStatisticsService;

    /// <inheritdoc cref="Resource" />
    /// <summary>
    /// A Notification status containing the profile Id profile name and 24 hr stats
    /// </summary>
    public class ProfileNotificationStatusResource : Resource
    {
        /// <summary>
        /// used to hold the name of the resource for the HATEOAS implementation
        /// </summary>
        const string RelName = "ProfileNotificationStatus";

        /// <inheritdoc cref="Rel"/>
        public override string Rel
        {
            get { return RelName; }
        }

        /// <summary>
        /// The profile ID
        /// </summary>
        public string ProfileId { get; set; }

        /// <summary>
        /// The profile name
        /// </summary>
        public string ProfileName { get; set; }
        
        /// <summary>
        /// The Sync statistics for 24 hour which contains success and failure count. 
        /// </summary>
        public SyncStatisticResource SyncStatisticResource { get; set; }
        
        /// <summary>
        /// Does the resource contain validation errors
        /// </summary>
        public bool ContainsValidationErrors { get; set; }

        /// <summary>
        /// Scheduled run expiration date, NOT last sync time
        /// </summary>
        public DateTime ExpirationDate { get; set; }
        
        /// <summary>
        /// Whether the account is paused as a result of automation rules.
        /// </summary>
        public bool IsPausedByAutomation { get; set; }
    }

}
