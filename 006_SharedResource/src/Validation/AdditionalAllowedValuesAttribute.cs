using System;

namespace Shared.Resource.Validation
{
    /// <summary>
    /// Additional values that are allowed if there is a mismatch between local enum and remote enum
    /// </summary>
    [AttributeUsage(System.AttributeTargets.Field)]
    public class AdditionalAllowedValuesAttribute : Attribute
    {
        /// <summary>
        /// Gets or sets the values that are allowed
        /// </summary>
        public string Values { get; set; }
    }
}
