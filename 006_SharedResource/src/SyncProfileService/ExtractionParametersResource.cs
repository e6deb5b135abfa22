namespace Shared.Resource.SyncProfileService
{
    /// <summary>
    /// The extraction parameters of a profile.
    /// </summary>
    public class ExtractionParametersResource : Resource
    {
        /// <summary>
        /// The name expected on ExtractionParameters.
        /// </summary>
        public const string RelName = "ExtractionParameters";

        /// <inheritdoc />
        public override string Rel => RelName;
    }
}
