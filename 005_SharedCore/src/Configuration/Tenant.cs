/*
 * Configuration element for one tenant id within a flight, plus the collection that holds such
 * elements. Each entry is keyed by its required id attribute, which FlightConfiguration compares
 * against a tenant id while ignoring case.
 */
using System.Configuration;

namespace Shared.Core.Configuration
{
    class Tenant : ConfigurationElement
    {
        [ConfigurationProperty("id", IsKey = true, IsRequired = true)]
        public string Id => base["id"].ToString();
    }

    [ConfigurationCollection(typeof(Tenant), AddItemName = "Tenant")]
    class TenantList : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new Tenant();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((Tenant)element).Id;
        }
    }
}
