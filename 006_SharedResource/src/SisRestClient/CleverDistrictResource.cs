using Newtonsoft.Json;
using Shared.Core.Logging;

namespace Shared.Resource.SisRestClient
{
    /// <summary>
    /// Defines the district resource exchanged with the SIS.
    /// </summary>
    public class CleverDistrictResource : CleverBaseResource<CleverDistrictResource.DistrictData>
    {
        /// <summary>
        ///     The relationship name associated with this resource type.
        /// </summary>
        public const string RelName = "CleverDistrict";

        /// <inheritdoc />
        public override string Rel => RelName;

        /// <summary>
        /// Defines the data portion of the district response.
        /// </summary>
        public class DistrictData
        {
            private const string DistrictIdFieldName = "id";

            private const string DistrictNameFieldName = "name";

            /// <summary>
            /// Gets or sets the district identifier.
            /// </summary>
            [JsonProperty(DistrictIdFieldName)]
            [PiiData]
            public string Id { get; set; }

            /// <summary>
            /// Gets or sets the district name.
            /// </summary>
            [JsonProperty(DistrictNameFieldName)]
            [PiiData]
            public string Name { get; set; }
        }
    }
}
