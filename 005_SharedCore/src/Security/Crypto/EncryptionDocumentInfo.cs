namespace Shared.Core.Security.Crypto
{
    /// <summary>
    /// Encryption properties of an encrypted document.
    /// </summary>
    public class EncryptionDocumentInfo
    {
    }
}
