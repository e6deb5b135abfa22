/*
 * Reads a OneRoster user list that may arrive under "users", "students" or "teachers". Three
 * private write-only properties, each bound to one of those JSON names, all write the same field,
 * and Users reads it back. If a payload has more than one of these keys, the last one the
 * deserializer reads wins.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Shared.Resource.SisRestClient
{
    /// <summary>
    /// Class representing a OneRoster V1.1 Users.
    /// </summary>
    public class OneRosterV11Users
    {
        /// <summary>
        /// Users.
        /// </summary>
        public IEnumerable<OneRosterV11User> Users => users;

        #region Conversion properties

        /// <summary>
        /// Users.
        /// </summary>
        [JsonProperty(PropertyName = "users", NullValueHandling = NullValueHandling.Ignore)]
        private IEnumerable<OneRosterV11User> UsersInternal { set => users = value; }

        /// <summary>
        /// Students.
        /// </summary>
        [JsonProperty(PropertyName = "students", NullValueHandling = NullValueHandling.Ignore)]
        private IEnumerable<OneRosterV11User> StudentsInternal { set => users = value; }

        /// <summary>
        /// Teachers.
        /// </summary>
        [JsonProperty(PropertyName = "teachers", NullValueHandling = NullValueHandling.Ignore)]
        private IEnumerable<OneRosterV11User> TeachersInternal { set => users = value; }

        #endregion

        /// <summary>
        /// Stays null when none of the three keys is present or each one holds a JSON null.
        /// </summary>
        private IEnumerable<OneRosterV11User> users;
    }
}
