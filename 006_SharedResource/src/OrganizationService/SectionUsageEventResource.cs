namespace Shared.Resource.OrganizationService
{
    using System.Collections.Generic;

    /// <inheritdoc cref="Resource" />
    /// <summary>
    /// A Class containing Section Usage returned from the DCM service
    /// </summary>
    public class SectionUsageEventResource : Resource
    {
        /// <summary>
        /// used to hold the name of the resource for the HATEOAS implementation
        /// </summary>
        const string RelName = "SectionUsageEventResource";

        /// <inheritdoc cref="Rel"/>
        public override string Rel { get { return RelName; } }

        /// <summary>
        /// The Graph page token used when getting results for the zoom id.
        /// </summary>
        public string PageToken { get; set; }

        /// <summary>
        /// An arbitrary ID for the section usage event. Trackable via UiLogger
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// If part of extended event <see cref="SectionUsageEventResource.IsExtended"/>, this is the file offsets of where we left off in reading the file.
        /// </summary>
        public long ExtendedFileOffset { get; set; }

        /// <summary>
        /// CSV headers from the usage file. Key = Index (zero based index), Value = Column name of grade
        /// </summary>
        public IDictionary<int, string> Headers { get; set; }

        /// <summary>
        /// This indicates if the Section Usage Event Resource represents a section usage event which has been paged or not.
        /// </summary>
        public bool IsExtended { get; set; }
    }
}
