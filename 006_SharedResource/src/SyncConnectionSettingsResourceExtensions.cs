using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Shared.Core.Logging;
using Shared.Resource.SISService;

namespace Shared.Resource
{
    /// <summary>
    /// Extensions for the Connection Settings Resource
    /// </summary>
    public static class SyncConnectionSettingsResourceExtensions
    {
        /// <summary>
        /// Retrives the value of a specific connection secret
        /// </summary>
        /// <param name="connSettings">The connection settings object</param>
        /// <param name="secretDisplayName">The name of the secret to retrieve</param>
        /// <returns>The specified secret value, or an empty string, if the secret doesn't exist</returns>
        public static string GetSecretValueString(this SyncConnectionSettingsResource connSettings, string secretDisplayName)
        {
            var secret = 
                connSettings
                    .Embedded
                    .AuthenticationSecrets
                        .FirstOrDefault(s => s.SecretDisplayName.Equals(secretDisplayName, StringComparison.InvariantCultureIgnoreCase));

            if (secret == null)
            {
                return string.Empty;
            }
           
            return secret.SecretValue.ToString();
        }
    }
}
