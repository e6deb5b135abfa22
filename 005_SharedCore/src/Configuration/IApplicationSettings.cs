namespace Shared.Core.Configuration
{
    using System.Collections.Generic;
    using System.Security.Cryptography.X509Certificates;

    /// <summary>
    /// Application settings interface.
    /// </summary>
    public interface IApplicationSettings
    {
        /// <summary>
        /// Gets the value of a setting.
        /// </summary>
        /// <typeparam name="T">Type of the setting value.</typeparam>
        /// <param name="configKey">The setting key.</param>
        /// <param name="defaultValue">Value returned when the key is not found.</param>
        /// <param name="throwIfKeyNotFound">Whether to throw when the key is not found.</param>
        /// <returns>The setting value.</returns>
        T GetSetting<T>(string configKey, T defaultValue = default, bool throwIfKeyNotFound = true);

        /// <summary>
        /// Gets the value of a setting split into a list.
        /// </summary>
        /// <param name="configKey">The setting key.</param>
        /// <param name="throwIfKeyNotFound">Whether to throw when the key is not found.</param>
        /// <param name="separators">Separators used to split the value.</param>
        /// <returns>The list of values.</returns>
        IEnumerable<string> GetSettingValueList(string configKey, bool throwIfKeyNotFound, params string[] separators);

        /// <summary>
        /// Returns whether a user belongs to a tenant in the configured tenant list.
        /// </summary>
        /// <param name="upn">The user UPN.</param>
        /// <param name="tenantListConfigKey">The setting key of the tenant list.</param>
        /// <returns>If the user is in the tenant list.</returns>
        bool IsUserInTenantList(string upn, string tenantListConfigKey);

        /// <summary>
        /// Gets the certificate referenced by a setting.
        /// </summary>
        /// <param name="configKey">The setting key.</param>
        /// <param name="location">The certificate store location.</param>
        /// <returns>The certificate.</returns>
        X509Certificate2 GetCertificateForSetting(string configKey, StoreLocation location = StoreLocation.LocalMachine);
    }
}
