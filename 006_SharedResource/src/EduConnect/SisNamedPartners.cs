/*
 * Describes one partner of an SIS service: its id, name, documentation page, whether it is
 * experimental, and the tenants it is flighted to.
 */
using Newtonsoft.Json;

namespace Shared.Resource.EduConnect
{
    public class SisNamedPartners : Resource
    {
        private const string RelName = "SisNamedPartners";

        [JsonIgnore]
        public override string Rel => RelName;

        [JsonProperty("partnerId")]
        public string PartnerId { get; set; }

        [JsonProperty("partnerName")]
        public string PartnerName { get; set; }

        [JsonProperty("documentationPageURL")]
        public string DocumentationPageURL { get; set; }

        [JsonProperty("isExperimental")]
        public bool IsExperimental { get; set; }

        /// <summary>
        /// This is kept as a single string, and this type does not split it into tenants.
        /// </summary>
        [JsonProperty("flightedTenants")]
        public string FlightedTenants { get; set; }
    }
}
