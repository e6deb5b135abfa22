using Newtonsoft.Json;
using System.Diagnostics.CodeAnalysis;

namespace Shared.Resource.SisRestClient
{
    /// <summary>
    /// Defines a base Clever resource.
    /// </summary>
    /// <typeparam name="TData">The type of the data as exchanged with the API.</typeparam>
    [SuppressMessage("Ordering Rules", "SA1201:Elements should appear in the correct order", Justification = "TData is a generic parameter to this class")]
    public abstract class CleverBaseResource<TData> : Resource
        where TData : class, new()
    {
        /// <summary>
        /// Gets or sets the API resource data.
        /// </summary>
        [JsonProperty(PropertyName = "data")]
        public TData Data { get => data; set => data = value; }

        private TData data = new TData();
    }
}
