namespace Shared.Core.Models
{
    /// <summary>
    /// For entities that are cacheable. This interface ensures that any inputs to the caching
    /// functions can at least satisfy having an ID that can be used for key operations.
    /// </summary>
    public interface ICachable
    {
        /// <summary>
        /// Gets the ID of implementations of this interface.
        /// </summary>
        string Id { get; }
    }
}
