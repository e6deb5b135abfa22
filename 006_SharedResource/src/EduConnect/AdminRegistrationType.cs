/*
 * With StringEnumConverter, values are written to JSON as the text "ApiKeys" or "ConsumerKeys"
 * instead of 0 or 1.
 */
namespace Shared.Resource.EduConnect
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    using System.Runtime.Serialization;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum AdminRegistrationType
    {
        [EnumMember(Value = "ApiKeys")]
        ApiKeys = 0,
        [EnumMember(Value = "ConsumerKeys")]
        ConsumerKeys = 1,
    }
}
