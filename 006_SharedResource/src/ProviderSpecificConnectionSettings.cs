/*
 * Names a provider and maps its default connection setting keys to string values.
 */
using System.Collections.Generic;

namespace Shared.Resource
{
    public class ProviderSpecificConnectionSettings
    {
        public string ProviderName { get; set; }

        public Dictionary<string, string> DefaultConnectionSettings { get; set; }
    }
}
