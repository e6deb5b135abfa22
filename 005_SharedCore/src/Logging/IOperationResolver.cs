namespace Shared.Core.Logging
{
    /// <summary>
    /// Interface to resolve an Operation object
    /// </summary>
    public interface IOperationResolver
    {
        /// <summary>
        /// Propagate information all of the way through trace to support end to end distributed tracing
        /// </summary>
        Operation CurrentOperation { get; }
    }
}
