/*
 * Holds the options for cleaning up a profile: section renaming with a prefix, student
 * disenrolment and team archiving. ToString renders every property as JSON with Newtonsoft's
 * default settings.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Shared.Resource.ProfileManagement
{
    [DataContract(Namespace = "Microsoft.Education.DataSync", Name = "profileCleanupOptions")]
    public class ProfileCleanupOptions
    {
        [DataMember]
        public bool RenameSections { get; set; }

        [DataMember]
        public string RenamedSectionPrefix { get; set; }

        [DataMember]
        public bool DisenrollStudents { get; set; }

        [DataMember]
        public bool ArchiveTeams { get; set; }

        /// <summary>
        /// With default settings a null prefix is written as null, so the output always contains
        /// all four keys.
        /// </summary>
        public override string ToString()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
