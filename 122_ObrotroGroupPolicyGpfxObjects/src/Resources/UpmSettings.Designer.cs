namespace Obrotro.GroupPolicy.GpfxObjects.Resources {
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.5.1.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed partial class UpmSettings {
        
        private static global::System.Resources.ResourceManager _resourceManager;

        private static global::System.Globalization.CultureInfo _culture;

        static UpmSettings() {
            _resourceManager = new global::System.Resources.ResourceManager("Obrotro.GroupPolicy.GpfxObjects.Resources.UpmSettings", typeof(UpmSettings).Assembly);
        }
        
        private UpmSettings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                return _resourceManager;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _culture;
            }
            set {
                _culture = value;
            }
        }

        public static string Category_UserProfileManager
        {
            get
            {
                return UpmSettings.RawResources.Category_UserProfileManager;
            }
        }
        
        public static string Category_ProfileHandling
        {
            get
            {
                return UpmSettings.RawResources.Category_ProfileHandling;
            }
        }
        
        public static string Category_AdvancedSettings
        {
            get
            {
                return UpmSettings.RawResources.Category_AdvancedSettings;
            }
        }
        
        public static string Category_ProfileContainerSettings
        {
            get
            {
                return UpmSettings.RawResources.Category_ProfileContainerSettings;
            }
        }
        
        public static string Category_LogSettings
        {
            get
            {
                return UpmSettings.RawResources.Category_LogSettings;
            }
        }
        
        public static string Category_RegistrySettings
        {
            get
            {
                return UpmSettings.RawResources.Category_RegistrySettings;
            }
        }
        
        public static string Category_FileSystemSettings
        {
            get
            {
                return UpmSettings.RawResources.Category_FileSystemSettings;
            }
        }
        
        public static string Category_FSSynchronization
        {
            get
            {
                return UpmSettings.RawResources.Category_FSSynchronization;
            }
        }
        
        public static string Category_PSSettings
        {
            get
            {
                return UpmSettings.RawResources.Category_PSSettings;
            }
        }
        
        public static string Category_CPSettings
        {
            get
            {
                return UpmSettings.RawResources.Category_CPSettings;
            }
        }
        
        public static string Category_XenAppOptimizationSettings
        {
            get
            {
                return UpmSettings.RawResources.Category_XenAppOptimizationSettings;
            }
        }
        
        public static string Category_FileDeduplicationSettings
        {
            get
            {
                return UpmSettings.RawResources.Category_FileDeduplicationSettings;
            }
        }
        
        public static string Category_AppAccessControlSettings
        {
            get
            {
                return UpmSettings.RawResources.Category_AppAccessControlSettings;
            }
        }
        
        public static string ServiceActive_Name
        {
            get
            {
                return UpmSettings.RawResources.ServiceActive_Name;
            }
        }
        
        public static string ServiceActive_AllowedDescription
        {
            get
            {
                return UpmSettings.RawResources.ServiceActive_AllowedDescription;
            }
        }
        
        public static string ServiceActive_ProhibitedDescription
        {
            get
            {
                return UpmSettings.RawResources.ServiceActive_ProhibitedDescription;
            }
        }
        
        public static string ServiceActive_Explanation
        {
            get
            {
                return UpmSettings.RawResources.ServiceActive_Explanation;
            }
        }
        
        public static string ProcessedGroups_Name
        {
            get
            {
                return UpmSettings.RawResources.ProcessedGroups_Name;
            }
        }
        
        public static string ProcessedGroups_AllowedDescription
        {
            get
            {
                return UpmSettings.RawResources.ProcessedGroups_AllowedDescription;
            }
        }
        
        public static string ProcessedGroups_ProhibitedDescription
        {
            get
            {
                return UpmSettings.RawResources.ProcessedGroups_ProhibitedDescription;
            }
        }
        
        public static string ProcessedGroups_Explanation
        {
            get
            {
                return UpmSettings.RawResources.ProcessedGroups_Explanation;
            }
        }
        
        public static string ProcessedGroups_Part_Name
        {
            get
            {
                return UpmSettings.RawResources.ProcessedGroups_Part_Name;
            }
        }
        
        public static string ProcessedGroups_Part_Explanation
        {
            get
            {
                return UpmSettings.RawResources.ProcessedGroups_Part_Explanation;
            }
        }
        
        public static string ExcludedGroups_Name
        {
            get
            {
                return UpmSettings.RawResources.ExcludedGroups_Name;
            }
        }
        
        public static string ExcludedGroups_AllowedDescription
        {
            get
            {
                return UpmSettings.RawResources.ExcludedGroups_AllowedDescription;
            }
        }
        
        public static string ExcludedGroups_ProhibitedDescription
        {
            get
            {
                return UpmSettings.RawResources.ExcludedGroups_ProhibitedDescription;
            }
        }
        
        public static string ExcludedGroups_Explanation
        {
            get
            {
                return UpmSettings.RawResources.ExcludedGroups_Explanation;
            }
        }
        
        public static string ExcludedGroups_Part_Name
        {
            get
            {
                return UpmSettings.RawResources.ExcludedGroups_Part_Name;
            }
        }
        
        public static string ExcludedGroups_Part_Explanation
        {
            get
            {
                return UpmSettings.RawResources.ExcludedGroups_Part_Explanation;
            }
        }
        
        public static string ProcessAdmins_Name
        {
            get
            {
                return UpmSettings.RawResources.ProcessAdmins_Name;
            }
        }
        
        public static string ProcessAdmins_AllowedDescription
        {
            get
            {
                return UpmSettings.RawResources.ProcessAdmins_AllowedDescription;
            }
        }
        
        public static string ProcessAdmins_ProhibitedDescription
        {
            get
            {
                return UpmSettings.RawResources.ProcessAdmins_ProhibitedDescription;
            }
        }
        
        public static string ProcessAdmins_Explanation
        {
            get
            {
                return UpmSettings.RawResources.ProcessAdmins_Explanation;
            }
        }
        
        public static string DATPath_Part_Name
        {
            get
            {
                return UpmSettings.RawResources.DATPath_Part_Name;
            }
        }
        
        public static string DATPath_Part_Explanation
        {
            get
            {
                return UpmSettings.RawResources.DATPath_Part_Explanation;
            }
        }
        
        public static string MigrateUserStore_Part_Name
        {
            get
            {
                return UpmSettings.RawResources.MigrateUserStore_Part_Name;
            }
        }
        
        public static string MigrateUserStore_Part_Explanation
        {
            get
            {
                return UpmSettings.RawResources.MigrateUserStore_Part_Explanation;
            }
        }
        
        public static string PSMidSessionWriteBack_Name
        {
            get
            {
                return UpmSettings.RawResources.PSMidSessionWriteBack_Name;
            }
        }
        
        public static string PSMidSessionWriteBack_AllowedDescription
        {
            get
            {
                return UpmSettings.RawResources.PSMidSessionWriteBack_AllowedDescription;
            }
        }
        
        public static string PSMidSessionWriteBack_ProhibitedDescription
        {
            get
            {
                return UpmSettings.RawResources.PSMidSessionWriteBack_ProhibitedDescription;
            }
        }
        
        public static string PSMidSessionWriteBack_Explanation
        {
            get
            {
                return UpmSettings.RawResources.PSMidSessionWriteBack_Explanation;
            }
        }
        
        public static string PSMidSessionWriteBackReg_Name
        {
            get
            {
                return UpmSettings.RawResources.PSMidSessionWriteBackReg_Name;
            }
        }
        
        public static string PSMidSessionWriteBackReg_AllowedDescription
        {
            get
            {
                return UpmSettings.RawResources.PSMidSessionWriteBackReg_AllowedDescription;
            }
        }
        
        public static string PSMidSessionWriteBackReg_ProhibitedDescription
        {
            get
            {
                return UpmSettings.RawResources.PSMidSessionWriteBackReg_ProhibitedDescription;
            }
        }
        
        public static string PSMidSessionWriteBackReg_Explanation
        {
            get
            {
                return UpmSettings.RawResources.PSMidSessionWriteBackReg_Explanation;
            }
        }
        
        public static string PSMidSessionWriteBackSessionLock_Name
        {
            get
            {
                return UpmSettings.RawResources.PSMidSessionWriteBackSessionLock_Name;
            }
        }
        
        public static string PSMidSessionWriteBackSessionLock_AllowedDescription
        {
            get
            {
                return UpmSettings.RawResources.PSMidSessionWriteBackSessionLock_AllowedDescription;
            }
        }
        
        public static string PSMidSessionWriteBackSessionLock_ProhibitedDescription
        {
            get
            {
                return UpmSettings.RawResources.PSMidSessionWriteBackSessionLock_ProhibitedDescription;
            }
        }
        
        public static string PSMidSessionWriteBackSessionLock_Explanation
        {
            get
            {
                return UpmSettings.RawResources.PSMidSessionWriteBackSessionLock_Explanation;
            }
        }
        
        public static string OfflineSupport_Name
        {
            get
            {
                return UpmSettings.RawResources.OfflineSupport_Name;
            }
        }
        
        public static string OfflineSupport_AllowedDescription
        {
            get
            {
                return UpmSettings.RawResources.OfflineSupport_AllowedDescription;
            }
        }
        
        public static string OfflineSupport_ProhibitedDescription
        {
            get
            {
                return UpmSettings.RawResources.OfflineSupport_ProhibitedDescription;
            }
        }
        
        public static string OfflineSupport_Explanation
        {
            get
            {
                return UpmSettings.RawResources.OfflineSupport_Explanation;
            }
        }
        
        public static string DeleteCachedProfilesOnLogoff_Name
        {
            get
            {
                return UpmSettings.RawResources.DeleteCachedProfilesOnLogoff_Name;
            }
        }
        
        public static string DeleteCachedProfilesOnLogoff_AllowedDescription
        {
            get
            {
                return UpmSettings.RawResources.DeleteCachedProfilesOnLogoff_AllowedDescription;
            }
        }
        
        public static string DeleteCachedProfilesOnLogoff_ProhibitedDescription
        {
            get
            {
                return UpmSettings.RawResources.DeleteCachedProfilesOnLogoff_ProhibitedDescription;
            }
        }
        
        public static string DeleteCachedProfilesOnLogoff_Explanation
        {
            get
            {
                return UpmSettings.RawResources.DeleteCachedProfilesOnLogoff_Explanation;
            }
        }
        
        public static string ProfileDeleteDelay_Part_Name
        {
            get
            {
                return UpmSettings.RawResources.ProfileDeleteDelay_Part_Name;
            }
        }
        
        public static string ProfileDeleteDelay_Part_Explanation
        {
            get
            {
                return UpmSettings.RawResources.ProfileDeleteDelay_Part_Explanation;
            }
        }
        
        public static string ProfileDeleteDelay_Part_ValidationMessage
        {
            get
            {
                return UpmSettings.RawResources.ProfileDeleteDelay_Part_ValidationMessage;
            }
        }
        
        public static string MigrateWindowsProfilesToUserStore_Name
        {
            get
            {
                return UpmSettings.RawResources.MigrateWindowsProfilesToUserStore_Name;
            }
        }
        
        public static string MigrateWindowsProfilesToUserStore_AllowedDescription
        {
            get
            {
                return UpmSettings.RawResources.MigrateWindowsProfilesToUserStore_AllowedDescription;
            }
        }
        
        public static string MigrateWindowsProfilesToUserStore_ProhibitedDescription
        {
            get
            {
                return UpmSettings.RawResources.MigrateWindowsProfilesToUserStore_ProhibitedDescription;
            }
        }
        
        public static string MigrateWindowsProfilesToUserStore_Explanation
        {
            get
            {
                return UpmSettings.RawResources.MigrateWindowsProfilesToUserStore_Explanation;
            }
        }
        
        public static string MigrateWindowsProfilesToUserStore_Part_Name
        {
            get
            {
                return UpmSettings.RawResources.MigrateWindowsProfilesToUserStore_Part_Name;
            }
        }
        
        public static string MigrateWindowsProfilesToUserStore_Part_Explanation
        {
            get
            {
                return UpmSettings.RawResources.MigrateWindowsProfilesToUserStore_Part_Explanation;
            }
        }
        
        public static string MigrateWindowsProfilesToUserStoreEnum_All
        {
            get
            {
                return UpmSettings.RawResources.MigrateWindowsProfilesToUserStoreEnum_All;
            }
        }
        
        public static string MigrateWindowsProfilesToUserStoreEnum_Local
        {
            get
            {
                return UpmSettings.RawResources.MigrateWindowsProfilesToUserStoreEnum_Local;
            }
        }
        
        public static string MigrateWindowsProfilesToUserStoreEnum_Roaming
        {
            get
            {
                return UpmSettings.RawResources.MigrateWindowsProfilesToUserStoreEnum_Roaming;
            }
        }
        
        public static string MigrateWindowsProfilesToUserStoreEnum_None
        {
            get
            {
                return UpmSettings.RawResources.MigrateWindowsProfilesToUserStoreEnum_None;
            }
        }
        
        public static string ApplicationProfilesAutoMigration_Name
        {
            get
            {
                return UpmSettings.RawResources.ApplicationProfilesAutoMigration_Name;
            }
        }
        
        public static string ApplicationProfilesAutoMigration_AllowedDescription
        {
            get
            {
                return UpmSettings.RawResources.ApplicationProfilesAutoMigration_AllowedDescription;
            }
        }
        
        public static string ApplicationProfilesAutoMigration_ProhibitedDescription
        {
            get
            {
                return UpmSettings.RawResources.ApplicationProfilesAutoMigration_ProhibitedDescription;
            }
        }
        
        public static string ApplicationProfilesAutoMigration_Explanation
        {
            get
            {
                return UpmSettings.RawResources.ApplicationProfilesAutoMigration_Explanation;
            }
        }
        
        public static string LocalProfileConflictHandling_Part_Name
        {
            get
            {
                return UpmSettings.RawResources.LocalProfileConflictHandling_Part_Name;
            }
        }
        
        public static string LocalProfileConflictHandling_Part_Explanation
        {
            get
            {
                return UpmSettings.RawResources.LocalProfileConflictHandling_Part_Explanation;
            }
        }
        
        public static string LocalProfileConflictHandlingEnum_Use
        {
            get
            {
                return UpmSettings.RawResources.LocalProfileConflictHandlingEnum_Use;
            }
        }
        
        public static string LocalProfileConflictHandlingEnum_Delete
        {
            get
            {
                return UpmSettings.RawResources.LocalProfileConflictHandlingEnum_Delete;
            }
        }
        
        public static string LocalProfileConflictHandlingEnum_Rename
        {
            get
            {
                return UpmSettings.RawResources.LocalProfileConflictHandlingEnum_Rename;
            }
        }
        
        public static string TemplateProfilePath_Name
        {
            get
            {
                return UpmSettings.RawResources.TemplateProfilePath_Name;
            }
        }
        
        public static string TemplateProfilePath_Explanation
        {
            get
            {
                return UpmSettings.RawResources.TemplateProfilePath_Explanation;
            }
        }
        
        public static string TemplateProfileOverridesLocalProfile_Name
        {
            get
            {
                return UpmSettings.RawResources.TemplateProfileOverridesLocalProfile_Name;
            }
        }
        
        public static string TemplateProfileOverridesLocalProfile_Explanation
        {
            get
            {
                return UpmSettings.RawResources.TemplateProfileOverridesLocalProfile_Explanation;
            }
        }
        
        public static string TemplateProfileOverridesLocalProfile_AllowedDescription
        {
            get
            {
                return UpmSettings.RawResources.TemplateProfileOverridesLocalProfile_AllowedDescription;
            }
        }
        
        public static string TemplateProfileOverridesLocalProfile_ProhibitedDescription
        {
            get
            {
                return UpmSettings.RawResources.TemplateProfileOverridesLocalProfile_ProhibitedDescription;
            }
        }
        
        public static string TemplateProfileOverridesRoamingProfile_Name
        {
            get
            {
                return UpmSettings.RawResources.TemplateProfileOverridesRoamingProfile_Name;
            }
        }
        
        public static string TemplateProfileOverridesRoamingProfile_Explanation
        {
            get
            {
                return UpmSettings.RawResources.TemplateProfileOverridesRoamingProfile_Explanation;
            }
        }
        
        public static string TemplateProfileOverridesRoamingProfile_AllowedDescription
        {
            get
            {
                return UpmSettings.RawResources.TemplateProfileOverridesRoamingProfile_AllowedDescription;
            }
        }
        
        public static string TemplateProfileOverridesRoamingProfile_ProhibitedDescription
        {
            get
            {
                return UpmSettings.RawResources.TemplateProfileOverridesRoamingProfile_ProhibitedDescription;
            }
        }
        
        public static string TemplateProfileIsMandatory_Name
        {
            get
            {
                return UpmSettings.RawResources.TemplateProfileIsMandatory_Name;
            }
        }
        
        public static string TemplateProfileIsMandatory_Explanation
        {
            get
            {
                return UpmSettings.RawResources.TemplateProfileIsMandatory_Explanation;
            }
        }
        
        public static string TemplateProfileIsMandatory_AllowedDescription
        {
            get
            {
                return UpmSettings.RawResources.TemplateProfileIsMandatory_AllowedDescription;
            }
        }
        
        public static string TemplateProfileIsMandatory_ProhibitedDescription
        {
            get
            {
                return UpmSettings.RawResources.TemplateProfileIsMandatory_ProhibitedDescription;
            }
        }
        
        public static string LoadRetries_Part_Name
        {
            get
            {
                return UpmSettings.RawResources.LoadRetries_Part_Name;
            }
        }
        
        public static string LoadRetries_Part_Explanation
        {
            get
            {
                return UpmSettings.RawResources.LoadRetries_Part_Explanation;
            }
        }
        
        public static string LoadRetries_Part_ValidationMessage
        {
            get
            {
                return UpmSettings.RawResources.LoadRetries_Part_ValidationMessage;
            }
        }
        
        public static string ProcessCookieFiles_Name
        {
            get
            {
                return UpmSettings.RawResources.ProcessCookieFiles_Name;
            }
        }
        
        public static string ProcessCookieFiles_AllowedDescription
        {
            get
            {
                return UpmSettings.RawResources.ProcessCookieFiles_AllowedDescription;
            }
        }
        
        public static string ProcessCookieFiles_ProhibitedDescription
        {
            get
            {
                return UpmSettings.RawResources.ProcessCookieFiles_ProhibitedDescription;
            }
        }
        
        public static string ProcessCookieFiles_Explanation
        {
            get
            {
                return UpmSettings.RawResources.ProcessCookieFiles_Explanation;
            }
        }
        
        public static string DisableDynamicConfig_Name
        {
            get
            {
                return UpmSettings.RawResources.DisableDynamicConfig_Name;
            }
        }
        
        public static string DisableDynamicConfig_AllowedDescription
        {
            get
            {
                return UpmSettings.RawResources.DisableDynamicConfig_AllowedDescription;
            }
        }
        
        public static string DisableDynamicConfig_ProhibitedDescription
        {
            get
            {
                return UpmSettings.RawResources.DisableDynamicConfig_ProhibitedDescription;
            }
        }
        
        public static string DisableDynamicConfig_Explanation
        {
            get
            {
                return UpmSettings.RawResources.DisableDynamicConfig_Explanation;
            }
        }
        
        public static string LogoffRatherThanTempProfile_Name
        {
            get
            {
                return UpmSettings.RawResources.LogoffRatherThanTempProfile_Name;
            }
        }
        
        public static string LogoffRatherThanTempProfile_AllowedDescription
        {
            get
            {
                return UpmSettings.RawResources.LogoffRatherThanTempProfile_AllowedDescription;
            }
        }
        
        public static string LogoffRatherThanTempProfile_ProhibitedDescription
        {
            get
            {
                return UpmSettings.RawResources.LogoffRatherThanTempProfile_ProhibitedDescription;
            }
        }
        
        public static string LogoffRatherThanTempProfile_Explanation
        {
            get
            {
                return UpmSettings.RawResources.LogoffRatherThanTempProfile_Explanation;
            }
        }
        
        public static string CEIPEnabled_Name
        {
            get
            {
                return UpmSettings.RawResources.CEIPEnabled_Name;
            }
        }
        
        public static string CEIPEnabled_AllowedDescription
        {
            get
            {
                return UpmSettings.RawResources.CEIPEnabled_AllowedDescription;
            }
        }
        
        public static string CEIPEnabled_ProhibitedDescription
        {
            get
            {
                return UpmSettings.RawResources.CEIPEnabled_ProhibitedDescription;
            }
        }
        
        public static string CEIPEnabled_Explanation
        {
            get
            {
                return UpmSettings.RawResources.CEIPEnabled_Explanation;
            }
        }
        
        public static string OutlookSearchRoamingEnabled_Name
        {
            get
            {
                return UpmSettings.RawResources.OutlookSearchRoamingEnabled_Name;
            }
        }
        
        public static string OutlookSearchRoamingEnabled_AllowedDescription
        {
            get
            {
                return UpmSettings.RawResources.OutlookSearchRoamingEnabled_AllowedDescription;
            }
        }
        
        public static string OutlookSearchRoamingEnabled_ProhibitedDescription
        {
            get
            {
                return UpmSettings.RawResources.OutlookSearchRoamingEnabled_ProhibitedDescription;
            }
        }
        
        public static string OutlookSearchRoamingEnabled_Explanation
        {
            get
            {
                return UpmSettings.RawResources.OutlookSearchRoamingEnabled_Explanation;
            }
        }
        
        public static string OutlookEdbBackupEnabled_Name
        {
            get
            {
                return UpmSettings.RawResources.OutlookEdbBackupEnabled_Name;
            }
        }
        
        public static string OutlookEdbBackupEnabled_AllowedDescription
        {
            get
            {
                return UpmSettings.RawResources.OutlookEdbBackupEnabled_AllowedDescription;
            }
        }
        
        public static string OutlookEdbBackupEnabled_ProhibitedDescription
        {
            get
            {
                return UpmSettings.RawResources.OutlookEdbBackupEnabled_ProhibitedDescription;
            }
        }
        
        public static string OutlookEdbBackupEnabled_Explanation
        {
            get
            {
                return UpmSettings.RawResources.OutlookEdbBackupEnabled_Explanation;
            }
        }
        
        public static string OutlookSearchRoamingConcurrentSession_Name
        {
            get
            {
                return UpmSettings.RawResources.OutlookSearchRoamingConcurrentSession_Name;
            }
        }
        
        public static string OutlookSearchRoamingConcurrentSession_AllowedDescription
        {
            get
            {
                return UpmSettings.RawResources.OutlookSearchRoamingConcurrentSession_AllowedDescription;
            }
        }
        
        public static string OutlookSearchRoamingConcurrentSession_ProhibitedDescription
        {
            get
            {
                return UpmSettings.RawResources.OutlookSearchRoamingConcurrentSession_ProhibitedDescription;
            }
        }
        
        public static string OutlookSearchRoamingConcurrentSession_Explanation
        {
            get
            {
                return UpmSettings.RawResources.OutlookSearchRoamingConcurrentSession_Explanation;
            }
        }
        
        public static string OutlookSearchRoamingConcurrentSession_Part_Name
        {
            get
            {
                return UpmSettings.RawResources.OutlookSearchRoamingConcurrentSession_Part_Name;
            }
        }
        
        public static string OutlookSearchRoamingConcurrentSession_Part_Explanation
        {
            get
            {
                return UpmSettings.RawResources.OutlookSearchRoamingConcurrentSession_Part_Explanation;
            }
        }
        
        public static string OutlookSearchRoamingConcurrentSession_Part_ValidationMessage
        {
            get
            {
                return UpmSettings.RawResources.OutlookSearchRoamingConcurrentSession_Part_ValidationMessage;
            }
        }
        
        public static string FSLogixProfileContainerSupport_Name
        {
            get
            {
                return UpmSettings.RawResources.FSLogixProfileContainerSupport_Name;
            }
        }
        
        public static string FSLogixProfileContainerSupport_AllowedDescription
        {
            get
            {
                return UpmSettings.RawResources.FSLogixProfileContainerSupport_AllowedDescription;
            }
        }
        
        public static string FSLogixProfileContainerSupport_ProhibitedDescription
        {
            get
            {
                return UpmSettings.RawResources.FSLogixProfileContainerSupport_ProhibitedDescription;
            }
        }
        
        public static string FSLogixProfileContainerSupport_Explanation
        {
            get
            {
                return UpmSettings.RawResources.FSLogixProfileContainerSupport_Explanation;
            }
        }
        
        public static string MultiSiteReplication_Name
        {
            get
            {
                return UpmSettings.RawResources.MultiSiteReplication_Name;
            }
        }
        
        public static string MultiSiteReplication_AllowedDescription
        {
            get
            {
                return UpmSettings.RawResources.MultiSiteReplication_AllowedDescription;
            }
        }
        
        public static string MultiSiteReplication_ProhibitedDescription
        {
            get
            {
                return UpmSettings.RawResources.MultiSiteReplication_ProhibitedDescription;
            }
        }
        
        public static string MultiSiteReplication_Explanation
        {
            get
            {
                return UpmSettings.RawResources.MultiSiteReplication_Explanation;
            }
        }
        
        public static string MultiSiteReplication_Part_Name
        {
            get
            {
                return UpmSettings.RawResources.MultiSiteReplication_Part_Name;
            }
        }
        
        public static string MultiSiteReplication_Part_Explanation
        {
            get
            {
                return UpmSettings.RawResources.MultiSiteReplication_Part_Explanation;
            }
        }
        
        public static string CredBasedAccessEnabled_Name
        {
            get
            {
                return UpmSettings.RawResources.CredBasedAccessEnabled_Name;
            }
        }
        
        public static string CredBasedAccessEnabled_AllowedDescription
        {
            get
            {
                return UpmSettings.RawResources.CredBasedAccessEnabled_AllowedDescription;
            }
        }
        
        public static string CredBasedAccessEnabled_ProhibitedDescription
        {
            get
            {
                return UpmSettings.RawResources.CredBasedAccessEnabled_ProhibitedDescription;
            }
        }
        
        public static string CredBasedAccessEnabled_Explanation
        {
            get
            {
                return UpmSettings.RawResources.CredBasedAccessEnabled_Explanation;
            }
        }
        
        public static string VhdStorePath_Part_Name
        {
            get
            {
                return UpmSettings.RawResources.VhdStorePath_Part_Name;
            }
        }
        
        public static string VhdStorePath_Part_Explanation
        {
            get
            {
                return UpmSettings.RawResources.VhdStorePath_Part_Explanation;
            }
        }
        
        public static string EnableVolumeReattach_Name
        {
            get
            {
                return UpmSettings.RawResources.EnableVolumeReattach_Name;
            }
        }
        
        public static string EnableVolumeReattach_AllowedDescription
        {
            get
            {
                return UpmSettings.RawResources.EnableVolumeReattach_AllowedDescription;
            }
        }
        
        public static string EnableVolumeReattach_ProhibitedDescription
        {
            get
            {
                return UpmSettings.RawResources.EnableVolumeReattach_ProhibitedDescription;
            }
        }
        
        public static string EnableVolumeReattach_Explanation
        {
            get
            {
                return UpmSettings.RawResources.EnableVolumeReattach_Explanation;
            }
        }
        
        public static string SyncGpoStateEnabled_Name
        {
            get
            {
                return UpmSettings.RawResources.SyncGpoStateEnabled_Name;
            }
        }
        
        public static string SyncGpoStateEnabled_AllowedDescription
        {
            get
            {
                return UpmSettings.RawResources.SyncGpoStateEnabled_AllowedDescription;
            }
        }
        
        public static string SyncGpoStateEnabled_ProhibitedDescription
        {
            get
            {
                return UpmSettings.RawResources.SyncGpoStateEnabled_ProhibitedDescription;
            }
        }
        
        public static string SyncGpoStateEnabled_Explanation
        {
            get
            {
                return UpmSettings.RawResources.SyncGpoStateEnabled_Explanation;
            }
        }
        
        public static string OneDriveContainer_Name
        {
            get
            {
                return UpmSettings.RawResources.OneDriveContainer_Name;
            }
        }
        
        public static string OneDriveContainer_AllowedDescription
        {
            get
            {
                return UpmSettings.RawResources.OneDriveContainer_AllowedDescription;
            }
        }
        
        public static string OneDriveContainer_ProhibitedDescription
        {
            get
            {
                return UpmSettings.RawResources.OneDriveContainer_ProhibitedDescription;
            }
        }
        
        public static string OneDriveContainer_Explanation
        {
            get
            {
                return UpmSettings.RawResources.OneDriveContainer_Explanation;
            }
        }
        
        public static string OneDriveContainer_Part_Name
        {
            get
            {
                return UpmSettings.RawResources.OneDriveContainer_Part_Name;
            }
        }
        
        public static string OneDriveContainer_Part_Explanation
        {
            get
            {
                return UpmSettings.RawResources.OneDriveContainer_Part_Explanation;
            }
        }
        
        public static string FreeRatio4Compaction_Part_Name
        {
            get
            {
                return UpmSettings.RawResources.FreeRatio4Compaction_Part_Name;
            }
        }
        
        public static string FreeRatio4Compaction_Part_Explanation
        {
            get
            {
                return UpmSettings.RawResources.FreeRatio4Compaction_Part_Explanation;
            }
        }
        
        public static string FreeRatio4Compaction_Part_ValidationMessage
        {
            get
            {
                return UpmSettings.RawResources.FreeRatio4Compaction_Part_ValidationMessage;
            }
        }
        
        public static string NLogoffs4Compaction_Part_Name
        {
            get
            {
                return UpmSettings.RawResources.NLogoffs4Compaction_Part_Name;
            }
        }
        
        public static string NLogoffs4Compaction_Part_Explanation
        {
            get
            {
                return UpmSettings.RawResources.NLogoffs4Compaction_Part_Explanation;
            }
        }
        
        public static string NLogoffs4Compaction_Part_ValidationMessage
        {
            get
            {
                return UpmSettings.RawResources.NLogoffs4Compaction_Part_ValidationMessage;
            }
        }
        
        public static string NDefrag4Compaction_Name
        {
            get
            {
                return UpmSettings.RawResources.NDefrag4Compaction_Name;
            }
        }
        
        public static string NDefrag4Compaction_AllowedDescription
        {
            get
            {
                return UpmSettings.RawResources.NDefrag4Compaction_AllowedDescription;
            }
        }
        
        public static string NDefrag4Compaction_ProhibitedDescription
        {
            get
            {
                return UpmSettings.RawResources.NDefrag4Compaction_ProhibitedDescription;
            }
        }
        
        public static string NDefrag4Compaction_Explanation
        {
            get
            {
                return UpmSettings.RawResources.NDefrag4Compaction_Explanation;
            }
        }
        
        public static string UserGroupLevelConfigEnabled_Name
        {
            get
            {
                return UpmSettings.RawResources.UserGroupLevelConfigEnabled_Name;
            }
        }
        
        public static string UserGroupLevelConfigEnabled_AllowedDescription
        {
            get
            {
                return UpmSettings.RawResources.UserGroupLevelConfigEnabled_AllowedDescription;
            }
        }
        
        public static string UserGroupLevelConfigEnabled_ProhibitedDescription
        {
            get
            {
                return UpmSettings.RawResources.UserGroupLevelConfigEnabled_ProhibitedDescription;
            }
        }
        
        public static string UserGroupLevelConfigEnabled_Explanation
        {
            get
            {
                return UpmSettings.RawResources.UserGroupLevelConfigEnabled_Explanation;
            }
        }
        
        public static string OrderedGroups_Part_Name
        {
            get
            {
                return UpmSettings.RawResources.OrderedGroups_Part_Name;
            }
        }
        
        public static string OrderedGroups_Part_Explanation
        {
            get
            {
                return UpmSettings.RawResources.OrderedGroups_Part_Explanation;
            }
        }
        
        public static string VhdContainerCapacity_Part_Name
        {
            get
            {
                return UpmSettings.RawResources.VhdContainerCapacity_Part_Name;
            }
        }
        
        public static string VhdContainerCapacity_Part_Explanation
        {
            get
            {
                return UpmSettings.RawResources.VhdContainerCapacity_Part_Explanation;
            }
        }
        
        public static string VhdContainerCapacity_Part_ValidationMessage
        {
            get
            {
                return UpmSettings.RawResources.VhdContainerCapacity_Part_ValidationMessage;
            }
        }
        
        public static string VhdAutoExpansionThreshold_Part_Name
        {
            get
            {
                return UpmSettings.RawResources.VhdAutoExpansionThreshold_Part_Name;
            }
        }
        
        public static string VhdAutoExpansionThreshold_Part_Explanation
        {
            get
            {
                return UpmSettings.RawResources.VhdAutoExpansionThreshold_Part_Explanation;
            }
        }
        
        public static string VhdAutoExpansionThreshold_Part_ValidationMessage
        {
            get
            {
                return UpmSettings.RawResources.VhdAutoExpansionThreshold_Part_ValidationMessage;
            }
        }
        
        public static string VhdAutoExpansionIncrement_Part_Name
        {
            get
            {
                return UpmSettings.RawResources.VhdAutoExpansionIncrement_Part_Name;
            }
        }
        
        public static string VhdAutoExpansionIncrement_Part_Explanation
        {
            get
            {
                return UpmSettings.RawResources.VhdAutoExpansionIncrement_Part_Explanation;
            }
        }
        
        public static string VhdAutoExpansionIncrement_Part_ValidationMessage
        {
            get
            {
                return UpmSettings.RawResources.VhdAutoExpansionIncrement_Part_ValidationMessage;
            }
        }
        
        public static string VhdAutoExpansionLimit_Part_Name
        {
            get
            {
                return UpmSettings.RawResources.VhdAutoExpansionLimit_Part_Name;
            }
        }
        
        public static string VhdAutoExpansionLimit_Part_Explanation
        {
            get
            {
                return UpmSettings.RawResources.VhdAutoExpansionLimit_Part_Explanation;
            }
        }
        
        public static string VhdAutoExpansionLimit_Part_ValidationMessage
        {
            get
            {
                return UpmSettings.RawResources.VhdAutoExpansionLimit_Part_ValidationMessage;
            }
        }
        
        public static string UwpAppsRoaming_Name
        {
            get
            {
                return UpmSettings.RawResources.UwpAppsRoaming_Name;
            }
        }
        
        public static string UwpAppsRoaming_AllowedDescription
        {
            get
            {
                return UpmSettings.RawResources.UwpAppsRoaming_AllowedDescription;
            }
        }
    }
}
