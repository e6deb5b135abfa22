/*
 * Loads the securedAppSettings configuration section once, on first use, and shares it across the
 * whole process through the static Settings property.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;

namespace Shared.Core.Configuration
{
    public class SecuredAppSettings
    {
        private const string SectionName = "securedAppSettings";
        private static readonly object syncLock = new object();
        private static NameValueCollection settings;

        public static NameValueCollection Settings
        {
            get
            {
                // Double-checked locking lets later calls skip the lock once the section has
                // loaded.
                if (settings == null)
                {
                    lock (syncLock)
                    {
                        if (settings == null)
                        {
                            settings = ConfigurationManager.GetSection(SectionName) as NameValueCollection;
                        }
                    }
                    // When the section is absent the field stays null, so every call tries the
                    // load again and throws again.
                    if (settings == null)
                    {
                        throw new InvalidOperationException(SectionName + " configuration section not found in config file.");
                    }
                }

                return settings;
            }
        }
    }
}
