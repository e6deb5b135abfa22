/*
 * Configuration element for one user address within a flight, plus the collection of them. Each
 * entry is keyed by its required address attribute, which FlightConfiguration compares against a
 * UPN while ignoring case.
 */
using System.Configuration;

namespace Shared.Core.Configuration
{
    class User : ConfigurationElement
    {
        [ConfigurationProperty("address", IsKey = true, IsRequired = true)]
        public string Address => base["address"].ToString();
    }

    [ConfigurationCollection(typeof(User), AddItemName = "User")]
    class UserList : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new User();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((User)element).Address;
        }
    }
}
