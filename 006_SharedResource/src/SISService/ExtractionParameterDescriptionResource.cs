using System.Diagnostics.CodeAnalysis;

namespace Shared.Resource.SISService
{
    /// <summary>
    /// Desribes one Extraction Parameter like Term to allow for exposing this config in a generic way.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class ExtractionParameterDescriptionResource : Resource
    {
        private const string RelName = "ExtractionParameterDescription";

        /// <summary>
        /// Gets the Name of the HATEOAS rel property which should be "ExtractionParameterDescription"
        /// </summary>
        public override string Rel => ExtractionParameterDescriptionResource.RelName;
        /// <summary>
        /// Gets or sets the key - used to uniquely refer to a parameter
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets the displayname - the name that is displayed to the user
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the type it should be single select or multiselect
        /// </summary>
        public string ValueType { get; set; }

        /// <summary>
        /// Gets or sets the userSettable determine weather the parameter is user settable or not.
        /// </summary>
        public bool UserSettable { get; set; }

        /// <summary>
        /// Gets or sets the default value of the paramter
        /// </summary>
        public object DefaultValue { get; set; }

        /// <summary>
        /// Gets or sets the assoctiatedEntity of the paramter
        /// </summary>
        public string AssociatedEntity { get; set; }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            if (!(obj is ExtractionParameterDescriptionResource))
            {
                return false;
            }

            ExtractionParameterDescriptionResource value = (ExtractionParameterDescriptionResource)obj;

            return this.Key.Equals(value.Key);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return this.Key.GetHashCode();
        }
    }
}
