/*
 * Query options: schema properties are fetched by default, and fetching all supported profiles
 * defaults to off.
 */
namespace Shared.Resource.RosterAnalytics
{
    public class ProfileQueryOptionsForInsights
    {
        public bool FetchAllSupportedProfiles { get; set; }

        public bool FetchSchemaProperties { get; set; } = true;
    }
}
