namespace Shared.Resource
{
    /// <summary>
    /// Represents the status of a sds feature under a given profile.
    /// The status denotes if a feature is enabled or not and if its enabled then its processing status
    /// </summary>
    public class FeatureStatus
    {
        /// <summary>
        /// Gets or sets the feature id for which this config is for
        /// </summary>
        public string FeatureId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the feature is enabled
        /// </summary>
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Gets or sets the feature processing status.
        /// This status is only valid if the feature is enabled
        /// </summary>
        public FeatureProcessingStatus FeatureProcessingStatus { get; set; }
    }
}
