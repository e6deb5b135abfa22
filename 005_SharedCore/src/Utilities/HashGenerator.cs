using System.Text;
using System.Security.Cryptography;

namespace Shared.Core.Utilities
{
    /// <summary>
    /// Provides a class for the creation of unique hash strings for a given object.
    /// </summary>
    public static class HashGenerator
    {
        /// <summary>
        /// Provides a SHA256 hash string for the specified string.
        /// </summary>
        /// <param name="input">The string.</param>
        /// <returns></returns>
        public static string GetHashSha256(string input)
        {
            string hashString = string.Empty;
            using (var sha256 = new SHA256Managed())
            {
                byte[] hashBytes = sha256.ComputeHash(Encoding.Unicode.GetBytes(input));
                StringBuilder sb = new StringBuilder();
                foreach (byte x in hashBytes)
                {
                    sb.Append(x.ToString("x2"));
                }

                hashString = sb.ToString();
            }

            return hashString;
        }
    }
}
