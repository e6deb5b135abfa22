/*
 * Maps the properties object of a Logic App workflow. Definition, runtime configuration and access
 * control are kept as raw JSON, and parameters as a dictionary keyed by parameter name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System;

namespace Shared.Resource.LogicApps
{
    public class WorkflowProperties
    {
        [JsonProperty(PropertyName = "definition")]
        public JObject Definition { get; set; }
        [JsonProperty(PropertyName = "runtimeConfiguration")]
        public JObject RuntimeConfiguration { get; set; }
        [JsonProperty(PropertyName = "accessControl")]
        public JObject AccessControl { get; set; }
        [JsonProperty(PropertyName = "state")]
        public WorkflowState? State { get; set; }
        [JsonProperty(PropertyName = "parameters")]
        public IDictionary<string, WorkflowParameter> Parameters { get; set; }
        /// <summary>
        /// The setters are protected, but Json.NET still fills these because of the JsonProperty
        /// attribute, so they load from JSON while callers cannot set them.
        /// </summary>
        [JsonProperty(PropertyName = "accessEndpoint")]
        public string AccessEndpoint { get; protected set; }
        [JsonProperty(PropertyName = "changedTime")]
        public DateTime? ChangedTime { get; protected set; }
        [JsonProperty(PropertyName = "createdTime")]
        public DateTime? CreatedTime { get; protected set; }
        [JsonProperty(PropertyName = "version")]
        public string Version { get; protected set; }
    }
}
