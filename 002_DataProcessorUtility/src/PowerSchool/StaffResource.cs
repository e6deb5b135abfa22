/*
 * Wraps the object under the staffs key. SerializeEntities outputs only the staff list, or null
 * text when either level is missing.
 */
using Newtonsoft.Json;

namespace DataProcessor.Utility.PowerSchool
{
    public class StaffResource : EntitiesResource
    {
        [JsonProperty("staffs")]
        public StaffCollection StaffCollection { get; set; }

        public override string SerializeEntities()
        {
            return JsonConvert.SerializeObject(StaffCollection?.Staff);
        }
    }
}
