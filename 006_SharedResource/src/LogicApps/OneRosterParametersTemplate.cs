namespace Shared.Resource.LogicApps
{
    using Newtonsoft.Json;

    /// <inheritdoc />
    /// <summary>
    /// The parameters template for the OneRoster logic app.
    /// </summary>
    public class OneRosterParametersTemplate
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
        /// The auth type.
        /// </summary>
        [JsonProperty(PropertyName = "authType")]
        public WorkflowParameter AuthType { get; set; }

        /// <summary>
        /// The endpoint.
        /// </summary>
        [JsonProperty(PropertyName = "endpoint")]
        public WorkflowParameter Endpoint { get; set; }

        /// <summary>
        /// The scope.
        /// </summary>
        [JsonProperty(PropertyName = "scope")]
        public WorkflowParameter Scope { get; set; }

        /// <summary>
        /// The school Ids from the OneRoster API to query.
        /// </summary>
        [JsonProperty(PropertyName = "schoolIds")]
        public WorkflowParameter SchoolIds { get; set; }

        /// <summary>
        /// The filters used to query a subset of classes from the OneRoster API.
        /// </summary>
        [JsonProperty(PropertyName = "classFilters")]
        public WorkflowParameter ClassFilters { get; set; }

        /// <summary>
        /// Whether inactive entries should be filtered.
        /// </summary>
        [JsonProperty(PropertyName = "filterInactiveEntries")]
        public WorkflowParameter FilterInactiveEntries { get; set; }

        /// <summary>
        /// The class field mapping.
        /// </summary>
        [JsonProperty(PropertyName = "classFieldMapping")]
        public WorkflowParameter ClassFieldMapping { get; set; }

        /// <summary>
        /// The class fields from the OneRoster API to query.
        /// </summary>
        [JsonProperty(PropertyName = "classFields")]
        public WorkflowParameter ClassFields { get; set; }

        /// <summary>
        /// The user field mapping
        /// </summary>
        [JsonProperty(PropertyName = "userFieldMapping")]
        public WorkflowParameter UserFieldMapping { get; set; }

        /// <summary>
        /// The user fields from the OneRoster API to query.
        /// </summary>
        [JsonProperty(PropertyName = "userFields")]
        public WorkflowParameter UserFields { get; set; }

        /// <summary>
        /// The academic session field mapping.
        /// </summary>
        [JsonProperty(PropertyName = "academicSessionFieldMapping")]
        public WorkflowParameter AcademicSessionFieldMapping { get; set; }

        /// <summary>
        /// The academic session fields from the OneRoster API to query.
        /// </summary>
        [JsonProperty(PropertyName = "academicSessionFields")]
        public WorkflowParameter AcademicSessionFields { get; set; }
    }
}
