/*
 * Shared API strings: the version, the model namespace and names, entity set and property names,
 * and the names of the sync actions and the upload URL function.
 */
namespace Shared.Resource.ProfileManagement
{
    public static class ApiConstants
    {
        public const string ApiVersion1 = "1.0";

        public const string ModelNamespace = "Microsoft.Education.DataSync";
        
        public const string EducationUserModelName = "educationUser";

        public const string SynchronizationProfileEntitySetName = "synchronizationProfiles";

        public const string SynchronizationProfileModelName = "synchronizationProfile";

        public const string SynchronizationProfileErrorsPropertyName = "errors";

        /// <summary>
        /// Because these are const, changing one requires recompiling every caller that references
        /// it.
        /// </summary>
        public const string SyncResumeActionName = "resume";

        public const string SyncPauseActionName = "pause";

        public const string SyncStartActionName = "start";

        public const string SyncResetActionName = "reset";

        public const string SyncRetrySetupActionName = "retrySetup";

        public const string SyncUploadUrlFunctionName = "uploadUrl";
    }
}
