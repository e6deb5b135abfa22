namespace Shared.Core.Models
{
    /// <summary>
    /// Where a response was served from, reported in the diagnostics header.
    /// </summary>
    public class DiagnosticsInfo
    {
        /// <summary>
        /// Gets or sets the region of the service.
        /// </summary>
        public string Region { get; set; }

        /// <summary>
        /// Gets or sets the ID of the service instance.
        /// </summary>
        public string InstanceId { get; set; }
    }
}
