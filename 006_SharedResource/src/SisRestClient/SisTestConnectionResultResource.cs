using Shared.Core.Logging;

namespace Shared.Resource.SisRestClient
{
    /// <summary>
    ///     Represents the results of testing a connection to a SIS API.
    /// </summary>
    public class SisTestConnectionResultResource : Resource
    {
        /// <summary>
        ///     The relationship name associated with this resource type.
        /// </summary>
        public const string RelName = "TestConnectionResult";

        /// <inheritdoc />
        public override string Rel => RelName;

        /// <summary>
        ///     Gets or Sets the status code from the Connection.
        /// </summary>
        public TestConnectionResultCode ResultCode { get; set; }

        /// <summary>
        ///     Gets or sets the response message.
        /// </summary>
        /// <remarks>
        ///     This is not set to JSON ignore because when this is used to convey SIS Oauth results to
        ///     the portal swagger UI in the modal is requires a value to be set in this property.
        /// </remarks>
        public string ResponseMessage { get; set; }

        /// <summary>
        ///     Gets or sets the district identifier.
        /// </summary>
        [PiiData]
        public string DistrictId { get; set; }

        /// <summary>
        ///     Gets or sets the district name.
        /// </summary>
        [PiiData]
        public string DistrictName { get; set; }

        /// <summary>
        ///     Gets or sets the access token.
        /// </summary>
        /// <remarks>
        ///     This is not for use by the SIS, rather it is here so that the
        ///     agent can perform its work because everything is passed back through the service.
        /// </remarks>
        [AuditIgnore]
        public string AccessToken { get; set; }

        /// <summary>
        ///     Gets or sets the refresh token.
        /// </summary>
        /// <remarks>
        ///     This is not for use by the SIS, rather it is here so that the
        ///     agent can perform its work because everything is passed back through the service.
        /// </remarks>
        [AuditIgnore]
        public string RefreshToken { get; set; }
    }
}
