namespace Shared.Resource.OrganizationService
{
    using Core.Logging;
    using System.Collections.ObjectModel;

    /// <inheritdoc cref="Resource" />
    /// <summary>
    /// A Section within a School/Entity
    /// </summary>
    public class SectionResource : Resource
    {
        /// <summary>
        /// used to hold the name of the resource for the HATEOAS implementation
        /// </summary>
        private const string RelName = "Section";

        /// <summary>
        /// Initializes a new instance of the <see cref="SectionResource"/> class.
        /// </summary>
        public SectionResource()
        {
            this.Usage = null;
        }

        /// <summary>
        /// Marks the section for deletion
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <inheritdoc cref="Rel" />
        public override string Rel => RelName;

        /// <summary>
        /// The section graph ID
        /// </summary>
        public string GraphId { get; set; }

        /// <summary>
        /// School assigned section Id
        /// </summary>
        public string SectionId { get; set; }

        /// <summary>
        /// Section name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Section sisname
        /// </summary>
        public string SisName { get; set; }

        /// <summary>
        /// Section number
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// Section period
        /// </summary>
        public string Period { get; set; }

        /// <summary>
        /// Section status
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// Section term id
        /// </summary>
        public string TermId { get; set; }

        /// <summary>
        /// Section term name
        /// </summary>
        public string TermName { get; set; }

        /// <summary>
        /// Section term start date
        /// </summary>
        public string TermStartDate { get; set; }

        /// <summary>
        /// Section term end date
        /// </summary>
        public string TermEndDate { get; set; }

        /// <summary>
        /// Section course id
        /// </summary>
        public string CourseId { get; set; }

        /// <summary>
        /// Section course name
        /// </summary>
        public string CourseName { get; set; }

        /// <summary>
        /// Section course number
        /// </summary>
        public string CourseNumber { get; set; }

        /// <summary>
        /// Section course description
        /// </summary>
        public string CourseDescription { get; set; }

        /// <summary>
        /// Section course subject
        /// </summary>
        public string CourseSubject { get; set; }

        /// <summary>
        /// Section created date
        /// </summary>
        public string CreatedDateTime { get; set; }

        /// <summary>
        /// Section exchange provision past due.
        /// </summary>
        public bool IsExchangeProvisionPastDue { get; set; }

        /// <summary>
        /// Teachers within this section
        /// </summary>
        [PiiData]
        [AuditIgnore]
        public Collection<SimpleUserResource> Teachers { get; set; }

        /// <summary>
        /// Students within this section
        /// </summary>
        [PiiData]
        [AuditIgnore]
        public Collection<SimpleUserResource> Students { get; set; }

        /// <summary>
        /// Section usage information
        /// </summary>
        public SectionUsageResource Usage { get; set; }
    }
}
