/*
 * Names each kind of service operation job with a fixed number. Most members are marked Obsolete
 * but keep their values, so stored numbers still map to a name.
 */
using System;

namespace Shared.Resource.ServiceOps
{
    public enum ServiceOperationJobType
    {
        /// <summary>
        /// An Obsolete member stays defined: code that names it still compiles with a warning, and
        /// casting its number gives back the member.
        /// </summary>
        [Obsolete("User Fields Reporting operation has been deprecated")]
        UserFieldsReport = 0,
        SecretsRotation = 1,

        [Obsolete("Classroom Profile Deletion operation has been deprecated")]
        ClassroomProfileDeletion = 2,

        [Obsolete("Backfill Sections operation has been deprecated")]
        BackfillSections = 3,

        [Obsolete("Scheduler operation has been deprecated")]
        UpdateSchedulerJobs = 4,

        [Obsolete("Migrate Delay Enrollment operation has been deprecated")]
        MigrateDelayEnrollmentJobs = 5,

        [Obsolete("Migrate Profile Expiration operation has been deprecated")]
        MigrateProfileExpirationJobs = 6,

        DocumentsDeletion = 7,

        UpgradePipelines = 8,

        [Obsolete("Migration operation to SMS V2 API has been deprecated")]
        MigrateTenantsToSmsV2Api = 9,

        [Obsolete("Rollout PullMode operation has been deprecated")]
        RolloutPullMode = 10,

        // 11 used to be for myAnalytics backfill, removed
        ForceTeamificationForProfiles = 12,

        [Obsolete("Migrate tenants to InsightsForLeaders operation has been deprecated")]
        MigrateToInsightsForLeaders = 13,

        [Obsolete("Migrate tenants for SxS dual pipeline operation has been deprecated")]
        SetupSxSPipeline = 14,

        /// <summary>
        /// No member takes 15, so converting 15 gives a value that Enum.IsDefined rejects.
        /// </summary>
        DiscoverInactiveContainers = 16,

        DeleteInactiveContainers = 17,

        UpdateSyncFabricEndpointForProfiles = 18,

        /// <summary>
        /// The highest value is 19; reusing an existing number would make two names share one
        /// value.
        /// </summary>
        DisperseLogicAppProfileExtractionStartTimes = 19
    }
}
