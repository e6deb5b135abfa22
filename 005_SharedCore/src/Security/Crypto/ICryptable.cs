namespace Shared.Core.Security.Crypto
{
    /// <summary>
    /// Represents an item that is encryptable.
    /// </summary>
    public interface ICryptable<out T>
    {
        /// <summary>
        /// Gets a unique string for this instance based on its properties.
        /// </summary>
        string GetObjectSpecificKey { get; }

        /// <summary>
        /// Gets the document ID.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Encryption properties used to Encrypt and decipher document contents.
        /// </summary>
        EncryptionDocumentInfo EncryptionMetaData { get; set; }

        /// <summary>
        /// JSON object for the serialized encrypted data.
        /// </summary>
        string EncryptedData { get; set; }
    }
}
