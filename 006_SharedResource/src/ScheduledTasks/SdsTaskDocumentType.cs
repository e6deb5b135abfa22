using System;

namespace Shared.Resource.ScheduledTasks
{
    /// <summary>
    /// Task documents can only be of the following types
    /// </summary>
    public enum SdsTaskDocumentType
    {
        Unknown = 0,
        AsmFileGeneration = 1,
        DelayStudentEnrollment = 2,
        EmailDailyNotification = 3,
        EmailWeeklyNotification = 4,
        ProfileExpiration = 5,
        [Obsolete("Task is not available for scheduling.")]
        RosterAnalytics = 6,
        [Obsolete("Task is not available for scheduling.")]
        UserReportRefresh = 7
    }
}
