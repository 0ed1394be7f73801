namespace Obrotro.GroupPolicy.GpfxObjects.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal sealed partial class UpmSettings {
        
        public sealed partial class RawResources {
            public static string ExclusionDefaultDir08_AllowedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir08_AllowedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir08_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir08_ProhibitedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir09_Name {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir09_Name", Culture);
                }
            }
            
            public static string ExclusionDefaultDir09_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir09_Explanation", Culture);
                }
            }
            
            public static string ExclusionDefaultDir09_AllowedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir09_AllowedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir09_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir09_ProhibitedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir10_Name {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir10_Name", Culture);
                }
            }
            
            public static string ExclusionDefaultDir10_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir10_Explanation", Culture);
                }
            }
            
            public static string ExclusionDefaultDir10_AllowedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir10_AllowedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir10_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir10_ProhibitedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir11_Name {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir11_Name", Culture);
                }
            }
            
            public static string ExclusionDefaultDir11_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir11_Explanation", Culture);
                }
            }
            
            public static string ExclusionDefaultDir11_AllowedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir11_AllowedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir11_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir11_ProhibitedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir12_Name {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir12_Name", Culture);
                }
            }
            
            public static string ExclusionDefaultDir12_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir12_Explanation", Culture);
                }
            }
            
            public static string ExclusionDefaultDir12_AllowedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir12_AllowedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir12_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir12_ProhibitedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir13_Name {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir13_Name", Culture);
                }
            }
            
            public static string ExclusionDefaultDir13_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir13_Explanation", Culture);
                }
            }
            
            public static string ExclusionDefaultDir13_AllowedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir13_AllowedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir13_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir13_ProhibitedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir14_Name {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir14_Name", Culture);
                }
            }
            
            public static string ExclusionDefaultDir14_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir14_Explanation", Culture);
                }
            }
            
            public static string ExclusionDefaultDir14_AllowedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir14_AllowedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir14_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir14_ProhibitedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir15_Name {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir15_Name", Culture);
                }
            }
            
            public static string ExclusionDefaultDir15_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir15_Explanation", Culture);
                }
            }
            
            public static string ExclusionDefaultDir15_AllowedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir15_AllowedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir15_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir15_ProhibitedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir16_Name {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir16_Name", Culture);
                }
            }
            
            public static string ExclusionDefaultDir16_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir16_Explanation", Culture);
                }
            }
            
            public static string ExclusionDefaultDir16_AllowedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir16_AllowedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir16_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir16_ProhibitedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir17_Name {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir17_Name", Culture);
                }
            }
            
            public static string ExclusionDefaultDir17_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir17_Explanation", Culture);
                }
            }
            
            public static string ExclusionDefaultDir17_AllowedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir17_AllowedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir17_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir17_ProhibitedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir18_Name {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir18_Name", Culture);
                }
            }
            
            public static string ExclusionDefaultDir18_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir18_Explanation", Culture);
                }
            }
            
            public static string ExclusionDefaultDir18_AllowedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir18_AllowedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir18_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir18_ProhibitedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir19_Name {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir19_Name", Culture);
                }
            }
            
            public static string ExclusionDefaultDir19_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir19_Explanation", Culture);
                }
            }
            
            public static string ExclusionDefaultDir19_AllowedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir19_AllowedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir19_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir19_ProhibitedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir20_Name {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir20_Name", Culture);
                }
            }
            
            public static string ExclusionDefaultDir20_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir20_Explanation", Culture);
                }
            }
            
            public static string ExclusionDefaultDir20_AllowedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir20_AllowedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir20_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir20_ProhibitedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir21_Name {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir21_Name", Culture);
                }
            }
            
            public static string ExclusionDefaultDir21_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir21_Explanation", Culture);
                }
            }
            
            public static string ExclusionDefaultDir21_AllowedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir21_AllowedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir21_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir21_ProhibitedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir22_Name {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir22_Name", Culture);
                }
            }
            
            public static string ExclusionDefaultDir22_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir22_Explanation", Culture);
                }
            }
            
            public static string ExclusionDefaultDir22_AllowedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir22_AllowedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir22_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir22_ProhibitedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir23_Name {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir23_Name", Culture);
                }
            }
            
            public static string ExclusionDefaultDir23_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir23_Explanation", Culture);
                }
            }
            
            public static string ExclusionDefaultDir23_AllowedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir23_AllowedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir23_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir23_ProhibitedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir24_Name {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir24_Name", Culture);
                }
            }
            
            public static string ExclusionDefaultDir24_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir24_Explanation", Culture);
                }
            }
            
            public static string ExclusionDefaultDir24_AllowedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir24_AllowedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir24_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir24_ProhibitedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir25_Name {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir25_Name", Culture);
                }
            }
            
            public static string ExclusionDefaultDir25_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir25_Explanation", Culture);
                }
            }
            
            public static string ExclusionDefaultDir25_AllowedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir25_AllowedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir25_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir25_ProhibitedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir26_Name {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir26_Name", Culture);
                }
            }
            
            public static string ExclusionDefaultDir26_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir26_Explanation", Culture);
                }
            }
            
            public static string ExclusionDefaultDir26_AllowedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir26_AllowedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir26_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir26_ProhibitedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir27_Name {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir27_Name", Culture);
                }
            }
            
            public static string ExclusionDefaultDir27_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir27_Explanation", Culture);
                }
            }
            
            public static string ExclusionDefaultDir27_AllowedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir27_AllowedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir27_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir27_ProhibitedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir28_Name {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir28_Name", Culture);
                }
            }
            
            public static string ExclusionDefaultDir28_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir28_Explanation", Culture);
                }
            }
            
            public static string ExclusionDefaultDir28_AllowedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir28_AllowedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir28_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir28_ProhibitedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir29_Name {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir29_Name", Culture);
                }
            }
            
            public static string ExclusionDefaultDir29_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir29_Explanation", Culture);
                }
            }
            
            public static string ExclusionDefaultDir29_AllowedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir29_AllowedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir29_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir29_ProhibitedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir30_Name {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir30_Name", Culture);
                }
            }
            
            public static string ExclusionDefaultDir30_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir30_Explanation", Culture);
                }
            }
            
            public static string ExclusionDefaultDir30_AllowedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir30_AllowedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir30_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir30_ProhibitedDescription", Culture);
                }
            }
            
            public static string ExclusionListSyncDir_Name {
                get {
                    return ResourceManager.GetString("ExclusionListSyncDir_Name", Culture);
                }
            }
            
            public static string ExclusionListSyncDir_AllowedDescription {
                get {
                    return ResourceManager.GetString("ExclusionListSyncDir_AllowedDescription", Culture);
                }
            }
            
            public static string ExclusionListSyncDir_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ExclusionListSyncDir_ProhibitedDescription", Culture);
                }
            }
            
            public static string ExclusionListSyncDir_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionListSyncDir_Explanation", Culture);
                }
            }
            
            public static string ExclusionListSyncDir_Part_Name {
                get {
                    return ResourceManager.GetString("ExclusionListSyncDir_Part_Name", Culture);
                }
            }
            
            public static string ExclusionListSyncDir_Part_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionListSyncDir_Part_Explanation", Culture);
                }
            }
            
            public static string LogonExclusionCheck_Part_Name {
                get {
                    return ResourceManager.GetString("LogonExclusionCheck_Part_Name", Culture);
                }
            }
            
            public static string LogonExclusionCheck_Part_Explanation {
                get {
                    return ResourceManager.GetString("LogonExclusionCheck_Part_Explanation", Culture);
                }
            }
            
            public static string LogonExclusionCheckEnum_Disable {
                get {
                    return ResourceManager.GetString("LogonExclusionCheckEnum_Disable", Culture);
                }
            }
            
            public static string LogonExclusionCheckEnum_Ignore {
                get {
                    return ResourceManager.GetString("LogonExclusionCheckEnum_Ignore", Culture);
                }
            }
            
            public static string LogonExclusionCheckEnum_Delete {
                get {
                    return ResourceManager.GetString("LogonExclusionCheckEnum_Delete", Culture);
                }
            }
            
            public static string LargeFileHandlingList_Name {
                get {
                    return ResourceManager.GetString("LargeFileHandlingList_Name", Culture);
                }
            }
            
            public static string LargeFileHandlingList_AllowedDescription {
                get {
                    return ResourceManager.GetString("LargeFileHandlingList_AllowedDescription", Culture);
                }
            }
            
            public static string LargeFileHandlingList_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("LargeFileHandlingList_ProhibitedDescription", Culture);
                }
            }
            
            public static string LargeFileHandlingList_Explanation {
                get {
                    return ResourceManager.GetString("LargeFileHandlingList_Explanation", Culture);
                }
            }
            
            public static string LargeFileHandlingList_Part_Name {
                get {
                    return ResourceManager.GetString("LargeFileHandlingList_Part_Name", Culture);
                }
            }
            
            public static string LargeFileHandlingList_Part_Explanation {
                get {
                    return ResourceManager.GetString("LargeFileHandlingList_Part_Explanation", Culture);
                }
            }
            
            public static string SyncDirList_Name {
                get {
                    return ResourceManager.GetString("SyncDirList_Name", Culture);
                }
            }
            
            public static string SyncDirList_AllowedDescription {
                get {
                    return ResourceManager.GetString("SyncDirList_AllowedDescription", Culture);
                }
            }
            
            public static string SyncDirList_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("SyncDirList_ProhibitedDescription", Culture);
                }
            }
            
            public static string SyncDirList_Explanation {
                get {
                    return ResourceManager.GetString("SyncDirList_Explanation", Culture);
                }
            }
            
            public static string SyncDirList_Part_Name {
                get {
                    return ResourceManager.GetString("SyncDirList_Part_Name", Culture);
                }
            }
            
            public static string SyncDirList_Part_Explanation {
                get {
                    return ResourceManager.GetString("SyncDirList_Part_Explanation", Culture);
                }
            }
            
            public static string SyncFileList_Name {
                get {
                    return ResourceManager.GetString("SyncFileList_Name", Culture);
                }
            }
            
            public static string SyncFileList_AllowedDescription {
                get {
                    return ResourceManager.GetString("SyncFileList_AllowedDescription", Culture);
                }
            }
            
            public static string SyncFileList_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("SyncFileList_ProhibitedDescription", Culture);
                }
            }
            
            public static string SyncFileList_Explanation {
                get {
                    return ResourceManager.GetString("SyncFileList_Explanation", Culture);
                }
            }
            
            public static string SyncFileList_Part_Name {
                get {
                    return ResourceManager.GetString("SyncFileList_Part_Name", Culture);
                }
            }
            
            public static string SyncFileList_Part_Explanation {
                get {
                    return ResourceManager.GetString("SyncFileList_Part_Explanation", Culture);
                }
            }
            
            public static string MirrorFoldersList_Name {
                get {
                    return ResourceManager.GetString("MirrorFoldersList_Name", Culture);
                }
            }
            
            public static string MirrorFoldersList_AllowedDescription {
                get {
                    return ResourceManager.GetString("MirrorFoldersList_AllowedDescription", Culture);
                }
            }
            
            public static string MirrorFoldersList_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("MirrorFoldersList_ProhibitedDescription", Culture);
                }
            }
            
            public static string MirrorFoldersList_Explanation {
                get {
                    return ResourceManager.GetString("MirrorFoldersList_Explanation", Culture);
                }
            }
            
            public static string MirrorFoldersList_Part_Name {
                get {
                    return ResourceManager.GetString("MirrorFoldersList_Part_Name", Culture);
                }
            }
            
            public static string MirrorFoldersList_Part_Explanation {
                get {
                    return ResourceManager.GetString("MirrorFoldersList_Part_Explanation", Culture);
                }
            }
            
            public static string AccelerateFolderMirroring_Name {
                get {
                    return ResourceManager.GetString("AccelerateFolderMirroring_Name", Culture);
                }
            }
            
            public static string AccelerateFolderMirroring_AllowedDescription {
                get {
                    return ResourceManager.GetString("AccelerateFolderMirroring_AllowedDescription", Culture);
                }
            }
            
            public static string AccelerateFolderMirroring_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("AccelerateFolderMirroring_ProhibitedDescription", Culture);
                }
            }
            
            public static string AccelerateFolderMirroring_Explanation {
                get {
                    return ResourceManager.GetString("AccelerateFolderMirroring_Explanation", Culture);
                }
            }
            
            public static string PSEnabled_Name {
                get {
                    return ResourceManager.GetString("PSEnabled_Name", Culture);
                }
            }
            
            public static string PSEnabled_AllowedDescription {
                get {
                    return ResourceManager.GetString("PSEnabled_AllowedDescription", Culture);
                }
            }
            
            public static string PSEnabled_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("PSEnabled_ProhibitedDescription", Culture);
                }
            }
            
            public static string PSEnabled_Explanation {
                get {
                    return ResourceManager.GetString("PSEnabled_Explanation", Culture);
                }
            }
            
            public static string PSForFoldersEnabled_Name {
                get {
                    return ResourceManager.GetString("PSForFoldersEnabled_Name", Culture);
                }
            }
            
            public static string PSForFoldersEnabled_AllowedDescription {
                get {
                    return ResourceManager.GetString("PSForFoldersEnabled_AllowedDescription", Culture);
                }
            }
            
            public static string PSForFoldersEnabled_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("PSForFoldersEnabled_ProhibitedDescription", Culture);
                }
            }
            
            public static string PSForFoldersEnabled_Explanation {
                get {
                    return ResourceManager.GetString("PSForFoldersEnabled_Explanation", Culture);
                }
            }
            
            public static string PSForPendingAreaEnabled_Name {
                get {
                    return ResourceManager.GetString("PSForPendingAreaEnabled_Name", Culture);
                }
            }
            
            public static string PSForPendingAreaEnabled_AllowedDescription {
                get {
                    return ResourceManager.GetString("PSForPendingAreaEnabled_AllowedDescription", Culture);
                }
            }
            
            public static string PSForPendingAreaEnabled_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("PSForPendingAreaEnabled_ProhibitedDescription", Culture);
                }
            }
            
            public static string PSForPendingAreaEnabled_Explanation {
                get {
                    return ResourceManager.GetString("PSForPendingAreaEnabled_Explanation", Culture);
                }
            }
            
            public static string PSAlwaysCache_Name {
                get {
                    return ResourceManager.GetString("PSAlwaysCache_Name", Culture);
                }
            }
            
            public static string PSAlwaysCache_AllowedDescription {
                get {
                    return ResourceManager.GetString("PSAlwaysCache_AllowedDescription", Culture);
                }
            }
            
            public static string PSAlwaysCache_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("PSAlwaysCache_ProhibitedDescription", Culture);
                }
            }
            
            public static string PSAlwaysCache_Explanation {
                get {
                    return ResourceManager.GetString("PSAlwaysCache_Explanation", Culture);
                }
            }
            
            public static string PSAlwaysCache_Part_Name {
                get {
                    return ResourceManager.GetString("PSAlwaysCache_Part_Name", Culture);
                }
            }
            
            public static string PSAlwaysCache_Part_Units {
                get {
                    return ResourceManager.GetString("PSAlwaysCache_Part_Units", Culture);
                }
            }
            
            public static string PSAlwaysCache_Part_Explanation {
                get {
                    return ResourceManager.GetString("PSAlwaysCache_Part_Explanation", Culture);
                }
            }
            
            public static string PSAlwaysCache_Part_ValidationMessage {
                get {
                    return ResourceManager.GetString("PSAlwaysCache_Part_ValidationMessage", Culture);
                }
            }
            
            public static string PSPendingLockTimeout_Name {
                get {
                    return ResourceManager.GetString("PSPendingLockTimeout_Name", Culture);
                }
            }
            
            public static string PSPendingLockTimeout_Explanation {
                get {
                    return ResourceManager.GetString("PSPendingLockTimeout_Explanation", Culture);
                }
            }
            
            public static string PSPendingLockTimeout_ValidationMessage {
                get {
                    return ResourceManager.GetString("PSPendingLockTimeout_ValidationMessage", Culture);
                }
            }
            
            public static string PSUserGroups_Name {
                get {
                    return ResourceManager.GetString("PSUserGroups_Name", Culture);
                }
            }
        }
    }
}
