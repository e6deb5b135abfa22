namespace Shared.Core.Security.Crypto
{
    /// <summary>
    /// Interface that represents a crypto key using a KMS service.
    /// </summary>
    public interface ICryptoKeyProvider
    {
        /// <summary>
        /// Gets the currently used key info and URL.
        /// </summary>
        /// <returns>Key info and URL.</returns>
        KeyInfo GetCurrentKeyInfo();

        /// <summary>
        /// Gets the currently used key name.
        /// </summary>
        /// <returns>Key name.</returns>
        string GetCurrentKeyName();

        /// <summary>
        /// Gets a key info and URL from a given key endpoint.
        /// </summary>
        /// <param name="keyEndpoint">Key endpoint from where to get the key info.</param>
        /// <returns>Key info.</returns>
        KeyInfo GetKeyById(string keyEndpoint);
    }
}
