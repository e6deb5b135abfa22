// Stand-in for Bond's schema attributes (Bond.SchemaAttribute, Bond.IdAttribute): they only mark
// a class as a schema and give each field its ordinal.
using System;

namespace Bond
{
    /// <summary>
    /// Marks a class as a schema.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = false)]
    public sealed class SchemaAttribute : Attribute
    {
    }

    /// <summary>
    /// Gives a schema field its ordinal.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, Inherited = false)]
    public sealed class IdAttribute : Attribute
    {
        public IdAttribute(ushort value)
        {
            Value = value;
        }

        public ushort Value { get; }
    }
}
