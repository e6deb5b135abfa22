/*
 * Marks a property with the Graph name it maps to, whether it sits in AdditionalData, and whether
 * Graph mapping skips it.
 */
using System;

namespace Shared.Resource.GraphResources
{
    [AttributeUsage(AttributeTargets.Property)]
    public class GraphSettingsAttribute : Attribute
    {
        /// <summary>
        /// A null name makes FromGraphEntity fall back to the property's own name.
        /// </summary>
        public GraphSettingsAttribute(string name = null, bool inAdditionalData = false, bool ignore = false)
        {
            this.PropertyName = name;
            this.InAdditionalData = inAdditionalData;
            this.Ignore = ignore;
        }

        public bool Ignore { get; private set; }
        public bool InAdditionalData { get; private set; }
        public string PropertyName { get; private set; }
    }
}
