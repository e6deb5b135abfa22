namespace Shared.Resource.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Shared.Resource.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SDS encountered failures while {0} {1} for district {2}.
        /// NumberOfRetriesDone/NumberOfRetriesDone/NumberOfFailures: {3}/{4}/{5}
        ///Successful Calls: {6}
        ///Results Not Returned Error Count: {7}
        ///Busy Profile Error Count: {8}.
        ///Results Not Returned Error Description:
        ///{9}
        ///
        ///Busy Profile Error Description:
        ///{10}.
        /// </summary>
        public static string Batching_CallFailedErrorMessage {
            get {
                return ResourceManager.GetString("Batching_CallFailedErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ASM Sync.
        /// </summary>
        public static string SyncProfile_ASMLabel {
            get {
                return ResourceManager.GetString("SyncProfile_ASMLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Classlink (OneRoster CSV).
        /// </summary>
        public static string SyncProfile_CanvasLogicAppLabel {
            get {
                return ResourceManager.GetString("SyncProfile_CanvasLogicAppLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clever (CSV).
        /// </summary>
        public static string SyncProfile_CleverCSVLabel {
            get {
                return ResourceManager.GetString("SyncProfile_CleverCSVLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clever Sync.
        /// </summary>
        public static string SyncProfile_CleverLabel {
            get {
                return ResourceManager.GetString("SyncProfile_CleverLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CSV Cleanup.
        /// </summary>
        public static string SyncProfile_CSVCleanupLabel {
            get {
                return ResourceManager.GetString("SyncProfile_CSVCleanupLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Google Directory Sync.
        /// </summary>
        public static string SyncProfile_GoogleDirectoryLabel {
            get {
                return ResourceManager.GetString("SyncProfile_GoogleDirectoryLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OneRoster Sync.
        /// </summary>
        public static string SyncProfile_OneRosterLabel {
            get {
                return ResourceManager.GetString("SyncProfile_OneRosterLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PowerSchool API.
        /// </summary>
        public static string SyncProfile_PowerSchoolAPILabel {
            get {
                return ResourceManager.GetString("SyncProfile_PowerSchoolAPILabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Microsoft School Data Sync v2.0 - Student.csv.
        /// </summary>
        public static string SyncProfile_SchoolDataSyncV2Label {
            get {
                return ResourceManager.GetString("SyncProfile_SchoolDataSyncV2Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Microsoft School Data Sync v2 - Student.csv - Rev1.
        /// </summary>
        public static string SyncProfile_SchoolDataSyncV2Rev1Label {
            get {
                return ResourceManager.GetString("SyncProfile_SchoolDataSyncV2Rev1Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Simple CSV.
        /// </summary>
        public static string SyncProfile_SimpleCSVLabel {
            get {
                return ResourceManager.GetString("SyncProfile_SimpleCSVLabel", resourceCulture);
            }
        }
    }
}
