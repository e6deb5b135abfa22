/*
 * Describes one workflow parameter in JSON. Type is nullable, so an absent type stays null, and
 * Value and DefaultValue take any JSON value.
 */
using Newtonsoft.Json;
using System;

namespace Shared.Resource.LogicApps
{
    public class WorkflowParameter
    {
        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }
        [JsonProperty(PropertyName = "type")]
        public ParameterType? Type { get; set; }
        [JsonProperty(PropertyName = "value")]
        public Object Value { get; set; }
        [JsonProperty(PropertyName = "defaultValue")]
        public Object DefaultValue { get; set; }
    }
}
