namespace Shared.Resource
{
    using Microsoft.Azure.ActiveDirectory.GraphClient;
    using Shared.Models;
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    /// <summary>
    /// SDS level constants.
    /// This class contains string and integer constants that can be referenced in the code.
    /// Hard coded strings are best placed in a Resource file for globalization and parity,
    /// however in general the string could be placed here as a constant.
    /// </summary>
    public static class Constants
    {
        #region Token constants
        /// <summary>
        /// The tenant id claim type
        /// </summary>
        public const string TenantIdClaimType = "http://schemas.microsoft.com/identity/claims/tenantid";

        /// <summary>
        /// Display name for the system profile
        /// </summary>
        public const string SystemProfileDisplayName = "System Profile - Do not edit";

        /// <summary>
        /// The object id claim type
        /// </summary>
        public const string ObjectIdClaimType = "http://schemas.microsoft.com/identity/claims/objectidentifier";

        /// <summary>
        /// Constant for audience claim type
        /// </summary>
        public const string AudienceClaimType = "aud";

        /// <summary>
        /// Constant for puid claim type
        /// </summary>
        public const string PuidClaimType = "puid";

        /// <summary>
        /// CleanupSisId
        /// </summary>
        public const string CleanupSisId = "us-csvcleanup-dirsync-v3";

        /// <summary>
        /// SDS v2 no sync schema id
        /// </summary>
        public const string SdsV2Rev1NoSyncSchemaId = "us-schooldatasyncv2rev1-noSync-v3";

        /// <summary>
        /// The service disabled claim type
        /// </summary>
        public const string ServiceDisabledClaimType = "serviceDisabled";

        /// <summary>
        /// The group claim name
        /// </summary>
        public const string GroupClaimName = "groups";

        /// <summary>
        /// The scope claim name
        /// </summary>
        public const string GraphScopesClaimType = "GraphScope";

        /// <summary>
        /// A constant for application id claim type
        /// </summary>
        public const string ApplicationIdClaimType = "appid";

        /// <summary>
        /// A constant for application display name claim type
        /// </summary>
        public const string ApplicationNameClaimType = "app_displayname";

        /// <summary>
        /// The claim stating if the tenant has access to related contacts privileged APIs.
        /// </summary>
        public const string RelatedContactPrivilegedAccessClaimType = "related_contacts_priviledged_access";

        /// <summary>SDS ops role authorized value.</summary>
        public const string SdsOpsRoleValueAuthorized = "SDS-Ops";

        /// <summary>DIP ops role authorized value.</summary>
        public const string DipOpsRoleValueAuthorized = "DIP-Ops";

        /// <summary> Tenant Analytics ops role authorized value. </summary>
        public const string TaOpsRoleValueAuthorized = "TA-Ops";

        /// <summary>Authorization decision authorised value.</summary>
        public const string AuthorizationDecisionAuthorized = "Authorized";
        #endregion

        #region Headers and Configuration Constants

        /// <summary>
        /// ShellService(MDS) end point configuration key
        /// </summary>
        public const string ShellEndPointConfigKey = "MsOnlineShellService_EndPointConfiguration";

        /// <summary>
        /// The graph token header name
        /// </summary>
        public const string GraphTokenHeaderName = "X-ClientToken";

        /// <summary>
        /// The fed graph token header name
        /// </summary>
        public const string FedGraphTokenHeaderName = "X-FedGraphToken";

        /// <summary>
        /// The user identifier header name
        /// </summary>
        public const string UserIdHeaderName = "X-UserObjectId";

        /// <summary>
        /// The retry after header name
        /// </summary>
        public const string RetryAfter = "Retry-After";

        /// <summary>
        /// The http context
        /// </summary>
        public const string HttpContext = "MS_HttpContext";


        /// <summary>
        /// Constant for header name correlation id
        /// </summary>
        public const string CorrelationIdHeaderName = "x-correlation-id";

        /// <summary>
        /// Size of group that is retrieved for each request that needs groups of users
        /// </summary>
        public const string SyncStatisticsPageSize = "20";

        /// <summary>
        /// The escrow download page size
        /// </summary>
        public const string EscrowDownloadPageSize = "500";

        /// <summary>Run profile tag for file sync mode.</summary>
        public const string FileRunProfileTag = "file";

        /// <summary>
        /// Prefix for temp instance ids used for the creation of profile which cannot be committed.
        /// These instance ids do not exist outside of the creation flow.
        /// </summary>
        public const string TempInstanceIdPrefix = "temp-";

        /// <summary>
        /// Prefix for remove container
        /// </summary>
        public const string RemoveContainerPrefix = "remove-";

        /// <summary>
        /// Prefix for tenant containers
        /// </summary>
        public const string TenantContainerPrefix = "tenant-";

        /// <summary>
        /// Separator between prefix and File Name
        /// </summary>
        public const string FilePrefixSeparator = "_";

        /// <summary>
        /// Prefix for test client uploads
        /// </summary>
        public const string SDSApiTestClientPrefix = "SDSApiTestClient-";

        /// <summary>
        /// Run profile tag for Restdata mode.
        /// </summary>
        public const string PowerSchoolRunProfileTag = "RestData";

        /// <summary>
        /// Run profile tag for Clever extractions.
        /// </summary>
        public const string CleverRunProfileTag = "Clever";

        /// <summary>
        /// Run profile tag for OneRoster extractions.
        /// </summary>
        public const string OneRosterApiRunProfileTag = "OneRosterV1_1";

        /// <summary>
        /// Run profile tag for Google EDU extractions.
        /// </summary>
        public const string GoogleEDURunProfileTag = "GoogleAppsEDU";

        #endregion Headers and Configuration Constants

        #region Extraction parameter key names
        /// <summary>
        /// Extraction parameter which represent the set of school ids to include in extraction.
        /// </summary>
        public const string SelectedSchoolIdsParameter = "SelectedSchoolIds";

        /// <summary>
        /// Extraction parameter which represent the set of term ids to include in extraction.
        /// </summary>
        public const string SelectedTermIdsParameter = "SelectedTermIds";

        /// <summary>
        /// Extraction parameter which represents the selected school year to be used for extraction.
        /// </summary>
        public const string SchoolYearParameter = "SchoolYear";

        /// <summary>
        /// Extraction parameter which represents if inactive entries are to be filtered.
        /// </summary>
        public const string FilterInactiveEntriesParameter = "FilterInactiveEntries";

        /// <summary>The ClientProxy parameter for OneRoster profile extraction.</summary>
        public const string OneRosterClientProxyExtractionParameter = "ClientProxy";

        /// <summary>
        /// Represents the name property of Graph domain object
        /// </summary>
        public const string DomainNameProperty = "Name";

        /// <summary>
        /// AAD mapping target members
        /// </summary>
        public const string PropertyMappingTargetMembers = "members";

        /// <summary>
        /// AAD mapping target DisplayName
        /// </summary>
        public const string PropertyMappingTargetDisplayName = "displayName";

        /// <summary>
        /// AAD mapping target Status
        /// </summary>
        public const string PropertyMappingTargetStatus = "status";

        /// <summary>
        /// Represents the iapp extension property for AAD Group owner
        /// </summary>
        public const string PropertyMappingTargetOwners = "owners";

        /// <summary>
        /// Extension Entity Mapping Group
        /// </summary>
        public const string EntityMappingTargetGroup = "MSODS.Group";

        /// <summary>
        /// Sds entity type prefix
        /// </summary>
        public const string SdsEntityTypePrefix = "JSON-Zillah";
        #endregion

        #region CSPEntityCacheLicensingConstants
        /// <summary>
        /// The SKU Id Property
        /// </summary>
        public const string SkuIdProperty = "SkuId";

        /// <summary>
        /// The SKU description Property.
        /// </summary>
        public const string SkuDescriptionProperty = "SkuDescription";

        #endregion CSPEntityCacheLicensingConstants

        #region Current License Constants
        /// <summary>
        /// Office Faculty skuNumber for Entitlements V2 based searching.
        /// </summary>
        public const string OfficeFacultySkuNumberSubString = "FACULTY";

        /// <summary>
        /// Office Student skuNumber for Entitlements V2 based searching.
        /// </summary>
        public const string OfficeStudentSkuNumberSubString = "STUDENT";

        /// <summary>
        /// Office Entitlements V2 based preview license SKU Number
        /// </summary>
        public const string ClassDashboardPreviewSkuNumber = "CLASSDASH_PREVIEW";

        /// <summary>
        /// Office Unified based preview license SKU Id
        /// </summary>
        public const string ClassDashboardPreviewSkuId = "80f12768-d8d9-4e93-99a8-fa2464374d34";

        /// <summary>
        /// Office Intune EDU license info
        /// </summary>
        public const string IntuneEduSkuNumber = "INTUNE_EDU";
        #endregion

        /// <summary>
        /// Prefix Identifier For Dirsync Aka V1 User Syncing
        /// </summary>
        public const string DirSyncSchemaIdentifier = "DirSync";

        /// <summary>
        /// Prefix Identifier for User Sync
        /// </summary>
        public const string UsSyncSchemaIdentifier = "US";

        /// <summary>
        /// Prefix Identifier For Ad Alias User Syncing
        /// </summary>
        public const string AliasSyncIdentifier = "specA";

        /// <summary>
        /// Constant for user cached objectId
        /// </summary>
        public const string UserCachedObjectId = "UserCachedObjectId";

        /// <summary> Constant for service status response.</summary>
        public const string ServiceStatusResponse = "pong";

        /// <summary>
        /// Url slash separator.
        /// </summary>
        public const char UrlPathSeperator = '/';

        /// <summary>
        /// Url safe constant separator.
        /// </summary>
        public const char UrlQueryParamSeperator = '?';

        #region Country Codes

        /// <summary>The US partition country code.</summary>
        public const string USCountryCode = "US";

        /// <summary>The EU partition country code.</summary>
        public const string EUCountryCode = "EU";

        /// <summary>The gb EUB partition country code.</summary>
        public const string EUBoundCountryCode = "EUB";

        /// <summary>UK country code.</summary>
        public const string UkCountryCode = "gb";

        /// <summary>France.</summary>
        public const string FranceCountryCode = "FR";

        /// <summary>Germany.</summary>
        public const string GermanyCountryCode = "DE";

        /// <summary>Norway.</summary>
        public const string NorwayCountryCode = "NO";

        /// <summary>Switzerland.</summary>
        public const string SwitzerlandCountryCode = "CH";

        #endregion

        /// <summary>
        /// Maximum length of profile name for file upload and change / version detection
        /// </summary>
        public const int MaxProfileNameLength = 30;

        #region File upload Constants
        /// <summary>Number of top level errors to return for undetermined top level errors</summary>
        public const int TopLevelErrorsNumber = 5;

        /// <summary>
        /// The sync errors page size api
        /// </summary>
        public const int SyncErrorsPageSizeApi = 100;

        /// <summary>
        /// The reference schema major version
        /// </summary>
        public const int V3SchemaMajorVersion = 3;

        /// <summary>
        /// Regex for valid profile names: "^[^/\\(){}~!?[\]<>\"@#$%^&*+=|]*$"
        /// </summary>
        public const string SyncProfileNameValidationFormat = "^[^/\\\\(){}~!?[\\]<>\"@#$%^&*+=|]*$";

        #endregion

        #region GB
        /// <summary>The 'GB' country code</summary>
        public const string GBCountryCode = "GB";
        #endregion GB

        #region Graph Query Parameters Constants

        /// <summary>
        /// The odata data type key.
        /// </summary>
        public const string OdataTypeKey = "@odata.type";

        /// <summary>
        /// Key for Graph Api version
        /// </summary>
        public const string ApiVersionKey = "api-version";

        /// <summary>
        /// Key for failing if the source is not ready
        /// </summary>
        public const string FailIfSourceNotReadyKey = "failIfNotReady";

        /// <summary>
        /// Skip token key
        /// </summary>
        public const string SkipToken = "$skiptoken";

        /// <summary>
        /// Delta token key
        /// </summary>
        public const string OdataDeltaLink = "@odata.deltaLink";

        /// <summary>
        /// Odata next link
        /// </summary>
        public const string OdataNextLink = "@odata.nextLink";

        /// <summary>
        /// Application Permissions Claim Type
        /// </summary>
        public const string ClaimTypeEnabledFeature = "EnabledFlightFeature";

        /// <summary>
        /// Graph entity id name property
        /// </summary>
        public const string OdateEntityIdPropertyName = "id";
        #endregion

        /// <summary>
        /// Client id config value
        /// </summary>
        public const string ClientId = "ClientId";

        #region SourceProcessing Constants

        ///<summary>The regex for invalidation of characters for valid ID (Alias, SAM account name and ObjectId) generation.</summary>
        public const string InvalidCharacterMatchRegEx = @"""[!@~#%*{}:<>?+&,$|\""\\\\\\/' ]""";

        ///<summary>The regex for invalidation of characters for valid display property generation.</summary>
        public const string InvalidDisplayCharacterMatchRegEx = @"""[!@~#%*{}:<>?+&,$|\""\\\\\\/']""";

        ///<summary>The regex for replacement of the invalid character for valid ID generation.</summary>
        public const string InvalidCharacterReplacement = @"""_""";

        /// <summary>
        /// The data format for year prefix
        /// </summary>
        public const string DateFormatForPrefix = "MMyy";

        /// <summary>
        /// The ISO date format of the sis data
        /// </summary>
        public const string IsoDateFormat = "yyyy-MM-dd";

        /// <summary>
        /// The ISO date time format.
        /// </summary>
        public const string IsoDateTimeFormat = "yyyy-MM-dd'T'HH:mm:ss.fffK";

        /// <summary>
        /// The US date format.
        /// </summary>
        public const string UsDateFormat = "MM/dd/yyyy";

        /// <summary>
        /// The US date format for date value with a single month digit.
        /// </summary>
        public const string UsDateFormatSingleMonth = "M/dd/yyyy";

        /// <summary>
        /// The sds system user id for SURiN
        /// </summary>
        public const string SdsSystemUserId = "SDS_SYSTEM_ACCOUNT";

        /// <summary>
        /// Time in which tenant which is scheduled to be deleted will be deleted
        /// </summary>
        public const double TenantDeletionDelayInSeconds = 1209600; // 14 Days

        /// <summary>
        /// Minutes in an hour
        /// </summary>
        public const int MinutesInAnHour = 60;

        /// <summary>
        /// Time in which a tenant being deleted should start deletion immediately
        /// </summary>
        public const double TenantImmediateDeletion = 0;

        /// <summary>
        /// Max jobs allowed in a job collection for scheduler.
        /// </summary>
        public const int MaxSchedulerJobsPerCollection = 50;

        /// <summary>Cleanup schema name.</summary>
        public const string CleanupSchemaName = "Cleanup";

        /// <summary>The label used to identify the current (or latest) client manifest.</summary>
        public const string LabelForCurrentClientManifest = "Current";

        /// <summary>The parameter name configuration to indicate if users should be licensed for recommended student SKUs.</summary>
        public const string ProvisionRecommendedStudentSkusParameterName = "provisionRecommendedStudentSkus";

        #endregion

        #region Title Constants

        /// <summary>
        /// The school data sync classic page title
        /// </summary>
        public const string SchoolDataSyncShellTitle = "School Data Sync (Classic)";

        /// <summary>
        /// The azure data share sync page title
        /// </summary>
        public const string AzureDataSharePageTitle = "Azure Data Share";

        /// <summary>
        /// The insights sync page title
        /// </summary>
        public const string InsightsShellTitle = "School Data Sync";

        #endregion

        #region LogicApp and Scheduler

        /// <summary>
        /// Http verb for patch
        /// </summary>
        public const string HttpVerbForPatch = "Patch";

        #endregion

        /// <summary>
        /// Human-Readable string to identify an ignorable error
        /// </summary>
        public const string IgnorableParseErrorText = "Parse failed processing Line#";

        #region OAuth Endpoints

        /// <summary>
        /// Tenant agnostic login path used for V1 OAuth flows
        /// </summary>
        public const string V1OAuthLoginPath = "common";

        /// <summary>
        /// Tenant agnostic login path used for V2 OAuth flows
        /// </summary>
        public const string V2OAuthLoginPath = "organizations";

        #endregion
    
        /// <summary>
        /// The max number of escrows that can be processed at a given point.
        /// </summary>
        public const int MaxEscrowsToProcessForProfile = 30000;

        #region EduConnect Constants
        /// <summary>
        /// EduConnect event trace message sent by EduConnect when they have detected that a customer has a bad payload.
        /// </summary>
        public const string EduConnectEventTraceMessageDueToBadPayload = "LMS/SIS DOWN AT DOMAIN";

        /// <summary>
        /// EduConnect event trace message when they cannot identify the email address for a tenant.
        /// </summary>
        public const string EduConnectEventTraceMessageUserEmailNotFound = "USER WITH PROVIDED EMAIL ADDRESS NOT FOUND";

        /// <summary>
        /// EduConnect event trace message for an invalid app secret.
        /// </summary>
        public const string EduConnectEventTraceMessageInvalidAppSecret = "INVALID APP SECRETS";
        #endregion

        /// <summary>Global admin Azure AD directory role template ID.</summary>
        public static readonly string GlobalAdminDirRoleTemplateId = "62e90394-69f5-4237-9190-012177145e10";

        /// <summary>Regex operations timeout value : The parsing/processing time in Regex is failing for some customer files, to mitigate this issue we are adding a time limit(10 sec) to process any filter</summary>
        public static readonly TimeSpan RegexTimeout = TimeSpan.FromSeconds(10);

        /// <summary>The prefix format for renaming sections.</summary>
        public static readonly string PrefixFormatForRanamedSections = "Exp{0}_";

        /// <summary>The prefix used to indicate that a schema file needs build-time configuration.</summary>
        public static readonly string PlaceholderPrefixInSchemaFiles = "<set_from_code>";

        /// <summary>The upper limit for setting profile expiration.</summary>
        public static readonly int MaxMonthsAllowedInFutureForProfileExpiration = 18;

        /// <summary>The inclusive lower limit of months allowed for delayed start of student enrollments.</summary>
        public static readonly int MaxMonthsAllowedForDelayedEnrollment = 12;

        /// <summary>Maximum allowed consecutive active profiles.</summary>
        public static readonly int MaxNumberOfActiveProfiles = 5;

        /// <summary> Display name of the service for users.</summary>
        public static readonly string GoogleDisplayNameComponent = "Google";

        /// <summary>The legacy vendor tags requested from schema authors in New Flow schemas. Customers would see a failure if the constants are not defined.</summary>
        public static readonly string[] LegacySchemaVendorTags = new[] { " - AD Alias", " - Email", "-specA", "-specB", "ADAlias", "-Email", "ForEmail" };

        /// <summary>The possible seperators for identifying date units in the string.</summary>
        public static readonly string[] DateSeparators = new[] { "-", " ", "/", "." };

        /// <summary>New line delimiters in a string.</summary>
        public static readonly string[] NewlineDelimiters = new[] { "\r\n", "\r", "\n" };

        /// <summary>Http 400 bad argument.</summary>
        public static readonly string Http400BadArg = "Missing or invalid argument";

        /// <summary>UDS Azure data share iFrame url.</summary>
        public static readonly string AzureDataShareIFrameUrl = "/v2?embed=1/#/setup/datashare";

        /// <summary>UDS Insights iFrame url.</summary>
        public static readonly string PeopleIFrameUrl = "/v2?embed=1/#/people";

        /// <summary>SDS VNext base URL.</summary>
        public static readonly string SdsVNextUrl = "/v2";

        /// <summary>Format for Azure AD scopes.</summary>
        public static readonly string DefaultScopesFormat = "{0}/.default";

        /// <summary>The profile types supported for section dates.</summary>
        public static readonly SISService.DataSourceType[] SupportedProfileTypesForSectionDates =
            new[]
            {
                SISService.DataSourceType.CSV,
                SISService.DataSourceType.CSVClever,
                SISService.DataSourceType.PowerSchool,
                SISService.DataSourceType.PowerSchoolLogicApp,
            };

        /// <summary>The date string formats we are expecting.</summary>
        public static readonly string[] DateStringFormats = new[] { "yyyy{0}MM{0}dd", "yyyy{0}dd{0}MM", "MM{0}dd{0}yyyy", "dd{0}MM{0}yyyy" };

        /// <summary>The building blocks of identity token to identify the service.</summary>
        public static readonly string[] OneRosterProviders = new[]
        {
            "Aeries",
            "Arbor Education",
            "Blackbaud",
            "Capita",
            "ClassLink",
            "Classter",
            "Codevision",
            "Edge Learning",
            "Educate",
            "Edulife Connect",
            "eSchooling",
            "eSchoolData",
            "eSchoolPlus",
            "Eventful",
            "FACTS SIS",
            "Focus School Software",
            "Follett Aspen",
            "Fujitsu",
            "INACAP API SDS",
            "Infinite Campus",
            "Infinite Campus (OAuth 2)",
            "inLogic",
            "iSAMS",
            "Librus",
            "IST EduCloud Connect",
            "IST",
            "Michigan Data Hub",
            "MySchool",
            "nexquare",
            "Nordic Cloud Technologies",
            "Realtime",
            "Rediker Software",
            "Sims",
            "SIMS",
            "Sentral",
            "Skyward",
            "Skyward Qmlativ",
            "Skyward SMS",
            "Synergy SIS",
            "Trivium",
            "Unified Classroom",
            "Veracross",
            "VULCAN UONET+",
            "Aequitas Q",
            "Skool",
            "Smartschool",
            "Sycamore School",
            "Vigilo",
            "Other (OAuth 1.0a)",
            "Other (OAuth 2)"
        };

        /// <summary>Providers which should be visible in legacy token.</summary>
        public static readonly string[] LegacyOneRosterProviders = new[]
        {
            "Infinite Campus"
        };

        /// <summary>Providers which should not be visible in the OneRoster API walkthrough for MS internal tenants by default unless they are enabled by associated flight.</summary>
        public static readonly string[] HiddenOneRosterProviders = new[]
        {
            "Capita",
            "eSchoolPlus",
            "Focus School Software",
            "Follett Aspen",
            "Fujitsu",
            "INACAP API SDS",
            "Infinite Campus (OAuth 2)",
            "IST EduCloud Connect",
            "Michigan Data Hub",
            "Nordic Cloud Technologies",
            "Realtime",
            "Sentral",
            "Sycamore School",
            "Aequitas Q",
            "Other (OAuth 1.0a)",
            "Other (OAuth 2)"
        };

        /// <summary>Deprecated OneRoster providers which should not be visible in the OneRoster API walkthrough for MS internal tenants by default unless they are enabled by associated flight.</summary>
        public static readonly string[] DeprecatedOneRosterProviders = new[]
        {
            "Codevision",
            "Capita",
            "Skyward Qmlativ",
            "Skyward SMS",
            "Sims",
            "IST EduCloud Connect",
            "Veracross"
        };

        /// <summary>Represents the set of oneroster providers for which delta processing is enabled.</summary>
        public static readonly string[] OneRosterDeltaEnabledProviders = new[]
        {
            "Eventful",
            "Infinite Campus (OAuth 2)",
            "VULCAN UONET+",
            "Other (OAuth 2)"
        };

        /// <summary>List of properties supported by verification for failures.</summary>
        public static readonly List<string> VerificationIgnorePropertyList = new List<string>
        {
            // the property is null in AAD User. This failure is ignored since we do not sync password for the students.
            "passwordProfile.password",

            // This failure mostly happens for invalid username for attribute in the file header after users are created.
            "Object Type",

            // Source anchor - not updatable.
            "Sync Source",

            // This is always ignored because verify will always result in an error for this constant.
            // This is done because Jobstate pauses the task, when it recieves a 406
            "groupTypes",
            "creationOptions",
            "isPublic",
            "visibility"
        };

        /// <summary>The set of local paths that can also be bundled as scripts for browsers since IIS is not available on localhost.</summary>
        public static readonly string[] LocalScriptPaths = new string[]
        {"https://localhost:1313/externals/react.js",
         "https://localhost:1313/externals/react-dom.js",
         "https://localhost:1313/unified-ui.js" };

        #region Constant classes

        /// <summary>
        /// Constants for connection authentication.
        /// </summary>
        [Guid("9595F88B-B771-4539-8F66-888FAA6CFFE2")]
        public static class GoogleOAuth
        {
            /// <summary>
            /// Directory name constant
            /// </summary>
            public const string GoogleAppsEDUDirectoryName = "GoogleAppsEDU";

            /// <summary>
            /// Auth Token Google OAuth Extraction Parameter Key
            /// </summary>
            public const string AuthTokenKey = "authtoken";

            /// <summary>
            /// Refresh Token Google OAuth Extraction Parameter Key
            /// </summary>
            public const string RefreshTokenKey = "refreshtoken";

            /// <summary>
            /// Client Id Google OAuth Extraction Parameter Key
            /// </summary>
            public const string ClientIdKey = "clientid";

            /// <summary>
            /// Client Secret Google OAuth Extraction Parameter Key
            /// </summary>
            public const string ClientSecretKey = "clientsecretkey";

            /// <summary>
            /// Sync Filter Google Parameter Name
            /// </summary>
            public const string SyncFilterOUParameterName = "syncFilter";

            /// <summary>
            /// Faculty Filter Google Parameter Name
            /// </summary>
            public const string FacultyFilterOUParameterName = "facultyFilter";

            /// <summary>
            /// Delete Courses Google Parameter Name
            /// </summary>
            public const string DeleteCoursesParameterName = "deleteCourses";

            /// <summary>
            /// Sync Courses Google FF Parameter Name
            /// </summary>
            public const string SyncCoursesParameterName = "syncCourses";

            /// <summary>
            /// License Users Google FF Parameter Name
            /// </summary>
            public const string LicenseUsersParameterName = "licenseUsers";

            /// <summary>
            /// Provision User Mailbox Google FF Parameter Name
            /// </summary>
            public const string ProvisionUserMailboxesParameterName = "provisionUserMailboxes";

            /// <summary>
            /// License Faculty Google Parameter Name
            /// </summary>
            public const string LicenseFacultyParameterName = "licenseFaculty";

            /// <summary>
            /// Provision Faculty Google Parameter Name
            /// </summary>
            public const string ProvisionFacultyMailboxesParameterName = "provisionFacultyMailboxes";

            /// <summary>
            /// Treat Faculty Filter As UPN Prefix Parameter Name
            /// </summary>
            public const string TreatFacultyFilterAsUPNPrefix = "facultyFilterAsPrefix";

            /// <summary>
            /// Disable outbound sync Parameter Name
            /// </summary>
            public const string DisableOutboundSync = "disableOutboundSync";

            /// <summary>
            /// Gets all google oauth connector parameters
            /// </summary>
            public static List<string> ExtractionParameters { get; } =
                new List<string> { TreatFacultyFilterAsUPNPrefix, SyncFilterOUParameterName, FacultyFilterOUParameterName,
                    LicenseUsersParameterName, ProvisionRecommendedStudentSkusParameterName, ProvisionUserMailboxesParameterName,
                    LicenseFacultyParameterName, ProvisionFacultyMailboxesParameterName, SyncCoursesParameterName,
                    DeleteCoursesParameterName, DisableOutboundSync };
        }

        /// <summary>
        /// The schema mapping names defined in us-csv-*.json
        /// </summary>
        public static class SyncSchemaMappingNames
        {
            /// <summary>The StudentToSchool mapping</summary>
            public const string StudentToSchool = "StudentToSchool";

            /// <summary>The StudentToUser mapping</summary>
            public const string StudentToUser = "StudentToUser";

            /// <summary>The StudentToMinorWithConsent mapping</summary>
            public const string StudentToMinorWithConsent = "StudentToMinorWithConsent";

            /// <summary>The StudentToUserLicense mapping</summary>
            public const string StudentToUserLicense = "StudentToUserLicense";

            /// <summary>The StudentToUserReference mapping</summary>
            public const string StudentToUserReference = "StudentToUserReference";

            /// <summary>The TeacherToSchool mapping</summary>
            public const string TeacherToSchool = "TeacherToSchool";

            /// <summary>The TeacherToSectionAdmin mapping</summary>
            public const string TeacherToSectionAdmin = "TeacherToSectionAdmin";

            /// <summary>The TeacherToSectionMember mapping</summary>
            public const string TeacherToSectionMember = "TeacherToSectionMember";

            /// <summary>The TeacherToUser mapping</summary>
            public const string TeacherToUser = "TeacherToUser";

            /// <summary>The TeacherToUserLicense mapping</summary>
            public const string TeacherToUserLicense = "TeacherToUserLicense";

            /// <summary>The TeacherToUserReference mapping</summary>
            public const string TeacherToUserReference = "TeacherToUserReference";

            /// <summary>The SchoolToAu mapping</summary>
            public const string SchoolToAUMapping = "SchoolToAdministrativeUnit";

            /// <summary>The SectionToGroup mapping</summary>
            public const string SectionToGroupMapping = "SectionToGroup";

            /// <summary>The StudentToSection mapping</summary>
            public const string StudentToSectionMapping = "StudentToSection";

            /// <summary>The SourceUserToUser mapping</summary>
            public const string SourceUserToUserMapping = "SourceUserToUser";

            /// <summary>The SourceUserToUserReference mapping</summary>
            public const string SourceUserReferenceMapping = "SourceUserToUserReference";

            /// <summary>The SectionToSchoolAUMapping mapping</summary>
            public const string SectionToSchoolAUMapping = "SectionToSchoolAU";

            /// <summary>StudentToSecurityGroup</summary>
            public const string StudentToAllStudentsGroup = "StudentToAllStudentsSecurityGroup";

            /// <summary>TeacherToSecurityGroup</summary>
            public const string TeacherToAllTeachersGroup = "TeacherToAllTeachersSecurityGroup";

            /// <summary>CourseToSecurityGroupMapping</summary>
            public const string CourseToSecurityGroupMapping = "CourseToSecurityGroup";

            /// <summary>StudentToCourseMapping</summary>
            public const string StudentToCourseMapping = "StudentToCourse";

            /// <summary>TeacherToCourseMapping</summary>
            public const string TeacherToCourseMapping = "TeacherToCourse";

            /// <summary>CleaupMapping</summary>
            public const string ArchiveTeamsMapping = "ArchiveSection";

            /// <summary>SectionRenameMapping</summary>
            public const string RenameSectionPropertiesMapping = "RenameSectionProperties";

            /// <summary>CleanupAnchorIdMapping</summary>
            public const string RenameSectionAnchorIdMapping = "RenameSectionAnchorId";

            /// <summary>DisenrollStudentsMapping</summary>
            public const string DisenrollStudentsMapping = "DisenrollStudents";

            /// <summary>RelatedContactMapping</summary>
            public const string RelatedContactMapping = "RelatedContact";

            /// <summary>SchoolToSchoolStudentsAUMapping</summary>
            public const string SchoolToSchoolStudentsAUMapping = "SchoolToSchoolStudentsAU";

            /// <summary>StudentToSchoolStudentsAUMaping</summary>
            public const string StudentToSchoolStudentsAUMaping = "StudentToSchoolStudentsAU";

            /// <summary>TeamifyMapping</summary>
            public const string SectionToTeamMapping = "SectionToTeam";

            /// <summary>RemoveStudentFromSection</summary>
            public const string RemoveStudentFromSection = "RemoveStudentFromSection";

            /// <summary>FacultyToUser</summary>
            public const string CSVFacultyToAADUser = "CSVFacultyToAADUser";

            /// <summary>UserToUser</summary>
            public const string CSVUserToAADUser = "CSVUserToAADUser";

            /// <summary>Mapping from user csv source to AAD User.</summary>
            public const string UserToUser = "UserToUser";

            /// <summary>Mapping from user csv source to csv user.</summary>
            public const string UserToCSVUser = "UserToCSVUser";

            /// <summary>Mapping from faculty csv source to csv faculty.</summary>
            public const string FacultyToCSVFaculty = "FacultyToCSVFaculty";

            /// <summary>Mapping from user upn csv source to AAD User.</summary>
            public const string UserUPNToUserMapping = "UserUPNToUserMapping";

            /// <summary>Mapping from user identifier to AAD User.</summary>
            public const string UserIdentifierToUserReference = "UserIdentifierToUserReference";

            /// <summary>Mapping from class csv to group.</summary>
            public const string ClassToGroup = "ClassToGroup";

            /// <summary>The mapping from oneRoster staff to class admin.</summary>
            public const string StaffToClassAdmin = "StaffToClassAdmin";

            /// <summary>The mapping from oneRoster staff to class member.</summary>
            public const string StaffToClassMember = "StaffToClassMember";

            /// <summary>Mapping from oneRoster student to class member.</summary>
            public const string StudentToClass = "StudentToClass";

            /// <summary>The mapping from oneRoster StaffToUserLicense.</summary>
            public const string StaffToUserLicense = "StaffToUserLicense";

            /// <summary>
            /// The mapping to map powerschool enrollments to student enrollment
            /// </summary>
            public const string PowerSchoolEnrollmentToStudentEnrollment = "PSEnrollmentToStudentEnrollment";

            /// <summary>Teacher to section owner for secondary SIS ID.</summary>
            public const string TeacherToSectionOwnerForMultipleSISId = "TeacherToSectionOwnerForMultipleSISId";

            /// <summary>Teacher to section member for secondary SIS ID.</summary>
            public const string TeacherToSectionMemberForMultipleSISId = "TeacherToSectionMemberForMultipleSISId";

            /// <summary>AAD user to user mapping.</summary>
            public const string AADUserToUser = "AADUserToUser";

            /// <summary>Existing User Identifier Mapping.</summary>
            public const string ExistingAADUserToUser = "ExistingAADUserToUser";

            /// <summary>The ClassToTeam mapping.</summary>
            public const string ClassToTeam = "ClassToTeam";

            /// <summary>The ClassToSchoolAU mapping.</summary>
            public const string ClassToSchoolAU = "ClassToSchoolAU";

            /// <summary>List of names for Cleanup mappings for profile Cleanup.</summary>
            public static readonly IEnumerable<string> CleanupMappingNames = new List<string>
            {
                RenameSectionPropertiesMapping,
                RenameSectionAnchorIdMapping,
                ArchiveTeamsMapping,
            };

            /// <summary>The Set of all User Mappings.</summary>
            public static readonly HashSet<string> UserMappings = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                StudentToUser,
                TeacherToUser,
                SourceUserToUserMapping,
                CSVFacultyToAADUser,
                CSVUserToAADUser,
                UserToUser,
                UserToCSVUser,
                FacultyToCSVFaculty,
                UserUPNToUserMapping,
                UserIdentifierToUserReference,
                AADUserToUser,
                ExistingAADUserToUser
            };
        }

        /// <summary>
        /// Constant strings for Schema Entity Categories.
        /// </summary>
        public static class SchemaEntityCategories
        {
            /// <summary>Indicates user category.</summary>
            public const string Users = "Users";

            /// <summary>Indicates group category.</summary>
            public const string Groups = "Groups";

            /// <summary>Indicates User Membership category.</summary>
            public const string Memberships = "Memberships";

            /// <summary>Indicates Teams category.</summary>
            public const string Teams = "Teams";

            /// <summary>Indicates License category.</summary>
            public const string Licenses = "Licenses";

            /// <summary>Indicates Family Connect category.</summary>
            public const string Guardians = "Guardians";

            /// <summary>Indicates all other object types category.</summary>
            public const string Others = "Others";

            /// <summary>A mapping of schema entity to category.</summary>
            public static readonly Dictionary<string, string> EntityToCategoryMapping = new Dictionary<string, string>
            {
                /* Users entities */
                { SchemaEntityName.Student, Users },
                { SchemaEntityName.Teacher, Users },
                { Constants.SchemaEntityName.Staff, Users },
                { SchemaEntityName.Faculty, Users },
                { SchemaEntityName.SourceUser, Users },
                { SchemaEntityName.User, Users },
                { SchemaEntityName.ExistingAADUser, Users },
                { SchemaEntityName.AADUser, Users },

                /* Groups entities */
                { Constants.SchemaEntityName.School, Groups },
                { Constants.SchemaEntityName.Section, Groups },
                { Constants.SchemaEntityName.Class, Groups },

                /* Memberships entities */
                { SchemaEntityName.StudentEnrollment, Memberships },
                { SchemaEntityName.TeacherRoster, Memberships },
                { SchemaEntityName.TeacherRosterOwners, Memberships },
                { SchemaEntityName.TeacherRosterToSectionMember, Memberships },
                { Constants.SchemaEntityName.StaffRoster, Memberships },
                { Constants.SchemaEntityName.StaffRosterToClassMember, Memberships },
                { Constants.SchemaEntityName.SchoolStudents, Memberships },
                { Constants.SchemaEntityName.SchoolTeachers, Memberships },
                { Constants.SchemaEntityName.GroupStudents, Memberships },
                { Constants.SchemaEntityName.GroupTeachers, Memberships },

                /* Teams entities */
                { Constants.SchemaEntityName.TeamifySectionEntityName, Teams },

                /* Licenses entities */
                { SchemaEntityName.FacultyLicenses, Licenses },
                { Constants.SchemaEntityName.StaffLicenses, Licenses },
                { SchemaEntityName.StudentLicenses, Licenses },
                { SchemaEntityName.TeacherLicenses, Licenses },
                { SchemaEntityName.UserLicenses, Licenses },

                /* Guardian entities */
                { Constants.SchemaEntityName.RelatedContact, Guardians },

                /* Others */
                { SchemaEntityName.SchoolReference, Others },
                { SchemaEntityName.SectionReference, Others }
            };
        }

        /// <summary>
        /// CSV oneroster source file names.
        /// </summary>
        public static class OneRosterSourceFileNames
        {
            /// <summary>The orgs file name.</summary>
            public const string OrgsFileName = "orgs.csv";

            /// <summary>The users file name.</summary>
            public const string UsersFileName = "users.csv";

            /// <summary>The classes file name.</summary>
            public const string ClassesFileName = "classes.csv";

            /// <summary>The enrollments file name.</summary>
            public const string EnrollmentsFileName = "enrollments.csv";

            /// <summary>
            /// Gets mapping of oneRoster files that is delta enabled and need to be preprocessed.
            /// </summary>
            public static readonly (string, bool)[] OneRosterFilesDeltaProcessing =
                new (string, bool)[] { (ClassesFileName, true), (EnrollmentsFileName, true), (OrgsFileName, false), (UsersFileName, false) };
        }

        /// <summary>
        /// AAD User well known properties
        /// </summary>
        public static class AADUserProperties
        {
            /// <summary>
            /// AAD User Principal Name property.
            /// </summary>
            public const string UserPrincipalName = "userPrincipalName";

            /// <summary>
            /// AAD User Mail property.
            /// </summary>
            public const string Mail = "mail";

            /// <summary>
            /// AAD User Mail MailNickName property.
            /// </summary>
            public const string MailNickname = "mailNickname";
        }

        /// <summary>
        /// Authorized API claim types.
        /// </summary>
        public static class APIClaimTypes
        {
            /// <summary>
            /// The internal api call claim type.
            /// </summary>
            public const string InternalAPICallClaimType = "internalAPICall";

            /// <summary>
            /// The claim type that indicates that the partner API call is authorized by ASMS.
            /// </summary>
            public const string PermissionsAuthorizedClaimType = "permissionsAuthorized";

            /// <summary>
            /// The eds api call claim type.
            /// </summary>
            public const string EdsAPICallClaimType = "edsAPICall";

            /// <summary>
            /// The client manifest api call claim type.
            /// </summary>
            public const string ClientManifestAPICallClaimType = "clientManifestAPICall";

            /// <summary>
            /// Class sync API auth claim type.
            /// </summary>
            public const string ClassSyncAPICallClaimType = "classSyncAPICall";
        }

        /// <summary>Keys defined in-process for configuration of actions.</summary>
        public static class AppContext
        {
            /// <summary>Keys for certificate validation behavior.</summary>
            public const string DisableMultipleDNSEntriesInSANCertificate = @"Switch.System.IdentityModel.DisableMultipleDNSEntriesInSANCertificate";

            /// <summary>Keys for certificate validation behavior.</summary>
            public const string DisableCngCertificates = @"Switch.System.IdentityModel.DisableCngCertificates";
        }

        /// <summary>
        /// Constants for the Authorization service.
        /// </summary>
        public static class Authorization
        {
            /// <summary>
            /// Request header key name.
            /// </summary>
            public const string OAuthRequestHeaderKey = "Authorization";

            /// <summary>
            /// Token value for OAuth bearer token type.
            /// </summary>
            public const string OAuthRequestHeaderTokenForBearer = "Bearer";

            /// <summary>
            /// Token Request Format for OAuth Bearer token type.
            /// </summary>
            public const string OAuthRequestHeaderTokenFormat = "Bearer {0}";

            /// <summary>
            /// Token Value Format in Request Header.
            /// </summary>
            public const string OAuthRequestHeaderValueFormat = "Basic {0}";

            /// <summary>
            /// Format for composing value that goes into request header.
            /// </summary>
            public const string OAuthRequestHeaderValueContentFormat = "{0}:{1}";

            /// <summary>
            /// Media type that API should expect in request header for successfull retrieval of an OAuth Access Token.
            /// </summary>
            public const string AcceptMediaTypeInHeader = "application/json";

            /// <summary>
            /// The error message to be displayed when the user is not authorized to perform an action.
            /// </summary>
            public const string UserUnauthorizedError = "This user is not authorized to perform this action.";

            /// <summary>
            /// The error message to be displayed when the action requires a Global Administrator.
            /// </summary>
            public const string GlobalAdminRequiredError = "This action can only be performed by a Global Administrator.";

            /// <summary>
            /// The error message to be displayed when Sds service for a tenant is disabled.
            /// </summary>
            public const string SdsDisabledError = "SDS has been disabled for this tenant.";

            /// <summary>
            /// The error message to be displayed when the profile type does not support
            /// the requested action.
            /// </summary>
            public const string ProfileTypeNotSupported = "This action is not supported for this type of profile.";

            /// <summary>Exception message for SDS classic not supported scenario.</summary>
            public const string SDSClassicNotSupported = "This action is not supported in SDS Classic while SDS is in use.";

            /// <summary>
            /// The tenant token key for Auth token allow listing.
            /// </summary>
            public const string TenantTokenKey = "x-tenant-token";

            /// <summary>The tenant token key for AAD graph API allow listing.</summary>
            public const string AadGraphTenantTokenKey = "x-aad-graph-tenant-token";
        }

        /// <summary>
        /// Constants for rest clients that use the CSV oauth support or are CSV oauth support.
        /// </summary>
        public static class CSV
        {
            /// <summary>
            /// CSV Connector setting name for Csv Delimiter char.
            /// </summary>
            public const string DataSeparatorName = "Delimiter";

            /// <summary>
            /// CSV Connector setting name for HasHeader boolean value.
            /// </summary>
            public const string HasHeaderName = "HasHeader";

            /// <summary>
            /// CSV Connector setting value for HasHeader.
            /// </summary>
            public const string HasHeader = "true";

            /// <summary>
            /// CSV token separator.
            /// </summary>
            public const string DataSeparator = ",";

            /// <summary>
            /// CSV row separator.
            /// </summary>
            public const string RowSeparator = "\n";

            /// <summary>
            /// CSV row separator with carriage return
            /// </summary>
            public const string CRLFRowSeparator = "\r\n";

            /// <summary>
            /// Extension.
            /// </summary>
            public const string Extension = ".csv";

            /// <summary>The identifier to separate the class prtoperty from the mapping used in olymp extraction.</summary>
            public const string ClassPropertySeparator = ".";

            /// <summary>Multiplexor thread limit parameter name for non reference rule.</summary>
            public const string MultiplexingThreadLimitNonReferenceRuleParameterName = "MultiplexingThreadLimit_NonReferenceRule";

            /// <summary>Multiplexor thread limit parameter name for reference rule.</summary>
            public const string MultiplexingThreadLimitReferenceRuleParameterName = "MultiplexingThreadLimit_ReferenceRule";

            /// <summary>Multiplexor thread limit parameter name for graph rule.</summary>
            public const string MultiplexingThreadLimitGraphRuleParameterName = "MultiplexingThreadLimit_GraphRule";

            /// <summary>Multiplexor thread limit parameter name for team archive.</summary>
            public const string MultiplexingThreadLimitTeamArchiveParameterName = "MultiplexingThreadLimit_TeamArchive";
        }

        #region Clever
        /// <summary>
        /// Clever authentication constants.
        /// </summary>
        public static class Clever
        {
            /// <summary>String that is used by clever to identify the district-token auth key</summary>
            public const string DistrictTokenAuthKey = "district token";

            /// <summary>The name of the district property of the of a clever identifier (in which it is prefixed)</summary>
            public const string DistrictIdentifierDisplayName = "district id";
        }
        #endregion
        #endregion

        /// <summary>
        /// Configuration key names which the SDS middle tier consumes
        /// </summary>
        public static class ConfigurationKeys
        {
            /// <summary>
            /// The configuration for accepted service plan ids.
            /// </summary>
            public const string AcceptedServicePlanIds = "AcceptedServicePlanIds";

            /// <summary>
            /// The configuration for Teacher Analytics accepted service plan ids.
            /// </summary>
            public const string TeacherAnalyticsAcceptedServicePlanIds = "TeacherAnalyticsAcceptedServicePlanIds";

            /// <summary>
            /// SDS app client ID configuration key
            /// </summary>
            public const string AppClientId = "idaClientID";

            /// <summary>
            /// SDS app client certificate thumbprint configuration key.
            /// </summary>
            public const string AppClientCertThumbprint = "idaClientCertThumbPrint";

            /// <summary>
            /// Torus SDS app client ID configuration key
            /// </summary>
            public const string TorusSdsAppClientId = "TorusSdsAppClientId";

            /// <summary>
            /// Torus SDS app client certificate thumbprint configuration key.
            /// </summary>
            public const string TorusSdsAppClientCertThumbprint = "TorusSdsAppClientCertThumbprint";

            /// <summary>
            /// Clever app client ID configuration key
            /// </summary>
            public const string CleverAppClientId = "CleverAppClientId";

            /// <summary>
            /// Clever app client secret configuration key
            /// </summary>
            public const string CleverAppClientSecret = "CleverAppClientSecret";

            /// <summary>
            /// Docment DB Account URI configuration key
            /// </summary>
            public const string DocumentDbAccountUri = "docDbAccountUri";

            /// <summary>
            /// Docment DB Account Key configuration key
            /// </summary>
            public const string DocumentDbAccountKey = "docDbKey";
            /// <summary>The DocumentDb database where all sis entries are stored.</summary>
            public const string DocumentDbSisInventoryDatabase = "docDbDatabase";
            /// <summary>The DocumentDb collection where all sis entries are stored.</summary>
            public const string DocumentDbSisInventoryCollection = "docDbCollection";

            /// <summary>
            /// Metadata Document DB name configuration key.
            /// </summary>
            public const string DocumentDbSdsMetadataDatabase = "docDbMetadataDatabase";

            /// <summary>The name of documentDB that stores all client manifests.</summary>
            public const string DocumentDbClientManifestDatabase = "docDbClientManifestDatabase";

            /// <summary>The name of DocumentDB collection that stores all client manifests.</summary>
            public const string DocumentDbClientManifestCollection = "docDbSdsClientManifestCollection";

            /// <summary>
            /// Collection of profile documents
            /// </summary>
            public const string DocumentDbProfileDocumentCollection = "docDbProfileMetadataCollection";

            /// <summary>
            /// Preferred cosmos db regions configuration key.
            /// </summary>
            public const string DocumentDbPreferredRegions = "DocumentDbPreferredRegions";

            /// <summary>
            /// Collection of tenant documents.
            /// </summary>
            public const string DocumentDbTenantDocumentCollection = "docDbTenantMetadataCollection";

            /// <summary>
            /// Stamp deployment.
            /// </summary>
            public const string Environment = "Environment";

            /// <summary>
            /// Sds invalid login page for tenants which do not have access to this Sds instance.
            /// </summary>
            public const string FrontendInvalidLoginPage = "InvalidLoginPage";

            /// <summary>
            /// SDS graph resource ID configuration key
            /// </summary>
            public const string GraphResourceId = "idaGraphResourceId";

            /// <summary>
            /// SDS fed graph Resource ID configuration key
            /// </summary>
            public const string FedGraphResourceId = "idaFedGraphResourceId";

            /// <summary>
            /// SDS msgraph version configuration key.
            /// </summary>
            public const string MsGraphVersionUri = "msGraphVersion";

            /// <summary>
            /// SDS graph beta version configuration key.
            /// </summary>
            public const string MsGraphVersionBetaUri = "msGraphVersionBeta";

            /// <summary>
            /// SDS graph edu version configuration key.
            /// </summary>
            public const string MsGraphVersionEduUri = "msGraphVersionEdu";

            /// <summary>
            /// SDS issuer endpoint configuration key.
            /// </summary>
            public const string IssuerEndpoint = "idaIssuerUri";

            /// <summary>
            /// SDS Login Url configuration key.
            /// </summary>
            public const string LoginUrl = "Microsoft.Zillah.LoginUrl";

            /// <summary>
            /// The middle tier cert thumbprint
            /// </summary>
            public const string MiddleTierClientCertificateConfigKey = "MTClientCertificateThumbprint";

            /// <summary>
            /// The MTRequestTimeout
            /// </summary>
            public const string MTRequestTimeoutSeconds = "MTRequestTimeoutSeconds";

            /// <summary>The T.A. delete request timeout seconds.</summary>
            public const string TADeleteRequestTimeoutSeconds = "TADeleteRequestTimeoutSeconds";

            /// <summary>Timeout for provisioning requests which include group copy operations.</summary>
            public const string MinutesToProvisioningRequestTimeout = "minutesToProvisioningRequestTimeout";

            /// <summary>
            /// The hours for which SAS URL for escrow files is valid.
            /// </summary>
            public const string HoursForSasUrlValidityOfEscrowFile = "hoursForSASUrlValidityOfEscrowFile";

            /// <summary>
            /// Sds OAuth login endpoint
            /// </summary>
            public const string OAuthLoginEndpoint = "idaOauthLoginEndpoint";

            /// <summary>
            /// The Azure region configuration key.
            /// </summary>
            public const string AzureRegion = "AzureRegion";

            /// <summary>
            /// SDS name of the storage account
            /// </summary>
            public const string StorageAccountName = "storageAccountName";

            /// <summary>
            /// SDS key to access the storage account
            /// </summary>
            public const string StorageAccountKey = "storageAccountKey";

            /// <summary>
            /// Configuration setting to use for the default school year.
            /// </summary>
            public const string DefaultSchoolYear = "DefaultSchoolYear";

            /// <summary>
            /// Configuration setting to use for the drop-down of years to choose from.
            /// </summary>
            public const string AvailableSchoolYears = "AvailableSchoolYears";

            /// <summary>
            /// Setting that control usage of JavaScript bundler optimizations.
            /// </summary>
            public const string EnableJavascriptBundlingOptimizations = "EnableJavascriptBundlingOptimizations";

            /// <summary>SDS ops security group identifier.</summary>
            public const string SdsOpsGroupId = "idaSdsOpsGroupId";

            /// <summary>Tenant Analytics ops security group identifier.</summary>
            public const string TaOpsGroupId = "idaTaOpsGroupId";

            /// <summary>DIP Ops security group identifier.</summary>
            public const string DipOpsGroupId = "idaDipOpsGroupId";

            /// <summary>Sync fabric regional endpoint configuration key.</summary>
            public const string SyncFabricRegionalEndpoint = "syncfabricRegionalAddress";

            /// <summary>Sync fabric client certificate thumbprint configuration key.</summary>
            public const string SyncFabricCertThumbprint = "syncfabricClientCertificateThumbprint";

            /// <summary>SMS service endpoint configuration key.</summary>
            public const string SmsServiceEndpoint = "SmsServiceAddress";

            /// <summary>
            /// Whether or not tenant statuses should be checked, and updated as needed by a background job.
            /// </summary>
            public const string TenantStatusCheckEnabled = "tenantStatusCheckEnabled";

            /// <summary>Frequency in days of the tenant status check.</summary>
            public const string TenantStatusCheckFrequencyInDays = "tenantStatusCheckFrequencyInDays";

            /// <summary>Batch size for tenant status processing.</summary>
            public const string TenantStatusProcessBatchSize = "tenantStatusProcessBatchSize";

            /// <summary>White listed tenants configuration key.</summary>
            public const string WhitelistedTenants = "WhitelistedTenants";

            /// <summary>Maximum rows per file configuration key.</summary>
            public const string MaxRowsPerFile = "MaxRowsPerFile";

            /// <summary>Sync fabric file schema app id configuration key.</summary>
            public const string FileSchemaAppIdConfigKey = "syncfabricIAMSyncAppId";

            /// <summary>Validity in hours of sync fabric SAS urls.</summary>
            public const string SyncFabricSASUrlValidityInHours = "syncFabricSASUrlValidityInHours";

            /// <summary>Configuration switch for ASM profile creation.</summary>
            public const string EnableASMProfileCreation = "EnableASMProfileCreation";

            /// <summary>ASM endpoint configuration key.</summary>
            public const string AsmEndpoint = "asmAddress";

            /// <summary>Intune endpoint configuration key.</summary>
            public const string IntuneEndPoint = "intuneAddress";

            /// <summary>Notification endpoint configuration key.</summary>
            public const string NotificationEndpoint = "notificationAddress";

            /// <summary>MS OAuth endpoint configuration key.</summary>
            public const string MSOAuthEndPoint = "MSOAuthEndpoint";

            /// <summary>Torus OAuth endpoint configuration key.</summary>
            public const string TorusOAuthEndpoint = "TorusOAuthEndpoint";

            /// <summary>Azure management subscription id configuration key.</summary>
            public const string AzureSubscriptionId = "azureManagementSubscriptionId";

            /// <summary>Task mapping table name.</summary>
            public const string TaskMappingTableName = "TaskMappingTable";

            /// <summary>Service setting table name.</summary>
            public const string ServiceSettingTableName = "ServiceSettingTable";

            /// <summary>Service operation jobs table name.</summary>
            public const string ServiceOperationJobsTableName = "ServiceOperationJobsTable";

            /// <summary>Front end base address configuration key.</summary>
            public const string FrontEndBaseAddress = "FrontEndBaseAddress";

            /// <summary>Service bus connection string configuration key.</summary>
            public const string ServiceBusConnectionString = "ServiceBusConnectionString";

            /// <summary>Event hub connection string configuration key.</summary>
            public const string EventHubConnectionString = "EventHubConnectionString";

            /// <summary>Message banner content configuration key.</summary>
            public const string MessageBannerContent = "MessageBannerContent";

            /// <summary>Valid token audiences configuration key.</summary>
            public const string ValidAudiences = "ValidAudiences";

            /// <summary>Configuration switch for using a mock shell.</summary>
            public const string UseMockShell = "useMockShell";

            /// <summary>Service storage account name configuration key.</summary>
            public const string ServiceStorageAccountName = "serviceStorageAccountName";

            /// <summary>Service storage account key configuration key.</summary>
            public const string ServiceStorageAccountKey = "serviceStorageAccountKey";

            /// <summary>Configuration switch for Clever API profile creation.</summary>
            public const string AllowCleverApiProfileCreation = "AllowCleverApiProfileCreation";

            /// <summary>Microsoft Graph base address configuration key.</summary>
            public const string MicrosoftGraphBaseAddress = "MicrosoftGraphBaseAddress";

            /// <summary>
            /// Key vault client Id
            /// </summary>
            public const string ServiceKeyVaultClientId = "ServiceKeyVaultClientId";

            /// <summary>
            /// Key vault client secret
            /// </summary>
            public const string ServiceKeyVaultClientSecret = "ServiceKeyVaultClientSecret";

            /// <summary>
            /// Key vault endpoint
            /// </summary>
            public const string ServiceKeyVaultBaseUri = "ServiceKeyVaultBaseUri";

            /// <summary>
            /// Key vault settings endpoint
            /// </summary>
            public const string SettingsKeyVaultBaseUri = "SettingsKeyVaultBaseUri";

            /// <summary>
            /// Settings key vault secrets client Id
            /// </summary>
            public const string SettingsKeyVaultClientId = "SettingsKeyVaultClientId";

            /// <summary>
            /// Settings key vault secrets client secret
            /// </summary>
            public const string SettingsKeyVaultClientSecret = "SettingsKeyVaultClientSecret";

            /// <summary>
            /// Google Apps' OAuth Client Id used to generate tokens to be used by SDS rest client for Google Apps acting on tenant's behalf
            /// </summary>
            public const string GoogleAppClientId = "GoogleAppClientId";

            /// <summary>
            /// Google Apps' OAuth Client Secret used to generate tokens to be used by SDS rest client for Google Apps acting on tenant's behalf
            /// </summary>
            public const string GoogleAppClientSecret = "GoogleAppClientSecret";
            
            /// <summary>
            /// When set to true Canvas Sync would be enabled
            /// </summary>
            public const string EnableCanvasSync = "EnableCanvasSync";

            /// <summary>
            /// Canvas' OAuth Client Id used to generate tokens to be used by SDS rest client for Canvas acting on tenant's behalf
            /// </summary>
            public const string CanvasAppClientId = "CanvasAppClientId";

            /// <summary>
            /// Canvas' OAuth Client Secret used to generate tokens to be used by SDS rest client for Canvas acting on tenant's behalf
            /// </summary>
            public const string CanvasAppClientSecret = "CanvasAppClientSecret";

            /// <summary>SDS middletier Canvas service address configuration key</summary>
            public const string MiddletierCanvasBaseAddress = "MiddletierCanvasBaseAddress";

            /// <summary>
            /// The flag to turn on and off Age Gating for the stamp
            /// </summary>
            public const string AgeGatingControlEnabled = "AgeGatingControlEnabled";

            /// <summary>Configuration switch for profile cleanup functionality.</summary>
            public const string EnableProfileCleanup = "EnableProfileCleanup";

            /// <summary>EduConnect API endpoint URL.</summary>
            public const string EduConnectEndpoint = "EduConnectEndpoint";

            /// <summary>EduConnect Client Certificate Thumbprint.</summary>
            public const string EduConnectCertThumbprint = "EduConnectCertThumbprint";

            /// <summary>Kusto app Client Id.</summary>
            public const string KustoAppClientId = "KustoClientId";

            /// <summary>Kusto app certificate thumbprint.</summary>
            public const string KustoAppClientCertThumbprint = "KustoClientCertThumbPrint";

            #region Substrate(TM)

            /// <summary>
            /// Substrate(TM) certificate thumbprint.
            /// </summary>
            public const string SubstrateCertificateThumbprint = "SubstrateCertificateThumbprint";

            /// <summary>
            /// Substrate(TM) Service Uri
            /// </summary>
            public const string SubstrateServiceUri = "SubstrateServiceUri";

            /// <summary>
            /// Substrate(TM) message Audience
            /// </summary>
            public const string SubstrateAudienceUri = "SubstrateAudienceUri";
            #endregion

            #region LogicApp Auth Configuration
            /// <summary>LogicApp client id.</summary>
            public const string LogicAppClientId = "LogicAppClientId";

            /// <summary>LogicApp client secret.</summary>
            public const string LogicAppClientSecret = "LogicAppClientSecret";

            /// <summary>ARM resource id.</summary>
            public const string AzureResourceManagerResourceId = "AzureResourceManagerResourceId";

            /// <summary>LogicApp azure region.</summary>
            public const string LogicAppAzureRegion = "LogicAppAzureRegion";

            /// <summary>LogicApp azure resource group.</summary>
            public const string ProfileLogicAppResourceGroup = "ProfileLogicAppResourceGroup";

            /// <summary>LogicApp azure resource group.</summary>
            public const string OneRosterUtilityLogicAppResourceGroup = "OneRosterUtilityLogicAppResourceGroup";

            /// <summary>LogicApp azure resource group.</summary>
            public const string CanvasUtilityLogicAppResourceGroup = "CanvasUtilityLogicAppResourceGroup";

            /// <summary>LogicApp azure resource group.</summary>
            public const string PowerSchoolUtilityLogicAppResourceGroup = "PowerSchoolUtilityLogicAppResourceGroup";
            #endregion LogicApp Auth Configuration

            /// <summary>School security group creation setting.</summary>
            public const string SchoolSecurityGroupCreationEnabled = "SchoolSecurityGroupCreationEnabled";

            /// <summary>All Students security group creation setting.</summary>
            public const string AllStudentsSecurityGroupCreationEnabled = "AllStudentsSecurityGroupCreationEnabled";

            /// <summary>All Teachers security group creation setting.</summary>
            public const string AllTeachersSecurityGroupCreationEnabled = "AllTeachersSecurityGroupCreationEnabled";

            /// <summary>The internal apis authorized app ids.</summary>
            public const string InternalAPIsAuthorizedAppIds = "InternalAPIsAuthorizedAppIds";

            /// <summary>The originating tenant id from which internal api calls are authorized.</summary>
            public const string InternalAPIsAuthorizedOriginatingTenantId = "InternalAPIsAuthorizedOriginatingTenantId";

            /// <summary>The tenant storage apis authorized app ids.</summary>
            public const string TenantStorageAPIsAuthorizedAppIds = "TenantStorageAPIsAuthorizedAppIds";

            /// <summary>The originating tenant id from which tenant storage api calls are authorized.</summary>
            public const string TenantStorageAPIsAuthorizedTenantId = "TenantStorageAPIsAuthorizedTenantId";

            /// <summary>Extended Section Usage Report Setting.</summary>
            public const string ExtendedSectionUsageReportEnabled = "ExtendedSectionUsageReportEnabled";

            /// <summary>Tokens from these app ids would be allowed to call EDS APIs..</summary>
            public const string EdsAPIsAuthorizedAppIds = "EdsAPIsAuthorizedAppIds";

            /// <summary>Tokens from these app ids would be allowed to call clientmanifest APIs.</summary>
            public const string ClientManifestAPIsAuthorizedAppIds = "ClientManifestAPIsAuthorizedAppIds";

            /// <summary>Tokens from these app ids would be allowed to call internal class sync APIs.</summary>
            public const string ClassSyncAPIsAuthorizedAppIds = "ClassSyncAPIsAuthorizedAppIds";

            /// <summary>The app ids that are authorized for RelatedContact privileged API.</summary>
            public const string RelatedContactPrivilegedApiAppIds = "RelatedContactPrivilegedApiAppIds";

            /// <summary>Configuration to control if RelatedContact is supposed to return simulated errors for write operations.</summary>
            public const string RelatedContactReturnTransientWriteErrors = "RelatedContactReturnTransientWriteErrors";

            /// <summary>Configuration to control if RelatedContact is supposed to return simulated errors for read operations.</summary>
            public const string RelatedContactReturnTransientReadErrors = "RelatedContactReturnTransientReadErrors";

            /// <summary>The EDS api endpoint.</summary>
            public const string EdsAPIEndpoint = "EdsAPIEndpoint";

            /// <summary>The header that contains the eds database unique id.</summary>
            public const string EdsDatabaseUniqueIdHeaderKey = "DatabaseUniqueId";

            /// <summary>Configuration controlling the callout to #Passwordls service for passwords administration.</summary>
            public const string EnablePasswordAdministration = "EnablePasswordAdministration";

            /// <summary>Configuration controlling wheter or not SDS V2 profiles can be schedulted via LogicApp or not.</summary>
            public const string EnabledTasksThroughLogicAppScheduler = "EnabledTasksThroughLogicAppScheduler";

            /// <summary> School Security Groups configuration key </summary>
            public const string EnableSecurityGroupsTab = "EnableSecurityGroupsTab";

            /// <summary>Controls visibility of the machine learning admin toggle in the Teacher Analytics tenant settings page.</summary>
            public const string TeacherAnalyticsMachineLearningAdminToggleVisible = "TeacherAnalyticsMachineLearningAdminToggleVisible";

            /// <summary>Controls whether machine learning is on by default on when provisioning new tenants.</summary>
            public const string TeacherAnalyticsMachineLearningOnByDefault = "TeacherAnalyticsMachineLearningOnByDefault";

            /// <summary>The address for IAP backend for Product Requirement Linking</summary>
            public const string SystemAnalyticsEndpoint = "SystemAnalyticsEndpoint";

            /// <summary>Controls if the IAP data for each tenant is extracted each day and send to substrate.</summary>
            public const string RosterAnalyticsEnabled = "RosterAnalyticsEnabled";

            /// <summary>Controls front end visibility and availability of classroom experience.</summary>
            public const string SectionTeamifyEnabled = "SectionTeamifyEnabled";

            /// <summary>Controls enabling MSGraph Deltas.</summary>
            public const string EnableMsGraphDeltas = "EnableMsGraphDeltas";

            /// <summary>Controls enabling MSGraph Deltas For Section Usage Report.</summary>
            public const string EnableMsGraphDeltaForSectionUsage = "EnableMsGraphDeltaForSectionUsage";

            /// <summary>Incoming headers in SMS request passed through to endpoints in middle tier</summary>
            public const string SmsPassThroughRequestHeaderNames = "SmsPassThroughRequestHeaderNames";

            /// <summary>Incoming headers in SMS response passed through to endpoints in middle tier</summary>
            public const string SmsPassThroughResponseHeaderNames = "SmsPassThroughResponseHeaderNames";

            /// <summary>SMS Service Resource ID</summary>
            public const string SMSResourceId = "SMSResourceId";

            /// <summary>Business units ignored during settings rotation.</summary>
            public const string IgnoredTenantIdsForSettingsRotation = "IgnoredTenantIdsForSettingsRotation";

            /// <summary>EDS service resource ID</summary>
            public const string EDSResourceId = "EDSResourceId";
        }

        /// <summary> Data Conversion Schemas </summary>
        public static class DataConversionSchemas
        {
            /// <summary>SectionToCourse</summary>
            public const string SectionToCourse = "us-csv-sectiontocourse-v3";

            /// <summary>RelatedContacts</summary>
            public const string RelatedContacts = "us-csv-relatedcontactstosds-v3";

            /// <summary> Clever Teacher Roster</summary>
            public const string TeacherRoster = "us-csvclever-teacherroster-v3";

            /// <summary>OneRoster To SDS Schema Name</summary>
            public const string OneRosterToSDS = "us-csv-onerostertosds-v3";

            /// <summary>PowerSchool To SDS Schema Name</summary>
            public const string PowerSchoolToSDS = "us-csv-powerschooltosds-v3";

            /// <summary>Canvas Enrollment Via OneRosterExtraction</summary>
            public const string CanvasEnrollment = "us-canvas-enrollment-v3";

            /// <summary>SDS V2 Enrollment Data Preprocessing</summary>
            public const string SchoolDataSyncV2Enrollment = "us-schooldatasyncv2-enrollments-v3";

            /// <summary>SDS V2 User Data Preprocessing</summary>
            public const string SchoolDataSyncV2User = "us-schooldatasyncv2-users-v3";

            /// <summary>SDS V2Rev1 Org Data Preprocessing</summary>
            public const string SchoolDataSyncV2Rev1Org = "us-schooldatasyncv2rev1-orgs-v1";

            /// <summary>SDS V2Rev1 Role Data Preprocessing</summary>
            public const string SchoolDataSyncV2Rev1Role = "us-schooldatasyncv2rev1-roles-v1";

            /// <summary>SDS V2Rev1 User Data Checked Against AAD For Validation</summary>
            public const string SchoolDataSyncV2Rev1UsersValidation = "us-schooldatasyncv2rev1-candidateaadusers-v1";

            /// <summary>SDS V2Rev1 RelatedContacts without minor with consent data Preprocessing</summary>
            public const string SchoolDataSyncV2Rev1RelatedContacts = "us-schooldatasyncv2rev1-relatedcontactstosds-v1";

            /// <summary>SDS V2Rev1 Schema for the intermediate classes file.</summary>
            public const string SchoolDataSyncV2Rev1ClassDetails = "us-schooldatasyncv2rev1-classes-v1";
        }

        /// <summary>Flight ids which are known to be deprecated to track unused configuration.</summary>
        public static class DeprecatedFlightIds
        {
            /// <summary>Used in us release to allow global admins to toggle section start and end dates.</summary>
            public const string AllowSettingDefaultTermDates = "AllowSettingDefaultTermDates";

            /// <summary>This flag is turned on for all profile types by the EnableDefaultNodes migration</summary>
            public const string EnableCourseGroup = "EnableCourseGroup";

            /// <summary>No tenants are enabled for the Preview release of StudentToCourse.</summary>
            public const string EnableSdsV2Profile = "EnableSdsV2Profile";
        }

        /// <summary>Directory constants.</summary>
        public static class DirectoryConstants
        {
            /// <summary>Display name.</summary>
            public const string DisplayName = "displayName";

            /// <summary>Firstname.</summary>
            public const string FirstName = "givenName";

            /// <summary>Lastname</summary>
            public const string LastName = "surname";

            /// <summary>Organic search type.</summary>
            public const string SearchByOrganic = "organic";

            /// <summary>Group search type.</summary>
            public const string SearchByGroup = "group";
        }

        /// <summary>
        /// Documentation Links.
        /// </summary>
        public static class DocLinks
        {
            /// <summary>
            /// API Reference Link
            /// </summary>
            public const string APIReferenceLink = "https://aka.ms/sdsapi";

            /// <summary>
            /// Oneroster Reference Link
            /// </summary>
            public const string OneRosterReferenceLink = "https://aka.ms/onerosterapi";

            /// <summary>
            /// Clever Walkthrough link
            /// </summary>
            public const string CleverWalkthroughLink = "https://aka.ms/sdsclever";

            /// <summary>
            /// CSV Attributes link
            /// </summary>
            public const string CSVReferenceLink = "https://aka.ms/sdscsvattributes";

            /// <summary>
            /// SDS V1 Walkthrough
            /// </summary>
            public const string SDSv1WalkthoughLink = "https://aka.ms/sdsv1";

            /// <summary>SDS V2 Walkthrough</summary>
            public const string SDSv2WalkthoughLink = "https://aka.ms/sdsv2csv";

            /// <summary>SDS Overview documentation link.</summary>
            public const string OverviewLink = "https://aka.ms/sdsoverview";

            /// <summary> PowerSchool Attributes link </summary>
            public const string PowerSchoolAttributesLink = "https://aka.ms/sdspowerschoolattributes";

            /// <summary>SDS Powerschool Walkthrough</summary>
            public const string PowerSchoolWalkthroughLink = "https://aka.ms/sdspowerschool";

            /// <summary>SDS Sample Code Link</summary>
            public const string SampleCodeLink = "https://aka.ms/sdspartnerapi";

            /// <summary>SDS Signup Link</summary>
            public const string SignUpLink = "https://aka.ms/sdssignup";

            /// <summary>SDS Partner signup Link</summary>
            public const string PartnerSignUpLink = "https://aka.ms/sdspartnersignup";

            /// <summary>SDS Toolkit installer Link</summary>
            public const string ToolkitInstallerLink = "https://aka.ms/sdstoolkit";

            /// <summary>SDS support Link</summary>
            public const string SupportLink = "https://aka.ms/sdssupport";

            /// <summary>SDS walkthrough video Link</summary>
            public const string WalkthroughVideoLink = "https://aka.ms/sdsdeploymentmix";

            /// <summary>SDS ID Matching Video Link</summary>
            public const string IdentityMatchVideoLink = "https://aka.ms/sdsidmatch";

            /// <summary>SDS Multiple Data Source documentation link</summary>
            public const string MultipleDataSourcesLink = "https://aka.ms/sdssyncmethods";

            /// <summary>SDS Intune Overview Link</summary>
            public const string IntuneOverviewLink = "https://aka.ms/sdsintune";

            /// <summary>SDS Classroom Preview Close Notice Link</summary>
            public const string ClassroomPreviewCloseNoticeLink = "https://aka.ms/sdsclassroomtoteams";

            /// <summary>SDS New Feature Notice Link</summary>
            public const string NewFeatureNoticeLink = "https://aka.ms/sdsupdatesjune2017";

            /// <summary>SDS Scripts Link</summary>
            public const string SchoolDataSyncScripts = "https://aka.ms/sdsscripts";

            /// <summary>SDS v1 CSV Samples Link</summary>
            public const string SdsV1CsvSamples = "https://aka.ms/sdsv1samples";

            /// <summary>SDS V2Rev1 CSV Samples Link</summary>
            public const string SdsV2Rev1CsvSamples = "https://aka.ms/sdsv2dot1samples";

            /// <summary>SDS Clever CSV Format Link</summary>
            public const string CleverCsvFormat = "https://aka.ms/sdsclevercsv";

            /// <summary>SDS V2Rev1 CSV Format Link</summary>
            public const string SdsV2Rev1CsvFormat = "https://aka.ms/sdsv2dot1";

            /// <summary>OneRoster API walkthrough link</summary>
            public const string OneRosterApiWalkthroughLink = "https://aka.ms/sdsoneroster";

            /// <summary>Link for guided support about date inconsistencies</summary>
            public const string DateFormatsLink = "https://aka.ms/sdsdateformat";

            /// <summary>Azure access policy documentation</summary>
            public const string AzureStudentAccessPolicy = "https://aka.ms/azurecapolicy";

            /// <summary> Age Gating documentation</summary>
            public const string AgeGatingDocumentationLink = "https://aka.ms/sdsagegating";

            /// <summary>Profile Cleanup documentation and guidance link.</summary>
            public const string ProfileCleanupDocumentationLink = "https://aka.ms/sdstermtransition";

            /// <summary>CourseGroups documentation link</summary>
            public const string CourseGroupDocumentationLink = "https://aka.ms/sds-and-managing-directory-access";

            /// <summary>School Security Group documentation</summary>
            public const string SchoolSecurityGroupDocumentationLink = "http://aka.ms/sdssgs";

            /// <summary>Grade Sync documentation.</summary>
            public const string GradeSyncLink = "https://aka.ms/sdsgradesync";

            /// <summary>Schema change documentation/release notice link.</summary>
            public const string SchemaChangeNoticeLink = "http://aka.ms/sdsschemachange";

            /// <summary>Guardian sync link</summary>
            public const string GuardianSyncLink = "https://docs.microsoft.com/en-us/schooldatasync/parent-contact-sync";

            /// <summary>The link to passwords administration documentation</summary>
            public const string PasswordAdministrationDocumentationLink = "https://aka.ms/SdsPasswordAdmin";

            /// <summary>Guidance documentation on applications and services supported on Office 365 Education.</summary>
            public const string RecommendedStudentApps = "https://aka.ms/O365EduRecommendedStudentApps";

            /// <summary>Class Insights documentation link.</summary>
            public const string ClassInsightsDocumentationLink = "https://support.office.com/en-us/article/about-class-insights-in-teams-for-it-admins-c1666435-446f-4ebe-9334-d3c08f3c91b7";

            /// <summary>About SDS and sync to insights.</summary>
            public const string SchoolDataSyncSiteNoticeLink = "https://aka.ms/SchoolDataSyncSiteNotice";

            /// <summary>Digital engagement reports.</summary>
            public const string DigitalEngagementReportsLink = "https://ppe.edusystemanalytics.microsoft.com/";

            /// <summary> Link to agreement for allowing UDS DirectoryOrgViewV2 API usage data to be shared with Microsoft </summary>
            public const string DirectoryOrgViewV2ComplianceLink = "https://www.microsoft.com/licensing/terms/product/ForallOnlineServices/EES";

            /// <summary>School data sync to Insights documentation pages for UDS.</summary>
            public const string SettingsSyncToInsightsDocs = "https://aka.ms/DS_InsightsDocs";

            /// <summary>Microsoft Online Services Terms.</summary>
            public const string MicrosoftOnlineServicesTermsLink = "https://www.microsoft.com/en-us/licensing/product-licensing/products";

            /// <summary>Class insights guidance documentation link.</summary>
            public const string ClassInsightsLink = "https://docs.microsoft.com/en-us/microsoftteams/class-insights";

            /// <summary>Insights premium licensing purchase link.</summary>
            public const string InsightsPremiumLink = "https://aka.ms/InsightsPremium";

            /// <summary>The link to the 'Update-AnchorID_Attributes.ps1'' script.</summary>
            public const string UpdateAnchorIdAttributeScriptLink = "https://github.com/OfficeDev/O365-EDU-Tools/blob/master/SDS%20Scripts/Update-AnchorID_Attributes.ps1";

            /// <summary> The link to the documentation on how to use the update anchor id attribute script.</summary>
            public const string UpdateAnchorIdAttributeDocsLink = "https://docs.microsoft.com/en-us/schooldatasync/update-anchor-ids-before-creating-users";

            /// <summary>Link to the documentation on errors from group cleanup.</summary>
            public const string GroupCleanupDocsLink = "https://aka.ms/SDSGroupCleanup";

            /// <summary>External guidance.</summary>
            public const string LearnWhyClassicProfilesAreStopped = "https://aka.ms/LearnMoreWhyClassicProfilesAreStopped";

            /// <summary>External guidance.</summary>
            public const string LearnAboutNewSDS = "https://aka.ms/LearnMoreAboutNewSDSExperience";

            /// <summary>External guidance.</summary>
            public const string RevertingBackToSDSClassic = "https://aka.ms/RevertingBackToSDSClassic";
        }

        /// <summary>
        /// EDS API endpoints which are used by controllers proxying requests to EDS.
        /// </summary>
        public static class EdsApiEndpoint
        {
            /// <summary>The endpoint to fetch information about provisioned databases</summary>
            public const string DatabasesOperation = "api/EdsManagement/databases";

            /// <summary>The endpoint to prune errors.</summary>
            public const string CustomerErrorPruning = "api/EdsManagement/pruneErrors";

            /// <summary>The endpoint to fetch database settings.</summary>
            public const string SettingsOperation = "api/EdsManagement/settings";
        }

        /// <summary>Constants related to Digest Email Notification</summary>
        public static class Email
        {
            /// <summary>Digest Email Status</summary>
            public const string DigestStatusFormat = "{0}: {1}";

            /// <summary>Constant for Dashboard partial url.</summary>
            public const string DashboardPartialUrl = "/Home/Dashboard";

            /// <summary>Constant for Profile Details partial url.</summary>
            public const string ProfileDetailsPartialUrl = "/SyncProfile/ProfileDetails?instanceId={0}";

            /// <summary>Constant for Settings partial url.</summary>
            public const string SettingsPartialUrl = "/Home/Settings";

            /// <summary>Microsoft privacy statement link.</summary>
            public const string PrivacyStatementLink = "https://go.microsoft.com/fwlink/p/?LinkId=123161";
        }

        /// <summary>
        /// FE API endpoints
        /// </summary>
        public static class FEApiEndpoint
        {
            /// <summary>
            /// Get URL for uploading content.
            /// </summary>
            public const string UploadUrl = "api/Upload/GetUrl/{0}?getReadPermissions={1}";

            /// <summary>
            /// Verify FTPS/SAS URL being used.
            /// </summary>
            public const string UploadVerify = "api/Upload/Verify/{0}";

            /// <summary>
            /// Validation Status.
            /// </summary>
            public const string ValidationStatus = "api/Upload/Status/{0}";

            /// <summary>
            /// External extraction file conversion endpoint.
            /// </summary>
            public const string ConvertFiles = "api/{0}/profiles/{1}/fileConversion/oneRoster?runId={2}";

            /// <summary>
            /// Edu connect profile configure
            /// </summary>
            public const string ProfileStatus = "api/{0}/profiles/{1}/status";

            /// <summary>Resolves EDS API endpoints using banner/regional identifiers.</summary>
            public const string ResolverGetEdsMiddleTierBaseUri = "api/Resolver/EducationDataStore/MiddleTier/{0}";
        }

        /// <summary>
        /// Feature names
        /// </summary>
        public static class FeatureIds
        {
            /// <summary>
            /// Student Privacy Feature - Student is Minor with Consent
            /// </summary>
            public const string MarkStudentsAsMinorWithConsent = "MarkStudentsAsMinorWithConsent";

            /// <summary>
            /// Student policy for 3PA.
            /// </summary>
            public const string CreateStudentPolicyForApps = "CreateStudentPolicyForApps";

            /// <summary>
            /// Feature iD for Course Group.
            /// </summary>
            public const string EnableCourseGroupSync = "EnableCourseGroupSync";

            /// <summary>
            /// Feature iD for School Security Group.
            /// </summary>
            public const string EnableSchoolSecurityGroupSync = "EnableSchoolSecurityGroupSync";

            /// <summary>Feature ID for All Teachers Security Group.</summary>
            public const string EnableAllTeachersSecurityGroupSync = "EnableAllTeachersSecurityGroupSync";

            /// <summary>Feature ID for All Students Security Group.</summary>
            public const string EnableAllStudentsSecurityGroupSync = "EnableAllStudentsSecurityGroupSync";

            /// <summary>Feature ID for SDS Password Administration.</summary>
            public const string EnablePasswordAdministration = "EnablePasswordAdministration";
        }

        /// <summary>
        /// Extracted data filters
        /// </summary>
        public static class FilterData
        {
            /// <summary>
            /// The path for the filter field data
            /// </summary>
            public const string FilterPath = "path";

            /// <summary>
            /// The allowed values for the filter field data
            /// </summary>
            public const string FilterAllowedValues = "allowedValues";

            /// <summary>
            /// The place holder for allowed values.
            /// </summary>
            public const string AllowedValuePlaceHolder = "allowedValue";

            /// <summary>
            /// A dynamic field type which is populate once the tenant token has loaded.
            /// </summary>
            public const string DynamicFieldTag = "dynamic";

            /// <summary>
            /// A static field type which is populated without any dependency on having the tenant token loaded.
            /// </summary>
            public const string StaticFieldTag = "static";

            /// <summary>
            /// The format for a field mapping.
            /// </summary>
            public const string FieldMappingFormat = "{0}['{1}']";
        }

        /// <summary>
        /// The flight ids.
        /// </summary>
        public static class FlightIds
        {
            /// <summary>
            /// A flag to enable Google EDU sync flow.
            /// </summary>
            public const string AllowGoogleEDUSyncSource = "AllowGoogleEDUSyncSource";

            /// <summary>
            /// A flag to show the additional OneRoster providers in UI.
            /// </summary>
            public const string ShowHiddenOneRosterProviders = "ShowHiddenOneRosterProviders";

            /// <summary>
            /// A flag to enable the partitioning of uploaded files.
            /// </summary>
            public const string EnablePartitioningOfUploadedFiles = "EnablePartitioningOfUploadedFiles";

            /// <summary>
            /// A flag to disable school security group sync on a tenant.
            /// </summary>
            public const string DisableSchoolSecurityGroup = "DisableSchoolSecurityGroup";

            /// <summary>
            /// A flag to switch onerosterV1_1 from middletier to logicapps.
            /// </summary>
            public const string SyncOneRosterViaLogicApps = "SyncOneRosterViaLogicApps";

            /// <summary>
            /// A flag to enable old/legacy flow for powerschool sync.
            /// </summary>
            public const string SyncPowerSchoolViaLegacy = "SyncPowerSchoolViaLegacy";

            /// <summary>
            /// A flag to allow opting into Google Classroom.
            /// </summary>
            public const string EnableGoogleClassroomSync = "EnableGoogleClassroomSync";

            /// <summary>
            /// A flag for enabling the licensing users for a tenant.
            /// </summary>
            public const string EnableGoogleLicenseAssignment = "EnableGoogleLicenseAssignment";

            /// <summary>
            /// A flag for enabling the sync style filtering of users.
            /// </summary>
            public const string EnableGoogleSyncFilter = "EnableGoogleSyncFilter";

            /// <summary>
            /// A flag for including treating facultyFilter as Prefix
            /// </summary>
            public const string TreatGoogleFacultyFilterAsUPNPrefix = "TreatGoogleFacultyFilterAsUPNPrefix";

            /// <summary>
            /// A flag for enabling the setting of  DisableOutboundSyncNotCreatedInSDS flag in Schema for Google
            /// </summary>
            public const string SetDisableGoogleOutboundSync = "SetDisableGoogleOutboundSync";

            /// <summary>
            /// A flag to enable/disable the preview of sync during the file processing of oneRoster profile.
            /// </summary>
            public const string SkipPreviewSyncInFileProcessing = "SkipPreviewSyncInFileProcessing";

            /// <summary>
            /// A flag for the multiplexing thread limit with reference rule used e.g. for section teamify.
            /// </summary>
            public const string MultiplexingThreadReferenceThreadLimit = "MultiplexingThreadReferenceThreadLimit";

            /// <summary>
            /// A flag for the multiplexing thread limit without reference rule used e.g. for section teamify.
            /// </summary>
            public const string MultiplexingThreadNonReferenceThreadLimit = "MultiplexingThreadNonReferenceThreadLimit";

            /// <summary>A flag for toggling of MS Graph Deltas</summary>
            public const string DisableGraphDeltas = "DisableGraphDeltas";

            /// <summary>
            /// A flag to enable profile creation beyond 5 profiles.
            /// </summary>
            public const string AllowAdditionalProfileCreation = "AllowAdditionalProfileCreation";

            /// <summary>More user settings stamp wide - section teamify enabled.</summary>
            public const string EnableSectionTeamify = "EnableSectionTeamify";
            
            /// <summary>
            /// A config switch to enable Canvas based syncs. If this switch is turned on Canvas option would be shown in all tenants.
            /// </summary>
            public const string EnableCanvasSync = "EnableCanvasSync";

            /// <summary>
            /// A flag for the multiplexing thread limit with graph rule used e.g. for section teamify.
            /// </summary>
            public const string MultiplexingThreadGraphThreadLimit = "MultiplexingThreadGraphThreadLimit";

            /// <summary>
            /// A flag to allow grade sync to be enabled/disabled with certain providers.
            /// </summary>
            public const string EnableGradeSyncExperimentalProviders = "EnableGradeSyncExperimentalProviders";

            /// <summary>
            /// Flag to allow enabling grade sync in experimental mode for certain authorization models.
            /// </summary>
            public const string EnableGradeSyncExperimentalAuthorizationModes = "EnableGradeSyncExperimentalAuthorizationModes";

            /// <summary>
            /// A flag for the multiplexer thread limit for team archive.
            /// </summary>
            public const string MultiplexingTeamArchiveThreadLimit = "MultiplexingTeamArchiveThreadLimit";

            /// <summary>
            /// A flag to enable logging of events in clientside by sending them to KQL.
            /// </summary>
            public const string EnableClientsideLogging = "EnableClientsideLogging";

            /// <summary>
            /// Config flag to enable/disable the use of delta queries for ORLA UDS.
            /// </summary>
            public const string EnableDeltaQueriesForORLA = "EnableDeltaQueriesForORLA";

            /// <summary>
            /// Config flag to enable/disable diagnostics mode customizations in SDS config portal per tenant.
            /// </summary>
            public const string EnableDiagnosticsMode = "EnableDiagnosticsMode";

            /// <summary>Config flag to enable the UX for v2 sync profile.</summary>
            public const string EnableSDSV2Rev1Profile = "EnableSDSV2Rev1Profile";

            /// <summary>
            /// An indicator for clientside script to show alpha features only to test tenants. Enabling this indicator in general SDS pages does not show some alpha features. Enabling this indicator in dogfood environment shows the new features.
            /// </summary>
            public const string ShowAlphaUnifiedUIFeaturesOnlyTestTenants = "ShowAlphaUnifiedUIFeaturesOnlyTestTenants";

            /// <summary>
            /// An indicator for SDS to delegate the resolution of conflicting attribute updates and owners to Substrate(TM) Graph Authority owner moderated resolution on a per tenant basis.
            /// </summary>
            public const string EnableOwnerModeratedInfoBarrierMode = "EnableOwnerModeratedInfoBarrierMode";
            
            /// <summary>
            /// A flight to enable the UI changes for sds v2 flat file upload
            /// </summary>
            public const string EnableFlatFileUpload = "EnableFlatFileUpload";

            /// <summary>
            /// Flight to enable or disable SdsvNext for onerosterV1_1
            /// </summary>
            public const string SdsvNextOneRoster = "SdsvNextOneRoster";

            /// <summary>
            /// Flight to keep onerosterV1_1 in SDSvNext for providers without delta support.
            /// </summary>
            public const string SDSvNextOneRosterPilotModeProviders = "SDSvNextOneRosterPilotModeProviders";

            /// <summary>Flight to enable the roster lake data zip download.</summary>
            public const string EnableRosterLakeDataZipDownload = "EnableRosterLakeDataZipDownload";

            /// <summary>Controls visibility of the machine learning tenant toggle in the Teacher Analytics tenant settings page.</summary>
            public const string TeacherAnalyticsMachineLearningToggleVisible = "TeacherAnalyticsMachineLearningToggleVisible";
        }

        /// <summary>
        /// Graph API endpoints
        /// </summary>
        public static class GraphApiEndpoint
        {
            /// <summary>
            /// ActivateService
            /// </summary>
            public const string ActivateService = "/activateService";

            /// <summary>
            /// ActivateServicePlan
            /// </summary>
            public const string ActivateServicePlan = "/{0}/activateServicePlan";

            /// <summary>
            /// LicenseDetails
            /// </summary>
            public const string LicenseDetails = "/{0}/licenseDetails";

            /// <summary>
            /// GraphUsers
            /// </summary>
            public const string Users = "/users";

            /// <summary>
            /// Scope Adminstrative Unit
            /// </summary>
            public const string ScopeAdministrativeUnit = "/administrativeUnits";

            /// <summary>
            /// Filter query by property value
            /// </summary>
            public const string FilterStringFormat = "$filter={0} eq '{1}'";

            /// <summary>Filter format for two properties.</summary>
            public const string FilterByTwoPropertiesFormat = "$filter={0} eq '{1}' and {2} eq '{3}'";

            /// <summary>
            /// Filter query application client id property
            /// </summary>
            public const string FilterAppIdFormat = "$filter=appId eq '{0}'";

            /// <summary>
            /// Filter query policy type property
            /// </summary>
            public const string FilterPolicyTypeFormat = "$filter=policyType eq {0}";

            /// <summary>
            /// Graph filter query for object id format
            /// </summary>
            public const string FilterByIdFormat = "$filter=objectId eq '{0}'";

            /// <summary>
            /// Select query parameter for user id
            /// </summary>
            public const string QueryParmaterRoleAssignmentUserlId = "principalId";

            /// <summary>
            /// Select query parameter for role definition id
            /// </summary>
            public const string QueryParmaterRoleDefinitionId = "roleDefinitionId";

            /// <summary>Select query parameter for AAD groups extension object type.</summary>
            public const string QueryParameterObjectTypeExtension = "extension_fe2174665583431c953114ff7268b7b3_Education_ObjectType";

            /// <summary>Select query parameter for AAD groups extension school id.</summary>
            public const string QueryParameterSchoolIdExtension = "extension_fe2174665583431c953114ff7268b7b3_Education_SyncSource_SchoolId";

            /// <summary>
            /// Remove Application from Directory via ASM Graph action
            /// </summary>
            public const string RemoveApplicationFromDirectoryAction = "directoryObjects";

            /// <summary>
            /// Reference target format
            /// </summary>
            public const string RemoveApplicationFromDirectoryTargetFormat = "{0}/Microsoft.DirectoryServices.Application";

            /// <summary>
            /// Role Assignemnt
            /// </summary>
            public const string RoleAssignment = "roleAssignments";

            /// <summary>
            /// The subscribested skus.
            /// </summary>
            public const string SubscribedSkus = "subscribedSkus";

            /// <summary>
            /// Graph applications
            /// </summary>
            public const string Applications = "applications";

            /// <summary>
            /// Graph policies
            /// </summary>
            public const string Policies = "policies";

            /// <summary>
            /// Graph administrative units
            /// </summary>
            public const string AdministrativeUnits = "administrativeUnits";

            /// <summary>
            /// The extension service principal target for setting teams scope.
            /// </summary>
            public const string ServiceEndPoints = "servicePrincipalsByAppId/0000000a-0000-0000-c000-000000000000/serviceEndpoints";
        }

        /// <summary>
        /// Application permisisons granted to application identity instance which need to be used for key credential assertions.
        /// </summary>
        public static class GraphApplicationAdminstrationPermissions
        {
            /// <summary>Application read permission for administrative configuration entities.</summary>
            public const string Read = "EduAdministration.Read.All";

            /// <summary>Application read-write permission for administrative configuration entities.</summary>
            public const string ReadWrite = "EduAdministration.ReadWrite.All";
        }

        /// <summary>
        /// Application permisisons granted to application identity instance which need to be used for key credential assertions.
        /// </summary>
        public static class GraphApplicationRosterPermissions
        {
            /// <summary>Application read permission for roster entities.</summary>
            public const string Read = "EduRoster.Read.All";

            /// <summary>Application read-write permission for roster entities.</summary>
            public const string ReadWrite = "EduRoster.ReadWrite.All";
        }

        /// <summary>
        /// Delegated permissions for administrative configuration entities.
        /// </summary>
        public static class GraphDelegatedAdminstrationPermissions
        {
            /// <summary>Delegated read permission for administrative entities.</summary>
            public const string Read = "EduAdministration.Read";

            /// <summary>Delegated read-write permission for administrative entities.</summary>
            public const string ReadWrite = "EduAdministration.ReadWrite";
        }

        /// <summary>
        /// Help and feedback constants
        /// </summary>
        public static class HelpAndFeedback
        {
            /// <summary>
            /// MS Docs search API connection link used for FROST.
            /// </summary>
            public const string MSDocsAPIConnectionLink = "//docs.microsoft.com/api/search";

            /// <summary>
            /// Support email address.
            /// </summary>
            public const string HelpEmail = "sdshelp@microsoft.com";

            /// <summary>
            /// Education support page link
            /// </summary>
            public const string HelpLink = "https://aka.ms/edusupport?product_id=data_sync";
        }

        /// <summary>
        /// Constants for Http Sync Fabric Facade
        /// </summary>
        public static class HttpSyncFabricFacadeConstants
        {
            /// <summary>
            /// Default Directory Name for the sync source
            /// </summary>
            public const string DefaultDirectoryNameInApplySettings = "JSONSourceDirectory";

            /// <summary>
            /// User Name setting constant for http connector settings
            /// </summary>
            public const string UserName = "UserName";

            /// <summary>
            /// Consumer Key setting constant
            /// </summary>
            public const string ConsumerKey = "ConsumerKey";

            /// <summary>
            /// Consumer Secret key setting constant
            /// </summary>
            public const string ConsumerSecret = "ConsumerSecret";

            /// <summary>
            /// Base Address setting constant
            /// </summary>
            public const string BaseAddress = "BaseAddress";

            /// <summary>
            /// Extension1 setting constant
            /// </summary>
            public const string Extension1 = "Extension1";

            /// <summary>
            /// Sas url authentication method setting constant
            /// </summary>
            public const string SasUrlAuthenticationMethod = "AzureStorageSasUrl";

            /// <summary>
            /// Extension3 setting constant
            /// </summary>
            public const string Extension3 = "Extension3";

            /// <summary>
            /// Extension3 setting value constant - value set to true.
            /// </summary>
            public const string Extension3Value = "true";

            /// <summary>
            /// Extension4 setting constant
            /// </summary>
            public const string Extension4 = "Extension4";

            /// <summary>
            /// Client identifier setting constant
            /// </summary>
            public const string ClientIdentifier = "ClientIdentifier";

            /// <summary>
            /// Client Secret key setting constant
            /// </summary>
            public const string ClientSecret = "ClientSecret";

            /// <summary>
            /// Url setting constant.
            /// </summary>
            public const string Url = "Url";

            /// <summary>Clever District Identifier Key</summary>
            public const string DistrictIdentifierKey = "CompanyId";

            /// <summary>Clever Access token key.</summary>
            public const string AccessTokenKey = "Oauth2AccessToken";

            /// <summary>The refresh token key.</summary>
            public const string RefreshTokenKey = "Oauth2RefreshToken";

            /// <summary>Clever Client identifier constant.</summary>
            public const string ClientIdKey = "Oauth2ClientId";

            /// <summary>Clever Client secret constant.</summary>
            public const string ClientSecretKey = "Oauth2ClientSecret";

            /// <summary>The Authentication Url required for the Clever Rest Client</summary>
            public const string AuthenticationUrlKey = "AuthenticationUrl";
        }

        /// <summary> SDK invocation type.</summary>
        public enum InvocationType
        {
            /// <summary> UI invocation type.</summary>
            UI = 0,

            /// <summary> API invocation type.</summary>
            API = 1,

            /// <summary> PartnerAPI invocation type.</summary>
            PartnerApi = 2,

            /// <summary> vNext invocation type.</summary>
            VNext = 3
        }

        /// <summary>
        /// JWT token payload keys.
        /// </summary>
        public static class JwtTokenPayloadKeys
        {
            /// <summary>
            /// The version key.
            /// </summary>
            public const string Version = "ver";

            /// <summary>
            /// The app id key.
            /// </summary>
            public const string AppId = "appid";

            /// <summary>
            /// The tenant id key.
            /// </summary>
            public const string TenantId = "tid";

            /// <summary>
            /// The IAT key.
            /// </summary>
            public const string Iat = "iat";

            /// <summary>
            /// The nbf key.
            /// </summary>
            public const string Nbf = "nbf";

            /// <summary>
            /// The expiration key.
            /// </summary>
            public const string Expiration = "exp";

            /// <summary>The SCP key.</summary>
            public const string Scp = "scp";

            /// <summary>
            /// The actor token key.
            /// </summary>
            public const string ActorToken = "actortoken";

            /// <summary>
            /// The version value.
            /// </summary>
            public const string VersionValue = "app_asserted_user_v1";

            /// <summary>
            /// The SMTP header name.
            /// </summary>
            public const string SmtpHeaderName = "smtp";
        }

        /// <summary>
        /// Constants for LogicApps
        /// </summary>
        public static class LogicApp
        {
            /// <summary>Definition blobname for oneRosteruti.</summary>
            public const string OneRosterDefinitionId = "oneroster-logicapp-definition";

            /// <summary>Definition blobname for canvasutility.</summary>
            public const string CanvasDefinitionId = "canvas-logicapp-definition";

            /// <summary>Definition blobname for powerschoolutility.</summary>
            public const string PowerSchoolDefinitionId = "powerschool-logicapps-definition";

            /// <summary>
            /// The subscription id placeholder in the logic app definition.
            /// </summary>
            public const string SubscriptionIdPlaceholder = "{AzureSubscriptionId}";

            /// <summary>
            /// The resource group placeholder in the logic app definition.
            /// </summary>
            public const string ResourceGroupPlaceholder = "{LogicAppResourceGroup}";

            /// <summary>
            /// The profile watermark name.
            /// </summary>
            public const string ProfileWatermarkName = "watermark.json";

            /// <summary>
            /// The oneroster watermark folder name.
            /// </summary>
            public const string OneRosterWatermarkFolderName = "oneRosterLogicAppWatermark";

            /// <summary>
            /// The canvas watermark folder name.
            /// </summary>
            public const string CanvasWatermarkFolderName = "canvasLogicAppWatermark";

            /// <summary>
            /// The powerschool watermark folder name.
            /// </summary>
            public const string PowerSchoolWatermarkFolderName = "powerSchoolLogicAppWatermark";

            /// <summary>
            /// The oneroster utility watermark folder name.
            /// </summary>
            public const string OneRosterUtilityWatermarkFolderName = "oneRosterLogicAppWatermark/utility";

            /// <summary>
            /// The profile logic app trigger name.
            /// </summary>
            public const string ProfileRecurrenceTriggerName = "Recurrence";

            /// <summary>
            /// The minimum wait time for new extraction event.
            /// </summary>
            public const int NewExtractionWaitTimeInHours = 8;

            /// <summary>
            /// The token validity period for API calls to be made.
            /// </summary>
            public const int TokenValidityInMinutes = 50;
        }

        /// <summary>
        /// Middle Tier API endpoints
        /// </summary>
        public static class MTApiEndPoint
        {
            /// <summary>
            /// Activate Service plan
            /// </summary>
            public const string ActivateServicePlan = "api/TenantStatus/{0}/ActivateServicePlan/{1}";

            /// <summary>Service plan activation trigger for batch mode.</summary>
            public const string TriggerTenantsServicePlanActivation = "api/TenantStatus/ActivateServicePlanForTenants";

            /// <summary>
            /// Sync Profile API
            /// </summary>
            public const string DefaultSyncProfile = "api/Sis/DefaultProfile?{0}";

            /// <summary>
            /// Set tenant Flights API
            /// </summary>
            public const string TenantFlights = "api/Flights/{0}";

            /// <summary>
            /// Set individual tenant Flight
            /// </summary>
            public const string TenantFlightInstance = "api/Flights/{0}/{1}";

            /// <summary>
            /// Specific Feature Privacy API
            /// </summary>
            public const string Privacy = "api/Privacy/{0}";

            /// <summary>
            /// Student Privacy Feature API - Student is Minor with Consent
            /// </summary>
            public const string MinorWithConsentPrivacyFeature = "api/Privacy/{0}/Students/ConsentStatus";

            /// <summary>
            /// Student Privacy Feature API - Student is 3PA accessible.
            /// </summary>
            public const string StudentPolicyPrivacyFeature = "api/Privacy/{0}/Students/AppAccessPolicy";

            /// <summary>
            /// Profile management APIs
            /// </summary>
            public const string ProfileCollection = "api/{0}/ProfileCollection";

            /// <summary>
            /// Profile V2 APIs.
            /// </summary>
            public const string ProfilesV2 = "api/profileV2/{0}/profiles";

            /// <summary>
            /// Profile by profile id.
            /// </summary>
            public const string ProfileId = "api/{0}/ProfileId/?useProfileMetadata={1}";

            /// <summary>
            /// SyncProfiles
            /// </summary>
            public const string SyncProfile = "api/{0}/ProfileCollection/{1}/SyncProfile";

            /// <summary>
            /// Sync Start APIs
            /// </summary>
            public const string SyncProfileInstance = "api/{0}/ProfileCollection/{1}/SyncProfile/{2}";

            /// <summary>
            /// Sync Start APIs
            /// </summary>
            public const string ProfileInstanceV2 = "api/profileV2/{0}/profiles/{1}";

            /// <summary>
            /// Sync Start APIs
            /// </summary>
            public const string ProfileStatsV2 = "api/profileV2/{0}/profiles/{1}/ProfileStatistics/?includeValidationErrors={2}";

            /// <summary>
            /// Sync Schema Instance.
            /// </summary>
            public const string SyncSchemaInstance = "api/{0}/ProfileCollection/{1}/SyncSchema/{2}";

            /// <summary>
            /// Secret store settings instance.
            /// </summary>
            public const string SecretStoreSettingsInstance = "api/{0}/ProfileCollection/{1}/SecretStoreSettings/{2}";

            /// <summary>
            /// GetOrganizationDynamicGroup REST API
            /// </summary>
            public const string OrganizationDynamicGroup = "api/Organization/{0}/DynamicGroup";

            /// <summary>
            /// Organization report APIs
            /// </summary>
            public const string OrganizationExportSectionUsage = "api/Organization/{0}/Sections/Usage/Export";

            /// <summary>
            /// Organization report APIs
            /// </summary>
            public const string OrganizationScheduleSectionUsageExport = "api/Organization/{0}/Sections/Usage/Schedule";

            /// <summary>
            /// Organization report APIs
            /// </summary>
            public const string OrganizationGetSectionUsageStatus = "api/Organization/{0}/Sections/Usage";

            /// <summary>
            /// Organization report APIs
            /// </summary>
            public const string OrganizationScheduleUserReportExport = "api/Organization/{0}/Users/ReportGeneration/Schedule";

            /// <summary>
            /// Organization report APIs
            /// </summary>
            public const string OrganizationGetUserReportStatus = "api/Organization/{0}/Users/ReportGeneration/Status";

            /// <summary>
            /// Organization report APIs
            /// </summary>
            public const string OrganizationExportUserReport = "api/Organization/{0}/Users/ReportGeneration/Export";

            /// <summary>
            /// Organization report APIs
            /// </summary>
            public const string DeleteOrganizationUserReport = "api/Organization/{0}/Users/ReportGeneration";

            /// <summary>Get Admin scoped roles</summary>
            public const string GetPasswordAdminScopedRoles = "api/Organization/{0}/PasswordAdministration/Users/{1}";

            /// <summary>Compute fan-out of groups to users to assigned scoped roles.</summary>
            public const string AssignPasswordAdminScopedRoles = "api/Organization/{0}/PasswordAdministration/Users/{1}";

            /// <summary>Compute fan-out of groups to users to remove scoped roles.</summary>
            public const string RemovePasswordAdminScopedRoles = "api/Organization/{0}/PasswordAdministration/Users/{1}";

            /// <summary>
            /// The list all the domains
            /// </summary>
            public const string DomainList = "api/Organization/{0}/Domain";

            /// <summary>
            /// Validation APIs
            /// </summary>
            public const string ValidationErrorsUrl = "api/Upload/{0}/{1}/ErrorsUrl";

            /// <summary>
            /// Validation APIs
            /// </summary>
            public const string ValidationErrors = "api/Upload/{0}/{1}/Errors";

            /// <summary>
            /// Get URL for uploading content
            /// </summary>
            public const string UploadUrl = "api/Upload/{0}/{1}/{2}";

            /// <summary>
            /// Get URL for uploading content.
            /// </summary>
            public const string VNextUploadUrl = "api/Upload/{0}/{1}/{2}?skipVNextProfileCheck={3}";

            /// <summary>
            /// Verify FTPS/SAS URL Content and kick off Sync
            /// </summary>
            public const string UploadVerify = "api/Upload/{0}/{1}/Verify?sisId={2}&enableGuardianSync={3}&filePrefix={4}";

            /// <summary>
            /// Endpoint to update the Files Processing Status for SDS V2
            /// </summary>
            public const string UpdateFilesProcessingStatusUrl = "api/Upload/{0}/{1}/Status?filesProcessingStatus={2}&fileStage={3}";

            /// <summary>
            /// Endpoint call to update the upload footer status to completed.
            /// </summary>
            public const string UpdateFilesProcessingStatusToCompleteUrl = "api/Upload/{0}/{1}/Status?filesProcessingStatus={2}";

            /// <summary>
            /// Endpoint for data partition from the logicapp
            /// </summary>
            public const string Partitioning = "api/Upload/{0}/{1}/Partition?isNewProfileFlow={2}&failureRetryCounter={3}";

            /// <summary>
            /// Get ValidationHeaders
            /// </summary>
            public const string GetHeaders = "api/Upload/{0}/{1}/Headers?sisId={2}";

            /// <summary>
            /// Get Date Formats
            /// </summary>
            public const string GetDateFormats = "api/Upload/{0}/{1}/DateFormats?sisId={2}&allDateFormats={3}";

            /// <summary>The endpoint to delete temp profile's directory after file conversion is complete.</summary>
            public const string DeleteTempProfileStorage = "api/Upload/{0}/{1}/TempProfileStorage";

            /// <summary>The GetTempContainers API to get a collection of containers being used during temp extraction creation.</summary>
            public const string GetTempContainers = "api/Upload/TempContainers?daysSinceLastModified={0}";
            /// <summary>
            /// Validation APIs
            /// </summary>
            public const string ValidationStatus = "api/Upload/{0}/{1}/Status?currentFileStage={2}";

            /// <summary>
            /// Api endpoint to log logicapp extraction errors.
            /// </summary>
            public const string LogLogicAppExternalApiErrors = "api/Upload/{0}/{1}/LogLogicAppErrors";

            /// <summary>The endpoint to start the filter processing of external oneRoster userIds file.</summary>
            public const string ProcessLMSUserIdsFile = "api/{0}/{1}/processUserIdsFile?runId={2}";

            /// <summary>The endpoint to start the filter processing of external oneRoster classIds file.</summary>
            public const string ProcessLMSClassIdsFile = "api/{0}/{1}/processClassIdsFile?runId={2}";

            /// <summary>
            /// Subscribed sku list
            /// </summary>
            public const string SubscribedSkuList = "api/Organization/{0}/SubscribedSku";

            /// <summary>
            /// Sync Errors Api
            /// </summary>
            public const string SyncStatistics = "api/{0}/profilecollection/{1}/SyncStatistics/{2}";

            /// <summary>
            /// Sync Errors Api
            /// </summary>
            public const string SyncEntryStatistics = "api/SyncEntryStatistics/{0}/{1}";

            /// <summary>
            /// Top level sync errors Api
            /// </summary>
            public const string SyncEntryStatisticsTopLevelErrors = "api/SyncEntryStatistics/TopLevelErrors/{0}/{1}";

            /// <summary>
            /// Sync Errors Api
            /// </summary>
            public const string SyncProfileGetAnalyzedErrorsV2 = "api/profileV2/{0}/errors/{1}";

            /// <summary>
            /// Sync Profile API
            /// </summary>
            public const string ClearEscrowsAndStartSync = "api/clearEscrowsAndStartSync/{0}/{1}/{2}";

            /// <summary>
            /// Sync Errors Api
            /// </summary>
            public const string SyncEntryStatisticsWithQueries = "api/SyncEntryStatistics/{0}/{1}?runprofiletag={2}&skipEntries={3}";

            /// <summary>
            /// Sync Statistics Api
            /// </summary>
            public const string SyncEntryStatisticsDownload = "api/SyncEntryStatistics/Download/{0}/{1}";

            /// <summary>
            /// Invalidate Escrows Api (used for disable)
            /// </summary>
            public const string InvalidateEscrows = "api/SyncEntryStatistics/InvalidateEscrows/{0}/{1}";

            /// <summary>
            /// Sync Statistics Api
            /// </summary>
            public const string SyncEntryStatisticsRequestDownload = "api/SyncEntryStatistics/RequestDownload/{0}/{1}";

            /// <summary>
            /// Generate oneroster oauth 1 token endpoint.
            /// </summary>
            public const string OAuth1OneRosterToken = "api/profileV2/{0}/profiles/{1}/oneroster/token/oauth1";

            /// <summary>The oauth2 based access token generation endpoint for oneRoster profiles.</summary>
            public const string OAuth2OneRosterToken = "api/profileV2/{0}/profiles/{1}/oneroster/token/oauth2";

            /// <summary>
            /// Generate powerschool token endpoint.
            /// </summary>
            public const string PowerSchoolToken = "api/profileV2/{0}/profiles/{1}/powerschool/token";

            /// <summary>
            /// Generate canvas token endpoint.
            /// </summary>
            public const string CanvasToken = "api/profileV2/{0}/profiles/{1}/canvas/token";
            #region Sync Query Parameters
            /// <summary>
            /// The page size.
            /// </summary>
            public const string PageSizeQueryName = "pageSize";

            /// <summary>
            /// The run profile tag.
            /// </summary>
            public const string RunProfileTagQueryName = "runProfileTag";

            /// <summary>
            /// The skip entries query name.
            /// </summary>
            public const string SkipEntriesQueryName = "skipEntries";
            #endregion Sync Query Parameters

            /// <summary>The tenant search mapping to Azure Search</summary>
            public const string TenantSearchMapping = "api/{0}/searchFields";

            /// <summary>Represents the profile metadata controller endpoint.</summary>
            public const string ProfileMetadata = "api/{0}/metadata/{1}";

            /// <summary>The API endpoint for checking if a profile was paused by automation.</summary>
            public const string IsPausedByAutomation = "api/{0}/isPausedByAutomation/{1}";

            /// <summary>The API to start tenant cleanup process.</summary>
            public const string TenantCleanupProcess = "api/Cleanup/{0}/Start/{1}";

            /// <summary>The Tenant cleanup API endpoint.</summary>
            public const string TenantCleanupDetails = "api/Cleanup/{0}";

            /// <summary>The Profile cleanup state API.</summary>
            public const string ProfileCleanupState = "api/{0}/cleanupState/{1}";

            /// <summary>Update SDS Schemas API to persist the JSON files to database.</summary>
            public const string SchemaUpdate = "api/Sis/Deployment/Schemas/Update?buildNumber={0}";

            /// <summary>Schema Build Number API endpoint.</summary>
            public const string SchemaBuildNumber = "api/SIS/Deployment/Schemas/BuildNumber";

            /// <summary>SDS Deployment Schemas API to invalidate the cache.</summary>
            public const string InvalidateCachedSchemas = "api/SIS/Deployment/Schemas/Cache/Invalidate";

            /// <summary>Service status endpoint.</summary>
            public const string Ping = "api/ServiceStatus/ping";

            /// <summary>SDS Schema Reference Mapping Metadata API endpoint.</summary>
            public const string ReferenceMappingSchema = "api/SIS/ReferenceMapping/{0}/{1}";

            /// <summary>SDS Schema Inventory API endpoint.</summary>
            public const string SisMetadata = "api/SIS/Inventory";

            /// <summary>SDS Schema API endpoint.</summary>
            public const string SisSchema = "api/SIS/Inventory/{0}/{1}";

            /// <summary>Default tenant status api endpoint.</summary>
            public const string TenantStatus = "api/TenantStatus/{0}";

            /// <summary>The API to update the tenant status for schooldatasync.</summary>
            public const string UpdateTenantStatus = "api/TenantStatus/{0}/SchooldataSync";

            /// <summary>The API to update the Teacher Analytics TenantStatus</summary>
            public const string UpdateTeacherAnalyticsTenantStatus = "api/TenantStatus/{0}/TeacherAnalytics";

            /// <summary>The API to query or send the Teacher Analytics tenant status.</summary>
            public const string TeacherAnalyticsTenantStatus = "api/Settings/{0}/{1}";

            /// <summary>The API to query or send the tenant settings.</summary>
            public const string TenantSettingsDocument = "api/Settings/{0}/{1}";

            /// <summary>Tenant status validate api endpoint.</summary>
            public const string TenantStatusValidate = "api/TenantStatus/{0}/Validate";

            /// <summary>Tenant status REST endpoint to delete classic profiles.</summary>
            public const string DeleteAllClassicProfiles = "api/TenantStatus/{0}/Profiles/Classic";

            /// <summary>Tenant data deletion api.</summary>
            public const string TenantDeleteData = "api/TenantData/{0}";

            /// <summary>Tenant data deletion for a specific feature (i.e. Teacher Analytics).</summary>
            public const string TenantDeleteTeacherAnalyticsData = "api/TenantData/{0}/TeacherAnalytics";

            /// <summary> The API to toggle the tenant status.</summary>
            public const string TenantToggleStatus = "api/TenantStatus/{0}/ToggleStatus";

            /// <summary> The API to toggle the Teacher Analytics tenant status.</summary>
            public const string TeacherAnalyticsTenantToggleStatus = "api/TenantStatus/{0}/TeacherAnalyticsToggleStatus";

            /// <summary> The API to toggle the Teacher Analytics Machine Learning tenant status.</summary>
            public const string TeacherAnalyticsMachineLearningToggleStatus = "api/TenantStatus/{0}/TeacherAnalyticsMachineLearningToggleStatus";

            /// <summary>Tenant setting rotation api.</summary>
            public const string TenantSettingsRotation = "api/TenantStatus/{0}/Settings/Rotate";

            /// <summary> The name of the query parameter containing the rule identifier from the tenant settings page.</summary>
            public const string RuleIdentifierQueryName = "ruleIdentifier";

            /// <summary>Api endpoint to get server token list from Intune Using Asm client connectors.</summary>
            public const string GetAsmServerTokensFromIntune = "api/Asm/{0}/ServerTokens";

            /// <summary>
            /// Endpoint to start the Csv generation process.
            /// </summary>
            public const string GenerateAsmProfileCsv = "api/Asm/{0}/{1}/Import";

            /// <summary>Api endpoint to manually schedule the Csv generation for an asm profile.</summary>
            public const string ScheduleCsvGeneration = "api/Asm/{0}/{1}/{2}/Schedule";

            /// <summary>Api endpoint to test connection to Intune servers using tenant settings for asm.</summary>
            public const string TestAsmConnection = "api/Asm/{0}/Connect";

            /// <summary> The API to generate the section usage report.</summary>
            public const string GenerateSectionUsage = "api/Organization/{0}/Sections/Usage/Generate";

            /// <summary> The API to get the section usage report.</summary>
            public const string GetSectionUsage = "api/Organization/{0}/Sections/Usage";

            /// <summary>Api endpoint to get the list of notification type 2 enabled settings for a tenant.</summary>
            public const string GetEnabledNotification = "api/Notifications/{0}/{1}";

            /// <summary> The API to schedule notifications.</summary>
            public const string ScheduleNotification = "api/Notifications/{0}/Schedule";

            /// <summary> Send email digest endpoint.</summary>
            public const string SendEmailDigest = "api/Notifications/{0}/EmailDigest/{1}";

            /// <summary> Send email digest endpoint with tryCount.</summary>
            public const string SendEmailDigestWithTryCount = "api/Notifications/{0}/EmailDigest/{1}?tryCount={2}";

            /// <summary> The API to get and delete to service operations.</summary>
            public const string ServiceOperations = "api/ServiceOperations";

            /// <summary> The API to get and delete to service operations job.</summary>
            public const string ServiceOperationsJob = "api/ServiceOperations/{0}";

            /// <summary>The API for course groups</summary>
            public const string CourseGroups = "api/Settings/{0}/CourseGroupSetup";

            /// <summary>API for school security groups status</summary>
            public const string SchoolSecurityGroupsStatus = "api/Settings/{0}/SchoolSecurityGroupsStatus";

            /// <summary>The endpoint to fetch sis providers for connector broker API.</summary>
            public const string GetAllSisProviders = "api/EduConnect/services";

            /// <summary>Api endpoint to start Connector Registration.</summary>
            public const string SisRegistration = "api/EduConnect/{0}";

            /// <summary>The endpoint to start preprocessing of files and monitoring the progress.</summary>
            public const string TriggerFilePreprocessingAndMonitorEvents = "api/Upload/{0}/{1}/FilePreprocess";

            /// <summary>Api to set tenant settings and security groups</summary>
            public const string AddTenantSettingsDocument = "api/TenantStatus/{0}/SchoolDataSync/Settings";

            /// <summary>Api to activate feature for stamp and tenant. </summary>
            public const string SetFeatureStatus = "api/Settings/{0}/SetFeatureStatus/{1}";

            #region LogicApp
            /// <summary>LogicApp operations endpoint for CRUD using service.</summary>
            public const string ProfileLogicApp = "api/LogicApp/{0}/{1}";

            /// <summary>LogicApp operations endpoint for orchestrating profile data extraction by a logicapp.</summary>
            public const string ProfileLogicAppRunConfiguration = "api/profileV2/{0}/profiles/{1}/logicapp/runconfiguration";

            /// <summary>LogicApp images endpoint to handle orphan deletes keyed off {tenantid}.</summary>
            public const string ProfileOrphanedLogicApp = "api/profileV2/OrphanedLogicApp/{0}/{1}";
            #endregion LogicApp

            /// <summary>LogicApp file conversion endpoint.</summary>
            public const string ConvertFiles = "api/FileConversion/{0}/{1}/ConvertFiles?runId={2}";

            /// <summary>OneRoster filter oneroster response endpoint from the logic app.</summary>
            public const string FilterOneRosterResponse = "api/DataProcessing/oneRoster/filter";
            #region Scheduler

            /// <summary>
            /// The get profile based task document.
            /// </summary>
            public const string GetProfileTaskDocument = "api/Scheduler/Tasks/Individual/{0}/{1}/{2}";

            /// <summary>
            /// The get tenant based task document.
            /// </summary>
            public const string GetTenantTaskDocument = "api/Scheduler/Tasks/Individual/{0}/{1}";

            /// <summary>
            /// Enable the profile task document.
            /// </summary>
            public const string EnableProfileTaskDocument = "api/Scheduler/Tasks/Individual/Enable/{0}/{1}/{2}";

            /// <summary>
            /// Enable the tenant lifecycle task document.
            /// </summary>
            public const string EnableTenantTaskDocument = "api/Scheduler/Tasks/Individual/Enable/{0}/{1}";

            /// <summary>
            /// Get or add the taskdoc.
            /// </summary>
            public const string GetOrAddMasterTaskDocument = "api/Scheduler/Tasks/Master/{0}";

            /// <summary>
            /// The start processes if not running.
            /// </summary>
            public const string EnsureMasterTasksRunning = "api/Scheduler/Tasks/Master/EnsureRunning";

            /// <summary> The schedule and process task endpoint. </summary>
            public const string ScheduleAndProcessTask = "api/Scheduler/Tasks/Master/Schedule/{0}/{1}?forceNewExecution={2}";

            /// <summary>PowerSchool filter response endpoint from logic app.</summary>
            public const string FilterPowerSchoolResponse = "api/DataProcessing/powerSchool/filter/{0}";
            #endregion Scheduler

            /// <summary>Add client manifest information to storage.</summary>
            public const string ActivateClientManifest = "api/ClientManifests";

            /// <summary>Endpoint to retrieve current client manifest information.</summary>
            public const string GetCurrentClientManifest = "api/ClientManifests/Current";

            /// <summary>Endpoint to retrieve client manifest information by build label.</summary>
            public const string GetClientManifestByBuildLabel = "api/ClientManifests/{0}";

            /// <summary>Api endpoint to handle enable sync for a class by setting it's tags.</summary>
            public const string EnableSyncForClass = "api/{0}/classes/{1}/enableSync";

            /// <summary>Endpoint for specific eds pipeline version upgrades.</summary>
            public const string UpgradePipelinesByTypeFormat = "api/Dip/Upgrade/{0}/Pipelines/{1}";

            /// <summary>Api endpoint to fetch the access tokens for working with Azure data share storage.</summary>
            public const string GetSasUriApiFormat = "api/tenants/{0}/storageaccess/dip";

            /// <summary>
            /// Insights profiles endpoint
            /// </summary>
            public const string GetInsightsQualifiedProfilesFormat = "api/{0}/insights/profiles/?FetchInsightsEnabledProfilesOnly={1}&FetchSchemaProperties={2}";

            /// <summary>API endpoint to update sds v2 rev2 profile with InsightsEnabled flag.</summary>
            public const string UpdateInsightsForProfileFormat = "api/{0}/insights/profiles/{1}?enable={2}";

            /// <summary>Api to disable insights for all the SDSv2 profiles in tenant</summary>
            public const string DisableInsightsForTenantFormat = "api/{0}/insights";

            /// <summary>Api to check if tenant has active classic profiles</summary>
            public const string HasActiveClassicProfiles = "api/{0}/profiles/classic/active";

            /// <summary>The API to check if tenant has VNext sync profiles.</summary>
            public const string HasVNextSyncProfiles = "api/{0}/profiles/vnext";
        }

        /// <summary>
        /// Metric statuses
        /// </summary>
        public static class Metrics
        {
            #region Metrics

            /// <summary>
            /// Service plan activation failure metric
            /// </summary>
            public const string FailedActivateServicePlanMetric = "FailedActivateServicePlan";


            /// <summary>
            /// Profile creation tracking metric
            /// </summary>
            public const string SyncProfileCreatedMetric = "SyncProfileCreated";

            /// <summary>
            /// Telemetry object.
            /// </summary>
            public const string TenantInfoMetric = "TenantInfoMetric";

            /// <summary>
            /// Tenant region not mapped metric name.
            /// </summary>
            public const string TenantRegionNotMapped = "TenantRegionNotMapped";

            /// <summary>The tenant Cleanup process started.</summary>
            public const string TenantCleanupProcessStarted = "TenantCleanupProcessStarted";

            /// <summary>
            /// Profile deletion tracking metric
            /// </summary>
            public const string SyncProfileDeletionRequestedMetric = "SyncProfileDeletionRequested";

            /// <summary>
            /// Profile view tracking metric
            /// </summary>
            public const string SyncProfileViewedMetric = "SyncProfileViewed";

            /// <summary>
            /// Profile retrieved tracking metric
            /// </summary>
            public const string SyncProfileRetrievedMetric = "SyncProfileRetrieved";

            /// <summary>
            /// Profile setup retried tracking metric
            /// </summary>
            public const string SyncProfileSetupRetriedMetric = "SyncProfileSetupRetried";

            /// <summary>
            /// Profile files verified tracking metric
            /// </summary>
            public const string SyncProfileFilesVerifiedMetric = "SyncProfileFilesVerified";

            /// <summary>
            /// Errors requested
            /// </summary>
            public const string SyncErrorsRetrievedMetric = "SyncErrorsRetrieved";

            /// <summary>
            /// sync status requested
            /// </summary>
            public const string SyncStatusRetrievedMetric = "SyncStatusRetrieved";

            /// <summary>
            /// Profile update did not succeed
            /// </summary>
            public const string SyncProfileUpdateFailedMetric = "SyncProfileUpdateFailed";

            /// <summary>
            /// Profile creation did not succeed
            /// </summary>
            public const string SyncProfileCreationFailedMetric = "SyncProfileCreationV2Failed";

            /// <summary>
            /// Profile status is disabled when it is not enabled
            /// </summary>
            public const string SyncProfileDisabledMetric = "SyncProfileDisabled";

            /// <summary>
            /// Profile status is restarted when it called trigger in IDLE state.
            /// </summary>
            public const string SyncProfileRestartedMetric = "SyncProfileRestarted";

            /// <summary>
            /// Data source states metric
            /// </summary>
            public const string SyncStartedAdHocMetric = "SyncStartedAdHoc";

            /// <summary>
            /// Profile Cleanup Process Started.
            /// </summary>
            public const string SyncProfileCleanupStarted = "SyncProfileCleanupStarted";

            /// <summary>Metric to track Schema update.</summary>
            public const string TenantCleanupSchemaUpdateMetric = "TenantCleanupSchemaUpdate";

            /// <summary>Tenant creation metric for system profile.</summary>
            public const string CreateSystemProfileMetric = "CreateSystemProfile";

            /// <summary>Metric to track starting the Cleanup process.</summary>
            public const string StartCleanupProcessMetric = "StartCleanupProcess";

            /// <summary>
            /// Profile lock failed
            /// </summary>
            public const string SyncProfileLockFailed = "SyncProfileLockFailed";

            /// <summary>
            /// Profile lock succeeded
            /// </summary>
            public const string SyncProfileLockSucceeded = "SyncProfileLockSucceeded";

            /// <summary>
            /// Profile unlock failed
            /// </summary>
            public const string SyncProfileUnlockFailed = "SyncProfileUnlockFailed";

            /// <summary>
            /// Profile unlock for reuse failed
            /// </summary>
            public const string SyncProfileUnlockForReuseFailed = "SyncProfileUnlockForReuseFailed";

            /// <summary>
            /// Profile unlock succeeded
            /// </summary>
            public const string SyncProfileUnlockForReuseSucceeded = "SyncProfileUnlockForReuseSucceeded";

            /// <summary>
            /// Profile start cleanup failed.
            /// </summary>
            public const string SyncProfileStartCleanupFailed = "SyncProfileStartCleanupFailed";

            /// <summary>
            /// UpLoadUriRetrievedMetrics
            /// </summary>
            public const string CsvUploadUriRetrievedMetric = "CSVUploadUriRetrieved";

            /// <summary>
            /// ClientVersion seen for a particular tenant.
            /// </summary>
            public const string ClientVersionMetric = "ClientVersion";

            /// <summary>
            /// A school was searched
            /// </summary>
            public const string SchoolSearchedMetric = "SchoolSearched";

            /// <summary>
            /// An escrow generated file was read.
            /// </summary>
            public const string EscrowGeneratedFileReadMetric = "EscrowGeneratedFileRead";

            /// <summary>
            /// A validation error was read.
            /// </summary>
            public const string ValidationErrorFileReadMetric = "ValidationErrorFileRead";

            /// <summary>
            /// A request's authorization time metric
            /// </summary>
            public const string AuthTimeMetric = "AuthTime";

            /// <summary>
            /// A section was searched
            /// </summary>
            public const string SectionSearchedMetric = "SectionSearched";

            /// <summary>
            /// A teacher was searched
            /// </summary>
            public const string TeacherSearchedMetric = "TeacherSearched";

            /// <summary>
            /// A student was searched
            /// </summary>
            public const string StudentSearchedMetric = "StudentSearched";

            /// <summary>Tenant data deletion is requested.</summary>
            public const string TenantDataDeletionRequestedMetric = "TenantDataDeletionRequested";

            /// <summary>Tenant data deletion is requested due to spikes in errors.</summary>
            public const string TenantDataDeletionRequestedDueToErrors = "TenantDataDeletionRequestedDueToErrors";

            /// <summary>Tenant deletion failed.</summary>
            public const string TenantDataDeletionFailed = "TenantDataDeletionFailed";

            /// <summary>Tenant data deletion retry attempt.</summary>
            public const string TenantDataDeletionRetryAttempt = "TenantDataDeletionRetryAttempt";

            /// <summary>
            /// Tenant data deletion found an unmatched status
            /// </summary>
            public const string TenantDataDeletionUnmatchedStatusMetric = "TenantDataDeletionUnmatchedStatus";

            /// <summary>A metric to capture when tenant status checks are disabled</summary>
            public const string TenantStatusCheckDisabled = "TenantStatusCheckDisabled";

            /// <summary>Message type = 1 processed.</summary>
            public const string EventProcessorApplySettingsMetric = "EventProcessorApplySettings";

            /// <summary>Message type = 2 processed.</summary>
            public const string EventProcessorDeleteProfileMetric = "EventProcessorDeleteProfile";

            /// <summary>Message type = 3 processed.</summary>
            public const string EventProcessorTenantStatusUpdateMetric = "EventProcessorTenantStatus";

            /// <summary>Message type = 4 processed.</summary>
            public const string EventProcessorTenantDeleteMetric = "EventProcessorTenantDelete";

            /// <summary>Message type = 5 processed.</summary>
            public const string EventProcessorRequestSettingsRotationMetric = "EventProcessorRequestSettingsRotation";

            /// <summary>Event Processor Geo Specific Settings Rotation Process.</summary>
            public const string EventProcessorSettingsRotationProcessMetric = "EventProcessorSettingsRotationProcess";

            /// <summary>Message type = 6 processed.</summary>
            public const string EventProcessorSyncCompletionStatus = "EventProcessorSyncCompletionStatus";

            /// <summary>Message type = 7 processed.</summary>
            public const string EventProcessorRequestSettingsRotationCleanupMetric = "EventProcessorRequestSettingsRotationCleanup";

            /// <summary>Event Processor Geo Specific Settings Rotation Cleanup Process.</summary>
            public const string EventProcessorSettingsRotationCleanupProcessMetric = "EventProcessorSettingsRotationCleanupProcess";

            /// <summary>Message type unknown, but processed.</summary>
            public const string EventProcessorPostDeploymentActivityMetric = "EventProcessorPostDeploymentActivity";

            /// <summary>Metric to track CSV Conversion complete.</summary>
            public const string CsvConversionComplete = "CSVConversionComplete";

            /// <summary>Metric to track security group setup failures.</summary>
            public const string SecurityGroupSetUpFailed = "SecurityGroupSetUpFailed";

            /// <summary>Metric to track profile version function.</summary>
            public const string SyncProfileMajorVersionUpgradedMetric = "SyncProfileMajorVersionUpgraded";

            /// <summary>Metric to track profile version function .</summary>
            public const string SyncProfileMajorVersionUpgradeFailedMetric = "SyncProfileMajorVersionUpgradeFailed";

            /// <summary>Metric to track successful section usage report generation.</summary>
            public const string SectionUsageCompletionMetric = "SectionUsageComplete";

            /// <summary>Metric to track failed section usage report generation attempts.</summary>
            public const string SectionUsageGenerationFailedMetric = "SectionUsageGenerationFailure";

            /// <summary>Metric to track section usage report generation scheduling.</summary>
            public const string SectionUsageGenerationScheduledMetric = "SectionUsageGenerationScheduled";

            /// <summary>Metric to track successful user report generation.</summary>
            public const string UserReportGenerationCompletionMetric = "UserReportGenerationComplete";

            /// <summary>Metric to track failed user report generation attempts.</summary>
            public const string UserReportGenerationFailedMetric = "UserReportGenerationFailed";

            /// <summary>Metric to track failed user report schedule attempts.</summary>
            public const string UserReportRefreshSchedulingFailedMetric = "UserReportRefreshSchedulingFailed";

            /// <summary>Metric to track successful user report schedule attempts.</summary>
            public const string UserReportRefreshSchedulingSucceededMetric = "UserReportRefreshSchedulingSucceeded";

            /// <summary>Metric to track user report generation scheduling.</summary>
            public const string UserReportGenerationScheduledMetric = "UserReportScheduled";

            /// <summary>Metric to track too many requests while fetching team status for section usage.</summary>
            public const string SectionUsageTeamStatusTooManyRequestsMetric = "SectionUsageTeamStatusTooManyRequests";

            /// <summary>Metric name for failing to delete processed/rejected files.</summary>
            public const string DeleteProcessingFilesFailedMetricName = "DeleteProcessingFilesFailed";

            /// <summary>To track tenant service plan activation.</summary>
            public const string TenantServicePlanActivationMetricName = "TenantServicePlanActivation";

            /// <summary>To track notification state change</summary>
            public const string NotificationPreferenceUpdateMetricName = "NotificationPreferenceUpdate";

            /// <summary>To metric for not meeting scheduled time for section provisioning.</summary>
            public const string SectionProvisionPastDueMetric = "SectionProvisionPastDue";

            /// <summary>Metric to track for asm generation failures.</summary>
            public const string AsmCsvGenerationFailedMetric = "AsmCsvGenerationFailed";

            /// <summary>The metric tracking failures when validation of the app id for profile service principal fails.</summary>
            public const string ProfileServicePrincipalValidationFailedMetricName = "ProfileServicePrincipalValidationFailed";

            /// <summary>The metric for file processing status update.</summary>
            public const string FileProcessingStatusMetric = "FileProcessingStatus";

            /// <summary>The metric for file partitioning time.</summary>
            public const string FilesPartitioningTimeMetric = "FilesPartitioningTime";

            /// <summary>The metric name for background taks.</summary>
            public const string BackgroundTaskMetricName = "BackgroundTask";

            /// <summary>Metric for key vault references rotation.</summary>
            public const string SecretsRotation = "SecretsRotation";

            /// <summary>The tenant setting document metric.</summary>
            public const string TenantSettingsDocument = "TenantSettingsDocument";

            /// <summary> Metric for tracking job failures.</summary>
            public const string ServiceOperationJobFailed = "ServiceOperationJobFailed";

            /// <summary> Metric for tracking job retriesibility exhaustions.</summary>
            public const string ServiceOperationJobExceededTries = "ServiceOperationJobExceededTries";

            /// <summary>The metric for the toggle in Experimental UX.</summary>
            public const string EnableOrUpdateFeatureMetric = "EnableOrUpdateFeature";

            /// <summary>The metric for the toggle deletion in Experimental UX.</summary>
            public const string RemoveFeatureMetric = "RemoveFeature";

            #region Privacy

            /// <summary>
            /// Age Gating
            /// </summary>
            public const string EnableAgeGatingMetric = "EnableAgeGating";

            /// <summary>
            /// Age Gating
            /// </summary>
            public const string DisableAgeGatingMetric = "DisableAgeGating";

            #endregion

            /// <summary>Metric that tracks when Substrate API exceed timeout or other errors like internal server error</summary>
            public const string SubstrateApiError = "SubstrateApiError";

            /// <summary>
            /// The metric for requesting the information on related contacts of a student or a guardian.
            /// </summary>
            public const string GetRelatedContacts = "GetRelatedContacts";

            /// <summary>
            /// THe metric for patching the information related contacts of a student or a guardian.
            /// </summary>
            public const string PatchRelatedContacts = "PatchRelatedContacts";

            /// <summary>Event when scheduler updates the connections</summary>
            public const string SchedulerJobConnectionsUpdated = "SchedulerJobConnectionsUpdated";

            /// <summary>Metric for new file processing</summary>
            public const string EventProcessorRequestFileProcess = "EventProcessorRequestFileProcess";

            /// <summary>Metric for resuming file processing</summary>
            public const string EventProcessorFileProcess = "EventProcessorFileProcess";

            /// <summary>
            /// File conversion metric name.
            /// </summary>
            public const string FileConversionMetric = "FileConversion";

            /// <summary>
            /// Master task status scheduling failed metric name.
            /// </summary>
            public const string NewSchedulerMasterTaskStatusSchedulingFailedMetric = "MasterTaskStatusFailed";

            /// <summary>
            /// Processed task failed metric name.
            /// </summary>
            public const string NewSchedulerProcessedTaskFailedMetric = "NewSchedulerProcessedTaskFailureMetric";

            /// <summary>
            /// Processed task succeeded metric name.
            /// </summary>
            public const string NewSchedulerProcessedTaskSuccessMetric = "NewSchedulerProcessedTaskSuccessMetric";

            /// <summary>The metric when the new timer trigger is fired.</summary>
            public const string NewSchedulerCalledToProcessTaskMetric = "SchedulerCalledToProcessTask";

            /// <summary> The metric when the new timer trigger is fired, leads to failing an individual timer task.</summary>
            public const string NewSchedulerIndividualScheduledTaskFailedMetric = "FailedIndividualScheduledTask";

            /// <summary> The metric for counting stale timer task.</summary>
            public const string NewSchedulerTaskIsStaleMetric = "SchedulerTaskIsStale";

            /// <summary>Track National/Specialized geo's check status for Teacher Analytics to be offboarded</summary>
            public const string SoftQuarantineStatusMetric = "SoftQuarantineStatus";

            /// <summary>Metric for Rest Client Test Connection</summary>
            public const string RestClientTestConnectionStatus = "RestClientTestConnectionStatus";

            /// <summary>Metric for enabling sync for a class</summary>
            public const string EnableSyncForClassStatus = "EnableSyncForClassStatus";

            /// <summary>Metric for LMS access token generation</summary>
            public const string GenerateLMSAccessTokenStatus = "GenerateAccessTokenStatus";

            /// <summary>Metric for Processing LMS User Ids File</summary>
            public const string ProcessLMSUserIdsFileStatus = "ProcessLMSUserIdsFileStatus";

            /// <summary>Metric for Processing LMS Class Ids File</summary>
            public const string ProcessLMSClassIdsFileStatus = "ProcessLMSClassIdsFileStatus";

            /// <summary>Api for LogicApp to log errors to SDS app insights</summary>
            public const string LogicAppErrorMetric = "LogicAppDataExtractionError";

            /// <summary>Tenant deletion complete.</summary>
            public const string TenantDeletionComplete = "TenantDeletionComplete";

            #region Scoped Role Management Metrics
            /// <summary>Track role assignment.</summary>
            public const string PasswordAdminRoleAssignedMetric = "PasswordAdminRoleAssigned";

            /// <summary>Track role removal.</summary>
            public const string PasswordAdminRoleRemovedMetric = "PasswordAdminRoleRemoved";
            #endregion

            #region TeacherAnalytcisMachineLearning specific metrics.
            /// <summary>[CompleteImmediately] Track the clean up jobs that are completing out of bands due to MSODS signal timing.</summary>
            public const string CleanupCompletedOutofBandMetric = "CleanupCompletedOutofBand";
            #endregion

            #region CPO Access Pattern Metrics
            /// <summary>
            /// OAuth restclient credentials saved.
            /// </summary>
            public const string StoredOAuthClientCredentialsMetric = "StoredOAuthClientCredentials";

            /// <summary>Tenant files renaming and copying to 'RawData' container metric.</summary>
            public const string RenameAndCopyFilesMetric = "RenameAndCopyFiles";

            /// <summary>Metric for automatic kill switch in scenario we are seeing malicious behavior. </summary>
            public const string AutomaticDisableMetric = "AutomaticDisable";

            /// <summary>Metric for tracking how long sync has been running for a profile (since it's last start sync event) </summary>
            public const string GetLastStartSyncTime = "GetLastStartSyncTime";

            /// <summary>Metric for tracking how long it takes to complete back up of processing files and metadata.</summary>
            public const string BackUpFilesMetric = "BackUpFilesMetric";

            /// <summary>Metric for tracking token acquisition failure.</summary>
            public const string MsalTokenAcquisitionFailure = "MsalTokenAcquisitionFailure";
            #endregion

            /// <summary>Metric for a successful schema update.</summary>
            public const string SchemaUpdateSucceeded = "SchemaUpdateSucceeded";

            /// <summary>Metric for a failed schema update.</summary>
            public const string SchemaUpdateFailed = "SchemaUpdateFailed";
            #endregion
        }

        /// <summary>
        /// Notification service specific constants.
        /// </summary>
        public static class NotificationServiceHeaders
        {
            /// <summary>
            /// Anchor mailbox request header.
            /// </summary>
            public const string AnchorMailboxHeader = "X-AnchorMailbox";

            /// <summary>App name header name constant.</summary>
            public const string AppNameHeader = "X-SnsAppName";

            /// <summary>App platform header name constant.</summary>
            public const string AppPlatformHeader = "X-SnsAppPlatform";

            /// <summary>App environment header name constant.</summary>
            public const string AppEnvironmentHeader = "X-SnsAppEnvironment";

            /// <summary>App version header name constant.</summary>
            public const string AppVersionHeader = "X-SnsAppVersion";

            /// <summary>SDS value of X-SnsAppName request header used when calling Substrate email API.</summary>
            public const string SnsAppName = "SchoolDataSync";

            /// <summary>SDS value of X-SnsAppPlatform request header used when calling Substrate email API.</summary>
            public const string SnsAppPlatform = "Service";

            /// <summary>SDS value of X-SnsAppVersion request header used when calling Substrate email API.</summary>
            public const string SnsAppVersion = "1.0";

            /// <summary>SDS value of X-SnsAppEnvironment request header used when calling Substrate email API.</summary>
            public const string SnsAppEnvironment = "Prod";

            /// <summary>Email Subject property name for SNS API.</summary>
            public const string EmailSubjectPropertyName = "Subject";

            /// <summary>Email Body property name for SNS API.</summary>
            public const string EmailBodyPropertyName = "Body";

            /// <summary>Email Format property name for SNS API.</summary>
            public const string EmailFormatPropertyName = "BodyType";

            /// <summary>Email Format property value for SNS API.</summary>
            public const string EmailFormatValue = "HTML";

            /// <summary>SDS can only send emails using this scope on Prod.</summary>
            public const string SnsPermissionsInExo = "Insights.ReadWrite.All";
        }

        /// <summary>
        /// OAuth authentication parameters
        /// </summary>
        public static class OAuth1AuthenticationParameter
        {
            /// <summary>
            /// The URL parameter keyname for reading web access server url.
            /// </summary>
            public const string ServerUrlKey = "web access URL";

            /// <summary>
            /// The URL parameter keyname for reading client id.
            /// </summary>
            public const string ClientIdKey = "client Id";

            /// <summary>
            /// The URL parameter keyname for reading client secret.
            /// </summary>
            public const string ClientSecretKey = "client secret";
        }

        /// <summary>
        /// OAuth2 Authorization Code refrest token authentication parameters
        /// </summary>
        public static class OAuth2AuthorizationCodeAuthParameter
        {
            /// <summary>
            /// The URL parameter keyname for reading web access server url.
            /// </summary>
            public const string ServerUrlKey = "web access URL";

            /// <summary>
            /// The parameter keyname for reading refresh token.
            /// </summary>
            public const string RefreshTokenKey = "refresh token";
        }

        /// <summary>
        /// OAuth2 Client Credentials Grant authentication parameters
        /// </summary>
        public static class OAuth2ClientCredentialsAuthParameter
        {
            /// <summary>
            /// The URL parameter keyname for reading web access server url.
            /// </summary>
            public const string ServerUrlKey = "web access URL";

            /// <summary>
            /// The parameter keyname for reading token endpoint.
            /// </summary>
            public const string TokenEndpointKey = "token endpoint URL";

            /// <summary>
            /// The parameter keyname for reading client id.
            /// </summary>
            public const string ClientIdKey = "client Id";

            /// <summary>
            /// The parameter keyname for reading client secret.
            /// </summary>
            public const string ClientSecretKey = "client secret";

            /// <summary>
            /// The parameter keyname for reading scope.
            /// What "scopes" are allowed for this client to perform is defined in the response token payload.
            /// This parameter is meant to provide an ability to limit the scopes explicitly.
            /// Service provider might require this parameter to be absent or empty if you want the tokens to
            /// have the default scopes configured for OAuth2ClientCredGrant client.
            /// </summary>
            public const string ScopeKey = "scope";
        }

        /// <summary>
        /// Odata error codes used
        /// </summary>
        public static class OdataErrorCodes
        {
            #region Profile
            /// <summary>
            /// Profile validation is not complete.
            /// </summary>
            public const string SynchronizationProfileValidationFailed = "SynchronizationProfileValidationFailed";

            /// <summary>
            /// Connection to sis failed.
            /// </summary>
            public const string SisConnectionFailed = "SISConnectionFailed";

            /// <summary>
            /// Attempt to change a property that was not allowed.
            /// </summary>
            public const string SynchronizationProfileInvalidChange = "SynchronizationProfileInvalidChange";

            /// <summary>
            /// Attempt to sync but no files have been uploaded
            /// </summary>
            public const string FileUploadRequired = "FileUploadRequired";

            /// <summary>
            /// Attempt to sync but current state of profile does not allow it.
            /// </summary>
            public const string ProfileLocked = "ProfileLocked";

            /// <summary>
            /// Profile was not found.
            /// </summary>
            public const string ProfileNotFound = "ProfileNotFound";

            /// <summary>
            /// Attempt to exceed the maximum profile quota limit.
            /// </summary>
            public const string ProfileMaxQuotaLimitReached = "ProfileMaxQuotaLimitReached";

            /// <summary>
            /// A profile's data source cannot be changed.
            /// </summary>
            public const string ProfileDataSourceIncompatible = "ProfileDataSourceIncompatible";

            /// <summary>
            /// Profile in the IDLE state and auto enable flag is set.
            /// </summary>
            public const string ProfileSyncStatusIncompatible = "ProfileSyncStatusIncompatible";

            /// <summary>
            /// Profile is not in error state
            /// </summary>
            public const string ProfileStateIncompatible = "ProfileStateIncompatible";

            /// <summary>
            /// Profile Cleanup is requested with no option specified.
            /// </summary>
            public const string NoProfileCleanupOptionsSpecified = "NoProfileCleanupOptionsSpecified";
            #endregion Profile

            #region API
            /// <summary>
            /// Incorrect input to a service.
            /// </summary>
            public const string BadInput = "BadInput";

            /// <summary>
            /// Service not available.
            /// </summary>
            public const string ResourceUnavailable = "ResourceUnavailable";

            /// <summary>
            /// New resource not available
            /// </summary>
            public const string ResourceExpired = "ResourceExpired";

            /// <summary>
            /// No avaiable resource for the follow-up request.
            /// </summary>
            public const string InternalError = "InternalError";

            /// <summary>
            /// Missing security permissions for a profile action.
            /// </summary>
            public const string MissingRequiredScopes = "MissingRequiredScopes";
            #endregion API

            #region Input
            /// <summary>
            /// Indicates that SDS is disabled.
            /// </summary>
            public const string SdsIsDisabled = "SdsIsDisabled";

            /// <summary>
            /// Indicates that the ID matching jobs are currently in a state that file
            /// uploads are blocked.
            /// </summary>
            public const string FileUploadBlocked = "FileUploadBlocked";

            /// <summary>
            /// Indicates that file validation failed.
            /// </summary>
            public const string FileValidationFailed = "FileValidationFailed";

            /// <summary>
            /// Indicates that user is not found.
            /// </summary>
            public const string UserNotFound = "UserNotFound";
            #endregion

            /// <summary>
            /// Request timed out.
            /// </summary>
            public const string RequestTimedOut = "RequestTimedOut";

            /// <summary>
            /// Too many requests.
            /// </summary>
            public const string TooManyRequests = "TooManyRequests";

            /// <summary>
            /// The service is not availble.
            /// </summary>
            public const string ServiceUnavailable = "ServiceUnavailable";
        }

        /// <summary>Constants for one roster client.</summary>
        public static class OneRoster
        {
            /// <summary>Type identifier for client instance. Expected in connection identity property for the EduBalkanService</summary>
            public const string SyncFabricOAuth1Proxy = "OAuthClientProxy";

            /// <summary>Type identifier for oauth2 client instance. Expected in connection identity property for the EduBalkanService when creating the connector.</summary>
            public const string SyncFabricOAuth2ClientCredentialsProxy = "OAuth2ClientCredGrantProxy";
        }

        /// <summary>
        /// Organization owned constants
        /// </summary>
        public static class OrganizationConstants
        {

            /// <summary>
            /// Organization display name query constant
            /// </summary>
            public const string DisplayName = "Name";

            /// <summary>
            /// Search object group School constant
            /// </summary>
            public const string SchoolObjectGroup = "School";

            /// <summary>
            /// Search object group Section constant
            /// </summary>
            public const string SectionObjectGroup = "Section";

            /// <summary>
            /// Search object group Class constant
            /// </summary>
            public const string ClassObjectGroup = "Class";

            /// <summary>
            /// Search object group Teacher constant
            /// </summary>
            public const string TeacherObjectGroup = "Teacher";

            /// <summary>
            /// Search object group Student constant
            /// </summary>
            public const string StudentObjectGroup = "Student";

            /// <summary>
            /// Search object group sourceUser constant
            /// </summary>
            public const string UserObjectGroup = "SourceUser";

            /// <summary>
            /// Search object group Intune constant
            /// </summary>
            public const string IntuneObjectGroup = "IntuneGroups";

            /// <summary>
            /// Search object group student security group
            /// </summary>
            public const string StudentSecurityGroups = "StudentSecurityGroups";

            /// <summary>
            /// Search object group teacher security group
            /// </summary>
            public const string TeacherSecurityGroups = "TeacherSecurityGroups";

            /// <summary>
            /// Regex for searching by object id
            /// </summary>
            public const string SearchByIdRegex = "^[a-zA-Z0-9]{8}-[a-zA-Z0-9]{4}-[a-zA-Z0-9]{4}-[a-zA-Z0-9]{4}-[a-zA-Z0-9]{12}$";

            /// <summary>
            /// Search object group disenrollment of student.
            /// </summary>
            public const string StudentDisenrollmentGroup = "StudentDisenrollment";
        }

        /// <summary>
        /// Power School mode specific constants.
        /// </summary>
        public static class PowerSchool
        {
            /// <summary>
            /// Api location for accessing Power School Sections.
            /// </summary>
            public const string SectionResourceName = "Sections";

            /// <summary>
            /// AApi location for accessing Power School Students .
            /// </summary>
            public const string StudentResourceName = "Students";

            /// <summary>
            /// Api location for accessing Power School teacher data (base terms table).
            /// </summary>
            public const string TeacherRosterResourceName = "TeacherRoster";

            /// <summary>
            /// Extension Name for teacher data extraction to secondary sectionId extraction.
            /// </summary>
            public const string TeacherRosterToSectionMember = "TeacherRosterToSectionMember";
        }

        /// <summary>
        /// Constants used in Powerschool logicapps.
        /// </summary>
        public static class PowerSchoolLogicApps
        {
            /// <summary>Constants used in powerschoolutility definition.</summary>
            public const string Id = "id";

            /// <summary>PowerSchool CourseId Header In response.</summary>
            public const string CourseId = "course_id";

            /// <summary>PowerSchool CourseIdFlag Header In response.</summary>
            public const string CourseIdFlag = "course_id_flag";

            /// <summary>PowerSchool CourseName Header In response.</summary>
            public const string CourseName = "course_name";

            /// <summary>PowerSchool CourseNumber Header In response.</summary>
            public const string CourseNumber = "course_number";

            /// <summary>PowerSchool StaffId Header In response.</summary>
            public const string StaffId = "staff_id";

            /// <summary>PowerSchool School Id Attribute name.</summary>
            public const string SchoolIdStaticIdentifier = "schoolId";

            /// <summary>SIS response firstname Header For User Request.</summary>
            public const string UserFirstNameHeader = "name.first_name";

            /// <summary>SIS response lastname Header For User Request.</summary>
            public const string UserLastNameHeader = "name.last_name";

            /// <summary>SIS response sisId Header User Request.</summary>
            public const string UserSISId = "id";

            /// <summary>SIS response Username Header For Student Request.</summary>
            public const string StudentUsernameHeader = "student_username";

            /// <summary>SIS response Username Header For Teacher Request.</summary>
            public const string TeacherUsernameHeader = "teacher_username";

            /// <summary>OneRoster tenant user generation header.</summary>
            public const string GeneratedUsernameFormat = "s-{0}.{1}.{2}";

            /// <summary>The header to access teacher status.</summary>
            public const string TeacherStatusHeader = "school_affiliations.school_affiliation[0].status";

            /// <summary>The status teacher current.</summary>
            public const string TeacherStatusCurrent = "Current";

            /// <summary>The status teacher no longer here.</summary>
            public const string TeacherStatusNoLongerHere = "No longer here";

            /// <summary>Status header in the teacher response from powerschool which indicates the status of the teacher at the powerschool school.</summary>
            public enum PowerSchoolTeacherStatus
            {
                /// <summary>The teacher is current at the school.</summary>
                Current = 1,

                /// <summary>The teacher is no longer at the school.</summary>
                NoLongerHere = 2
            }
        }

        /// <summary>
        /// Sync profiles management
        /// </summary>
        public static class ProfileManagement
        {
            /// <summary>
            /// Sync Profile Api
            /// </summary>
            public const string SyncProfiles = "synchronizationProfiles";

            /// <summary>
            /// Sync Profile instance Api
            /// </summary>
            public const string SyncProfile = "synchronizationProfiles/{0}";

            /// <summary>
            /// Profile Pause API
            /// </summary>
            public const string ProfilePauseAction = "synchronizationProfiles/{0}/Pause";

            /// <summary>
            /// Profile start API
            /// </summary>
            public const string ProfileStartAction = "synchronizationProfiles/{0}/Resume";

            /// <summary>
            /// Profile upload file URL retrieval API
            /// </summary>
            public const string ProfileUploadUrl = "synchronizationProfiles/{0}/UploadUrl";

            /// <summary>
            /// Profile verify uploaded files access API
            /// </summary>
            public const string ProfileVerifyFiles = "synchronizationProfiles/{0}/Start";

            /// <summary>
            /// Sync Errors API
            /// </summary>
            public const string SyncErrors = "synchronizationProfiles/{0}/Errors";

            /// <summary>
            /// Profile status API
            /// </summary>
            public const string SyncStatus = "synchronizationProfiles/{0}/ProfileStatus";
        }

        /// <summary>
        /// Scheduler specific values for each individual task.
        /// </summary>
        public static class SchedulerIndividualTaskDetails
        {
            /// <summary>
            /// Individual task document page size.
            /// </summary>
            public const int IndividualTaskDocumentPageSize = 10;

            #region Time_Delta For Running Individual Tasks

            /// <summary>
            /// The number of minutes after which a task may be considered as running too long if running on hourly basis.
            /// </summary>
            public const int HourTaskWaitingTime = 20;

            /// <summary>
            /// The grace period for hourly tasks, in minutes.
            /// </summary>
            public const int HourTaskStaleTime = 120;

            /// <summary>
            /// The grace period for daily tasks, in minutes.
            /// </summary>
            public const int DailyTaskStaleTime = 180;

            /// <summary>
            /// The number of minutes after which a task may be considered as running too long if running on daily basis.
            /// </summary>
            public const int DailyTaskWaitingTime = 3 * HourTaskWaitingTime;

            /// <summary>
            /// Weekly Grace period.
            /// </summary>
            public const int WeeklyTaskStaleTime = 3600;

            /// <summary>
            /// The number of minutes after which a task may be considered as running too long if running on weekly basis.
            /// </summary>
            public const int WeeklyTaskWaitingTime = 3 * DailyTaskWaitingTime;

            /// <summary>Stale time for task set to run at specific times.</summary>
            public const int TimedTaskStaleTime = 620;

            /// <summary>Waiting time for task set to run at specific times.</summary>
            public const int TimedTaskWaitingTime = 180;
            #endregion
        }

        /// <summary>
        /// Entity names used in schemas.
        /// </summary>
        public static class SchemaEntityName
        {
            /// <summary>The School entity.</summary>
            public const string School = "School";

            /// <summary>The SchoolStudents entity.</summary>
            public const string SchoolStudents = "SchoolStudents";

            /// <summary>The SchoolTeachers entity.</summary>
            public const string SchoolTeachers = "SchoolTeachers";

            /// <summary>The Student entity.</summary>
            public const string Student = "Student";

            /// <summary>The Teacher entity.</summary>
            public const string Teacher = "Teacher";

            /// <summary>The SourceUser entity.</summary>
            public const string SourceUser = "SourceUser";

            /// <summary>The Section entity.</summary>
            public const string Section = "Section";

            /// <summary>
            /// The user target entity for CSV extraction.
            /// </summary>
            public const string UserTargetEntity = "User";

            /// <summary>The StudentEnrollment entity</summary>
            public const string StudentEnrollment = "StudentEnrollment";

            /// <summary>The TeacherRoster entity</summary>
            public const string TeacherRoster = "TeacherRoster";

            /// <summary>The TeacherRosterToSectionMemeber extension entity</summary>
            public const string TeacherRosterToSectionMember = "TeacherRosterToSectionMember";

            /// <summary>The TeacherRosterOwners entity</summary>
            public const string TeacherRosterOwners = "TeacherRosterOwners";

            /// <summary>The SectionReference entity</summary>
            public const string SectionReference = "SectionReference";

            /// <summary>The SchoolReference entity</summary>
            public const string SchoolReference = "SchoolReference";

            /// <summary>The GroupStudents entity</summary>
            public const string GroupStudents = "GroupStudents";

            /// <summary>The GroupTeachers entity</summary>
            public const string GroupTeachers = "GroupTeachers";

            /// <summary>The Course entity</summary>
            public const string Course = "Course";

            /// <summary>The StudentCourseEnrollment entity</summary>
            public const string StudentCourseEnrollment = "StudentCourseEnrollment";

            /// <summary>The TeacherCourseRoster entity</summary>
            public const string TeacherCourseRoster = "TeacherCourseRoster";

            /// <summary>The StudentLicense entity</summary>
            public const string StudentLicenses = "studentLicenses";

            /// <summary>The TeacherLicense entity</summary>
            public const string TeacherLicenses = "teacherLicenses";

            /// <summary>The Teamify section entity for classroom.</summary>
            public const string TeamifySectionEntityName = "SectionTeamify";

            /// <summary>The FacultyLicense entity</summary>
            public const string FacultyLicenses = "facultyLicenses";

            /// <summary>The UserLicense entity</summary>
            public const string UserLicenses = "userLicenses";

            /// <summary>The Faculty entity</summary>
            public const string Faculty = "Faculty";

            /// <summary>The Class entity</summary>
            public const string Class = "Class";

            /// <summary>The ClassDetail entity</summary>
            public const string ClassDetail = "ClassDetail";

            /// <summary>The Enrollment entity</summary>
            public const string Enrollment = "Enrollment";

            /// <summary>The Org entity</summary>
            public const string Org = "Org";

            /// <summary>The User entity</summary>
            public const string User = "User";

            /// <summary>The Staff entity</summary>
            public const string Staff = "Staff";

            /// <summary>The StaffLicenses entity</summary>
            public const string StaffLicenses = "staffLicenses";

            /// <summary>The StaffRoster entity.</summary>
            public const string StaffRoster = "StaffRoster";

            /// <summary>The StaffRosterToClassMember entity.</summary>
            public const string StaffRosterToClassMember = "StaffRosterToClassMember";

            /// <summary>The RelatedContact entity.</summary>
            public const string RelatedContact = "RelatedContact";

            /// <summary>The Family Connect guardian relationship entity.</summary>
            public const string GuardianRelationship = "GuardianRelationship";

            /// <summary>The Roles entity.</summary>
            public const string Roles = "Roles";

            /// <summary>The Courses entity.</summary>
            public const string Courses = "Courses";

            /// <summary>The AcademicSessions entity.</summary>
            public const string AcademicSessions = "AcademicSessions";

            /// <summary>The AADUser entity.</summary>
            public const string AADUser = "AADUser";

            /// <summary>The existing AADUser entity.</summary>
            public const string ExistingAADUser = "ExistingAADUser";

            /// <summary>Minor with consent schemaEntityPropertyName.</summary>
            public const string VNextMinorWithConsent = "MinorWithConsentStudent";
        }

        /// <summary>
        /// Condition values for properties to be evaluated.
        /// </summary>
        public static class SchemaEntityPropertyConditionValues
        {
            /// <summary>
            /// OneRoster Entity Deleted Status.
            /// </summary>
            public const string OneRosterDeletedStatusValue = "tobedeleted";

            /// <summary>
            /// OneRoster Entity Inactive Status.
            /// </summary>
            public const string OneRosterInactiveStatusValue = "inactive";

            /// <summary>
            /// Powerschool student removed student value.
            /// </summary>
            public const string PowerSchoolRemovedValue = "Dropped";

            /// <summary>
            /// This value is used in the case of CSV, is just a random value which will never be provided.
            /// </summary>
            public const string SisRemoveValue = "some random string";
        }

        /// <summary>
        /// Entity property names used in schemas.
        /// </summary>
        public static class SchemaEntityPropertyNames
        {
            /// <summary>classSourcedId</summary>
            public const string ClassSourcedId = "classSourcedId";

            /// <summary>role</summary>
            public const string Role = "role";

            /// <summary>SIS ID</summary>
            public const string SisId = "SIS ID";

            /// <summary>sourcedId</summary>
            public const string SourcedId = "sourcedId";

            /// <summary>type</summary>
            public const string Type = "type";

            /// <summary>userSourcedId</summary>
            public const string UserSourcedId = "userSourcedId";

            /// <summary>grade</summary>
            public const string Grade = "grade";

            /// <summary>id</summary>
            public const string Id = "id";

            /// <summary>relationshipRole</summary>
            public const string RelationshipRole = "relationshipRole";

            /// <summary>status</summary>
            public const string Status = "status";

            /// <summary>Creation Option</summary>
            public const string CreationOption = "creationOptions";

            /// <summary>The name of the academic session title property.</summary>
            public const string AcademicSessionTitle = "academicSessionTitle";

            /// <summary>The name of the courses title property.</summary>
            public const string CourseTitle = "courseTitle";
        }

        /// <summary>
        /// Constants for scoped role management.
        /// </summary>
        public static class ScopedRoleManagement
        {
            /// <summary>The definition ID for Password administrator builtin role.</summary>
            public const string PasswordAdministratorRoleDefinitionId = "966707d0-3269-4727-9be2-8c3a10f19b9d";

            /// <summary>The AzureAD strings for AU and scoped groups.</summary>
            public const string AdministrativeUnits = "administrativeUnits";

            /// <summary>String for SchoolStudentsAU object group.</summary>
            public const string SchoolStudentsAUObjectType = "SchoolStudentsAU";
        }

        /// <summary>
        /// Entity names used in school security group schemas.
        /// </summary>
        public static class SecurityGroupSyncSchemaMappingNames
        {
            /// <summary>SchoolToSchoolSecurityGroup</summary>
            public const string SchoolToSecurityGroup = nameof(SchoolToSecurityGroup);

            /// <summary>SchoolStudentsToSchoolSecurityGroup</summary>
            public const string SchoolStudentsToSecurityGroup = nameof(SchoolStudentsToSecurityGroup);

            /// <summary>StudentToSchoolSecurityGroup</summary>
            public const string StudentToSchoolSecurityGroup = nameof(StudentToSchoolSecurityGroup);

            /// <summary>SchoolTeachersToSchoolSecurityGroup</summary>
            public const string SchoolTeachersToSecurityGroup = nameof(SchoolTeachersToSecurityGroup);

            /// <summary>TeacherToSchoolSecurityGroup</summary>
            public const string TeacherToSchoolSecurityGroup = nameof(TeacherToSchoolSecurityGroup);

            /// <summary>SchoolStudentsSecurityGroupToSchool</summary>
            public const string SchoolStudentsSecurityGroupToSchool = nameof(SchoolStudentsSecurityGroupToSchool);

            /// <summary>SchoolTeachersSecurityGroupToSchool</summary>
            public const string SchoolTeachersSecurityGroupToSchool = nameof(SchoolTeachersSecurityGroupToSchool);

            /// <summary>SchoolSecurityGroupToSchoolAU</summary>
            public const string SchoolSecurityGroupToSchoolAU = "SchoolSGToSchoolAU";
        }

        /// <summary>
        /// The service names responsible for various calls
        /// </summary>
        public static class ServiceName
        {
            /// <summary>The Clever API transaction service name.</summary>
            public const string Clever = "Clever";

            /// <summary>The Azure Storage transaction service name.</summary>
            public const string AzureStorage = "AzureStorage";

            /// <summary>The Azure Document DB transaction service name.</summary>
            public const string AzureDocumentDb = "Documentdb";

            /// <summary>The Azure LogicApp transaction service name.</summary>
            public const string AzureLogicApp = "AzureLogicApp";

            /// <summary>Service name for all FEDERATION intent lookups and drive web-accesses</summary>
            public const string FedGraph = "FedGraph";

            /// <summary>Service name for all graph lookups and actions</summary>
            public const string EduMSGraph = "EduMSGraph";

            /// <summary>Service name for all graph lookups and actions</summary>
            public const string MicrosoftGraph = "MicrosoftGraph";

            /// <summary>Service name for all graph lookups and actions</summary>
            public const string Graph = "Graph";

            /// <summary>Service name for ShellService</summary>
            public const string ShellService = "O365Shell";

            /// <summary>Service name for Power School.</summary>
            public const string PowerSchool = "PowerSchool";

            /// <summary>Service name for OneRoster.</summary>
            public const string OneRoster = "OneRoster";

            /// <summary>Service name for Power School REST Data.</summary>
            public const string PowerSchoolRest = "rest";

            /// <summary>The sync fabric transaction service name</summary>
            public const string SyncFabric = "SyncFabric";

            /// <summary>Service name sms api.</summary>
            public const string Sms = "Sms";

            /// <summary>Service name EP.</summary>
            public const string ZillahEventProcessor = "ZillahEP";

            /// <summary>The ASM transaction service name</summary>
            public const string Asm = "Asm";

            /// <summary>Transaction service name for Microsoft Intune.</summary>
            public const string Intune = "Intune";

            /// <summary>Notification service transaction service name.</summary>
            public const string NotificationService = "NotificationService";

            /// <summary>The SDS middle tier (Zillah hotel) service name.</summary>
            public const string ZillahMiddleTier = "MiddleTier";

            /// <summary>The Sds middletier service for sms api.</summary>
            public const string SmsMiddleTier = "SmsMiddleTier";

            /// <summary>The Google API service name</summary>
            public const string GoogleAPI = "GoogleAPI";

            /// <summary>The Canvas API service name</summary>
            public const string CanvasAPI = "CanvasAPI";

            /// <summary>Service name for OneRoster API.</summary>
            public const string OneRosterAPI = "OneRosterAPI";

            /// <summary>Service name connector broker.</summary>
            public const string EduConnect = "EduConnect";

            /// <summary>Substrate(TM) domain service</summary>
            public const string Substrate = "Substrate";

            /// <summary>Teacher Analytics service.</summary>
            public const string TeacherAnalytics = "TeacherAnalytics";

            /// <summary>Service name for EDS.</summary>
            public const string Eds = "Eds";

            /// <summary>Service name for Kusto.</summary>
            public const string Kusto = "Kusto";
        }

        /// <summary>
        /// Setting names
        /// </summary>
        public static class SettingName
        {
            /// <summary>
            /// Job collection name setting key.
            /// </summary>
            public const string ActiveJobCollectionName = "ActiveJobCollectionName";
        }

        /// <summary>
        /// The source properties names in the csv format.
        /// </summary>
        public static class SourcePropertyNames
        {
            /// <summary>
            /// The name of the start date property of section.
            /// </summary>
            public const string SectionStartDatePropertyName = "Term StartDate";

            /// <summary>
            /// The name of the start date property of section for Clever.
            /// </summary>
            public const string SectionStartDatePropertyNameForClever = "Term_start";

            /// <summary>
            /// The name of the end date property of section.
            /// </summary>
            public const string SectionEndDatePropertyName = "Term EndDate";

            /// <summary>
            /// The name of the end date property of section for Clever.
            /// </summary>
            public const string SectionEndDatePropertyNameForClever = "Term_end";

            /// <summary>
            /// The name of the username property.
            /// </summary>
            public const string UsernameSourceProperty = "username";

            /// <summary>The Usage location source property name.</summary>
            public const string UsageLocationSourceProperty = "Usage Location";

            /// <summary>The age group source property name.</summary>
            public const string AgeGroupSourceProperty = "Age Group";

            /// <summary>The consent status source property name.</summary>
            public const string ConsentStatusSourceProperty = "Consent Status";
        }

        /// <summary>
        /// Substrate(TM) configurable keys.
        /// </summary>
        public static class SubstrateConfigKeys
        {
            /// <summary>
            /// Configuration key name for app posting messages.
            /// </summary>
            public const string AppMessageEndPoint = "AppMessageEndPoint";

            /// <summary>
            /// Configuration key name for sending email.
            /// </summary>
            public const string EmailEndPoint = "EmailEndPoint";

            /// <summary>
            /// Configuration key name for the substrate host target name.
            /// </summary>
            public const string HostName = "HostName";

            /// <summary>
            /// The SDS notification no-reply from address.
            /// </summary>
            public const string FromEmailAddress = "noreply@edu.office365.com";

            /// <summary>
            /// Substrate(TM) email traffic type.
            /// </summary>
            public const string TrafficSubType = "OneEDUEmailNotificationCardV2";
        }

        /// <summary>
        /// Error codes for SyncFabric connector error
        /// </summary>
        public static class SyncFabricConnectorStatusErrorCode
        {
            /// <summary>
            /// None
            /// </summary>
            public const string None = "None";

            /// <summary>
            /// EntryLevelError
            /// </summary>
            public const string EntryLevelError = "EntryLevelError";

            /// <summary>
            /// EscrowProportionThresholdReached
            /// </summary>
            public const string EscrowProportionThresholdReached = "EscrowProportionThresholdReached";
        }

        /// <summary>
        /// Constants for Sync Field
        /// </summary>
        public static class SyncFieldIds
        {
            /// <summary>
            /// Term start date Sync Field id
            /// </summary>
            public const string TermStartDate = "Section-TermStartDate";

            /// <summary>
            /// Term start date Sync Field id for Clever
            /// </summary>
            public const string TermStartDateForClever = "Section-Term_start";

            /// <summary>
            /// Term end date Sync Field id
            /// </summary>
            public const string TermEndDate = "Section-TermEndDate";

            /// <summary>
            /// Term end date Sync Field id for Clever
            /// </summary>
            public const string TermEndDateForClever = "Section-Term_end";
        }

        /// <summary>
        /// AAD Target property names.
        /// </summary>
        public static class TargetPropertyNames
        {
            /// <summary>
            /// The name of the start date extension property in graph.
            /// </summary>
            public const string TermStartDate = "extension_fe2174665583431c953114ff7268b7b3_Education_TermStartDate";

            /// <summary>
            /// The name of the end date extension property in graph.
            /// </summary>
            public const string TermEndDate = "extension_fe2174665583431c953114ff7268b7b3_Education_TermEndDate";
        }

        /// <summary>
        /// Task name constants.
        /// </summary>
        public static class TaskNames
        {
            /// <summary>
            /// Enable student enrollment task name.
            /// </summary>
            public const string EnableStudentEnrollment = "EnableStudentEnrollment";

            /// <summary>
            /// Email digest daily task name.
            /// </summary>
            public const string EmailDigestDaily = "EmailDigestDaily";

            /// <summary>
            /// Email digest weekly task name.
            /// </summary>
            public const string EmailDigestWeekly = "EmailDigestWeekly";

            /// <summary>
            /// Enable  Csv Generation From Intune for a Tenant.
            /// </summary>
            public const string GenerateAsmCsvs = "GenerateAsmCsvs";
        }

        /// <summary>
        /// Constants for Teacher Analytics service.
        /// </summary>
        public static class TeacherAnalytics
        {
            /// <summary>
            /// The server location key in the connection string.
            /// </summary>
            public const string ServerBaseAddress = "TeacherAnalyticsServerAddress";

            /// <summary>
            /// The API endpoint for completing tenant data deletion in the Torus service.
            /// </summary>
            public const string TenantDeleteData = @"DeleteTenantData/{0}";

            /// <summary>
            /// The Teacher Analytics client cert thumbprint
            /// </summary>
            public const string ClientCertificateConfigKey = "TAClientCertificateThumbprint";
        }
    }
}
