using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using Shared.Core.Logging;
using Shared.Models.Sync.ProfileManagement;
using Shared.Resource.SisRestClient;
using Shared.Resource.ProfileManagement;
using Shared.Resource.SISService;

namespace Shared.Resource.SyncProfileService
{
    /// <summary>
    /// A representation of a synchronization profile.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class SyncProfileResource : Resource<SyncProfileResource.MyEmbedded, Links>, IMeasurable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SyncProfileResource"/> class.
        /// </summary>
        public SyncProfileResource()
        {
            this.ExpirationDate = Thread.CurrentThread.CurrentCulture.DateTimeFormat.Calendar.MaxSupportedDateTime.ToShortDateString();
            this.CleanupState = ProfileCleanupState.NotStarted.ToString();
        }

        #region Properties
        /// <summary>
        /// The name expected on a SyncProfile.
        /// </summary>
        public const string RelName = "SyncProfile";

        /// <inheritdoc cref="IResource.Rel"/>
        public override string Rel => RelName;

        /// <summary>
        /// Gets or sets whether the profile is system generated
        /// </summary>
       public bool IsSystemProfile { get; set; }

        /// <summary>
        /// Gets or sets whether the profile is vNext sis profile
        /// </summary>
        public bool IsVNextProfile { get; set; }

        /// <summary>
        /// Gets or sets whether the profile is teamify enabled for sections.
        /// </summary>
        public bool SectionTeamifyEnabled { get; set; } = true;

        /// <summary>
        /// Gets or sets the name of the SIS vendor.
        /// </summary>
        /// <value>
        /// The name of the SIS vendor.
        /// </value>
        public string SISVendorName { get; set; }

        /// <summary>
        /// Gets or sets the SIS identifier.
        /// </summary>
        /// <value>
        /// The SIS identifier.
        /// </value>
        public string SISId { get; set; }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>
        /// The the SIS version.
        /// </value>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.VersionConverter))]
        public new Version Version { get; set; }

        /// <summary>
        /// Gets or sets the data source.
        /// </summary>
        /// <value>
        /// The data source.
        /// </value>
        public DataSourceType? DataSource { get; set; }

        /// <summary>
        /// Gets a value indicating whether this profile is included in the previewable profiles.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this profile is included in the previewable profiles; otherwise, <c>false</c>.
        /// </value>
        public bool IsIncludedInPreview
        {
            get
            {
                bool previewFeatureSupported = false;

                switch (this.DataSource)
                {
                    case DataSourceType.CSV:
                    case DataSourceType.CSVClever:
                    case DataSourceType.SchoolDataSyncV2:
                    case DataSourceType.SchoolDataSyncV2Rev1:
                        previewFeatureSupported = !string.IsNullOrEmpty(
                            TempInstanceId);
                        break;
                    case DataSourceType.PowerSchool:
                    case DataSourceType.Clever:
                    case DataSourceType.OneRosterAPI:
                        previewFeatureSupported = true;
                        break;
                }

                return previewFeatureSupported; 
            }
        }

        /// <summary>
        /// Gets or sets the instance identifier.
        /// </summary>
        /// <value>
        /// The instance identifier.
        /// </value>
        public string InstanceId { get; set; }

        /// <summary>
        /// Gets or sets the TempInstanceId.
        /// </summary>
        /// <value>
        /// The the TempInstanceId.
        /// </value>
        public string TempInstanceId { get; set; }

        /// <summary>
        /// Gets or sets the display name.
        /// </summary>
        /// <value>
        /// The display name.
        /// </value>
        [PiiData]
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the tenant identifier.
        /// </summary>
        /// <value>
        /// The tenant identifier.
        /// </value>
        public string TenantId { get; set; }

        /// <summary>
        /// Gets or sets the profile collection object id.
        /// </summary>
        /// <value>
        /// The profile collection object id.
        /// </value>
        public string ProfileCollectionObjectId { get; set; }

        /// <summary>
        /// Gets or sets the profile collection display name.
        /// </summary>
        public string ProfileCollectionName { get; set; }

        /// <summary>
        /// Gets or sets the domainName.
        /// </summary>
        public string DomainName { get; set; }

        /// <summary>
        /// Gets or sets the teacher domainName.
        /// </summary>
        public string TeacherDomainName { get; set; }

        /// <summary>
        /// Gets or sets the studentDomainName.
        /// </summary>
        public string StudentDomainName { get; set; }

        /// <summary>
        /// Gets or sets the sku id.
        /// </summary>
        public string SkuId { get; set; }

        /// <summary>
        /// Gets or sets the name of the district.
        /// </summary>
        /// <value>
        /// The name of the district.
        /// </value>
        public string DistrictName { get; set; }

        /// <summary>
        /// Gets or sets the current state of the sync command for this profile.
        /// </summary>
        /// <value>
        /// This returns null when no profile sync has ever been executed.
        /// This returns the <see cref="SynchronizationProfileState"/> from the most recent profile sync that has been executed.
        /// </value>
        public SynchronizationProfileState State { get; set; }

        /// <summary>
        /// Gets or sets the skuIDs for teacher
        /// </summary>
        public Collection<string> TeacherSkuIds { get; set; }

        /// <summary>
        /// Gets or sets the skuIDs for student
        /// </summary>
        public Collection<string> StudentSkuIds { get; set; }

        /// <summary>
        /// Gets or sets the skuIDs for staff
        /// </summary>
        public Collection<string> StaffSkuIds { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether we support multiple ids for a given id type for this profile
        /// </summary>
        /// <value>
        ///   <c>true</c> if supports multiple ids for a given id type for this profile; otherwise, <c>false</c>.
        /// </value>
        public bool IsMultipleIdSource { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether classroom licenses are assigned to users
        /// </summary>
        /// <value>
        ///   <c>true</c> if classroom licenses are assigned to users; otherwise, <c>false</c>.
        /// </value>
        public bool AssignClassroomLicenses { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether intune licenses are assigned to users
        /// </summary>
        /// <value>
        ///   <c>true</c> if intune licenses are assigned to users; otherwise, <c>false</c>.
        /// </value>
        public bool AssignIntuneLicenses { get; set; }

        /// <summary>
        /// Gets or sets max number of rows per csv file.
        /// </summary>
        /// <value>
        /// The maximum rows per csv file.
        /// </value>
        public int MaxRowsPerFile { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether maintenance is in progress.
        /// </summary>
        public bool IsMaintenanceInProgress { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to handle the character constraint during Group creation
        /// </summary>
        public bool HandleSpecialCharacterConstraint { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to set the Group's DisplayName on CreateOnly
        /// </summary>
        public bool SetSectionDisplayNameOnCreateOnly { get; set; }

        /// <summary>
        /// Gets or sets the time at which the student enrollment would be enabled.
        /// </summary>
        public DateTime TimeToEnableEnrollment { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether IsEnrollmentDisabled flag is set to true or false for this profile.
        /// </summary>
        public bool IsEnrollmentDisabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this profile is expired or not.
        /// </summary>
        public bool IsExpired { get; set; }

        /// <summary>
        /// Gets or sets the default Section StartDate.
        /// </summary>
        public string DefaultSectionStartDate { get; set; }

        /// <summary>
        /// Gets or sets the default Section EndDate.
        /// </summary>
        public string DefaultSectionEndDate { get; set; }

        /// <summary>
        /// Gets or sets the dateFormat.
        /// </summary>
        public string DateFormat { get; set; }

        /// <summary>
        /// Gets or sets the usage location.
        /// </summary>
        public string UsageLocation { get; set; }

        /// <summary>
        /// Gets or sets the preferred language.
        /// </summary>
        public string PreferredLanguage { get; set; }

        /// <summary>
        /// Gets or sets Oneroster provider.
        /// </summary>
        public string OneRosterProvider { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to filter inactive entries when reading from OneRoster.
        /// </summary>
        public bool FilterInactiveEntries { get; set; }

        /// <summary>
        /// Gets or sets the expiration date.
        /// </summary>
        /// <value>
        /// The expiration date.
        /// </value>
        public string ExpirationDate { get; set; }

        /// <summary>
        /// Gets or sets profile cleanup state.
        /// </summary>
        /// <value>
        /// The profile cleanup state.
        /// </value>
        public string CleanupState { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Guardian Sync is enabled.
        /// </summary>
        public bool EnableGuardianSync { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Roster Analytics is enabled.
        /// </summary>
        public bool EnableRosterAnalytics { get; set; }

        /// <summary>
        /// Gets or sets the schoolyear of profile.
        /// </summary>
        /// <value>
        /// The current schoolyear.
        /// </value>
        public string SchoolYear { get; set; }

        /// <summary>
        /// Gets or sets the skuIDs for faculty
        /// </summary>
        public Collection<string> FacultySkuIds { get; set; }

        /// <summary>
        /// Gets or sets the skuIDs for users
        /// </summary>
        public Collection<string> UserSkuIds { get; set; }

        /// <summary>
        /// Gets or sets the service plans to be disabled for faculty.
        /// </summary>
        public Collection<string> FacultyDisabledServicePlans { get; set; }

        /// <summary>
        /// Gets or sets the service plans to be disabled for students.
        /// </summary>
        public Collection<string> UserDisabledServicePlans { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to cleanup the orphaned objects.
        /// </summary>
        public bool? CleanupEnabled { get; set; }
        /// <summary>
        /// Gets or sets the last updated date and time.
        /// </summary>
        public DateTimeOffset? LastUpdateDateTime { get; set; }

        /// <summary>
        /// Gets or sets the creation date and time.
        /// </summary>
        public DateTimeOffset? CreationDate { get; set; }
        #endregion

        #region Implementation of IMeasurable
        /// <inheritdoc />
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "This is needed to satisfy IMeasurable interface.")]
        public System.Collections.Generic.IDictionary<string, string> GetMetricDimensions()
        {
            return new System.Collections.Generic.Dictionary<string, string>()
            {
                { "ProfileId", InstanceId },
                { "SchemaId", SISId },
                { "SyncOption", this.Embedded?.SyncConnectionSettings?.SyncOption.ToString() },
                { "ProfileCollectionId", ProfileCollectionObjectId },
                { "IsMultipleIdSource", IsMultipleIdSource.ToString() },
                { "ClassroomLicensesAssignedToUsers", AssignClassroomLicenses.ToString() },
                { "SyncEnabledFieldsCount", this.Embedded?.SyncFieldList?.Embedded?.SyncFields?.Count(syncField => syncField.SyncEnabled).ToString()},
                { "SetSectionDisplayNameOnCreateOnly", SetSectionDisplayNameOnCreateOnly.ToString() },
                { "IsStudentEnrollmentDeferred", (TimeToEnableEnrollment > DateTime.UtcNow.Date).ToString() },
                { "Version", this.Version?.ToString() },
                { "EnableGuardianSync", this.EnableGuardianSync.ToString() },
                { "SchoolYear", this.SchoolYear },
            };
        }

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "This is needed to satisfy IMeasurable interface.")]
        public long GetMetricValue()
        {
            return 1;
        }

        /// <inheritdoc/>
        public override string SerializeFieldsforAudit()
        {
            var auditableFields = this.GetMetricDimensions();

            // Add AuditableName to the above metrics
            auditableFields.Add("AuditableName", AuditableName);

            return JsonConvert.SerializeObject(auditableFields, Formatting.None, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
        }
        #endregion

        /// <summary>
        /// Class for "_embedded" information. 
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Maintained for backwards compatibility")]
        public new class MyEmbedded
        {
            /// <summary>
            ///  Gets or sets the synchronization connection settings.
            /// </summary>
            public SyncConnectionSettingsResource SyncConnectionSettings { get; set; }

            /// <summary>
            /// Gets or sets the synchronization fields.
            /// </summary>
            public SyncFieldListingResource SyncFieldList { get; set; }

            /// <summary>
            /// Gets or sets the synchronization schools.
            /// </summary>
            /// <value>
            /// The synchronization schools.
            /// </value>
            public SisSchoolListingResource SyncSchoolList { get; set; }

            /// <summary>
            /// Gets or sets the terms for this profile.
            /// </summary>
            public Collection<SisTermResource> AllTerms { get; set; }

            /// <summary>
            /// Gets or sets the extraction parameters resource.
            /// </summary>
            public ExtractionParametersResource ExtractionParametersResource { get; set; }

            /// <summary>
            /// Gets or sets the profile cleanup options.
            /// </summary>
            public ProfileCleanupOptions ProfileCleanupOptions { get; set; }
        }
    }
}
