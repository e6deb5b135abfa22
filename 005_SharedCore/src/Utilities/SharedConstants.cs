namespace Shared.Core.Utilities
{
    /// <summary>
    /// ClassConnect constants.
    /// </summary>
    public static class SharedConstants
    {
        /// <summary>
        /// Constants names for ApplicationSettings configurations retrieval
        /// </summary>
        public static class Configs
        {
            /// <summary>
            /// ConfigCacheConnectionString constant name
            /// </summary>
            public const string CacheConnectionString = "CacheConnectionString";

            /// <summary>
            /// AzureRegion
            /// </summary>
            public const string AzureRegion = "AzureRegion";
        }

        /// <summary>
        /// Shared http header constants.
        /// </summary>
        public static class HttpHeaders
        {
            /// <summary>
            /// X-Classroom prefix.
            /// </summary>
            public const string Prefix = "X-Classroom-";

            /// <summary>
            /// X-Classroom-Correlation prefix.
            /// </summary>
            public const string CorrelationPrefix = "X-Classroom-Correlation-";

            /// <summary>
            /// X-Classroom-UserId.
            /// </summary>
            public const string UserId = "X-Classroom-UserId";

            /// <summary>
            /// X-Classroom-TenantId.
            /// </summary>
            public const string TenantId = "X-Classroom-TenantId";

            /// <summary>
            /// X-Classroom-Continuation.
            /// </summary>
            public const string ContinuationToken = "X-Classroom-Continuation";

            /// <summary>
            /// X-Classroom-Diagnostics.
            /// </summary>
            public const string Diagnostics = "X-Classroom-Diagnostics";

            /// <summary>
            /// Client-Request-Id.
            /// </summary>
            public const string ClientRequestId = "Client-Request-Id";

            /// <summary>
            /// request-id.  See CosmosDB response headers for hints as to why this is lowercase.
            /// </summary>
            public const string RequestId = "request-id";
        }

        /// <summary>
        /// Content types
        /// </summary>
        public static class HttpContentType
        {
            /// <summary>
            /// Represents a "application/json" content type
            /// </summary>
            public const string Json = "application/json";
        }

        /// <summary>
        /// Messaging related constants
        /// </summary>
        public static class Messaging
        {
            /// <summary>
            /// Correlation Id Key Name
            /// </summary>
            public const string CorrelationId = nameof(CorrelationId);

            /// <summary>
            /// EventPublishingFailed Metric name
            /// </summary>
            public const string EventPublishingFailedMetricName = "EventPublishingFailed";
        }

        /// <summary>
        /// EOP Operation(Request) properties
        /// </summary>
        public static class OperationProperties
        {
            /// <summary>
            /// Tenant Id
            /// </summary>
            public const string TenantId = "tenantId";

            /// <summary>
            /// User Id
            /// </summary>
            public const string UserId = "userId";

            /// <summary>
            /// User Type
            /// </summary>
            public const string UserType = "userType";

            /// <summary>
            /// Section Id
            /// </summary>
            public const string SectionId = "sectionId";

            /// <summary>
            /// Activity Id
            /// </summary>
            public const string ActivityId = "activityId";

            /// <summary>
            /// Announcement Id
            /// </summary>
            public const string AnnouncementId = "announcementId";

            /// <summary>
            /// Assignment Id
            /// </summary>
            public const string AssignmentId = "assignmentId";
            
            /// <summary>
            /// Content Id
            /// </summary>
            public const string ContentId = "contentId";

            /// <summary>
            /// OneNote Conversation Id
            /// </summary>
            public const string ConversationId = "conversationId";

            /// <summary>
            /// OneDrive Folder Id
            /// </summary>
            public const string FolderId = "folderId";

            /// <summary>
            /// Generic Id 
            /// Id in the URL when Student/Teacher calls API using the EOP-embedded URL
            /// </summary>
            public const string Id = "id";

            /// <summary>
            /// Notification Id
            /// </summary>
            public const string NotificationId = "notificationId";

            /// <summary>
            /// Original Assignment Id
            /// Containing original assignment Id for resources(SectionItem) copied from another assignment(SectionItem)
            /// And the current Assignment Id for resources(SectionItem) created in the first place
            /// </summary>
            public const string OriginalAssignmentId = "originalAssignmentId";

            /// <summary>
            /// OneNote Page Id
            /// </summary>
            public const string PageId = "pageId";

            /// <summary>
            /// Student Id for teacher calling student APIs
            /// </summary>
            public const string StudentId = "studentId";

            /// <summary>
            /// OneNote Thread Id
            /// </summary>
            public const string ThreadId = "threadId";
        }
    }
}
