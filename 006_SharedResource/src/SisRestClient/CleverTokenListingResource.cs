using System.Collections.Generic;

namespace Shared.Resource.SisRestClient
{
    /// <summary>
    ///     Represents a full listing of Clever tokens.
    /// </summary>
    public class CleverTokenListingResource : CleverBaseResource<List<CleverTokenResource>>
    {
        /// <summary>
        ///     The name of the relation for the resource.
        /// </summary>
        public const string RelName = "CleverTokens";

        /// <inheritdoc />
        public override string Rel => RelName;
    }
}
