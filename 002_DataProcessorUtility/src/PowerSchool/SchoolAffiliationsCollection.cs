/*
 * Holds staff affiliations under the school_affiliation key. They are read through
 * PowerSchoolCollectionConverter instead of default list handling.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DataProcessor.Utility.PowerSchool
{
    public class SchoolAffiliationsCollection
    {
        [JsonProperty("school_affiliation")]
        [JsonConverter(typeof(PowerSchoolCollectionConverter<SchoolAffiliation>))]
        public List<SchoolAffiliation> SchoolAffiliations { get; set; }
    }
}
