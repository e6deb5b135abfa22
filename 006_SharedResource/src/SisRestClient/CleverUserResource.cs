using Newtonsoft.Json;
using Shared.Core.Logging;

namespace Shared.Resource.SisRestClient
{
    /// <summary>
    /// Defines the user resource exchanged with the SIS.
    /// </summary>
    public class CleverUserResource : CleverBaseResource<CleverUserResource.UserData>
    {
        /// <summary>
        ///     The relationship name associated with this resource type.
        /// </summary>
        public const string RelName = "CleverUser";

        /// <inheritdoc />
        public override string Rel => RelName;

        /// <summary>
        /// Defines the data portion of the user response.
        /// </summary>
        public class UserData
        {
            private const string UserIdFieldName = "id";

            private const string DistrictIdFieldName = "district";

            private const string UserTypeFieldName = "type";

            /// <summary>
            /// Gets or sets the user identifier.
            /// </summary>
            [JsonProperty(UserIdFieldName)]
            public string Id { get; set; }

            /// <summary>
            /// Gets or sets the identifier of the district this user belongs to.
            /// </summary>
            [JsonProperty(DistrictIdFieldName)]
            public string DistrictId { get; set; }

            /// <summary>
            /// Gets or sets the type of user that Clever identifies.
            /// </summary>
            /// <remarks>
            /// Possible values: "teacher", "student", "staff", "district_admin". "staff" is most common generic value.
            /// Not every district / instance uses this.
            /// </remarks>
            [JsonProperty(UserTypeFieldName)]
            public string Type { get; set; }
        }
    }
}
