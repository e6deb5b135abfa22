namespace Shared.Resource.LogicApps
{
    using Newtonsoft.Json;

    /// <inheritdoc />
    /// <summary>
    /// The parameters template for the Canvas logic app.
    /// </summary>
    public class CanvasParametersTemplate
    {
        /// <summary>
        /// The tenant ID.
        /// </summary>
        [JsonProperty(PropertyName = "tenantId")]
        public WorkflowParameter TenantId { get; set; }

        /// <summary>
        /// The profile Id.
        /// </summary>
        [JsonProperty(PropertyName = "profileId")]
        public WorkflowParameter ProfileId { get; set; }

        /// <summary>
        /// The endpoint.
        /// </summary>
        [JsonProperty(PropertyName = "endpoint")]
        public WorkflowParameter Endpoint { get; set; }

        /// <summary>
        /// The user field.
        /// </summary>
        [JsonProperty(PropertyName = "userField")]
        public WorkflowParameter UserField { get; set; }
    }
}
