namespace Shared.Core.Security.Crypto
{
    /// <summary>
    /// Information on a crypto key.
    /// </summary>
    public class KeyInfo
    {
    }
}
