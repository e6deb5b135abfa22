namespace Shared.Resource.OrganizationService
{
    using System.Collections.ObjectModel;
    using Core.Logging;

    /// <inheritdoc cref="Resource" />
    /// <summary>
    /// A Teacher Entity resource
    /// </summary>
    public class TeacherResource : Resource
    {
        /// <summary>
        /// used to hold the name of the resource for the HATEOAS implementation
        /// </summary>
        const string RelName = "Teacher";

        /// <inheritdoc cref="Rel"/>
        public override string Rel { get { return RelName; } }

        /// <summary>
        /// The object id of the Graph user
        /// </summary>
        public string ObjectId { get; set; }

        /// <summary>
        /// The Teacher ID
        /// </summary>
        [PiiData]
        public string TeacherId { get; set; }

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
        /// The Title
        /// </summary>
        [PiiData]
        public string Title { get; set; }

        /// <summary>
        /// The Qualification
        /// </summary>
        public string Qualification { get; set; }
        
        /// <summary>
        /// GradeLevels
        /// </summary>
        public Collection<string> GradeLevels { get; set; }
    }
}
