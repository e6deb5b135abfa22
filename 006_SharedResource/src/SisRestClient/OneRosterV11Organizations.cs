using Newtonsoft.Json;
using System.Collections.ObjectModel;

namespace Shared.Resource.SisRestClient
{
    /// <summary>
    /// Defines the output and a list of <see cref="OneRosterV11Organization"/>.
    /// </summary>
    public class OneRosterV11Organizations : IOneRosterObjectCollection
    {
        private Collection<OneRosterV11Organization> organizations;

        /// <summary>
        /// Gets the organizations of the output.
        /// </summary>
        public Collection<OneRosterV11Organization> Organizations
        {
            get
            {
                return this.organizations;
            }
        }

        /// <summary>
        /// Sets "orgs" of the output.
        /// </summary>
        [JsonProperty(PropertyName = "orgs", NullValueHandling = NullValueHandling.Ignore)]
        private Collection<OneRosterV11Organization> OrganizationsInternal
        {
            set
            {
                this.organizations = value;
            }
        }

        /// <summary>
        /// Sets "schools" of the output.
        /// </summary>
        [JsonProperty(PropertyName = "schools", NullValueHandling = NullValueHandling.Ignore)]
        private Collection<OneRosterV11Organization> SchoolsInternal
        {
            set
            {
                this.organizations = value;
            }
        }

        /// <inheritdoc/>
        public int GetObjectCount()
        {
            if (this.Organizations != null)
            {
                return this.Organizations.Count;
            }

            return 0;
        }
    }
}
