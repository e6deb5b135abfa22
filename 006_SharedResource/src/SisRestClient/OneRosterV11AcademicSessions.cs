using Newtonsoft.Json;
using System.Collections.ObjectModel;

namespace Shared.Resource.SisRestClient
{
    /// <summary>
    /// Defines output and a list of <see cref="OneRosterV11AcademicSession"/>.
    /// </summary>
    public class OneRosterV11AcademicSessions : IOneRosterObjectCollection
    {
        private Collection<OneRosterV11AcademicSession> sessions;

        /// <summary>
        /// Gets the academic sessions of the output.
        /// </summary>
        public Collection<OneRosterV11AcademicSession> Sessions
        {
            get
            {
                return this.sessions;
            }
        }

        /// <summary>
        /// Sets "academicSessions" of the output.
        /// </summary>
        [JsonProperty(PropertyName = "academicSessions", NullValueHandling = NullValueHandling.Ignore)]
        private Collection<OneRosterV11AcademicSession> SessionsInternal
        {
            set
            {
                this.sessions = value;
            }
        }

        /// <summary>
        /// Sets "terms" of the output.
        /// </summary>
        [JsonProperty(PropertyName = "terms", NullValueHandling = NullValueHandling.Ignore)]
        private Collection<OneRosterV11AcademicSession> TermsInternal
        {
            set
            {
                this.sessions = value;
            }
        }

        /// <inheritdoc/>
        public int GetObjectCount()
        {
            if (this.Sessions != null)
            {
                return this.Sessions.Count;
            }

            return 0;
        }
    }
}
