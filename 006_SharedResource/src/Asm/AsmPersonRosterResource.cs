/*
 * Roster resource mapped from JSON: a collection of persons plus the cursor and more_to_follow
 * values.
 */
namespace Shared.Resource.Asm
{
    using System.Collections.ObjectModel;

    using Newtonsoft.Json;

    using Shared.Resource;

    public class AsmPersonRosterResource : Resource
    {
        public const string RelName = "AsmPersonRoster";

        /// <summary>
        /// Starts Persons as an empty collection, so callers can add to it or iterate it before
        /// anything is assigned.
        /// </summary>
        public AsmPersonRosterResource()
        {
            this.Persons = new Collection<AsmPersonResource>();
        }

        public override string Rel => RelName;

        [JsonProperty("persons")]
        public Collection<AsmPersonResource> Persons { get; set; }

        [JsonProperty("cursor")]
        public string Cursor { get; set; }

        [JsonProperty("more_to_follow")]
        public bool HasMore { get; set; }
    }
}
