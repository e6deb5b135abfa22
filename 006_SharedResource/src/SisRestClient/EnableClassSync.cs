using Newtonsoft.Json;
using System;

namespace Shared.Resource.SisRestClient
{
    /// <summary>
    /// A collection of error codes returned for a request to enable class sync.
    /// </summary>
    public class EnableClassSyncResponse
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EnableClassSyncResponse"/> class.
        /// </summary>
        public EnableClassSyncResponse()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EnableClassSyncResponse"/> class.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        /// <exception cref="ArgumentException">
        /// An error occurred getting Name from Enum value for EnableSyncForClassErrorCodes
        /// </exception>
        public EnableClassSyncResponse(EnableSyncForClassErrorCodes errorCode)
        {
            this.ErrorCode = Enum.GetName(typeof(EnableSyncForClassErrorCodes), errorCode);
        }

        /// <summary>
        /// Gets or sets the name of an <see cref="EnableClassSyncResponse"/> errorcode value from the EnableSyncForClassErrorCodes Enumeration.
        /// </summary>
        public string ErrorCode { get; set; }
    }

    /// <summary>
    /// Represents the payload used to contact the lms client service to enable class sync.
    /// </summary>
    public class EnableClassSyncPayload
    {
        /// <summary>
        /// Gets or sets the lms user identifier.
        /// </summary>
        [JsonProperty(PropertyName = "lms_user_id")]
        public string LMSUserId { get; set; }

        /// <summary>
        /// Gets or sets the aad user identifier.
        /// </summary>
        [JsonProperty(PropertyName = "aad_user_id")]
        public string AADUserId { get; set; }

        /// <summary>
        /// Gets or sets the aad UPN.
        /// </summary>
        [JsonProperty(PropertyName = "aad_upn")]
        public string AADUserPrincipalName { get; set; }

        /// <summary>
        /// Gets or sets the aad mail.
        /// </summary>
        [JsonProperty(PropertyName = "aad_mail")]
        public string AADMail { get; set; }

        /// <summary>
        /// Gets or sets the mail nickname.
        /// </summary>
        [JsonProperty(PropertyName = "aad_mailNickname")]
        public string AADMailNickname { get; set; }

        /// <summary>
        /// Gets or sets the lms type.
        /// </summary>
        [JsonProperty(PropertyName = "lms_type")]
        public LMSType? LMSType { get; set; }
    }
}
