using System.ComponentModel.DataAnnotations;

namespace Shared.Resource.SISService
{
    /// <summary>
    /// Data source type for SIS, this is also referenced in runbook script
    /// </summary>
    public enum DataSourceType
    {
        /// <summary>
        /// CSV upload
        /// </summary>
        [Display(ResourceType = typeof(Properties.Resources), Name = "SyncProfile_SimpleCSVLabel")]
        CSV,
        
        /// <summary>
        /// Power School 
        /// </summary>
        [Display(ResourceType = typeof(Properties.Resources), Name = "SyncProfile_PowerSchoolAPILabel")]
        PowerSchool,
        
        /// <summary>
        /// Clever's Data API
        /// </summary>
        [Display(ResourceType = typeof(Properties.Resources), Name = "SyncProfile_CleverLabel")]
        Clever,
        
        /// <summary>
        /// Student and Product Mangement portal
        /// </summary>
        [Display(ResourceType = typeof(Properties.Resources), Name = "SyncProfile_ASMLabel")]
        ASM,
        
        /// <summary>
        /// Clever CSV upload
        /// </summary>
        [Display(ResourceType = typeof(Properties.Resources), Name = "SyncProfile_CleverCSVLabel")]
        CSVClever,
        
        /// <summary>
        /// One roster
        /// </summary>
        [Display(ResourceType = typeof(Properties.Resources), Name = "SyncProfile_OneRosterLabel")]
        OneRosterAPI,

        /// <summary>
        /// Google Directory API
        /// </summary>
        [Display(ResourceType = typeof(Properties.Resources), Name = "SyncProfile_GoogleDirectoryLabel")]
        GoogleDirectoryAPI,

        /// <summary>
        /// One Roster LogicApp
        /// </summary>
        [Display(ResourceType = typeof(Properties.Resources), Name = "SyncProfile_OneRosterLabel")]
        OneRosterLogicApp,

        /// <summary>
        /// CSV Cleanup LogicApp
        /// </summary>
        [Display(ResourceType = typeof(Properties.Resources), Name = "SyncProfile_CSVCleanupLabel")]
        CSVCleanup,

        /// <summary>
        /// PowerSchool LogicApp
        /// </summary>
        [Display(ResourceType = typeof(Properties.Resources), Name = "SyncProfile_PowerSchoolAPILabel")]
        PowerSchoolLogicApp,

        /// <summary>
        /// Canvas LogicApp
        /// </summary>
        [Display(ResourceType = typeof(Properties.Resources), Name = "SyncProfile_CanvasLogicAppLabel")]
        CanvasLogicApp,

        /// <summary>
        /// SchoolDataSyncV2 LogicApp
        /// </summary>
        [Display(ResourceType = typeof(Properties.Resources), Name = "SyncProfile_SchoolDataSyncV2Label")]
        SchoolDataSyncV2,
        
        /// <summary>
        /// SchoolDataSyncV2Rev1Label
        /// </summary>
        [Display(ResourceType = typeof(Properties.Resources), Name = "SyncProfile_SchoolDataSyncV2Rev1Label")]
        SchoolDataSyncV2Rev1,
    }
}
