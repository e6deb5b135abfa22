using Newtonsoft.Json;
using Shared.Core.Logging;
using Shared.Resource.GraphResources;

namespace Shared.Resource
{
    /// <summary>
    /// Base Resource class.
    /// </summary>
    public abstract class Resource : Auditable
    {
        /// <summary>
        /// Gets the Rel.
        /// </summary>
        [GraphSettings(null, false, true)]
        public abstract string Rel { get; }

        /// <summary>
        /// Name of the object in string form.
        /// </summary>
        [JsonIgnore]
        [GraphSettings(null, false, true)]
        public override string AuditableName
        {
            get
            {
                return Rel;
            }
        }
    }

    /// <summary>
    /// Base Resource class with linked objects.
    /// </summary>
    /// <typeparam name="T">The type of the links object.</typeparam>
    public abstract class Resource<T> : Resource
        where T : Links, new()
    {
        private readonly T myLinks = new T();

        /// <summary>
        /// Gets the Links (HATEOAS).
        /// </summary>
        [JsonProperty(PropertyName = "_links")]
        public T Mylinks
        {
            get { return this.myLinks; }
        }
    }

    /// <summary>
    /// Base Resource class with embedded objects.
    /// </summary>
    /// <typeparam name="TEmbedded">The type of the embedded resources.</typeparam>
    /// <typeparam name="TLinks">The type of the links object.</typeparam>
    public abstract class Resource<TEmbedded, TLinks> : Resource<TLinks>
        where TEmbedded : class, new()
        where TLinks : Links, new()
    {
        private TEmbedded embedded = new TEmbedded();

        /// <summary>
        /// Gets or sets the embedded resources.
        /// </summary>
        [JsonProperty(PropertyName = "_embedded")]
        public TEmbedded Embedded
        {
            get
            {
                return this.embedded;
            }

            set
            {
                this.embedded = value;
            }
        }
    }
}
