/*
 * Reads typed settings through CloudConfigurationManager and builds list and tenant-domain checks
 * on top of GetSetting. It also resolves certificates whose thumbprints are stored in settings.
 * Each certificate found is kept in a per-instance cache keyed by thumbprint, so the store is
 * opened only on the first request for it. Lookups that find nothing throw unless the caller opts
 * out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

using Microsoft.Azure;

using Shared.Core.Utilities;

namespace Shared.Core.Configuration
{
    public class ApplicationSettings : IApplicationSettings
    {
        private readonly Dictionary<string, X509Certificate2> _certificateCache = new Dictionary<string, X509Certificate2>();

        // Because the cert caching is indexed by the config setting value (e.g., by thumbprint) vs. a static config key,
        // when we have to build the cache we don't want to accidentally block on a thread trying to lookup a cert based just
        // on the config setting name vs. the config setting value.
        // In other words, to build the cache correctly, we need to collect the cert thumbprint we are about
        // to look up BEFORE we lock to prevent deadlock trying to access the dictionary elsewhere.
        private static readonly object CertLookupSyncLock = new object();

        /// <summary>
        /// Gets an application setting configured in the cloud deployment.
        /// </summary>
        /// <typeparam name="T">The type to return (must be string or have TypeConverter implemented).</typeparam>
        /// <param name="configKey">The configuration key - AKA AppSettings key name.</param>
        /// <param name="defaultValue">Returned if the key/value does not exist.</param>
        /// <param name="throwIfKeyNotFound">If the key is not found in the Azure config should we throw an exception or fall back to using the defaultValue</param>
        /// <returns>The associated value converted to type T.</returns>
        public T GetSetting<T>(string configKey, T defaultValue = default, bool throwIfKeyNotFound = true)
        {
            // A null or empty key throws ArgumentNullException before any lookup.
            Check.IfNullOrEmpty(configKey).ThrowArgumentNullException(nameof(configKey));
            var val = CloudConfigurationManager.GetSetting(configKey);
            // A value made only of whitespace counts as missing, the same as an absent key.
            if (Check.IfNullOrEmptyOrBlank(val))
            {
                if (throwIfKeyNotFound)
                {
                    throw new ConfigurationErrorsException($"GetSetting: value for key not found or blank: {configKey}");
                }

                return defaultValue;
            }

            // Strings skip type conversion and are returned as read, without trimming.
            if (typeof(T) == typeof(string))
            {
                return (T)Convert.ChangeType(val, typeof(T));
            }

            Exception cause = null;
            try
            {
                var typeConv = TypeDescriptor.GetConverter(typeof(T));
                // IsValid guards ConvertFromString. A value such as "abc" for an int falls through
                // to the throw below with a null cause, while a converter that throws supplies the
                // cause.
                if (typeConv.IsValid(val))
                {
                    return (T)(typeConv.ConvertFromString(val));
                }
            }
            catch (Exception e)
            {
                cause = e;
            }

            throw new ConfigurationErrorsException($"GetSetting: can't convert '{val}' to a {typeof(T).Name}", cause);
        }

        public IEnumerable<string> GetSettingValueList(string key, bool throwIfKeyNotFound, params string[] separators)
        {
            // When throwIfKeyNotFound is false, a missing key yields an empty string and so an
            // empty list. Example: "a, b;;c" split on "," and ";" gives a, b and c.
            var valueList = GetSetting<string>(key, string.Empty, throwIfKeyNotFound);
            return valueList.Split(separators, StringSplitOptions.RemoveEmptyEntries).Select(value => value.Trim()).ToList();
        }

        public bool IsUserInTenantList(string upn, string tenantListConfigKey)
        {
            // configKey value contains a comma separated list of domain names. If list is empty,
            // it means no tenant restrictions should apply.
            if (string.IsNullOrWhiteSpace(upn))
            {
                return false;
            }

            var csvTenantDomains = GetSetting<string>(tenantListConfigKey, string.Empty, false);
            if (csvTenantDomains.Length == 0)
            {
                return true;
            }

            var parts = upn.Split('@');
            var upnDomain = parts.Length == 2 ? parts[1] : upn;

            return csvTenantDomains.Split(',')
                .Any(domain => domain.StartsWith("*.")
                        ? ("." + upnDomain).EndsWith(domain.Substring(1), StringComparison.OrdinalIgnoreCase)
                        : upnDomain.Equals(domain, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Gets a certificate from the config value at the specified key name.
        /// </summary>
        /// <param name="location">Cert store location</param>
        public X509Certificate2 GetCertificateForSetting(string configKey, StoreLocation location = StoreLocation.LocalMachine)
        {
            Check.IfNullOrEmpty(configKey).ThrowArgumentNullException(nameof(configKey));
            // throwIfKeyNotFound defaults to true, so a missing or blank thumbprint throws here
            // and never becomes a cache key.
            var certThumbprint = GetSetting<string>(configKey, default(string));
            if (!_certificateCache.ContainsKey(certThumbprint))
            {
                lock (CertLookupSyncLock)
                {
                    if (!_certificateCache.ContainsKey(certThumbprint))
                    {
                        // If the lookup throws, nothing is added for that thumbprint, so the next
                        // call tries the store again.
                        _certificateCache.Add(certThumbprint, GetCertificate(certThumbprint, location));
                    }
                }
            }

            return _certificateCache[certThumbprint];
        }

        private static X509Certificate2 GetCertificate(string thumbprint, StoreLocation location = StoreLocation.LocalMachine)
        {
            using var store = new X509Store(StoreName.My, location);
            store.Open(OpenFlags.ReadOnly);
            var certCollection = store.Certificates.Find(
                    X509FindType.FindByThumbprint,
                    thumbprint,
                    false);

            // Only a single exact match is returned, and zero or several matches throw
            // ArgumentException. Because validOnly is false, expired certificates and ones that
            // fail chain validation are still returned.
            if (certCollection.Count == 1)
            {
                return certCollection[0];
            }

            throw new ArgumentException($"A Certificate with thumbprint '{thumbprint}' is not available in {location} certificate store.");
        }
    }
}
