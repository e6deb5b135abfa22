namespace Shared.Resource.OrganizationService
{
    using Core.Logging;

    /// <inheritdoc cref="Resource"/>
    /// <summary>
    /// A Student Entity resource
    /// </summary>
    public class StudentResource : Resource
    {
        /// <summary>
        /// used to hold the name of the resource for the HATEOAS implementation
        /// </summary>
        const string RelName = "Student";

        /// <inheritdoc cref="Rel"/>
        public override string Rel { get { return RelName; } }

        /// <summary>
        /// The object id of the Graph user
        /// </summary>
        public string ObjectId { get; set; }

        /// <summary>
        /// The Student ID
        /// </summary>
        [PiiData]
        public string StudentId { get; set; }

        /// <summary>
        /// The first name
        /// </summary>
        [PiiData]
        public string FirstName { get; set; }

        /// <summary>
        /// The last name
        /// </summary>
        [PiiData]
        public string LastName { get; set; }

        /// <summary>
        /// The display name
        /// </summary>
        [PiiData]
        public string DisplayName { get; set; }

        /// <summary>
        /// The Email
        /// </summary>
        [PiiData]
        public string Email { get; set; }

        /// <summary>
        /// The Status
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// The Number
        /// </summary>
        [PiiData]
        public string Number { get; set; }

        /// <summary>
        /// The State_ID
        /// </summary>
        [PiiData]
        public string State_ID { get; set; }

        /// <summary>
        /// Grade
        /// </summary>
        [PiiData]
        public string Grade { get; set; }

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
        /// The student's date of birth
        /// </summary>
        [PiiData]
        public string DateOfBirth { get; set; }

        /// <summary>
        /// The student's grad year
        /// </summary>
        [PiiData]
        public string GraduationYear { get; set; }

        /// <summary>
        /// The students gender
        /// </summary>
        [PiiData]
        public string Gender { get; set; }

        /// <summary>
        /// The student's race
        /// </summary>
        [PiiData]
        public string FederalRace { get; set; }
    }
}
