namespace Shared.Resource.OrganizationService
{
    using Core.Logging;

    /// <inheritdoc cref="Resource"/>
    /// <summary>
    /// A School Entity resource
    /// </summary>
    public class SchoolResource : Resource<SchoolResource.MyEmbedded, Links>
    {
        /// <summary>
        /// used to hold the name of the resource for the HATEOAS implementation
        /// </summary>
        const string RelName = "School";

        /// <inheritdoc cref="Rel"/>
        public override string Rel { get { return RelName; } }

        /// <summary>
        /// The graph id of the school
        /// </summary>
        public string GraphId { get; set; }

        /// <summary>
        /// The source system id (kis) of the school. This is the temporary ID that the DCM has assigned.
        /// </summary>
        [PiiData]
        public string SchoolId { get; set; }

        /// <summary>
        /// The school name
        /// </summary>
        [PiiData]
        public string Name { get; set; }

        /// <summary>
        /// The School Number (Source System ID is used as Number if not present)
        /// </summary>
        [PiiData]
        public string Number { get; set; }

        /// <summary>
        /// National Center for Education Statistics (NCES) assigned School ID (Optional/Nullable)
        /// </summary>
        [PiiData]
        public string NCES_ID { get; set; }

        /// <summary>
        /// State School ID (Optional/Nullable)
        /// </summary>
        [PiiData]
        public string State_ID { get; set; }

        /// <summary>
        /// Lowest grade(Optional/Nullable)
        /// </summary>
        public string GradeLow { get; set; }

        /// <summary>
        /// Highest grade(Optional/Nullable)
        /// </summary>
        public string GradeHigh { get; set; }

        /// <summary>
        /// Optional/Nullable
        /// </summary>
        [PiiData]
        public string PrincipalName { get; set; }

        /// <summary>
        /// Optional/Nullable
        /// </summary>
        [PiiData]
        public string PrincipalEmail { get; set; }

        /// <summary>
        /// Street Address (Optional/Nullable)
        /// </summary>
        [PiiData]
        public string Address { get; set; }

        /// <summary>
        /// City (Optional/Nullable)
        /// </summary>
        [PiiData]
        public string City { get; set; }

        /// <summary>
        /// Two letter state code (Optional/Nullable)
        /// </summary>
        [PiiData]
        public string State { get; set; }

        /// <summary>
        /// Zip Code (Optional/Nullable)
        /// </summary>
        [PiiData]
        public string Zip { get; set; }

        /// <summary>
        /// Phone number (Optional/Nullable)
        /// </summary>
        [PiiData]
        public string Phone { get; set; }

        /// <summary>
        /// Graph ID of admin user (Optional/Nullable)
        /// </summary>
        [PiiData]
        public string AdminName { get; set; }

        /// <summary>
        /// Holds instances of <see cref="SchoolResource" />
        /// </summary>
        public class MyEmbedded
        {
            /// <summary>
            /// TeacherList
            /// </summary>
            public TeacherListingResource TeacherList { get; set; }

            /// <summary>
            /// StudentList
            /// </summary>
            public StudentListingResource StudentList { get; set; }

            /// <summary>
            /// SectionList
            /// </summary>
            public SectionListingResource SectionList { get; set; }
        }
    }
}
