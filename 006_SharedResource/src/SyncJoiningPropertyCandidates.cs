using Newtonsoft.Json;
using Shared.Core.Logging;

namespace Shared.Resource
{
    /// <summary>
    /// Constains information related to camidates for joining property target and sample value
    /// </summary>
    public class SyncJoiningPropertyCandidates : Resource
    {
        private const string RelName = "SyncJoiningPropertyCandidates";

        /// <summary>
        /// Candidate for the joining property target
        /// </summary>
        public string ColumnName { get; set; }

        /// <summary>
        /// Sample value candidate for the joining property target
        /// </summary>
        [PiiData]
        public string SampleValue { get; set; }

        /// <summary>
        /// Rel
        /// </summary>
        [JsonIgnore]
        public override string Rel { get { return RelName; } }

        /// <summary>
        /// Determines whether the specified <see cref="object" /> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            var other = obj as SyncJoiningPropertyCandidates;
            if (other == null)
            {
                return false;
            }

            // compare both the values for equality, not reference
            return ColumnName == other.ColumnName && SampleValue == other.SampleValue;
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            if (ColumnName == null && SampleValue == null)
            {
                return 0;
            }

            // there is no overflow for multiplications that are using nullables, handling null case separately
            return ((ColumnName?.GetHashCode() ?? 17) * 29 ^ SampleValue?.GetHashCode()) ?? 23;
        }
    }
}
