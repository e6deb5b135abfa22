namespace Shared.Core.Logging
{
    /// <summary>
    /// Exposes connection details of a cache provider for telemetry.
    /// </summary>
    public interface ICacheProviderTelemetry
    {
        /// <summary>
        /// Gets the connection information of the cache provider.
        /// </summary>
        string ConnectionInformation { get; }
    }
}
