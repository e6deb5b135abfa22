/*
 * Parameter types are written to JSON by name through StringEnumConverter; NotSpecified, at 0, is
 * the default.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Shared.Resource.LogicApps
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ParameterType
    {
        NotSpecified = 0,
        String = 1,
        SecureString = 2,
        Int = 3,
        Float = 4,
        Bool = 5,
        Array = 6,
        Object = 7,
        SecureObject = 8,
    }
}
