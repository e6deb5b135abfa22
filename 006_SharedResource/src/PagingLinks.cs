namespace Shared.Resource
{
    /// <summary>
    /// Has links for paignation
    /// </summary>
    public class PagingLinks : Links
    {
        /// <summary>
        /// Gets or sets the prev link
        /// </summary>
        public Link Prev { get; set; }

        /// <summary>
        /// Gets or sets the next link
        /// </summary>
        public Link Next { get; set; }
    }
}
