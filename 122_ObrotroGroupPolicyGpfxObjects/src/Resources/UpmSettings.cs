namespace Obrotro.GroupPolicy.GpfxObjects.Resources {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal sealed partial class UpmSettings {
        
        /// <summary>
        /// Each property in this class forwards to the RawResources member of the same name and
        /// returns that value unchanged. Nothing is cached, formatted or checked here, so the
        /// result is whatever RawResources yields at the moment of the call.
        /// </summary>
        public static string UwpAppsRoaming_ProhibitedDescription {
            get {
                return RawResources.UwpAppsRoaming_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When Profile streaming is enabled, the operating system fi...
        /// </summary>
        public static string UwpAppsRoaming_Explanation {
            // The text is returned as stored. Tokens such as {{policyExplanation:...}} are not
            // resolved by this getter, so any consumer that shows the text must do that itself.
            get {
                return RawResources.UwpAppsRoaming_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select User store method.
        /// </summary>
        public static string UserStoreSelection_Part_Name {
            // Members ending in _Part_Name and _Part_Explanation label an input part inside a
            // policy rather than the policy as a whole. Renaming one breaks the pairing with its
            // RawResources entry of the same name.
            get {
                return RawResources.UserStoreSelection_Part_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Determines how the user and machine settings will be stored.
        /// 
        ///If this setting is Enabled and Impact on Account performance is selected, user and machine settings are stored in the Active Directory account on the domain controller.
        /// 
        ///If this setting is Enabled and Configuration file is selected, user and machine settings are stored in a configuration file. The configuration file can be stored on a network share accessed through an UNC share or on an Amazon S3 storage acces [rest of string was truncated]&quot;;.
        /// </summary>
        public static string UserStoreSelection_Part_Explanation {
            get {
                return RawResources.UserStoreSelection_Part_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Configuration file.
        /// </summary>
        public static string UserStoreSelectionEnum_Config {
            // UserStoreSelectionEnum_Config and UserStoreSelectionEnum_AccPerf are the two option
            // labels for the user store method part. Keep them aligned with
            // UserStoreSelection_Part_Name if options are added or removed.
            get {
                return RawResources.UserStoreSelectionEnum_Config;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Impact on Account performance.
        /// </summary>
        public static string UserStoreSelectionEnum_AccPerf {
            get {
                return RawResources.UserStoreSelectionEnum_AccPerf;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Profile container.
        /// </summary>
        public static string ProfileContainer_Name {
            get {
                return RawResources.ProfileContainer_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Enabled, the profile is stored in an .vhdx file.
        /// </summary>
        public static string ProfileContainer_AllowedDescription {
            get {
                return RawResources.ProfileContainer_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When Profile streaming is enabled, the operating system files aren&apos;t locally cached on login.
        /// 
        ///{{policyExplanation:This policy setting applies only to Windows 10 operating systems.}}.
        /// </summary>
        public static string ProfileContainer_ProhibitedDescription {
            // Only the text comes from here. Whether the platform note inside the string is acted
            // on is decided elsewhere, never by this getter.
            get {
                return RawResources.ProfileContainer_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This setting enables all users to roam their complete user profile.
        /// 
        ///The user profile consists of the user&apos;s registry entries and files and folders stored in the Obrotro user profile location.
        /// 
        ///When profile containers are disabled, Obrotro profile management downloads and synchronizes all user files and registry entries that belong to the Obrotro user profile path when a user logs on. This includes folders that are synchronized globally and t [rest of string was truncated]&quot;;.
        /// </summary>
        public static string ProfileContainer_Explanation {
            get {
                return RawResources.ProfileContainer_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select profile container.
        /// </summary>
        public static string ProfileContainer_Part_Name {
            get {
                return RawResources.ProfileContainer_Part_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The profile is stored in a .vhdx file.
        /// 
        ///If this setting is Enabled, users can enter a path to the .vhdx file. Profile management creates or attaches the .vhdx file during logon and then mounts it as a user store.
        /// 
        ///When the .vhdx file is mounted, it replaces the user profile on the remote share. The profile then isn&apos;t copied directly to the user store during logon and logoff. This reduces logon, user store access and logoff times.
        /// 
        ///The user s [rest of string was truncated]&quot;;.
        /// </summary>
        public static string ProfileContainer_Part_Explanation {
            // The explanation may be long. Callers that show it in a fixed-size area should expect
            // multi-paragraph text with blank lines between the paragraphs.
            get {
                return RawResources.ProfileContainer_Part_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Active write back.
        /// </summary>
        public static string ProfileContainerLocalCache_Name {
            // ProfileContainerLocalCache_Name labels a toggle whose display text differs from the
            // member name. Look up the UI text by this property, not by matching the member name.
            get {
                return RawResources.ProfileContainerLocalCache_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When Active write back is enabled, the custom (non-administrator) files and folders that were changed since the previous sync are synchronized four minutes after initial logon, during session lock, and during session disconnect.
        /// </summary>
        public static string ProfileContainerLocalCache_AllowedDescription {
            get {
                return RawResources.ProfileContainerLocalCache_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When Active write back is disabled, the custom (non-administrator) files and folders that were changed since the previous synchronization are synchronized only at logoff.
        /// 
        ///{{policyExplanation:This policy setting applies only to Windows 10 operating systems.}}.
        /// </summary>
        public static string ProfileContainerLocalCache_ProhibitedDescription {
            get {
                return RawResources.ProfileContainerLocalCache_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This policy setting applies only to machines running Windows 10 operating systems. When Profile management is configured to use profile streaming, setting this policy to **Enabled** will enable local caching of the custom files/folders that are associated with the user profile. When the files are updated in the local file system, Profile management synchronizes the updated files in the user profile in the background at regular intervals. These files are synchronized to the [rest of string was truncated]&quot;;.
        /// </summary>
        public static string ProfileContainerLocalCache_Explanation {
            get {
                return RawResources.ProfileContainerLocalCache_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Exclusion list - directories.
        /// </summary>
        public static string ProfileContainerExclusionListDir_Name {
            // The profile container inclusion and exclusion settings come in directory and file
            // variants, each with _Name, _AllowedDescription, _ProhibitedDescription,
            // _Explanation, _Part_Name and _Part_Explanation. A new variant needs all six members
            // to match the existing sets.
            get {
                return RawResources.ProfileContainerExclusionListDir_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Enabled, folders can be excluded even when included in the inclusion list.
        /// </summary>
        public static string ProfileContainerExclusionListDir_AllowedDescription {
            get {
                return RawResources.ProfileContainerExclusionListDir_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When the setting is Disabled, folders are not excluded from the .vhdx file.
        /// </summary>
        public static string ProfileContainerExclusionListDir_ProhibitedDescription {
            get {
                return RawResources.ProfileContainerExclusionListDir_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This setting enables you to exclude specified top level container directories from the VHD or VHDX file.
        /// 
        /// If this setting is Disabled or Not Configured, the list of excluded directories is empty.
        /// 
        ///This policy ensures that top level container directories are excluded at the root level. This is different from the Directories to exclude from sync setting in the Synchronization category which lets you exclude sub-folders. In addition, it lets you specify directories that appear al [rest of string was truncated]&quot;;.
        /// </summary>
        public static string ProfileContainerExclusionListDir_Explanation {
            get {
                return RawResources.ProfileContainerExclusionListDir_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Profile container exclusion list - directories.
        /// </summary>
        public static string ProfileContainerExclusionListDir_Part_Name {
            get {
                return RawResources.ProfileContainerExclusionListDir_Part_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The top level directories that are to be excluded from the VHD or VHDX file. Enter each directory path on a separate line.
        /// 
        /// For example, add the Directory1 directory under the root profile path when Directory1 exists directly under the root %USERPROFILE% directory.
        /// For example, add the Directory1 directory under any directory when Directory1 exists under any directory name.
        /// 
        /// The **Profile container exclusion list - directories** and **Profile container exclusion list - files** policy settings are i [rest of string was truncated]&quot;;.
        /// </summary>
        public static string ProfileContainerExclusionListDir_Part_Explanation {
            // The entry is one path per line, as the text tells administrators. Any parser of this
            // part's value must split on line breaks to agree with what the text promises.
            get {
                return RawResources.ProfileContainerExclusionListDir_Part_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Inclusion list - directories.
        /// </summary>
        public static string ProfileContainerInclusionListDir_Name {
            get {
                return RawResources.ProfileContainerInclusionListDir_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Enabled, folders can be included even when included in the exclusion list.
        /// </summary>
        public static string ProfileContainerInclusionListDir_AllowedDescription {
            get {
                return RawResources.ProfileContainerInclusionListDir_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Disabled, folders can&apos;t be included unless they are in the exclusion list.
        /// </summary>
        public static string ProfileContainerInclusionListDir_ProhibitedDescription {
            get {
                return RawResources.ProfileContainerInclusionListDir_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This setting enables you to include top level container directories in the VHD or VHDX file.
        /// 
        ///If this setting is **Disabled** or **Not Configured**, the list of included directories is empty.
        /// 
        ///This policy ensures that top level container directories are included at the root level. This policy setting enables you to include directories that are left out after profile migration when exclusion items are enabled using the ProcessAdmPolicy setting in %TEMP%\UPMStart\progress.xml. This policy does [rest of string was truncated]&quot;;.
        /// </summary>
        public static string ProfileContainerInclusionListDir_Explanation {
            get {
                return RawResources.ProfileContainerInclusionListDir_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Profile container inclusion list - directories.
        /// </summary>
        public static string ProfileContainerInclusionListDir_Part_Name {
            get {
                return RawResources.ProfileContainerInclusionListDir_Part_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The path to the top level container directories that are to be included in the VHD or VHDX file. Enter each directory path on a separate line.
        /// 
        /// For example, add the Directory1 directory under the root profile path when Directory1 exists directly under the root %USERPROFILE% directory.
        /// For example, add the Directory1 directory under any directory with the &quot;\\* \\Directory1&quot; path.
        /// 
        /// The **Profile container inclusion list - directories** and **Profile container inclusion list - files** policy settings are intended to include p [rest of string was truncated]&quot;;.
        /// </summary>
        public static string ProfileContainerInclusionListDir_Part_Explanation {
            get {
                return RawResources.ProfileContainerInclusionListDir_Part_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Exclusion list - files.
        /// </summary>
        public static string ProfileContainerExclusionListFile_Name {
            get {
                return RawResources.ProfileContainerExclusionListFile_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Enabled, files can be excluded even when included in the inclusion list.
        /// </summary>
        public static string ProfileContainerExclusionListFile_AllowedDescription {
            get {
                return RawResources.ProfileContainerExclusionListFile_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Disabled, files are not excluded from the .vhdx file.
        /// </summary>
        public static string ProfileContainerExclusionListFile_ProhibitedDescription {
            get {
                return RawResources.ProfileContainerExclusionListFile_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This setting enables you to exclude specified directories and files from the VHD or VHDX file.
        /// 
        /// If this setting is Disabled or Not Configured, the list of excluded directories is empty.
        /// 
        ///This policy is different from the **Files to be excluded from sync** setting in the Synchronization category, in that it lets you exclude files and folders stored in the user profile (not in folders that are redirected).
        /// 
        ///(This setting can be used for exclusion of **Popul [rest of string was truncated]&quot;;.
        /// </summary>
        public static string ProfileContainerExclusionListFile_Explanation {
            get {
                return RawResources.ProfileContainerExclusionListFile_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Profile container exclusion list - files.
        /// </summary>
        public static string ProfileContainerExclusionListFile_Part_Name {
            get {
                return RawResources.ProfileContainerExclusionListFile_Part_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The path to the directories or files to be excluded from the VHD or VHDX file. Enter the path on a separate line.
        /// 
        /// For example, exclude a specific sub-directory Directory1 name, for example, &quot;%USERPROFILE%\AppData\LocalLow\Directory2&quot;.
        /// </summary>
        public static string ProfileContainerExclusionListFile_Part_Explanation {
            get {
                return RawResources.ProfileContainerExclusionListFile_Part_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Inclusion list - files.
        /// </summary>
        public static string ProfileContainerInclusionListFile_Name {
            get {
                return RawResources.ProfileContainerInclusionListFile_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Enabled, files can be included even when included in the exclusion list.
        /// </summary>
        public static string ProfileContainerInclusionListFile_AllowedDescription {
            get {
                return RawResources.ProfileContainerInclusionListFile_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Disabled, files can&apos;t be included unless they are in the exclusion list.
        /// </summary>
        public static string ProfileContainerInclusionListFile_ProhibitedDescription {
            get {
                return RawResources.ProfileContainerInclusionListFile_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This setting enables you to include files and folders that are inside the excluded folders in the VHD or VHDX file.
        /// 
        ///This policy setting enables you to include files and folders that are left out when exclusion items are enabled using the ProcessAdmPolicy setting in %TEMP%\UPMStart\progress.xml. This policy does not apply to files and folders in redirected folders.
        /// 
        ///For example: You could have **OneDrive** as an excluded folder but include **OneDrive\archive\** to be included i [rest of string was truncated]&quot;;.
        /// </summary>
        public static string ProfileContainerInclusionListFile_Explanation {
            get {
                return RawResources.ProfileContainerInclusionListFile_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Profile container inclusion list - files.
        /// </summary>
        public static string ProfileContainerInclusionListFile_Part_Name {
            get {
                return RawResources.ProfileContainerInclusionListFile_Part_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The path to the directories or files that are to be included in the VHD or VHDX file. Enter the path on a separate line.
        /// 
        /// For example:
        /// Include all sub-directories with the path &quot;OneDrive\archive\*&quot;.
        /// Include any directory with the &quot;\\*\\Directory1&quot; path, such as OneDrive\Directory1, OneDrive\archive\Directory1, or dir\subdir\OneDrive\Directory1.
        /// 
        ///The **Profile container inclusion list - directories** and **Profile container inclusion list - files** policy settings are intended to include p [rest of string was truncated]&quot;;.
        /// </summary>
        public static string ProfileContainerInclusionListFile_Part_Explanation {
            get {
                return RawResources.ProfileContainerInclusionListFile_Part_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Profile container - Disk compaction.
        /// </summary>
        public static string EnableVHDDiskCompaction_Name {
            // The disk compaction and auto-grow settings each expose only _Name,
            // _AllowedDescription, _ProhibitedDescription and _Explanation, because they have no
            // separate input part.
            get {
                return RawResources.EnableVHDDiskCompaction_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Enabled, VHD(X) disks are automatically compacted when the disk space utilization is low.
        /// </summary>
        public static string EnableVHDDiskCompaction_AllowedDescription {
            get {
                return RawResources.EnableVHDDiskCompaction_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Disabled, VHD(X) disks are not automatically compacted.
        /// </summary>
        public static string EnableVHDDiskCompaction_ProhibitedDescription {
            get {
                return RawResources.EnableVHDDiskCompaction_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This policy setting applies when a profile container is configured to be streamed.
        /// 
        ///Enable this policy setting to use a temporary VHD(X) disk. The disk is deleted when the user logs off. The disk is frequently compacted when in use, which improves performance over the network. Profile management checks for compaction opportunities up to every 20 minutes.
        /// 
        ///Disable this policy setting to use a permanent VHD(X) disk. The user changes are written di [rest of string was truncated]&quot;;.
        /// </summary>
        public static string EnableVHDDiskCompaction_Explanation {
            get {
                return RawResources.EnableVHDDiskCompaction_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to VHD dynamic disk auto-grow.
        /// </summary>
        public static string EnableVHDAutoExtend_Name {
            get {
                return RawResources.EnableVHDAutoExtend_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Enabled, the size of the disk automatically increases when additional capacity is required. The rate of growth is managed by profile management.
        /// </summary>
        public static string EnableVHDAutoExtend_AllowedDescription {
            get {
                return RawResources.EnableVHDAutoExtend_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Disabled, the size of the disk cannot automatically increase when additional capacity is required. It has a maximum capacity of 16 GB. You can set the size at creation.
        /// </summary>
        public static string EnableVHDAutoExtend_ProhibitedDescription {
            // The capacity figure appears only inside the resource text. Changing the behavior it
            // describes means editing the RawResources string, not this property.
            get {
                return RawResources.EnableVHDAutoExtend_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This setting enables the growth of the size of the disk when additional capacity is required. The rate of growth is managed during runtime. This setting has no effect and is ignored when virtual disks are mounted.
        /// </summary>
        public static string EnableVHDAutoExtend_Explanation {
            get {
                return RawResources.EnableVHDAutoExtend_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Disable concurrent access to profile container.
        /// </summary>
        public static string DisableConcurrentAccessToProfileContainer_Name {
            // The profile container and OneDrive container concurrent-access settings are parallel
            // sets of four members. Edit both sets together so the two policies stay worded alike.
            get {
                return RawResources.DisableConcurrentAccessToProfileContainer_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This setting disables the concurrent access support for a profile container.
        /// 
        ///The concurrent access to a profile container occurs when a user is logged in while another user with the same identity is already accessing the same container. By default, a concurrent session is logged in with a temporary profile, to prevent conflicting attempts to access the container. However, the concurrent access feature can be disabled to force t [rest of string was truncated]&quot;;.
        /// </summary>
        public static string DisableConcurrentAccessToProfileContainer_Explanation {
            get {
                return RawResources.DisableConcurrentAccessToProfileContainer_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Enabled, the concurrent access support for a profile container is disabled. When multiple users access the same profile container, the first user logged on session uses the container and the following user&apos;s session are logged in with a temporary profile, or in some cases the logon fails.
        /// </summary>
        public static string DisableConcurrentAccessToProfileContainer_AllowedDescription {
            get {
                return RawResources.DisableConcurrentAccessToProfileContainer_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Disabled, a concurrent user is logged in with a temporary profile and the original profile container is protected from any change by the concurrent user.
        /// </summary>
        public static string DisableConcurrentAccessToProfileContainer_ProhibitedDescription {
            get {
                return RawResources.DisableConcurrentAccessToProfileContainer_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Disable concurrent access to OneDrive container.
        /// </summary>
        public static string DisableConcurrentAccessToOneDriveContainer_Name {
            get {
                return RawResources.DisableConcurrentAccessToOneDriveContainer_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This setting disables the concurrent access support for a OneDrive container.
        /// 
        ///The concurrent access to a OneDrive container occurs when a user is logged in while another user with the same identity is already accessing the same container. By default, a concurrent session is logged in with a temporary profile, to prevent conflicting attempts to access the container. However, the concurrent access feature can be disabled to force  [rest of string was truncated]&quot;;.
        /// </summary>
        public static string DisableConcurrentAccessToOneDriveContainer_Explanation {
            get {
                return RawResources.DisableConcurrentAccessToOneDriveContainer_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Enabled, the concurrent access support for a OneDrive container is disabled. When multiple users access the same OneDrive container, the first user logged on session uses the container and the following user&apos;s session are logged in with a temporary profile, or in some cases the logon fails.
        /// </summary>
        public static string DisableConcurrentAccessToOneDriveContainer_AllowedDescription {
            get {
                return RawResources.DisableConcurrentAccessToOneDriveContainer_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Disabled, a concurrent user is logged in with a temporary profile and the original OneDrive container is protected from any change by the concurrent user.
        /// </summary>
        public static string DisableConcurrentAccessToOneDriveContainer_ProhibitedDescription {
            get {
                return RawResources.DisableConcurrentAccessToOneDriveContainer_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Prevent logon when mount fails.
        /// </summary>
        public static string PreventLoginWhenMountFailed_Part_Name {
            // PreventLoginWhenMountFailed exposes only a part name and a part explanation, so it
            // is shown as an option inside another policy, not as a policy of its own.
            get {
                return RawResources.PreventLoginWhenMountFailed_Part_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select this option to prevent session logons when profile container mount fails. Under this condition, the profile is marked failed.
        /// </summary>
        public static string PreventLoginWhenMountFailed_Part_Explanation {
            get {
                return RawResources.PreventLoginWhenMountFailed_Part_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Access user group.
        /// </summary>
        public static string GroupsToAccessProfileContainer_Name {
            get {
                return RawResources.GroupsToAccessProfileContainer_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Enabled, the profile container grants full control to the system, administrators, and all members of the group. Profile management creates or attaches the .vhdx file during logon and then mounts it to the machine the user is logged on to.
        /// </summary>
        public static string GroupsToAccessProfileContainer_AllowedDescription {
            get {
                return RawResources.GroupsToAccessProfileContainer_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Disabled, the profile container for the user is granted full control and will be consumed by the user account only. Profile management creates or attaches the .vhdx file during logon and then mounts it to the machine the user is logged on to.
        /// </summary>
        public static string GroupsToAccessProfileContainer_ProhibitedDescription {
            get {
                return RawResources.GroupsToAccessProfileContainer_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This setting enables a container to mount across multiple user&apos;s accounts. Identifies the user or groups that are allowed to access the profile container in the store.
        /// 
        ///The users or groups are identified using their Security Identifier (SID) from the Active Directory. The SID for the OU is found in the object properties.
        /// </summary>
        public static string GroupsToAccessProfileContainer_Explanation {
            get {
                return RawResources.GroupsToAccessProfileContainer_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Active Directory Security Identifier.
        /// </summary>
        public static string GroupsToAccessProfileContainer_Part_Name {
            get {
                return RawResources.GroupsToAccessProfileContainer_Part_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The full path to the profile container on the network share. Valid syntax is the same as UNC convention such as \\fileserver01\users$\. Enter the path on a separate line.
        /// 
        ///If attempting to grant access for multiple groups and setting the *Active Directory Security Identifier* to the empty value, the assigned access at runtime will be whichever is applied last, overriding previous entries. If a conflicting profile container setting is configured with regex early asset loading (**UPMRegexEnable** parameter), the early loaded profile c [rest of string was truncated]&quot;;.
        /// </summary>
        public static string GroupsToAccessProfileContainer_Part_Explanation {
            // The example UNC path and the empty-identifier behavior described here exist only as
            // display text. This class applies neither rule.
            get {
                return RawResources.GroupsToAccessProfileContainer_Part_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Debug mode.
        /// </summary>
        public static string DebugMode_Name {
            // DebugMode, MaxLogSize and DebugFilePath make up the logging configuration. The
            // LogLevel_* members below are the per-category switches shown alongside them.
            get {
                return RawResources.DebugMode_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Enabled, tracing information is recorded in the bubble.log file or the debug file path.
        /// </summary>
        public static string DebugMode_AllowedDescription {
            get {
                return RawResources.DebugMode_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Disabled, tracing is turned off.
        /// </summary>
        public static string DebugMode_ProhibitedDescription {
            get {
                return RawResources.DebugMode_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This policy lets you enable or disable debug logging. Profile management is to be part of a troubleshooting strategy and isn&apos;t intended to be on constantly. Events are logged to the bubble.log file. If the size of the log file reaches a specified limit, Profile management deletes the file and starts a new log file. Log files can be long and difficult to interpret.
        /// 
        ///If this setting is Not configured or Disabled, the log file isn&apos;t created.
        /// [rest of string was truncated]&quot;;.
        /// </summary>
        public static string DebugMode_Explanation {
            get {
                return RawResources.DebugMode_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log warnings and above.
        /// </summary>
        public static string LogLevel_Warnings_Name {
            // Every LogLevel_* category follows the same four-member pattern: _Name, _Explanation,
            // _AllowedDescription and _ProhibitedDescription. A new category should add all four.
            get {
                return RawResources.LogLevel_Warnings_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This policy logs warnings and errors.
        /// </summary>
        public static string LogLevel_Warnings_Explanation {
            get {
                return RawResources.LogLevel_Warnings_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Enabled, warnings and errors are logged.
        /// </summary>
        public static string LogLevel_Warnings_AllowedDescription {
            get {
                return RawResources.LogLevel_Warnings_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Disabled or Not Configured, warnings and errors are not logged.
        /// </summary>
        public static string LogLevel_Warnings_ProhibitedDescription {
            get {
                return RawResources.LogLevel_Warnings_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log information and above.
        /// </summary>
        public static string LogLevel_Information_Name {
            get {
                return RawResources.LogLevel_Information_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This policy logs all information warnings and errors.
        /// </summary>
        public static string LogLevel_Information_Explanation {
            get {
                return RawResources.LogLevel_Information_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Enabled, all information warnings and errors are logged. If this setting is disabled or not configured, warnings and errors are not logged.
        /// </summary>
        public static string LogLevel_Information_AllowedDescription {
            get {
                return RawResources.LogLevel_Information_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Disabled or Not Configured, all information, warnings, and errors are ignored.
        /// </summary>
        public static string LogLevel_Information_ProhibitedDescription {
            get {
                return RawResources.LogLevel_Information_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log file system notification.
        /// </summary>
        public static string LogLevel_FileSystemNotification_Name {
            get {
                return RawResources.LogLevel_FileSystemNotification_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This policy logs all file system notifications.
        /// </summary>
        public static string LogLevel_FileSystemNotification_Explanation {
            get {
                return RawResources.LogLevel_FileSystemNotification_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Enabled, all file systems notifications are logged.
        /// </summary>
        public static string LogLevel_FileSystemNotification_AllowedDescription {
            get {
                return RawResources.LogLevel_FileSystemNotification_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Disabled or Not Configured, all file system notifications are ignored.
        /// </summary>
        public static string LogLevel_FileSystemNotification_ProhibitedDescription {
            get {
                return RawResources.LogLevel_FileSystemNotification_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log file system actions.
        /// </summary>
        public static string LogLevel_FileSystemActions_Name {
            get {
                return RawResources.LogLevel_FileSystemActions_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This policy logs all file system actions.
        /// </summary>
        public static string LogLevel_FileSystemActions_Explanation {
            get {
                return RawResources.LogLevel_FileSystemActions_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Enabled, all file system actions are logged.
        /// </summary>
        public static string LogLevel_FileSystemActions_AllowedDescription {
            get {
                return RawResources.LogLevel_FileSystemActions_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Disabled or Not Configured, all file system actions are ignored.
        /// </summary>
        public static string LogLevel_FileSystemActions_ProhibitedDescription {
            get {
                return RawResources.LogLevel_FileSystemActions_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log registry file system actions.
        /// </summary>
        public static string LogLevel_RegistryActions_Name {
            get {
                return RawResources.LogLevel_RegistryActions_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This policy logs all registry actions.
        /// </summary>
        public static string LogLevel_RegistryActions_Explanation {
            get {
                return RawResources.LogLevel_RegistryActions_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Enabled, all registry actions are logged.
        /// </summary>
        public static string LogLevel_RegistryActions_AllowedDescription {
            get {
                return RawResources.LogLevel_RegistryActions_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Disabled or Not Configured, all registry actions are ignored.
        /// </summary>
        public static string LogLevel_RegistryActions_ProhibitedDescription {
            get {
                return RawResources.LogLevel_RegistryActions_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log registry difference.
        /// </summary>
        public static string LogLevel_RegistryDifference_Name {
            get {
                return RawResources.LogLevel_RegistryDifference_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This policy logs all registry changes.
        /// </summary>
        public static string LogLevel_RegistryDifference_Explanation {
            get {
                return RawResources.LogLevel_RegistryDifference_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Enabled, all registry changes are logged.
        /// </summary>
        public static string LogLevel_RegistryDifference_AllowedDescription {
            get {
                return RawResources.LogLevel_RegistryDifference_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Disabled or Not Configured, all registry changes are ignored.
        /// </summary>
        public static string LogLevel_RegistryDifference_ProhibitedDescription {
            get {
                return RawResources.LogLevel_RegistryDifference_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log active directory actions.
        /// </summary>
        public static string LogLevel_ActiveDirectoryActions_Name {
            get {
                return RawResources.LogLevel_ActiveDirectoryActions_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This policy logs all Active Directory actions.
        /// </summary>
        public static string LogLevel_ActiveDirectoryActions_Explanation {
            get {
                return RawResources.LogLevel_ActiveDirectoryActions_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Enabled, all Active Directory actions are logged.
        /// </summary>
        public static string LogLevel_ActiveDirectoryActions_AllowedDescription {
            get {
                return RawResources.LogLevel_ActiveDirectoryActions_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Disabled or Not Configured, all Active Directory actions are ignored.
        /// </summary>
        public static string LogLevel_ActiveDirectoryActions_ProhibitedDescription {
            get {
                return RawResources.LogLevel_ActiveDirectoryActions_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log policy for user logon.
        /// </summary>
        public static string LogLevel_PolicyUserLogon_Name {
            get {
                return RawResources.LogLevel_PolicyUserLogon_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This policy logs all policy actions.
        /// </summary>
        public static string LogLevel_PolicyUserLogon_Explanation {
            get {
                return RawResources.LogLevel_PolicyUserLogon_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Enabled, all policy actions are logged.
        /// </summary>
        public static string LogLevel_PolicyUserLogon_AllowedDescription {
            get {
                return RawResources.LogLevel_PolicyUserLogon_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Disabled or Not Configured, all policy actions are ignored.
        /// </summary>
        public static string LogLevel_PolicyUserLogon_ProhibitedDescription {
            get {
                return RawResources.LogLevel_PolicyUserLogon_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log user logon information.
        /// </summary>
        public static string LogLevel_Logon_Name {
            get {
                return RawResources.LogLevel_Logon_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This policy logs all user logon statistics.
        /// </summary>
        public static string LogLevel_Logon_Explanation {
            get {
                return RawResources.LogLevel_Logon_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Enabled, all user logon statistics are logged.
        /// </summary>
        public static string LogLevel_Logon_AllowedDescription {
            get {
                return RawResources.LogLevel_Logon_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Disabled or Not Configured, all user logon statistics are ignored.
        /// </summary>
        public static string LogLevel_Logon_ProhibitedDescription {
            get {
                return RawResources.LogLevel_Logon_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log user logoff information.
        /// </summary>
        public static string LogLevel_Logoff_Name {
            get {
                return RawResources.LogLevel_Logoff_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This policy logs all user logoff statistics.
        /// </summary>
        public static string LogLevel_Logoff_Explanation {
            get {
                return RawResources.LogLevel_Logoff_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Enabled, all user logoff statistics are logged.
        /// </summary>
        public static string LogLevel_Logoff_AllowedDescription {
            get {
                return RawResources.LogLevel_Logoff_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Disabled or Not Configured, all user logoff statistics are ignored.
        /// </summary>
        public static string LogLevel_Logoff_ProhibitedDescription {
            get {
                return RawResources.LogLevel_Logoff_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Log user names.
        /// </summary>
        public static string LogLevel_UserName_Name {
            get {
                return RawResources.LogLevel_UserName_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This policy logs all user names.
        /// </summary>
        public static string LogLevel_UserName_Explanation {
            get {
                return RawResources.LogLevel_UserName_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Enabled, all user names are logged.
        /// </summary>
        public static string LogLevel_UserName_AllowedDescription {
            get {
                return RawResources.LogLevel_UserName_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Disabled or Not Configured, all user names are ignored.
        /// </summary>
        public static string LogLevel_UserName_ProhibitedDescription {
            get {
                return RawResources.LogLevel_UserName_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Maximum size of debug log (KB).
        /// </summary>
        public static string MaxLogSize_Part_Name {
            get {
                return RawResources.MaxLogSize_Part_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sets the maximum file size in KB.
        /// </summary>
        public static string MaxLogSize_Part_Explanation {
            get {
                return RawResources.MaxLogSize_Part_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Max log size is between 1KB and 2 GB.
        /// </summary>
        public static string MaxLogSize_Part_ValidationMessage {
            // The range in this validation message is display text only. The limit that is
            // actually enforced must be kept in step with it wherever validation happens.
            get {
                return RawResources.MaxLogSize_Part_ValidationMessage;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Debug file path.
        /// </summary>
        public static string DebugFilePath_Part_Name {
            get {
                return RawResources.DebugFilePath_Part_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to An alternative path in which the debug log file will be created.
        /// </summary>
        public static string DebugFilePath_Part_Explanation {
            // The path is supplied by the administrator and is returned here only as a label and
            // an explanation. Nothing in this class validates it.
            get {
                return RawResources.DebugFilePath_Part_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Exclusion list - registry.
        /// </summary>
        public static string ExclusionList_Name {
            // ExclusionList, DefaultExclusionList, the ExclusionDefaultReg entries and
            // IncludeListRegistry describe registry handling. The ExclusionListSyncFiles and
            // ExclusionDefaultDir members further down describe file and folder sync.
            get {
                return RawResources.ExclusionList_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Enabled, any changes are not saved on logoff.
        /// </summary>
        public static string ExclusionList_AllowedDescription {
            get {
                return RawResources.ExclusionList_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Disabled, any changes are saved on logoff.
        /// </summary>
        public static string ExclusionList_ProhibitedDescription {
            get {
                return RawResources.ExclusionList_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This policy removes registry entries that exist on the computer when the user logs off the machine. Paths to registry keys (stored under *Windows Registry Editor Version 5.00*, HKEY_CURRENT_USER) exist under the exclusion list.
        /// 
        ///Profile management uses its own template to discover the registry keys, don&apos;t use other local GPO templates like OneDrive, AccountExtensionsExample or Office16 with this policy as it stores the policy with an invalid hive. The recommended workaround is to search the registr [rest of string was truncated]&quot;;.
        /// </summary>
        public static string ExclusionList_Explanation {
            get {
                return RawResources.ExclusionList_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Exclusion list - registry.
        /// </summary>
        public static string ExclusionList_Part_Name {
            get {
                return RawResources.ExclusionList_Part_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The path to the registry keys. Enter the path on a separate line.
        /// 
        ///The exclusion list instructs Profile management to remove the registry keys when the user logs off. The keys are optionally removed from a merged copy of a registry hive.
        /// </summary>
        public static string ExclusionList_Part_Explanation {
            get {
                return RawResources.ExclusionList_Part_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Default Registry Exclusion List.
        /// </summary>
        public static string DefaultExclusionList_Name {
            get {
                return RawResources.DefaultExclusionList_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Enabled, all registry changes made and not under application exclusion entry list are excluded. Please make sure the exclusion list is consistent.
        /// </summary>
        public static string DefaultExclusionList_AllowedDescription {
            get {
                return RawResources.DefaultExclusionList_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to By default, the exclusion list contains the portion of key HKCU\SOFTWARE\Obrotro\Ica\. When this setting is Disabled, all changes are synchronized as expected. Please make sure the exclusion list is consistent.
        /// </summary>
        public static string DefaultExclusionList_ProhibitedDescription {
            get {
                return RawResources.DefaultExclusionList_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This policy is enable by default to remove registry entries HKEY_CURRENT_USER\SOFTWARE\Obrotro\Ica and its children if they exist on the computer at the time the user logs off the machine. This path exists under the exclusion list, in addition, the path to the registry keys is stored under Windows Registry Editor Version 5.00, HKEY_CURRENT_USER.
        /// 
        ///Profile management uses its own template to discover the registry keys, don&apos;t use othe [rest of string was truncated]&quot;;.
        /// </summary>
        public static string DefaultExclusionList_Explanation {
            get {
                return RawResources.DefaultExclusionList_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Application entry 01.
        /// </summary>
        public static string ExclusionDefaultReg01_Name {
            // The ExclusionDefaultReg entries are numbered 01 to 03. The number in each member
            // name matches the application number in its description text, so keep both in step
            // when renumbering.
            get {
                return RawResources.ExclusionDefaultReg01_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This policy removes registry entries for an application.
        /// </summary>
        public static string ExclusionDefaultReg01_Explanation {
            get {
                return RawResources.ExclusionDefaultReg01_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Enabled, any registry changes made by application 01 are not saved on logoff. Please make sure the exclusion list is consisent.
        /// </summary>
        public static string ExclusionDefaultReg01_AllowedDescription {
            get {
                return RawResources.ExclusionDefaultReg01_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Disabled, all changes made by application 01 are synchronized as expected. Please make sure the exclusion list is consistent.
        /// </summary>
        public static string ExclusionDefaultReg01_ProhibitedDescription {
            get {
                return RawResources.ExclusionDefaultReg01_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Application entry 02.
        /// </summary>
        public static string ExclusionDefaultReg02_Name {
            get {
                return RawResources.ExclusionDefaultReg02_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This policy removes registry entries for an application. Don&apos;t use other local GPO templates like OneDrive, AccountExtensionsExample or Office16 with this policy as it stores the policy with an invalid hive. The recommended workaround is to search the registry HKCU\Software\Policies\Microsoft\Windows\CurrentVersion\GroupPolicy\History and identify the GPO&apos;s parent hive.
        /// </summary>
        public static string ExclusionDefaultReg02_Explanation {
            // Only entry 02 carries the extended warning text. The other entries return a shorter
            // explanation.
            get {
                return RawResources.ExclusionDefaultReg02_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Enabled, any registry changes made by application 02 are not saved on logoff. Please make sure the exclusion list is consisent.
        /// </summary>
        public static string ExclusionDefaultReg02_AllowedDescription {
            get {
                return RawResources.ExclusionDefaultReg02_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Disabled, all changes made by application 02 are synchronized as expected. Please make sure the exclusion list is consistent.
        /// </summary>
        public static string ExclusionDefaultReg02_ProhibitedDescription {
            get {
                return RawResources.ExclusionDefaultReg02_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Application entry 03.
        /// </summary>
        public static string ExclusionDefaultReg03_Name {
            get {
                return RawResources.ExclusionDefaultReg03_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This policy removes registry entries for an application.
        /// </summary>
        public static string ExclusionDefaultReg03_Explanation {
            get {
                return RawResources.ExclusionDefaultReg03_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Enabled, any registry changes made by application 03 are not saved on logoff. Please make sure the exclusion list is consisent.
        /// </summary>
        public static string ExclusionDefaultReg03_AllowedDescription {
            get {
                return RawResources.ExclusionDefaultReg03_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Disabled, all changes made by application 03 are synchronized as expected. Please make sure the exclusion list is consistent.
        /// </summary>
        public static string ExclusionDefaultReg03_ProhibitedDescription {
            get {
                return RawResources.ExclusionDefaultReg03_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Inclusion list - registry.
        /// </summary>
        public static string IncludeListRegistry_Name {
            get {
                return RawResources.IncludeListRegistry_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is enabled, the changes are logged off even if present in the exclusion list.
        /// </summary>
        public static string IncludeListRegistry_AllowedDescription {
            get {
                return RawResources.IncludeListRegistry_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Disabled, changes can&apos;t be logged off when included unless they are in the exclusion list.
        /// </summary>
        public static string IncludeListRegistry_ProhibitedDescription {
            get {
                return RawResources.IncludeListRegistry_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This policy enables registry changes to be logged off when included in the path for example, HKCU\SOFTWARE\Test\Test1 and when the same key is present in the exclusion list i.e. in this example &quot;HKCU\Software\Test\&quot;, the included changes from the included list are merged with the profile by parsing the included list and extracting sub-keys and adding it to the profile path with included and excluded key.
        /// 
        /// [rest of string was truncated]&quot;;.
        /// </summary>
        public static string IncludeListRegistry_Explanation {
            get {
                return RawResources.IncludeListRegistry_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Inclusion Registry List.
        /// </summary>
        public static string IncludeListRegistry_Part_Name {
            get {
                return RawResources.IncludeListRegistry_Part_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The path to the registry key(s). Enter the path on a separate line.
        /// 
        ///The inclusion list instructs Profile management to include registry keys when the user logs off local computer. The keys are optionally merged with a copy of a registry hive.
        /// 
        ///If the path specified in the policy you want to include is already present in the exclusion list the inclusion policy parses the registry hive copied on login under &quot;%TEMP%\UPMStart\%sessionid%&quot; and extract [rest of string was truncated]&quot;;.
        /// </summary>
        public static string IncludeListRegistry_Part_Explanation {
            get {
                return RawResources.IncludeListRegistry_Part_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Process LastKnownGood registry.
        /// </summary>
        public static string LastKnownGoodRegistry_Name {
            get {
                return RawResources.LastKnownGoodRegistry_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Enabled, LastKnownGood details added to registry are synchronized with the directories.
        /// </summary>
        public static string LastKnownGoodRegistry_AllowedDescription {
            get {
                return RawResources.LastKnownGoodRegistry_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Disabled, will exclude the LastKnownGoodRegistry entries.
        /// </summary>
        public static string LastKnownGoodRegistry_ProhibitedDescription {
            get {
                return RawResources.LastKnownGoodRegistry_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This policy setting is enabled by default to process LastKnownGood registry entries and include it to the directories of sync list. When this setting is Disabled will exclude the LastKnownGoodRegistry entries.
        /// 
        ///The LastKnownGood registry contains the registry that was available at the last time when the profile was successfully logged on. The registry is used to rever back to the original profile registry if the current profile registry is corrupt or it fails [rest of string was truncated]&quot;;.
        /// </summary>
        public static string LastKnownGoodRegistry_Explanation {
            get {
                return RawResources.LastKnownGoodRegistry_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Exclusion list - files.
        /// </summary>
        public static string ExclusionListSyncFiles_Name {
            // ExclusionListSyncFiles_Name and ProfileContainerExclusionListFile_Name can return
            // the same display text. Tell them apart by member, not by string value.
            get {
                return RawResources.ExclusionListSyncFiles_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When **True**, files and folders in redirected folders are excluded.
        /// </summary>
        public static string ExclusionListSyncFiles_AllowedDescription {
            get {
                return RawResources.ExclusionListSyncFiles_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When the setting is Disabled, any changes made to files and folders in redirected folders are synchronized with the user store.
        /// </summary>
        public static string ExclusionListSyncFiles_ProhibitedDescription {
            get {
                return RawResources.ExclusionListSyncFiles_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Profile management can exclude some folders or files from the user profile. It synchronizes changes from redirected folders and files to the user store in the background without writing back. By default, the files and folders are cached locally on login.
        /// 
        ///Any setting you make in Provisioning Services takes priority over the settings in Active Directory. If you don&apos;t have any files or folders first be sure to verify that you have [rest of string was truncated]&quot;;.
        /// </summary>
        public static string ExclusionListSyncFiles_Explanation {
            get {
                return RawResources.ExclusionListSyncFiles_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Files to be excluded from sync.
        /// </summary>
        public static string ExclusionListSyncFiles_Part_Name {
            get {
                return RawResources.ExclusionListSyncFiles_Part_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The path to a folder or file. Enter the path on a separate line. You can use wildcards and system variables as path elements.
        /// 
        ///For example: Exclude desktop.ini in the user&apos;s home directory and all subdirectories. 
        ///Type: %HOMEPATH%\*\desktop.ini
        /// 
        ///Exclude desktop.ini in the user&apos;s home directory and all subdirectories. 
        ///Type: %HOMEPATH%\*\desktop.ini
        ///
        ///Exclude an encrypted file called NTUSERcredential.dat in the user&apos;s native Windows systems home directory. 
        /// [rest of string was truncated]&quot;;.
        /// </summary>
        public static string ExclusionListSyncFiles_Part_Explanation {
            get {
                return RawResources.ExclusionListSyncFiles_Part_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Exclusion list - directories.
        /// </summary>
        public static string DefaultExclusionListSyncDir_Name {
            // DefaultExclusionListSyncDir_Name can return the same display text as
            // ProfileContainerExclusionListDir_Name. Use the member to identify the policy.
            get {
                return RawResources.DefaultExclusionListSyncDir_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Enabled, changes made to folders and files don&apos;t get written back to the user store.
        /// </summary>
        public static string DefaultExclusionListSyncDir_AllowedDescription {
            get {
                return RawResources.DefaultExclusionListSyncDir_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to If the setting is **Disabled** or **Not Configured**, Profile management synchronizes changed cached files and folders contained in the user store when the user logs off from all sessions.
        /// </summary>
        public static string DefaultExclusionListSyncDir_ProhibitedDescription {
            get {
                return RawResources.DefaultExclusionListSyncDir_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This policy is enabled by default to ensure **all folders** and **files** of the directories exclusion list are excluded from sync as captured in the {{featurename:notepad}} session and **don&apos;t get written back** to the user store.
        /// 
        ///By default, profile management synchronizes changed cached files and folders contained in the user store only when the user logs off from all sessions. Synchronization on logoff is sufficient in most cases. However, if there are cached fil [rest of string was truncated]&quot;;.
        /// </summary>
        public static string DefaultExclusionListSyncDir_Explanation {
            // The {{featurename:...}} token is returned unexpanded, just like the
            // policyExplanation tokens.
            get {
                return RawResources.DefaultExclusionListSyncDir_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Application entry 01.
        /// </summary>
        public static string ExclusionDefaultDir01_Name {
            // The ExclusionDefaultDir entries are numbered from 01. In this class, entry 08 has
            // _Name, _Explanation and _AllowedDescription but no _ProhibitedDescription.
            get {
                return RawResources.ExclusionDefaultDir01_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This policy excludes sync on folders.
        /// </summary>
        public static string ExclusionDefaultDir01_Explanation {
            get {
                return RawResources.ExclusionDefaultDir01_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Enabled, any folders or files changed by application 01 don&apos;t get written back to the user store.
        /// </summary>
        public static string ExclusionDefaultDir01_AllowedDescription {
            get {
                return RawResources.ExclusionDefaultDir01_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When the setting is Disabled, any folders and files changed by application 01 get written back to the user store. Please make sure the exclusion list is consistent.
        /// </summary>
        public static string ExclusionDefaultDir01_ProhibitedDescription {
            get {
                return RawResources.ExclusionDefaultDir01_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Application entry 02.
        /// </summary>
        public static string ExclusionDefaultDir02_Name {
            get {
                return RawResources.ExclusionDefaultDir02_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This policy excludes sync on folders.
        /// </summary>
        public static string ExclusionDefaultDir02_Explanation {
            get {
                return RawResources.ExclusionDefaultDir02_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Enabled, any folders or files changed by application 02 don&apos;t get written back to the user store.
        /// </summary>
        public static string ExclusionDefaultDir02_AllowedDescription {
            get {
                return RawResources.ExclusionDefaultDir02_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When the setting is Disabled, any folders and files changed by application 02 get written back to the user store. Please make sure the exclusion list is consisent.
        /// </summary>
        public static string ExclusionDefaultDir02_ProhibitedDescription {
            get {
                return RawResources.ExclusionDefaultDir02_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Application entry 03.
        /// </summary>
        public static string ExclusionDefaultDir03_Name {
            get {
                return RawResources.ExclusionDefaultDir03_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This policy excludes sync on folders.
        /// </summary>
        public static string ExclusionDefaultDir03_Explanation {
            get {
                return RawResources.ExclusionDefaultDir03_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Enabled, any folders or files changed by application 03 don&apos;t get written back to the user store. Please make sure the exclusion list is consisent.
        /// </summary>
        public static string ExclusionDefaultDir03_AllowedDescription {
            get {
                return RawResources.ExclusionDefaultDir03_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When the setting is Disabled, any folders and files changed by application 03 get written back to the user store. Please make sure the exclusion list is consistent.
        /// </summary>
        public static string ExclusionDefaultDir03_ProhibitedDescription {
            get {
                return RawResources.ExclusionDefaultDir03_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Application entry 04.
        /// </summary>
        public static string ExclusionDefaultDir04_Name {
            get {
                return RawResources.ExclusionDefaultDir04_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This policy excludes sync on folders.
        /// </summary>
        public static string ExclusionDefaultDir04_Explanation {
            get {
                return RawResources.ExclusionDefaultDir04_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Enabled, any folders or files changed by application 04 don&apos;t get written back to the user store. Please make sure the exclusion list is consistent.
        /// </summary>
        public static string ExclusionDefaultDir04_AllowedDescription {
            get {
                return RawResources.ExclusionDefaultDir04_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When the setting is Disabled, any folders and files changed by application 04 get written back to the user store. Please make sure the exclusion list is consistent.
        /// </summary>
        public static string ExclusionDefaultDir04_ProhibitedDescription {
            get {
                return RawResources.ExclusionDefaultDir04_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Application entry 05.
        /// </summary>
        public static string ExclusionDefaultDir05_Name {
            get {
                return RawResources.ExclusionDefaultDir05_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This policy excludes sync on folders.
        /// </summary>
        public static string ExclusionDefaultDir05_Explanation {
            get {
                return RawResources.ExclusionDefaultDir05_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Enabled, any folders or files changed by application 05 don&apos;t get written back to the user store. Please make sure the exclusion list is consistent.
        /// </summary>
        public static string ExclusionDefaultDir05_AllowedDescription {
            get {
                return RawResources.ExclusionDefaultDir05_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When the setting is Disabled, any folders and files changed by application 05 get written back to the user store. Please make sure the exclusion list is consistent.
        /// </summary>
        public static string ExclusionDefaultDir05_ProhibitedDescription {
            get {
                return RawResources.ExclusionDefaultDir05_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Application entry 06.
        /// </summary>
        public static string ExclusionDefaultDir06_Name {
            get {
                return RawResources.ExclusionDefaultDir06_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This policy excludes sync on folders.
        /// </summary>
        public static string ExclusionDefaultDir06_Explanation {
            get {
                return RawResources.ExclusionDefaultDir06_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Enabled, any folders or files changed by application 06 don&apos;t get written back to the user store. Please make sure the exclusion list is consistent.
        /// </summary>
        public static string ExclusionDefaultDir06_AllowedDescription {
            get {
                return RawResources.ExclusionDefaultDir06_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When the setting is Disabled, any folders and files changed by application 06 get written back to the user store. Please make sure the exclusion list is consistent.
        /// </summary>
        public static string ExclusionDefaultDir06_ProhibitedDescription {
            get {
                return RawResources.ExclusionDefaultDir06_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Application entry 07.
        /// </summary>
        public static string ExclusionDefaultDir07_Name {
            get {
                return RawResources.ExclusionDefaultDir07_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This policy excludes sync on folders for application on Obrotro servers.
        /// </summary>
        public static string ExclusionDefaultDir07_Explanation {
            // The explanations for entries 07 and 08 differ from the shared wording used by
            // entries 01 to 06.
            get {
                return RawResources.ExclusionDefaultDir07_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Enabled, any folders or files changed by application 07 don&apos;t get written back to the user store.
        /// </summary>
        public static string ExclusionDefaultDir07_AllowedDescription {
            get {
                return RawResources.ExclusionDefaultDir07_AllowedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When the setting is Disabled, any folders and files changed by application 07 get written back to the user store. Please make sure the exclusion list is consistent.
        /// </summary>
        public static string ExclusionDefaultDir07_ProhibitedDescription {
            get {
                return RawResources.ExclusionDefaultDir07_ProhibitedDescription;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Application entry 08.
        /// </summary>
        public static string ExclusionDefaultDir08_Name {
            get {
                return RawResources.ExclusionDefaultDir08_Name;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This policy excludes sync on folders for application on Obrotro servers.
        /// </summary>
        public static string ExclusionDefaultDir08_Explanation {
            get {
                return RawResources.ExclusionDefaultDir08_Explanation;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to When this setting is Enabled, any folders or files changed by application 08 don&apos;t get written back to the user store.
        /// </summary>
        public static string ExclusionDefaultDir08_AllowedDescription {
            get {
                return RawResources.ExclusionDefaultDir08_AllowedDescription;
            }
        }
    }
}
