namespace Obrotro.GroupPolicy.GpfxObjects.Resources {
    internal sealed partial class UpmSettings {
        
        public static string ExclusionDefaultDir08_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir08_ProhibitedDescription;
            }
        }
        
        public static string ExclusionDefaultDir09_Name {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir09_Name;
            }
        }
        
        public static string ExclusionDefaultDir09_Explanation {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir09_Explanation;
            }
        }
        
        public static string ExclusionDefaultDir09_AllowedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir09_AllowedDescription;
            }
        }
        
        public static string ExclusionDefaultDir09_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir09_ProhibitedDescription;
            }
        }
        
        public static string ExclusionDefaultDir10_Name {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir10_Name;
            }
        }
        
        public static string ExclusionDefaultDir10_Explanation {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir10_Explanation;
            }
        }
        
        public static string ExclusionDefaultDir10_AllowedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir10_AllowedDescription;
            }
        }
        
        public static string ExclusionDefaultDir10_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir10_ProhibitedDescription;
            }
        }
        
        public static string ExclusionDefaultDir11_Name {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir11_Name;
            }
        }
        
        public static string ExclusionDefaultDir11_Explanation {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir11_Explanation;
            }
        }
        
        public static string ExclusionDefaultDir11_AllowedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir11_AllowedDescription;
            }
        }
        
        public static string ExclusionDefaultDir11_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir11_ProhibitedDescription;
            }
        }
        
        public static string ExclusionDefaultDir12_Name {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir12_Name;
            }
        }
        
        public static string ExclusionDefaultDir12_Explanation {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir12_Explanation;
            }
        }
        
        public static string ExclusionDefaultDir12_AllowedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir12_AllowedDescription;
            }
        }
        
        public static string ExclusionDefaultDir12_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir12_ProhibitedDescription;
            }
        }
        
        public static string ExclusionDefaultDir13_Name {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir13_Name;
            }
        }
        
        public static string ExclusionDefaultDir13_Explanation {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir13_Explanation;
            }
        }
        
        public static string ExclusionDefaultDir13_AllowedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir13_AllowedDescription;
            }
        }
        
        public static string ExclusionDefaultDir13_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir13_ProhibitedDescription;
            }
        }
        
        public static string ExclusionDefaultDir14_Name {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir14_Name;
            }
        }
        
        public static string ExclusionDefaultDir14_Explanation {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir14_Explanation;
            }
        }
        
        public static string ExclusionDefaultDir14_AllowedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir14_AllowedDescription;
            }
        }
        
        public static string ExclusionDefaultDir14_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir14_ProhibitedDescription;
            }
        }
        
        public static string ExclusionDefaultDir15_Name {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir15_Name;
            }
        }
        
        public static string ExclusionDefaultDir15_Explanation {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir15_Explanation;
            }
        }
        
        public static string ExclusionDefaultDir15_AllowedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir15_AllowedDescription;
            }
        }
        
        public static string ExclusionDefaultDir15_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir15_ProhibitedDescription;
            }
        }
        
        public static string ExclusionDefaultDir16_Name {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir16_Name;
            }
        }
        
        public static string ExclusionDefaultDir16_Explanation {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir16_Explanation;
            }
        }
        
        public static string ExclusionDefaultDir16_AllowedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir16_AllowedDescription;
            }
        }
        
        public static string ExclusionDefaultDir16_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir16_ProhibitedDescription;
            }
        }
        
        public static string ExclusionDefaultDir17_Name {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir17_Name;
            }
        }
        
        public static string ExclusionDefaultDir17_Explanation {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir17_Explanation;
            }
        }
        
        public static string ExclusionDefaultDir17_AllowedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir17_AllowedDescription;
            }
        }
        
        public static string ExclusionDefaultDir17_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir17_ProhibitedDescription;
            }
        }
        
        public static string ExclusionDefaultDir18_Name {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir18_Name;
            }
        }
        
        public static string ExclusionDefaultDir18_Explanation {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir18_Explanation;
            }
        }
        
        public static string ExclusionDefaultDir18_AllowedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir18_AllowedDescription;
            }
        }
        
        public static string ExclusionDefaultDir18_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir18_ProhibitedDescription;
            }
        }
        
        public static string ExclusionDefaultDir19_Name {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir19_Name;
            }
        }
        
        public static string ExclusionDefaultDir19_Explanation {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir19_Explanation;
            }
        }
        
        public static string ExclusionDefaultDir19_AllowedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir19_AllowedDescription;
            }
        }
        
        public static string ExclusionDefaultDir19_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir19_ProhibitedDescription;
            }
        }
        
        public static string ExclusionDefaultDir20_Name {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir20_Name;
            }
        }
        
        public static string ExclusionDefaultDir20_Explanation {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir20_Explanation;
            }
        }
        
        public static string ExclusionDefaultDir20_AllowedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir20_AllowedDescription;
            }
        }
        
        public static string ExclusionDefaultDir20_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir20_ProhibitedDescription;
            }
        }
        
        public static string ExclusionDefaultDir21_Name {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir21_Name;
            }
        }
        
        public static string ExclusionDefaultDir21_Explanation {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir21_Explanation;
            }
        }
        
        public static string ExclusionDefaultDir21_AllowedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir21_AllowedDescription;
            }
        }
        
        public static string ExclusionDefaultDir21_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir21_ProhibitedDescription;
            }
        }
        
        public static string ExclusionDefaultDir22_Name {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir22_Name;
            }
        }
        
        public static string ExclusionDefaultDir22_Explanation {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir22_Explanation;
            }
        }
        
        public static string ExclusionDefaultDir22_AllowedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir22_AllowedDescription;
            }
        }
        
        public static string ExclusionDefaultDir22_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir22_ProhibitedDescription;
            }
        }
        
        public static string ExclusionDefaultDir23_Name {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir23_Name;
            }
        }
        
        public static string ExclusionDefaultDir23_Explanation {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir23_Explanation;
            }
        }
        
        public static string ExclusionDefaultDir23_AllowedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir23_AllowedDescription;
            }
        }
        
        public static string ExclusionDefaultDir23_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir23_ProhibitedDescription;
            }
        }
        
        public static string ExclusionDefaultDir24_Name {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir24_Name;
            }
        }
        
        public static string ExclusionDefaultDir24_Explanation {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir24_Explanation;
            }
        }
        
        public static string ExclusionDefaultDir24_AllowedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir24_AllowedDescription;
            }
        }
        
        public static string ExclusionDefaultDir24_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir24_ProhibitedDescription;
            }
        }
        
        public static string ExclusionDefaultDir25_Name {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir25_Name;
            }
        }
        
        public static string ExclusionDefaultDir25_Explanation {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir25_Explanation;
            }
        }
        
        public static string ExclusionDefaultDir25_AllowedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir25_AllowedDescription;
            }
        }
        
        public static string ExclusionDefaultDir25_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir25_ProhibitedDescription;
            }
        }
        
        public static string ExclusionDefaultDir26_Name {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir26_Name;
            }
        }
        
        public static string ExclusionDefaultDir26_Explanation {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir26_Explanation;
            }
        }
        
        public static string ExclusionDefaultDir26_AllowedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir26_AllowedDescription;
            }
        }
        
        public static string ExclusionDefaultDir26_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir26_ProhibitedDescription;
            }
        }
        
        public static string ExclusionDefaultDir27_Name {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir27_Name;
            }
        }
        
        public static string ExclusionDefaultDir27_Explanation {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir27_Explanation;
            }
        }
        
        public static string ExclusionDefaultDir27_AllowedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir27_AllowedDescription;
            }
        }
        
        public static string ExclusionDefaultDir27_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir27_ProhibitedDescription;
            }
        }
        
        public static string ExclusionDefaultDir28_Name {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir28_Name;
            }
        }
        
        public static string ExclusionDefaultDir28_Explanation {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir28_Explanation;
            }
        }
        
        public static string ExclusionDefaultDir28_AllowedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir28_AllowedDescription;
            }
        }
        
        public static string ExclusionDefaultDir28_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir28_ProhibitedDescription;
            }
        }
        
        public static string ExclusionDefaultDir29_Name {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir29_Name;
            }
        }
        
        public static string ExclusionDefaultDir29_Explanation {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir29_Explanation;
            }
        }
        
        public static string ExclusionDefaultDir29_AllowedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir29_AllowedDescription;
            }
        }
        
        public static string ExclusionDefaultDir29_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir29_ProhibitedDescription;
            }
        }
        
        public static string ExclusionDefaultDir30_Name {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir30_Name;
            }
        }
        
        public static string ExclusionDefaultDir30_Explanation {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir30_Explanation;
            }
        }
        
        public static string ExclusionDefaultDir30_AllowedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir30_AllowedDescription;
            }
        }
        
        public static string ExclusionDefaultDir30_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.ExclusionDefaultDir30_ProhibitedDescription;
            }
        }
        
        public static string ExclusionListSyncDir_Name {
            get {
                return UpmSettings.RawResources.ExclusionListSyncDir_Name;
            }
        }
        
        public static string ExclusionListSyncDir_AllowedDescription {
            get {
                return UpmSettings.RawResources.ExclusionListSyncDir_AllowedDescription;
            }
        }
        
        public static string ExclusionListSyncDir_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.ExclusionListSyncDir_ProhibitedDescription;
            }
        }
        
        public static string ExclusionListSyncDir_Explanation {
            get {
                return UpmSettings.RawResources.ExclusionListSyncDir_Explanation;
            }
        }
        
        public static string ExclusionListSyncDir_Part_Name {
            get {
                return UpmSettings.RawResources.ExclusionListSyncDir_Part_Name;
            }
        }
        
        public static string ExclusionListSyncDir_Part_Explanation {
            get {
                return UpmSettings.RawResources.ExclusionListSyncDir_Part_Explanation;
            }
        }
        
        public static string LogonExclusionCheck_Part_Name {
            get {
                return UpmSettings.RawResources.LogonExclusionCheck_Part_Name;
            }
        }
        
        public static string LogonExclusionCheck_Part_Explanation {
            get {
                return UpmSettings.RawResources.LogonExclusionCheck_Part_Explanation;
            }
        }
        
        public static string LogonExclusionCheckEnum_Disable {
            get {
                return UpmSettings.RawResources.LogonExclusionCheckEnum_Disable;
            }
        }
        
        public static string LogonExclusionCheckEnum_Ignore {
            get {
                return UpmSettings.RawResources.LogonExclusionCheckEnum_Ignore;
            }
        }
        
        public static string LogonExclusionCheckEnum_Delete {
            get {
                return UpmSettings.RawResources.LogonExclusionCheckEnum_Delete;
            }
        }
        
        public static string LargeFileHandlingList_Name {
            get {
                return UpmSettings.RawResources.LargeFileHandlingList_Name;
            }
        }
        
        public static string LargeFileHandlingList_AllowedDescription {
            get {
                return UpmSettings.RawResources.LargeFileHandlingList_AllowedDescription;
            }
        }
        
        public static string LargeFileHandlingList_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.LargeFileHandlingList_ProhibitedDescription;
            }
        }
        
        public static string LargeFileHandlingList_Explanation {
            get {
                return UpmSettings.RawResources.LargeFileHandlingList_Explanation;
            }
        }
        
        public static string LargeFileHandlingList_Part_Name {
            get {
                return UpmSettings.RawResources.LargeFileHandlingList_Part_Name;
            }
        }
        
        public static string LargeFileHandlingList_Part_Explanation {
            get {
                return UpmSettings.RawResources.LargeFileHandlingList_Part_Explanation;
            }
        }
        
        public static string SyncDirList_Name {
            get {
                return UpmSettings.RawResources.SyncDirList_Name;
            }
        }
        
        public static string SyncDirList_AllowedDescription {
            get {
                return UpmSettings.RawResources.SyncDirList_AllowedDescription;
            }
        }
        
        public static string SyncDirList_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.SyncDirList_ProhibitedDescription;
            }
        }
        
        public static string SyncDirList_Explanation {
            get {
                return UpmSettings.RawResources.SyncDirList_Explanation;
            }
        }
        
        public static string SyncDirList_Part_Name {
            get {
                return UpmSettings.RawResources.SyncDirList_Part_Name;
            }
        }
        
        public static string SyncDirList_Part_Explanation {
            get {
                return UpmSettings.RawResources.SyncDirList_Part_Explanation;
            }
        }
        
        public static string SyncFileList_Name {
            get {
                return UpmSettings.RawResources.SyncFileList_Name;
            }
        }
        
        public static string SyncFileList_AllowedDescription {
            get {
                return UpmSettings.RawResources.SyncFileList_AllowedDescription;
            }
        }
        
        public static string SyncFileList_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.SyncFileList_ProhibitedDescription;
            }
        }
        
        public static string SyncFileList_Explanation {
            get {
                return UpmSettings.RawResources.SyncFileList_Explanation;
            }
        }
        
        public static string SyncFileList_Part_Name {
            get {
                return UpmSettings.RawResources.SyncFileList_Part_Name;
            }
        }
        
        public static string SyncFileList_Part_Explanation {
            get {
                return UpmSettings.RawResources.SyncFileList_Part_Explanation;
            }
        }
        
        public static string MirrorFoldersList_Name {
            get {
                return UpmSettings.RawResources.MirrorFoldersList_Name;
            }
        }
        
        public static string MirrorFoldersList_AllowedDescription {
            get {
                return UpmSettings.RawResources.MirrorFoldersList_AllowedDescription;
            }
        }
        
        public static string MirrorFoldersList_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.MirrorFoldersList_ProhibitedDescription;
            }
        }
        
        public static string MirrorFoldersList_Explanation {
            get {
                return UpmSettings.RawResources.MirrorFoldersList_Explanation;
            }
        }
        
        public static string MirrorFoldersList_Part_Name {
            get {
                return UpmSettings.RawResources.MirrorFoldersList_Part_Name;
            }
        }
        
        public static string MirrorFoldersList_Part_Explanation {
            get {
                return UpmSettings.RawResources.MirrorFoldersList_Part_Explanation;
            }
        }
        
        public static string AccelerateFolderMirroring_Name {
            get {
                return UpmSettings.RawResources.AccelerateFolderMirroring_Name;
            }
        }
        
        public static string AccelerateFolderMirroring_AllowedDescription {
            get {
                return UpmSettings.RawResources.AccelerateFolderMirroring_AllowedDescription;
            }
        }
        
        public static string AccelerateFolderMirroring_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.AccelerateFolderMirroring_ProhibitedDescription;
            }
        }
        
        public static string AccelerateFolderMirroring_Explanation {
            get {
                return UpmSettings.RawResources.AccelerateFolderMirroring_Explanation;
            }
        }
        
        public static string PSEnabled_Name {
            get {
                return UpmSettings.RawResources.PSEnabled_Name;
            }
        }
        
        public static string PSEnabled_AllowedDescription {
            get {
                return UpmSettings.RawResources.PSEnabled_AllowedDescription;
            }
        }
        
        public static string PSEnabled_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.PSEnabled_ProhibitedDescription;
            }
        }
        
        public static string PSEnabled_Explanation {
            get {
                return UpmSettings.RawResources.PSEnabled_Explanation;
            }
        }
        
        public static string PSForFoldersEnabled_Name {
            get {
                return UpmSettings.RawResources.PSForFoldersEnabled_Name;
            }
        }
        
        public static string PSForFoldersEnabled_AllowedDescription {
            get {
                return UpmSettings.RawResources.PSForFoldersEnabled_AllowedDescription;
            }
        }
        
        public static string PSForFoldersEnabled_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.PSForFoldersEnabled_ProhibitedDescription;
            }
        }
        
        public static string PSForFoldersEnabled_Explanation {
            get {
                return UpmSettings.RawResources.PSForFoldersEnabled_Explanation;
            }
        }
        
        public static string PSForPendingAreaEnabled_Name {
            get {
                return UpmSettings.RawResources.PSForPendingAreaEnabled_Name;
            }
        }
        
        public static string PSForPendingAreaEnabled_AllowedDescription {
            get {
                return UpmSettings.RawResources.PSForPendingAreaEnabled_AllowedDescription;
            }
        }
        
        public static string PSForPendingAreaEnabled_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.PSForPendingAreaEnabled_ProhibitedDescription;
            }
        }
        
        public static string PSForPendingAreaEnabled_Explanation {
            get {
                return UpmSettings.RawResources.PSForPendingAreaEnabled_Explanation;
            }
        }
        
        public static string PSAlwaysCache_Name {
            get {
                return UpmSettings.RawResources.PSAlwaysCache_Name;
            }
        }
        
        public static string PSAlwaysCache_AllowedDescription {
            get {
                return UpmSettings.RawResources.PSAlwaysCache_AllowedDescription;
            }
        }
        
        public static string PSAlwaysCache_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.PSAlwaysCache_ProhibitedDescription;
            }
        }
        
        public static string PSAlwaysCache_Explanation {
            get {
                return UpmSettings.RawResources.PSAlwaysCache_Explanation;
            }
        }
        
        public static string PSAlwaysCache_Part_Name {
            get {
                return UpmSettings.RawResources.PSAlwaysCache_Part_Name;
            }
        }
        
        public static string PSAlwaysCache_Part_Units {
            get {
                return UpmSettings.RawResources.PSAlwaysCache_Part_Units;
            }
        }
        
        public static string PSAlwaysCache_Part_Explanation {
            get {
                return UpmSettings.RawResources.PSAlwaysCache_Part_Explanation;
            }
        }
        
        public static string PSAlwaysCache_Part_ValidationMessage {
            get {
                return UpmSettings.RawResources.PSAlwaysCache_Part_ValidationMessage;
            }
        }
        
        public static string PSPendingLockTimeout_Name {
            get {
                return UpmSettings.RawResources.PSPendingLockTimeout_Name;
            }
        }
        
        public static string PSPendingLockTimeout_Explanation {
            get {
                return UpmSettings.RawResources.PSPendingLockTimeout_Explanation;
            }
        }
        
        public static string PSPendingLockTimeout_ValidationMessage {
            get {
                return UpmSettings.RawResources.PSPendingLockTimeout_ValidationMessage;
            }
        }
        
        public static string PSUserGroups_Name {
            get {
                return UpmSettings.RawResources.PSUserGroups_Name;
            }
        }
        
        public static string PSUserGroups_AllowedDescription {
            get {
                return UpmSettings.RawResources.PSUserGroups_AllowedDescription;
            }
        }
        
        public static string PSUserGroups_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.PSUserGroups_ProhibitedDescription;
            }
        }
        
        public static string PSUserGroups_Explanation {
            get {
                return UpmSettings.RawResources.PSUserGroups_Explanation;
            }
        }
        
        public static string PSUserGroups_Part_Name {
            get {
                return UpmSettings.RawResources.PSUserGroups_Part_Name;
            }
        }
        
        public static string PSUserGroups_Part_Explanation {
            get {
                return UpmSettings.RawResources.PSUserGroups_Part_Explanation;
            }
        }
        
        public static string StreamingExclusionList_Name {
            get {
                return UpmSettings.RawResources.StreamingExclusionList_Name;
            }
        }
        
        public static string StreamingExclusionList_AllowedDescription {
            get {
                return UpmSettings.RawResources.StreamingExclusionList_AllowedDescription;
            }
        }
        
        public static string StreamingExclusionList_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.StreamingExclusionList_ProhibitedDescription;
            }
        }
        
        public static string StreamingExclusionList_Explanation {
            get {
                return UpmSettings.RawResources.StreamingExclusionList_Explanation;
            }
        }
        
        public static string StreamingExclusionList_Part_Name {
            get {
                return UpmSettings.RawResources.StreamingExclusionList_Part_Name;
            }
        }
        
        public static string StreamingExclusionList_Part_Explanation {
            get {
                return UpmSettings.RawResources.StreamingExclusionList_Part_Explanation;
            }
        }
        
        public static string CPEnable_Name {
            get {
                return UpmSettings.RawResources.CPEnable_Name;
            }
        }
        
        public static string CPEnable_AllowedDescription {
            get {
                return UpmSettings.RawResources.CPEnable_AllowedDescription;
            }
        }
        
        public static string CPEnable_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.CPEnable_ProhibitedDescription;
            }
        }
        
        public static string CPEnable_Explanation {
            get {
                return UpmSettings.RawResources.CPEnable_Explanation;
            }
        }
        
        public static string CPUserGroups_Name {
            get {
                return UpmSettings.RawResources.CPUserGroups_Name;
            }
        }
        
        public static string CPUserGroups_AllowedDescription {
            get {
                return UpmSettings.RawResources.CPUserGroups_AllowedDescription;
            }
        }
        
        public static string CPUserGroups_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.CPUserGroups_ProhibitedDescription;
            }
        }
        
        public static string CPUserGroups_Explanation {
            get {
                return UpmSettings.RawResources.CPUserGroups_Explanation;
            }
        }
        
        public static string CPUserGroups_Part_Name {
            get {
                return UpmSettings.RawResources.CPUserGroups_Part_Name;
            }
        }
        
        public static string CPUserGroups_Part_Explanation {
            get {
                return UpmSettings.RawResources.CPUserGroups_Part_Explanation;
            }
        }
        
        public static string CPSchemaPathData_Name {
            get {
                return UpmSettings.RawResources.CPSchemaPathData_Name;
            }
        }
        
        public static string CPSchemaPathData_Explanation {
            get {
                return UpmSettings.RawResources.CPSchemaPathData_Explanation;
            }
        }
        
        public static string CPPathData_Name {
            get {
                return UpmSettings.RawResources.CPPathData_Name;
            }
        }
        
        public static string CPPathData_Explanation {
            get {
                return UpmSettings.RawResources.CPPathData_Explanation;
            }
        }
        
        public static string CPMigrationFromBaseProfileToCPStore_Name {
            get {
                return UpmSettings.RawResources.CPMigrationFromBaseProfileToCPStore_Name;
            }
        }
        
        public static string CPMigrationFromBaseProfileToCPStore_AllowedDescription {
            get {
                return UpmSettings.RawResources.CPMigrationFromBaseProfileToCPStore_AllowedDescription;
            }
        }
        
        public static string CPMigrationFromBaseProfileToCPStore_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.CPMigrationFromBaseProfileToCPStore_ProhibitedDescription;
            }
        }
        
        public static string CPMigrationFromBaseProfileToCPStore_Explanation {
            get {
                return UpmSettings.RawResources.CPMigrationFromBaseProfileToCPStore_Explanation;
            }
        }
        
        public static string XenAppOptimizationEnabled_Name {
            get {
                return UpmSettings.RawResources.XenAppOptimizationEnabled_Name;
            }
        }
        
        public static string XenAppOptimizationEnabled_AllowedDescription {
            get {
                return UpmSettings.RawResources.XenAppOptimizationEnabled_AllowedDescription;
            }
        }
        
        public static string XenAppOptimizationEnabled_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.XenAppOptimizationEnabled_ProhibitedDescription;
            }
        }
        
        public static string XenAppOptimizationEnabled_Explanation {
            get {
                return UpmSettings.RawResources.XenAppOptimizationEnabled_Explanation;
            }
        }
        
        public static string XenAppOptimizationDefinitionPathData_Name {
            get {
                return UpmSettings.RawResources.XenAppOptimizationDefinitionPathData_Name;
            }
        }
        
        public static string XenAppOptimizationDefinitionPathData_Explanation {
            get {
                return UpmSettings.RawResources.XenAppOptimizationDefinitionPathData_Explanation;
            }
        }
        
        public static string SharedStoreFileInclusionList_Name {
            get {
                return UpmSettings.RawResources.SharedStoreFileInclusionList_Name;
            }
        }
        
        public static string SharedStoreFileInclusionList_AllowedDescription {
            get {
                return UpmSettings.RawResources.SharedStoreFileInclusionList_AllowedDescription;
            }
        }
        
        public static string SharedStoreFileInclusionList_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.SharedStoreFileInclusionList_ProhibitedDescription;
            }
        }
        
        public static string SharedStoreFileInclusionList_Explanation {
            get {
                return UpmSettings.RawResources.SharedStoreFileInclusionList_Explanation;
            }
        }
        
        public static string SharedStoreFileInclusionList_Part_Name {
            get {
                return UpmSettings.RawResources.SharedStoreFileInclusionList_Part_Name;
            }
        }
        
        public static string SharedStoreFileInclusionList_Part_Explanation {
            get {
                return UpmSettings.RawResources.SharedStoreFileInclusionList_Part_Explanation;
            }
        }
        
        public static string SharedStoreFileExclusionList_Name {
            get {
                return UpmSettings.RawResources.SharedStoreFileExclusionList_Name;
            }
        }
        
        public static string SharedStoreFileExclusionList_AllowedDescription {
            get {
                return UpmSettings.RawResources.SharedStoreFileExclusionList_AllowedDescription;
            }
        }
        
        public static string SharedStoreFileExclusionList_ProhibitedDescription {
            get {
                return UpmSettings.RawResources.SharedStoreFileExclusionList_ProhibitedDescription;
            }
        }
        
        public static string SharedStoreFileExclusionList_Explanation {
            get {
                return UpmSettings.RawResources.SharedStoreFileExclusionList_Explanation;
            }
        }
    }
}
