namespace Shared.Core.Security.Crypto
{
    /// <summary>
    /// Interface that represents a self-contained crypto provider.
    /// </summary>
    public interface ICryptoCoreProvider
    {
        /// <summary>
        /// Gets the scheme used by the crypto provider.
        /// </summary>
        /// <remarks>
        /// The scheme is usually made up of an algorithm and a mode, like "AES-CBC", and can be used
        /// to verify compatibility with counterpart crypto providers like the ones used for decryption.
        /// </remarks>
        string Scheme
        {
            get;
        }

        /// <summary>
        /// Encrypts the given input using current key.
        /// </summary>
        /// <param name="plainBytes">Plain-text input to encrypt.</param>
        /// <param name="key">Key to use for encryption</param>
        /// <returns>Encrypted bytes and optional IV/Salt.</returns>
        (byte[] encrypted, byte[] salt) Encrypt(byte[] plainBytes, byte[] key);

        /// <summary>
        /// Decrypts the given encrypted input using the appropriate key.
        /// </summary>
        /// <param name="encryptedBytes">Encrypted input to deccrypt.</param>
        /// <param name="key">Key to use for decryption.</param>
        /// <param name="salt">Optional IV/Salt.</param>
        /// <returns>Decrypted bytes.</returns>
        byte[] Decrypt(byte[] encryptedBytes, byte[] key, byte[] salt = null);
    }
}
