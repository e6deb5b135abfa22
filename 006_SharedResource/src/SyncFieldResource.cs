using System;
using Shared.Core.Logging;

namespace Shared.Resource
{
    /// <summary>
    /// resource that represents a column in the input file
    /// </summary>
    public class SyncFieldResource : Resource
    {
        private const string RelName = "SyncFields";

        /// <summary>
        /// Gets the Rel.
        /// </summary>
        public override string Rel { get { return RelName; } }

        /// <summary>
        /// Gets or sets the field id, made up of &lt;eventype&gt;-&lt;fieldname&gt;
        /// e.g. SIS_SCHOOL-ID
        /// </summary>
        public string FieldId { get; set; }

        /// <summary>
        /// Gets or sets the display name of the field
        /// </summary>
        [PiiData]
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the source field name
        /// </summary>
        [PiiData]
        public string SourceFieldName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the field is required for sync
        /// </summary>
        public bool SyncRequired { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the field is enabled for sync
        /// </summary>
        public bool SyncEnabled { get; set; }

        /// <summary>
        /// Gets or sets the validation regex for the column
        /// </summary>
        public string ValidationRegex { get; set; }

        /// <summary>
        /// Gets or sets the object group
        /// </summary>
        public string ObjectGroup { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether search is enabled for this column
        /// Eventually all columns will be searchable
        /// </summary>
        public bool SearchEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this column can repsrent this
        /// property in the destination schema or not.
        /// This is used in combination with SourceEntityOverride to determine how each field can
        /// contibute to settingb the target property
        /// </summary>
        public bool JoiningPropertyCandidate { get; set; }

        /// <summary>
        /// Gets or sets representing the source entity, if this field cannot be specified by
        /// using it's event type (e.g. phone number may come from any of USER, AUX1, AUX2 etc)
        /// Must match exactly the source entity or it may also have the format "USER|AUX1|AUX2"
        /// </summary>
        public string SourceEntityOverride { get; set; }

        /// <summary>
        /// Gets or sets the sample value for type ahead
        /// </summary>
        [PiiData]
        public string SampleValue { get; set; }

        /// <summary>
        /// Matches the name of the property in the schema to the field
        /// </summary>
        /// <param name="propertyName">The property name to match up with</param>
        /// <returns>True if the passed in name indicates the same property that this field represents</returns>
        public bool MatchesPropertyInSchema(string propertyName)
        {
            if (DisplayName?.Equals(propertyName, StringComparison.OrdinalIgnoreCase) == true)
            {
                return true;
            }

            var fieldNames = FieldId?.Split('-');

            if (fieldNames == null || fieldNames.Length < 2 || string.IsNullOrWhiteSpace(fieldNames[1]))
            {
                throw new InvalidOperationException($"Cannot match sync field {FieldId} because its id is not in a valid format");
            }

            return fieldNames[1].Equals(propertyName?.Replace(" ", string.Empty), StringComparison.OrdinalIgnoreCase);
        }
    }
}
