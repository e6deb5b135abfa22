using System.Collections.Generic;

namespace Shared.Resource.TenantInformation
{
    /// <summary>
    /// A collection of tenant status information and optional continuation token
    /// </summary>
    public class PagedTeacherAnanlyticsDocumentCollection
    {
        /// <summary>
        /// Gets or sets a token representing the location of the next page
        /// </summary>
        public string ContinuationToken { get; set; }

        /// <summary>
        /// Gets or sets a list of teacher analytics documents
        /// </summary>
        public IEnumerable<TeacherAnalyticsDocument> TeacherAnalyticsDocuments { get; set; } = new List<TeacherAnalyticsDocument>();
    }
}
