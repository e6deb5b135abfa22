using Newtonsoft.Json;
using System.Collections.ObjectModel;

namespace Shared.Resource
{
    /// <summary>
    /// Corresponds to an object, e.g. student or teacher, that can be synced from SIS data source.
    /// </summary>
    public class SyncObjectGroupResource : Resource
    {
        private const string RelName = "SyncObjectGroupResource";

        /// <summary>
        /// Initializes a new instance of the <see cref="SyncObjectGroupResource"/> class.
        /// </summary>
        public SyncObjectGroupResource()
        {
            RelativeEntities = new Collection<string>();
            RelativeMappings = new Collection<string>();
            JoiningPropertyTargetCandidatesWithSamples = new Collection<SyncJoiningPropertyCandidates>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SyncObjectGroupResource"/> class.
        /// This is used for cloning; all fields are initialized to the object group given.
        /// </summary>
        /// <param name="objectGroup"></param>
        public SyncObjectGroupResource(SyncObjectGroupResource objectGroup)
        {
            this.Id = objectGroup.Id;
            this.DisplayName = objectGroup.DisplayName;
            this.SyncEnabled = objectGroup.SyncEnabled;
            this.SyncRequired = objectGroup.SyncRequired;
            this.RelativeEntities = objectGroup.RelativeEntities;
            this.UIBehavior = objectGroup.UIBehavior;
            this.JoiningPropertySource = objectGroup.JoiningPropertySource;
            this.JoiningPropertyRequiresExpression = objectGroup.JoiningPropertyRequiresExpression;
            this.UserEntityMapping = objectGroup.UserEntityMapping;
            this.UserEntityToSchoolMappings = objectGroup.UserEntityToSchoolMappings;
            this.UserEntityToSectionMappings = objectGroup.UserEntityToSectionMappings;
            this.JoiningPropertyTarget = objectGroup.JoiningPropertyTarget;
            this.JoiningPropertyTargetCandidatesWithSamples = objectGroup.JoiningPropertyTargetCandidatesWithSamples;
            this.JoiningPropertySourceWithDomainValidationRegex = objectGroup.JoiningPropertySourceWithDomainValidationRegex;
            this.JoiningPropertySourceValidationRegex = objectGroup.JoiningPropertySourceValidationRegex;
            this.RelativeMappings = objectGroup.RelativeMappings;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SyncObjectGroupResource"/> class.
        /// </summary>
        /// <param name="id">The id of this object.</param>
        /// <param name="displayName">The display name of this object.</param>
        /// <param name="uiBehavior">How is this group rendered in UI</param>
        /// <param name="syncEnabled">The sync enabled flag</param>
        /// <param name="syncRequired">The sync is required flag</param>
        /// <param name="relativeEntities">List of related entities for this object group</param>
        /// <param name="joiningPropertySource">The property to join across school data</param>
        /// <param name="joiningPropertyRequiresExpression">Does the joining property requires the regular expression</param>
        /// <param name="userEntityMapping">The mapping between '&lt;sisentity&gt;user to domain for user creation</param>
        /// <param name="userEntityToSchoolMappings">List of mappings for '&lt;sis entity&gt;to school'</param>
        /// <param name="joiningPropertyTarget">The property to join across aad data</param>
        /// <param name="joiningPropertyTargetCandidatesWithSamples">Candidates for the joining property target and their respective sample values</param>
        /// <param name="joiningPropertySourceWithDomainValidationRegex">Regex for joining property source which includes sis user email validation including domain in case if applicable</param>
        /// <param name="joiningPropertySourceValidationRegex">Regex for joining property source which includes sis user email validation</param>
        /// <param name="relativeMappings">List of related mappings for this object group</param>
        public SyncObjectGroupResource(
            string id,
            string displayName,
            bool syncEnabled,
            bool syncRequired,
            Collection<string> relativeEntities,
            SyncObjectGroupUIBehavior uiBehavior,
            string joiningPropertySource,
            bool joiningPropertyRequiresExpression,
            string userEntityMapping,
            Collection<string> userEntityToSchoolMappings,
            string joiningPropertyTarget,
            Collection<SyncJoiningPropertyCandidates> joiningPropertyTargetCandidatesWithSamples,
            string joiningPropertySourceWithDomainValidationRegex,
            string joiningPropertySourceValidationRegex,
            Collection<string> relativeMappings)
        {
            this.Id = id;
            this.DisplayName = displayName;
            this.SyncEnabled = syncEnabled | syncRequired;
            this.SyncRequired = syncRequired;
            this.RelativeEntities = relativeEntities;
            this.UIBehavior = uiBehavior;
            this.JoiningPropertySource = joiningPropertySource;
            this.JoiningPropertyRequiresExpression = joiningPropertyRequiresExpression;
            this.UserEntityMapping = userEntityMapping;
            this.UserEntityToSchoolMappings = userEntityToSchoolMappings;
            this.JoiningPropertyTarget = joiningPropertyTarget;
            this.JoiningPropertyTargetCandidatesWithSamples = joiningPropertyTargetCandidatesWithSamples;
            this.JoiningPropertySourceWithDomainValidationRegex = joiningPropertySourceWithDomainValidationRegex;
            this.JoiningPropertySourceValidationRegex = joiningPropertySourceValidationRegex;
            this.RelativeMappings = relativeMappings;
        }

        /// <summary>
        /// Gets the Rel.
        /// </summary>
        [JsonIgnore]
        public override string Rel { get { return RelName; } }

        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the DisplayName.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the source column that acts as a joining property. 
        /// </summary>
        public string JoiningPropertySource { get; set; }

        /// <summary>
        /// Gets or sets the target attribute that acts as a joining property.
        /// </summary>
        public string JoiningPropertyTarget { get; set; }

        /// <summary>
        /// Gets or sets user entity mapping to generate email for account.
        /// If the field is absent then the corresponding column is used directly to generate email. 
        /// </summary>
        public string UserEntityMapping { get; set; }

        /// <summary>
        /// Gets or sets the column names in which the accounts has to untertaken are present.
        /// </summary>
        public Collection<string> UserEntityToSchoolMappings { get; set; }

        /// <summary>
        /// Gets or sets the column names in which the sections has to be untertaken are present.
        /// </summary>
        public Collection<string> UserEntityToSectionMappings { get; set; }

        /// <summary>
        /// Gets or sets regex for joining property source which includes sis user email validation including domain in case if applicable.
        /// </summary>
        public string JoiningPropertySourceWithDomainValidationRegex { get; set; }

        /// <summary>
        /// Gets or sets regex for joining property source which includes sis user email validation.
        /// </summary>
        public string JoiningPropertySourceValidationRegex { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the sync is enabled.
        /// </summary>
        public bool SyncEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the sync is required.
        /// </summary>
        public bool SyncRequired { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the joining property requires the regex expression so that
        /// it can be used to filter   like user entity mapping
        /// </summary>
        public bool JoiningPropertyRequiresExpression { get; set; }

        /// <summary>
        /// Gets or sets the related entities for this enity.
        /// e.g. for users will be sections, rooms etc
        /// This information is used in the UI to render the mapping section.
        /// </summary>
        public Collection<string> RelativeEntities { get; set; }

        /// <summary>
        /// Gets or sets the related mappings a SIS document may have.
        /// This lets us know which mappings have to be disabled when the main user entity in the CSV file is not mapped to the target user entity.
        /// e.g. UserEntityToSchoolMappings need to be disabled when the StudentReferenceId (user entity) in StudentEnrollment.CSV is not mapped to USLC_Users.sourcedId
        /// This information is used in the UI to change the mapping related behavior when one or more fields are unmapped.
        /// </summary>
        public Collection<string> RelativeMappings { get; set; }

        /// <summary>
        /// Gets or sets the candidates for the joining property target along with their respective sample values
        /// </summary>
        public Collection<SyncJoiningPropertyCandidates> JoiningPropertyTargetCandidatesWithSamples { get; set; }

        /// <summary>
        /// Gets or sets which special behavior to apply in UI when rendering this data
        /// </summary>
        public SyncObjectGroupUIBehavior UIBehavior { get; set; }
    }
}
