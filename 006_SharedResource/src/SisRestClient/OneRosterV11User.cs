/*
 * Models a OneRoster 1.1 user record for Newtonsoft.Json, binding each property to its camel-case
 * wire name. The string and object properties marked with NullValueHandling.Ignore (username,
 * userId, middleName, sms) are left out of the output when null and skipped when a JSON null is
 * read. Grades is the only property with its own logic: its setter filters the incoming sequence
 * and stores a new array, so the getter returns the filtered copy rather than the caller's
 * sequence. Orgs keeps whatever sequence it is given, unchanged.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Shared.Resource.SisRestClient
{
    /// <summary>
    /// Class representing a OneRoster V1.1 User.
    /// </summary>
    public class OneRosterV11User : IOneRosterV11Entry
    {
        /// <summary>
        /// UserName.
        /// </summary>
        [JsonProperty(PropertyName = "username", NullValueHandling = NullValueHandling.Ignore)]
        public string Username { get; set; }

        /// <summary>
        /// UserId List.
        /// </summary>
        [JsonProperty(PropertyName = "userId", NullValueHandling = NullValueHandling.Ignore)]
        public OneRosterUserIdentifier UserId { get; set; }

        /// <summary>
        /// EnabledUser.
        /// </summary>
        [JsonProperty(PropertyName = "enabledUser", NullValueHandling = NullValueHandling.Ignore)]
        public bool EnabledUser { get; set; }

        /// <summary>
        /// GivenName.
        /// </summary>
        [JsonProperty(PropertyName = "givenName")]
        public string GivenName { get; set; }

        /// <summary>
        /// FamilyName.
        /// </summary>
        [JsonProperty(PropertyName = "familyName")]
        public string FamilyName { get; set; }

        /// <summary>
        /// MiddleName.
        /// </summary>
        [JsonProperty(PropertyName = "middleName", NullValueHandling = NullValueHandling.Ignore)]
        public string MiddleName { get; set; }

        /// <summary>
        /// Role.
        /// </summary>
        [JsonProperty(PropertyName = "role", NullValueHandling = NullValueHandling.Ignore)]
        public RoleType Role { get; set; }

        /// <summary>
        /// Identifier.
        /// </summary>
        [JsonProperty(PropertyName = "identifier")]
        public string Identifier { get; set; }

        /// <summary>
        /// Email.
        /// </summary>
        [JsonProperty(PropertyName = "email")]
        public string Email { get; set; }

        /// <summary>
        /// Sms.
        /// </summary>
        [JsonProperty(PropertyName = "sms", NullValueHandling = NullValueHandling.Ignore)]
        public string Sms { get; set; }

        /// <summary>
        /// Phone.
        /// </summary>
        [JsonProperty(PropertyName = "phone")]
        public string Phone { get; set; }

        /// <summary>
        /// Grades.
        /// </summary>
#pragma warning disable CA1819 // Properties should not return arrays
        [JsonProperty(PropertyName = "grades")]
        public IEnumerable<string> Grades
        {
            // Returns the stored array as it is, or null when Grades was never set or was set to
            // null.
            get => grades;
            // Drops null, empty and whitespace-only entries and copies the rest into a new array,
            // so later changes to the source sequence do not reach this object; for example ["09",
            // " ", null, "10"] is stored as ["09", "10"]. A null value stays null because of the
            // null-conditional call.
            set => grades = value?.Where(item => !string.IsNullOrWhiteSpace(item)).ToArray();
        }
#pragma warning restore CA1819 // Properties should not return arrays

        /// <summary>
        /// SourcedId.
        /// </summary>
        [JsonProperty(PropertyName = "sourcedId")]
        public string SourcedId { get; set; }

        /// <summary>
        /// Status.
        /// </summary>
        [JsonProperty(PropertyName = "status", NullValueHandling = NullValueHandling.Ignore)]
        public StatusType Status { get; set; }

        /// <summary>
        /// DateLastModified.
        /// </summary>
        [JsonProperty(PropertyName = "dateLastModified")]
        public DateTime DateLastModified { get; set; }

        /// <summary>
        /// Orgs.
        /// </summary>
#pragma warning disable CA2227 // Collection properties should be read only
        [JsonProperty(PropertyName = "orgs")]
        [SuppressMessage("Usage", "CA2227:Collection properties should be read only", Justification = "This is a data model which clients can manipulate")]
        public IEnumerable<OneRosterV11GUIDReference> Orgs { get; set; }
#pragma warning restore CA2227 // Collection properties should be read only

        /// <summary>
        /// Holds the array built by the Grades setter; it is typed as a read-only collection, while
        /// the public property exposes it only as IEnumerable.
        /// </summary>
        private IReadOnlyCollection<string> grades;
    }
}
