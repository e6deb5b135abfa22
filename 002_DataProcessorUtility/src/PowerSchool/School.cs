/*
 * Models a school read from JSON: its name, school and state numbers, grade range, and nested
 * phone, principal and address objects. The nested classes mirror the JSON nesting. The street is
 * at addresses.physical.street and the main phone number at phones.main.number. A level missing
 * from the JSON stays null, so readers must check each step before going deeper.
 */
using Newtonsoft.Json;

namespace DataProcessor.Utility.PowerSchool
{
    public class School : Entity
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("school_number")]
        public string SchoolNumber { get; set; }

        /// <summary>
        /// StateId is bound to the state_province_id key, not to a key named after the property, so
        /// renaming the attribute changes what is read.
        /// </summary>
        [JsonProperty("state_province_id")]
        public string StateId { get; set; }

        /// <summary>
        /// Low and high grades are kept as the raw strings sent. No numeric range or ordering is
        /// enforced here.
        /// </summary>
        [JsonProperty("low_grade")]
        public string LowGrade { get; set; }

        [JsonProperty("high_grade")]
        public string HighGrade { get; set; }

        [JsonProperty("phones")]
        public Phones PhonesInfo { get; set; }

        [JsonProperty("principal")]
        public Principal PrincipalInfo { get; set; }

        [JsonProperty("addresses")]
        public Addresses AddressesInfo { get; set; }

        public class Addresses
        {
            [JsonProperty("physical")]
            public Physical PhysicalAddress { get; set; }

            public class Physical
            {
                [JsonProperty("street")]
                public string Street { get; set; }

                [JsonProperty("city")]
                public string City { get; set; }

                [JsonProperty("state_province")]
                public string StateProvince { get; set; }

                [JsonProperty("postal_code")]
                public string PostalCode { get; set; }
            }
        }

        public class Phones
        {
            [JsonProperty("main")]
            public Main MainPhone { get; set; }

            public class Main
            {
                [JsonProperty("number")]
                public string Number { get; set; }
            }
        }

        public class Principal
        {
            [JsonProperty("name")]
            public Name Name { get; set; }

            [JsonProperty("email")]
            public string Email { get; set; }
        }
    }
}
