/*
 * Input formats are written to JSON by member name through StringEnumConverter; None, at 0, is the
 * default.
 */
namespace Shared.Resource.RosterAnalytics
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    [JsonConverter(typeof(StringEnumConverter))]
    public enum DataSourceInputFormat
    {
        None = 0,
        SdsV1 = 1,
        SdsV2 = 2,
        SdsUk = 3,
        Clever = 4,
        SdsV2Rev1 = 5
    }
}
