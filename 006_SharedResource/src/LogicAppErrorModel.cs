/*
 * Carries the details of one Logic App run error, mapped to JSON under names equal to the C#
 * property names, and exposes it as a metric. Each instance counts as one, tagged with its tenant,
 * profile, resource group, run ids and action.
 */
using System.Collections.Generic;
using Shared.Core.Logging;
using Newtonsoft.Json;

namespace Shared.Resource
{
    public class LogicAppErrorModel : IMeasurable
    {
        [JsonProperty(PropertyName = "Timestamp")]
        public string Timestamp { get; set; }

        [JsonProperty(PropertyName = "TenantId")]
        public string TenantId { get; set; }

        [JsonProperty(PropertyName = "ProfileId")]
        public string ProfileId { get; set; }

        [JsonProperty(PropertyName = "ResourceGroupName")]
        public string ResourceGroupName { get; set; }

        [JsonProperty(PropertyName = "ProfileLogicAppRunId")]
        public string ProfileLogicAppRunId { get; set; }

        [JsonProperty(PropertyName = "UtilityLogicAppRunId")]
        public string UtilityLogicAppRunId { get; set; }

        [JsonProperty(PropertyName = "ActionName")]
        public string ActionName { get; set; }

        [JsonProperty(PropertyName = "ErrorMessage")]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Builds a new dictionary on each call; Timestamp and ActionName appear as
        /// LogicAppTimestamp and LogicAppActionName, ErrorMessage is left out, and unset fields
        /// become null values.
        /// </summary>
        public IDictionary<string, string> GetMetricDimensions()
        {
            return new Dictionary<string, string>() {
                    { "TenantId", TenantId },
                    { "ProfileId", ProfileId },
                    { "LogicAppTimestamp", Timestamp },
                    { "ResourceGroupName", ResourceGroupName },
                    { "ProfileLogicAppRunId", ProfileLogicAppRunId },
                    { "UtilityLogicAppRunId", UtilityLogicAppRunId },
                    { "LogicAppActionName", ActionName }
                };
        }

        /// <summary>
        /// Fixed at 1, whatever the contents, so each model stands for one occurrence.
        /// </summary>
        public long GetMetricValue()
        {
            return 1;
        }
    }
}
