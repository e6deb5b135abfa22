// Stand-in for Microsoft.Azure.CloudConfigurationManager: reads a setting from the application's
// configuration file (appSettings), as it does where no role host supplies the setting.
using System.Configuration;

namespace Microsoft.Azure
{
    public static class CloudConfigurationManager
    {
        /// <summary>
        /// Gets the value of a setting, or null when it is not configured.
        /// </summary>
        /// <param name="name">The setting name.</param>
        /// <returns>The setting value.</returns>
        public static string GetSetting(string name)
        {
            return ConfigurationManager.AppSettings[name];
        }
    }
}
