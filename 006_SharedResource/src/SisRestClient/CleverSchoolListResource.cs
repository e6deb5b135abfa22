using Shared.Core.Logging;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Shared.Resource.SisRestClient
{
    /// <summary>
    ///     Represents a Clever school list resource.
    /// </summary>
    public class CleverSchoolListResource : Resource
    {
        /// <summary>
        ///     The name of the relation.
        /// </summary>
        public const string RelName = "CleverSchoolList";

        // The json property is used for all sub-resources that represent page content.
        // The nomenclature below comes from the Clever API.
        // Data: [
        //    {
        //        Data: {
        //            ...value that represents the school itself...
        //        } {
        //        Uri: '/v2.0/schools/{schoolId}'
        //    } {
        //    ...next school
        // ],
        //
        // Links: [
        //    {
        //        Relation: "self" | "prior" | "next",
        //        Uri: "link to page for relation"
        //    }
        // ],
        //
        // Paging: {
        //    Current: current Page,
        //    Count: number of items,
        //    Total: total items
        // }
        // yeah, the Count and Total naming is a bit odd, but both get carried through from the API.
        // it might have been nice to rename, but then the names don't match the concept names
        // from the API documentation:
        // https://dev.clever.com/v2.1/docs/accessing-lists

        /// <inheritdoc />
        public override string Rel => RelName;

        /// <summary>
        ///     Gets the list of school records.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "data")]
        public CleverSchoolRecord[] Data { get; set; }

        /// <summary>
        ///     Gets the next page relation, if any.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "links")]
        public IEnumerable<CleverPageNavigationLink> Links { get; set; }

        /// <summary>
        /// Gets the paging information.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "paging")]
        public CleverPagingInformation Paging { get; set; }

        /// <summary>
        ///     Represents a data portion of the API response for schools.
        /// </summary>
        public class CleverSchoolRecord
        {
            /// <summary>
            ///     Gets or sets the school data.
            /// </summary>
            [PiiData]
            [Newtonsoft.Json.JsonProperty(PropertyName = "data")]
            public CleverSchoolData Data { get; set; }

            /// <summary>
            ///     Gets or sets the URI for the school data.
            /// </summary>
            [PiiData]
            [Newtonsoft.Json.JsonProperty(PropertyName = "uri")]
            [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "This probably should be readonly, but other code uses it without resetting the list.")]
            public string Uri { get; set; }
        }

        /// <summary>
        ///     Represents school-specific data.
        /// </summary>
        public class CleverSchoolData
        {
            /// <summary>
            ///     Gets or sets the identifier for the school.
            /// </summary>
            [PiiData]
            [Newtonsoft.Json.JsonProperty(PropertyName = "id")]
            public string Id { get; set; }

            /// <summary>
            ///     Gets or sets the name of the school.
            /// </summary>
            [PiiData]
            [Newtonsoft.Json.JsonProperty(PropertyName = "name")]
            public string Name { get; set; }
        }

        /// <summary>
        ///     Defines a navigation link relation.
        /// </summary>
        public class CleverPageNavigationLink
        {
            /// <summary>
            ///     Gets or sets the rel value.
            /// </summary>
            /// <remarks>
            ///     These values are pulled from the Clever API. They can be "prior", "next" or "self".
            ///     See https://dev.clever.com/v2.0/docs/responses#section-page for more information.
            ///     "self" is the first link returned by a list request, and is presumed to be the link that
            ///     you can use to request that exact page of data getting another request for that page.
            /// </remarks>
            [Newtonsoft.Json.JsonProperty(PropertyName = "rel")]
            public string Relation { get; set; }

            /// <summary>
            ///     Gets or sets the URI associated with the rel value.
            /// </summary>
            /// <remarks>
            ///     See https://dev.clever.com/v2.0/docs/responses#section-page for more information.
            /// </remarks>
            [Newtonsoft.Json.JsonProperty(PropertyName = "uri")]
            [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "This probably should be readonly, but other code sets it.")]
            public string Uri { get; set; }
        }

        /// <summary>
        ///     Defines paging information for the response.
        /// </summary>
        public class CleverPagingInformation
        {
            /// <summary>
            ///     Gets or sets the current page of information.
            /// </summary>
            [Newtonsoft.Json.JsonProperty(PropertyName = "current")]
            public int CurrentPage { get; set; }

            /// <summary>
            ///     Gets or sets the count on the page.
            /// </summary>
            [Newtonsoft.Json.JsonProperty(PropertyName = "count")]
            public int Count { get; set; }

            // yeah, sorry naming. Total is the total SCHOOLS available from Clever.

            /// <summary>
            ///     Gets or sets the total pages available.
            /// </summary>
            [Newtonsoft.Json.JsonProperty(PropertyName = "total")]
            public int TotalPages { get; set; }
        }
    }
}
