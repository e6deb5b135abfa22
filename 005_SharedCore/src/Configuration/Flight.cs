/*
 * Configuration element for one flight, plus the collection of them that FlightsSection exposes.
 * A flight is keyed by its required name attribute and holds whether it is WorldWide and the
 * tenants and users it includes. Looking up a name that is not configured gives null.
 */
using System.Configuration;

namespace Shared.Core.Configuration
{
    class Flight : ConfigurationElement
    {
        [ConfigurationProperty("name", IsKey = true, IsRequired = true)]
        public string Name => base["name"].ToString();

        [ConfigurationProperty("worldWide", DefaultValue = false)]
        public bool WorldWide => (bool)base["worldWide"];

        [ConfigurationProperty("TenantList")]
        public TenantList TenantList => (TenantList)base["TenantList"];

        [ConfigurationProperty("UserList")]
        public UserList UserList => (UserList)base["UserList"];
    }

    [ConfigurationCollection(typeof(Flight), AddItemName = "Flight")]
    class FlightList : ConfigurationElementCollection
    {
        public new Flight this[string name] => (Flight)BaseGet(name);

        protected override ConfigurationElement CreateNewElement()
        {
            return new Flight();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((Flight)element).Name;
        }
    }
}
