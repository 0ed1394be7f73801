/*
 * Exposes static read-only string properties that fetch localized text from a ResourceManager by
 * key. Each getter passes a string literal identical to its own property name, together with the
 * Culture member, to ResourceManager.GetString, so every read is a fresh lookup and this class
 * caches nothing. The keys form families that share a prefix, such as the VHD switches, the
 * concurrent-access switches, the LogLevel_ categories, the inclusion and exclusion lists and the
 * numbered ExclusionDefaultReg and ExclusionDefaultDir entries. Within a family, a suffix such as
 * _Name, _Explanation, _AllowedDescription, _ProhibitedDescription or a _Part_ variant picks out
 * one string. No getter calls another, so they can be read in any order.
 */
namespace Obrotro.GroupPolicy.GpfxObjects.Resources {
    internal sealed partial class UpmSettings {
        
        public sealed partial class RawResources {
            
            /// <summary>
            /// Returns the entry stored under "ProfileContainerInclusionListFile_Part_Explanation".
            /// ResourceManager.GetString returns null when neither Culture nor any culture on its
            /// fallback chain has an entry with this key, so code that concatenates or measures the
            /// text must allow for null rather than an empty string.
            /// </summary>
            public static string ProfileContainerInclusionListFile_Part_Explanation {
                get {
                    // GetString walks the culture fallback chain: with Culture set to de-DE it
                    // tries de-DE, then de, then the neutral resources. When Culture is null,
                    // GetString uses the calling thread's CurrentUICulture instead, so the
                    // language of the result can differ from one thread to another.
                    return ResourceManager.GetString("ProfileContainerInclusionListFile_Part_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// Starts the EnableVHDDiskCompaction family of four keys (_Name, _AllowedDescription,
            /// _ProhibitedDescription, _Explanation). Each is a separate resource entry, so the
            /// resource file must hold all four under exactly these spellings for every getter to
            /// return text.
            /// </summary>
            public static string EnableVHDDiskCompaction_Name {
                get {
                    return ResourceManager.GetString("EnableVHDDiskCompaction_Name", Culture);
                }
            }
            
            /// <summary>
            /// The Allowed and Prohibited descriptions are two distinct entries rather than one
            /// string with a flag; a caller showing one state reads only the matching getter and
            /// never triggers a lookup for the other.
            /// </summary>
            public static string EnableVHDDiskCompaction_AllowedDescription {
                get {
                    return ResourceManager.GetString("EnableVHDDiskCompaction_AllowedDescription", Culture);
                }
            }
            
            /// <summary>
            /// Resource key lookups are case-sensitive unless the ResourceManager's IgnoreCase is
            /// set, so a resource stored as "EnableVhdDiskCompaction_ProhibitedDescription" would
            /// not match this literal and the getter would return null.
            /// </summary>
            public static string EnableVHDDiskCompaction_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("EnableVHDDiskCompaction_ProhibitedDescription", Culture);
                }
            }
            
            /// <summary>
            /// Culture is read at the moment of each call, so changing it between two reads makes
            /// later results come from the new culture, while strings already returned stay as they
            /// were because .NET strings are immutable.
            /// </summary>
            public static string EnableVHDDiskCompaction_Explanation {
                get {
                    return ResourceManager.GetString("EnableVHDDiskCompaction_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// Starts the EnableVHDAutoExtend family, laid out with the same four suffixes as the
            /// disk-compaction family above; the two families share no key, so text for one cannot
            /// leak into the other.
            /// </summary>
            public static string EnableVHDAutoExtend_Name {
                get {
                    return ResourceManager.GetString("EnableVHDAutoExtend_Name", Culture);
                }
            }
            
            /// <summary>
            /// Like every getter in this class, this one holds no state of its own; reading it
            /// twice performs two lookups and returns equal text as long as Culture and the
            /// underlying resources have not changed.
            /// </summary>
            public static string EnableVHDAutoExtend_AllowedDescription {
                get {
                    return ResourceManager.GetString("EnableVHDAutoExtend_AllowedDescription", Culture);
                }
            }
            
            public static string EnableVHDAutoExtend_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("EnableVHDAutoExtend_ProhibitedDescription", Culture);
                }
            }
            
            /// <summary>
            /// The key is a plain string literal, so renaming the property through a refactoring
            /// tool leaves the literal unchanged; the property name and the key then diverge, which
            /// is harmless unless the literal itself is edited without also renaming the resource
            /// entry.
            /// </summary>
            public static string EnableVHDAutoExtend_Explanation {
                get {
                    return ResourceManager.GetString("EnableVHDAutoExtend_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// Starts the DisableConcurrentAccessToProfileContainer family. Its _Explanation getter
            /// is declared before the two description getters, unlike the families above;
            /// declaration order has no effect because each getter performs its own independent
            /// lookup.
            /// </summary>
            public static string DisableConcurrentAccessToProfileContainer_Name {
                get {
                    return ResourceManager.GetString("DisableConcurrentAccessToProfileContainer_Name", Culture);
                }
            }
            
            /// <summary>
            /// If the resource set can be found for no culture at all, including the neutral one,
            /// GetString throws MissingManifestResourceException instead of returning null, so a
            /// missing resource file surfaces as an exception on the first getter read, not as
            /// blank text.
            /// </summary>
            public static string DisableConcurrentAccessToProfileContainer_Explanation {
                get {
                    return ResourceManager.GetString("DisableConcurrentAccessToProfileContainer_Explanation", Culture);
                }
            }
            
            public static string DisableConcurrentAccessToProfileContainer_AllowedDescription {
                get {
                    return ResourceManager.GetString("DisableConcurrentAccessToProfileContainer_AllowedDescription", Culture);
                }
            }
            
            /// <summary>
            /// GetString throws InvalidOperationException when the entry under this key exists but
            /// holds a non-string value, so a resource stored here must be text for the getter to
            /// succeed.
            /// </summary>
            public static string DisableConcurrentAccessToProfileContainer_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("DisableConcurrentAccessToProfileContainer_ProhibitedDescription", Culture);
                }
            }
            
            /// <summary>
            /// Starts the OneDrive counterpart of the profile-container family; the two key sets
            /// differ only in their middle segment, and a typo there still compiles but yields null
            /// at run time because the literal is never checked against the resource file.
            /// </summary>
            public static string DisableConcurrentAccessToOneDriveContainer_Name {
                get {
                    return ResourceManager.GetString("DisableConcurrentAccessToOneDriveContainer_Name", Culture);
                }
            }
            
            public static string DisableConcurrentAccessToOneDriveContainer_Explanation {
                get {
                    return ResourceManager.GetString("DisableConcurrentAccessToOneDriveContainer_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// Returns the allowed-state text for the OneDrive concurrent-access key; it is
            /// independent of the profile-container getters, so either family can be localized or
            /// changed without touching the other.
            /// </summary>
            public static string DisableConcurrentAccessToOneDriveContainer_AllowedDescription {
                get {
                    return ResourceManager.GetString("DisableConcurrentAccessToOneDriveContainer_AllowedDescription", Culture);
                }
            }
            
            public static string DisableConcurrentAccessToOneDriveContainer_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("DisableConcurrentAccessToOneDriveContainer_ProhibitedDescription", Culture);
                }
            }
            
            /// <summary>
            /// PreventLoginWhenMountFailed appears here only in its _Part_ form, with a name and an
            /// explanation and no top-level _Name or description keys; the getter looks up exactly
            /// "PreventLoginWhenMountFailed_Part_Name".
            /// </summary>
            public static string PreventLoginWhenMountFailed_Part_Name {
                get {
                    return ResourceManager.GetString("PreventLoginWhenMountFailed_Part_Name", Culture);
                }
            }
            
            public static string PreventLoginWhenMountFailed_Part_Explanation {
                get {
                    return ResourceManager.GetString("PreventLoginWhenMountFailed_Part_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// Starts the GroupsToAccessProfileContainer family, which combines the four top-level
            /// suffixes with two _Part_ keys, six entries in all; each of the six must exist
            /// separately in the resource file.
            /// </summary>
            public static string GroupsToAccessProfileContainer_Name {
                get {
                    return ResourceManager.GetString("GroupsToAccessProfileContainer_Name", Culture);
                }
            }
            
            public static string GroupsToAccessProfileContainer_AllowedDescription {
                get {
                    return ResourceManager.GetString("GroupsToAccessProfileContainer_AllowedDescription", Culture);
                }
            }
            
            public static string GroupsToAccessProfileContainer_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("GroupsToAccessProfileContainer_ProhibitedDescription", Culture);
                }
            }
            
            public static string GroupsToAccessProfileContainer_Explanation {
                get {
                    return ResourceManager.GetString("GroupsToAccessProfileContainer_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// _Part_Name is a distinct key from _Name: "GroupsToAccessProfileContainer_Part_Name"
            /// and "GroupsToAccessProfileContainer_Name" are looked up independently, so one can
            /// return text while the other returns null.
            /// </summary>
            public static string GroupsToAccessProfileContainer_Part_Name {
                get {
                    return ResourceManager.GetString("GroupsToAccessProfileContainer_Part_Name", Culture);
                }
            }
            
            public static string GroupsToAccessProfileContainer_Part_Explanation {
                get {
                    return ResourceManager.GetString("GroupsToAccessProfileContainer_Part_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// Starts the DebugMode family with the usual four suffixes; the strings themselves
            /// come from the resource file, and this getter neither formats nor trims what it
            /// returns.
            /// </summary>
            public static string DebugMode_Name {
                get {
                    return ResourceManager.GetString("DebugMode_Name", Culture);
                }
            }
            
            public static string DebugMode_AllowedDescription {
                get {
                    return ResourceManager.GetString("DebugMode_AllowedDescription", Culture);
                }
            }
            
            public static string DebugMode_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("DebugMode_ProhibitedDescription", Culture);
                }
            }
            
            public static string DebugMode_Explanation {
                get {
                    return ResourceManager.GetString("DebugMode_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// Starts the LogLevel_ block, which repeats the same four suffixes for eleven
            /// categories: Warnings, Information, FileSystemNotification, FileSystemActions,
            /// RegistryActions, RegistryDifference, ActiveDirectoryActions, PolicyUserLogon, Logon,
            /// Logoff and UserName, forty-four getters in all.
            /// </summary>
            public static string LogLevel_Warnings_Name {
                get {
                    return ResourceManager.GetString("LogLevel_Warnings_Name", Culture);
                }
            }
            
            public static string LogLevel_Warnings_Explanation {
                get {
                    return ResourceManager.GetString("LogLevel_Warnings_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// The full key is built from three segments, "LogLevel", the category and the suffix,
            /// joined by underscores; for this getter that gives
            /// "LogLevel_Warnings_AllowedDescription", which must match the resource entry
            /// character for character.
            /// </summary>
            public static string LogLevel_Warnings_AllowedDescription {
                get {
                    return ResourceManager.GetString("LogLevel_Warnings_AllowedDescription", Culture);
                }
            }
            
            public static string LogLevel_Warnings_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("LogLevel_Warnings_ProhibitedDescription", Culture);
                }
            }
            
            /// <summary>
            /// The Information category follows Warnings with the same key layout; because each key
            /// is spelled out in full, adding a category means adding four properties and four
            /// resource entries, since nothing here derives keys by concatenation.
            /// </summary>
            public static string LogLevel_Information_Name {
                get {
                    return ResourceManager.GetString("LogLevel_Information_Name", Culture);
                }
            }
            
            public static string LogLevel_Information_Explanation {
                get {
                    return ResourceManager.GetString("LogLevel_Information_Explanation", Culture);
                }
            }
            
            public static string LogLevel_Information_AllowedDescription {
                get {
                    return ResourceManager.GetString("LogLevel_Information_AllowedDescription", Culture);
                }
            }
            
            public static string LogLevel_Information_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("LogLevel_Information_ProhibitedDescription", Culture);
                }
            }
            
            /// <summary>
            /// FileSystemNotification and the FileSystemActions entries below are separate
            /// categories whose keys share the "LogLevel_FileSystem" prefix; a lookup uses the
            /// whole key, so a shared prefix never makes one category's getter return the other's
            /// text.
            /// </summary>
            public static string LogLevel_FileSystemNotification_Name {
                get {
                    return ResourceManager.GetString("LogLevel_FileSystemNotification_Name", Culture);
                }
            }
            
            public static string LogLevel_FileSystemNotification_Explanation {
                get {
                    return ResourceManager.GetString("LogLevel_FileSystemNotification_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// As with every getter here, a null result means the key was not found for Culture or
            /// any of its fallback cultures; this is distinct from an empty string, which means the
            /// entry exists but its text is empty.
            /// </summary>
            public static string LogLevel_FileSystemNotification_AllowedDescription {
                get {
                    return ResourceManager.GetString("LogLevel_FileSystemNotification_AllowedDescription", Culture);
                }
            }
            
            public static string LogLevel_FileSystemNotification_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("LogLevel_FileSystemNotification_ProhibitedDescription", Culture);
                }
            }
            
            /// <summary>
            /// Starts the four FileSystemActions getters, keyed "LogLevel_FileSystemActions_" plus
            /// the suffix.
            /// </summary>
            public static string LogLevel_FileSystemActions_Name {
                get {
                    return ResourceManager.GetString("LogLevel_FileSystemActions_Name", Culture);
                }
            }
            
            public static string LogLevel_FileSystemActions_Explanation {
                get {
                    return ResourceManager.GetString("LogLevel_FileSystemActions_Explanation", Culture);
                }
            }
            
            public static string LogLevel_FileSystemActions_AllowedDescription {
                get {
                    return ResourceManager.GetString("LogLevel_FileSystemActions_AllowedDescription", Culture);
                }
            }
            
            public static string LogLevel_FileSystemActions_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("LogLevel_FileSystemActions_ProhibitedDescription", Culture);
                }
            }
            
            /// <summary>
            /// RegistryActions and RegistryDifference are adjacent categories with distinct middle
            /// segments; their _Explanation keys, for example, are
            /// "LogLevel_RegistryActions_Explanation" and
            /// "LogLevel_RegistryDifference_Explanation".
            /// </summary>
            public static string LogLevel_RegistryActions_Name {
                get {
                    return ResourceManager.GetString("LogLevel_RegistryActions_Name", Culture);
                }
            }
            
            public static string LogLevel_RegistryActions_Explanation {
                get {
                    return ResourceManager.GetString("LogLevel_RegistryActions_Explanation", Culture);
                }
            }
            
            public static string LogLevel_RegistryActions_AllowedDescription {
                get {
                    return ResourceManager.GetString("LogLevel_RegistryActions_AllowedDescription", Culture);
                }
            }
            
            public static string LogLevel_RegistryActions_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("LogLevel_RegistryActions_ProhibitedDescription", Culture);
                }
            }
            
            /// <summary>
            /// Starts the RegistryDifference getters; like the other categories, they read Culture
            /// at call time rather than capturing it, so text shown before and after a culture
            /// change can come from two different resource sets.
            /// </summary>
            public static string LogLevel_RegistryDifference_Name {
                get {
                    return ResourceManager.GetString("LogLevel_RegistryDifference_Name", Culture);
                }
            }
            
            public static string LogLevel_RegistryDifference_Explanation {
                get {
                    return ResourceManager.GetString("LogLevel_RegistryDifference_Explanation", Culture);
                }
            }
            
            public static string LogLevel_RegistryDifference_AllowedDescription {
                get {
                    return ResourceManager.GetString("LogLevel_RegistryDifference_AllowedDescription", Culture);
                }
            }
            
            public static string LogLevel_RegistryDifference_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("LogLevel_RegistryDifference_ProhibitedDescription", Culture);
                }
            }
            
            /// <summary>
            /// Starts the ActiveDirectoryActions getters, the longest category segment in this
            /// block; the key has to be spelled with the same casing as the resource entry because
            /// lookups are case-sensitive by default.
            /// </summary>
            public static string LogLevel_ActiveDirectoryActions_Name {
                get {
                    return ResourceManager.GetString("LogLevel_ActiveDirectoryActions_Name", Culture);
                }
            }
            
            public static string LogLevel_ActiveDirectoryActions_Explanation {
                get {
                    return ResourceManager.GetString("LogLevel_ActiveDirectoryActions_Explanation", Culture);
                }
            }
            
            public static string LogLevel_ActiveDirectoryActions_AllowedDescription {
                get {
                    return ResourceManager.GetString("LogLevel_ActiveDirectoryActions_AllowedDescription", Culture);
                }
            }
            
            public static string LogLevel_ActiveDirectoryActions_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("LogLevel_ActiveDirectoryActions_ProhibitedDescription", Culture);
                }
            }
            
            /// <summary>
            /// PolicyUserLogon and the Logon category below are separate key families:
            /// "LogLevel_PolicyUserLogon_Name" and "LogLevel_Logon_Name" do not share an entry even
            /// though one segment contains the other.
            /// </summary>
            public static string LogLevel_PolicyUserLogon_Name {
                get {
                    return ResourceManager.GetString("LogLevel_PolicyUserLogon_Name", Culture);
                }
            }
            
            public static string LogLevel_PolicyUserLogon_Explanation {
                get {
                    return ResourceManager.GetString("LogLevel_PolicyUserLogon_Explanation", Culture);
                }
            }
            
            public static string LogLevel_PolicyUserLogon_AllowedDescription {
                get {
                    return ResourceManager.GetString("LogLevel_PolicyUserLogon_AllowedDescription", Culture);
                }
            }
            
            public static string LogLevel_PolicyUserLogon_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("LogLevel_PolicyUserLogon_ProhibitedDescription", Culture);
                }
            }
            
            /// <summary>
            /// Starts the Logon getters, keyed "LogLevel_Logon_" plus the suffix.
            /// </summary>
            public static string LogLevel_Logon_Name {
                get {
                    return ResourceManager.GetString("LogLevel_Logon_Name", Culture);
                }
            }
            
            public static string LogLevel_Logon_Explanation {
                get {
                    return ResourceManager.GetString("LogLevel_Logon_Explanation", Culture);
                }
            }
            
            public static string LogLevel_Logon_AllowedDescription {
                get {
                    return ResourceManager.GetString("LogLevel_Logon_AllowedDescription", Culture);
                }
            }
            
            public static string LogLevel_Logon_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("LogLevel_Logon_ProhibitedDescription", Culture);
                }
            }
            
            /// <summary>
            /// Starts the Logoff getters; each of its four keys differs from the matching Logon key
            /// only in the category segment.
            /// </summary>
            public static string LogLevel_Logoff_Name {
                get {
                    return ResourceManager.GetString("LogLevel_Logoff_Name", Culture);
                }
            }
            
            public static string LogLevel_Logoff_Explanation {
                get {
                    return ResourceManager.GetString("LogLevel_Logoff_Explanation", Culture);
                }
            }
            
            public static string LogLevel_Logoff_AllowedDescription {
                get {
                    return ResourceManager.GetString("LogLevel_Logoff_AllowedDescription", Culture);
                }
            }
            
            public static string LogLevel_Logoff_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("LogLevel_Logoff_ProhibitedDescription", Culture);
                }
            }
            
            /// <summary>
            /// UserName is the last of the eleven LogLevel_ categories; after its four getters the
            /// block moves on to log-size and file-path keys that use only the _Part_ form.
            /// </summary>
            public static string LogLevel_UserName_Name {
                get {
                    return ResourceManager.GetString("LogLevel_UserName_Name", Culture);
                }
            }
            
            public static string LogLevel_UserName_Explanation {
                get {
                    return ResourceManager.GetString("LogLevel_UserName_Explanation", Culture);
                }
            }
            
            public static string LogLevel_UserName_AllowedDescription {
                get {
                    return ResourceManager.GetString("LogLevel_UserName_AllowedDescription", Culture);
                }
            }
            
            public static string LogLevel_UserName_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("LogLevel_UserName_ProhibitedDescription", Culture);
                }
            }
            
            /// <summary>
            /// MaxLogSize has only _Part_ keys in this class: a name, an explanation and a
            /// validation message.
            /// </summary>
            public static string MaxLogSize_Part_Name {
                get {
                    return ResourceManager.GetString("MaxLogSize_Part_Name", Culture);
                }
            }
            
            public static string MaxLogSize_Part_Explanation {
                get {
                    return ResourceManager.GetString("MaxLogSize_Part_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// Returns the validation text exactly as stored; if the resource contains format
            /// placeholders, filling them in is left to the caller, since this getter passes no
            /// arguments to any formatting call.
            /// </summary>
            public static string MaxLogSize_Part_ValidationMessage {
                get {
                    return ResourceManager.GetString("MaxLogSize_Part_ValidationMessage", Culture);
                }
            }
            
            /// <summary>
            /// DebugFilePath, like PreventLoginWhenMountFailed, appears here only as a _Part_ name
            /// and explanation pair.
            /// </summary>
            public static string DebugFilePath_Part_Name {
                get {
                    return ResourceManager.GetString("DebugFilePath_Part_Name", Culture);
                }
            }
            
            public static string DebugFilePath_Part_Explanation {
                get {
                    return ResourceManager.GetString("DebugFilePath_Part_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// Starts the ExclusionList family, which, like GroupsToAccessProfileContainer, has the
            /// four top-level suffixes plus a _Part_Name and _Part_Explanation, six independent
            /// lookups in all.
            /// </summary>
            public static string ExclusionList_Name {
                get {
                    return ResourceManager.GetString("ExclusionList_Name", Culture);
                }
            }
            
            public static string ExclusionList_AllowedDescription {
                get {
                    return ResourceManager.GetString("ExclusionList_AllowedDescription", Culture);
                }
            }
            
            public static string ExclusionList_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ExclusionList_ProhibitedDescription", Culture);
                }
            }
            
            public static string ExclusionList_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionList_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// The _Part_Name key here is "ExclusionList_Part_Name"; it shares no entry with
            /// "ExclusionList_Name", so localizing one leaves the other unchanged.
            /// </summary>
            public static string ExclusionList_Part_Name {
                get {
                    return ResourceManager.GetString("ExclusionList_Part_Name", Culture);
                }
            }
            
            public static string ExclusionList_Part_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionList_Part_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// DefaultExclusionList is a separate key family from ExclusionList: its keys begin
            /// with "DefaultExclusionList_", and only the four top-level suffixes are looked up for
            /// it.
            /// </summary>
            public static string DefaultExclusionList_Name {
                get {
                    return ResourceManager.GetString("DefaultExclusionList_Name", Culture);
                }
            }
            
            public static string DefaultExclusionList_AllowedDescription {
                get {
                    return ResourceManager.GetString("DefaultExclusionList_AllowedDescription", Culture);
                }
            }
            
            public static string DefaultExclusionList_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("DefaultExclusionList_ProhibitedDescription", Culture);
                }
            }
            
            public static string DefaultExclusionList_Explanation {
                get {
                    return ResourceManager.GetString("DefaultExclusionList_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// Starts the numbered ExclusionDefaultReg entries 01 to 03, each with four getters.
            /// The number is a two-digit, zero-padded part of the key literal, so a new entry 04
            /// needs four new properties and four resource entries spelled "ExclusionDefaultReg04_"
            /// plus each suffix.
            /// </summary>
            public static string ExclusionDefaultReg01_Name {
                get {
                    return ResourceManager.GetString("ExclusionDefaultReg01_Name", Culture);
                }
            }
            
            public static string ExclusionDefaultReg01_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionDefaultReg01_Explanation", Culture);
                }
            }
            
            public static string ExclusionDefaultReg01_AllowedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultReg01_AllowedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultReg01_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultReg01_ProhibitedDescription", Culture);
                }
            }
            
            /// <summary>
            /// The 02 entry repeats the 01 layout; as with the others, its _Explanation getter is
            /// declared before the descriptions, which has no effect on what any getter returns.
            /// </summary>
            public static string ExclusionDefaultReg02_Name {
                get {
                    return ResourceManager.GetString("ExclusionDefaultReg02_Name", Culture);
                }
            }
            
            public static string ExclusionDefaultReg02_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionDefaultReg02_Explanation", Culture);
                }
            }
            
            public static string ExclusionDefaultReg02_AllowedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultReg02_AllowedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultReg02_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultReg02_ProhibitedDescription", Culture);
                }
            }
            
            /// <summary>
            /// The 03 entry is the last numbered registry default looked up here; its keys differ
            /// from 01 and 02 only in the digits.
            /// </summary>
            public static string ExclusionDefaultReg03_Name {
                get {
                    return ResourceManager.GetString("ExclusionDefaultReg03_Name", Culture);
                }
            }
            
            public static string ExclusionDefaultReg03_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionDefaultReg03_Explanation", Culture);
                }
            }
            
            public static string ExclusionDefaultReg03_AllowedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultReg03_AllowedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultReg03_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultReg03_ProhibitedDescription", Culture);
                }
            }
            
            /// <summary>
            /// Starts the IncludeListRegistry family: four top-level keys plus a _Part_Name and a
            /// _Part_Explanation, six lookups in all, mirroring the ExclusionList layout.
            /// </summary>
            public static string IncludeListRegistry_Name {
                get {
                    return ResourceManager.GetString("IncludeListRegistry_Name", Culture);
                }
            }
            
            public static string IncludeListRegistry_AllowedDescription {
                get {
                    return ResourceManager.GetString("IncludeListRegistry_AllowedDescription", Culture);
                }
            }
            
            public static string IncludeListRegistry_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("IncludeListRegistry_ProhibitedDescription", Culture);
                }
            }
            
            public static string IncludeListRegistry_Explanation {
                get {
                    return ResourceManager.GetString("IncludeListRegistry_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// Returns the entry under "IncludeListRegistry_Part_Name", independent of the
            /// top-level "IncludeListRegistry_Name" entry.
            /// </summary>
            public static string IncludeListRegistry_Part_Name {
                get {
                    return ResourceManager.GetString("IncludeListRegistry_Part_Name", Culture);
                }
            }
            
            public static string IncludeListRegistry_Part_Explanation {
                get {
                    return ResourceManager.GetString("IncludeListRegistry_Part_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// Starts the LastKnownGoodRegistry family, which has only the four top-level suffixes
            /// and no _Part_ keys.
            /// </summary>
            public static string LastKnownGoodRegistry_Name {
                get {
                    return ResourceManager.GetString("LastKnownGoodRegistry_Name", Culture);
                }
            }
            
            public static string LastKnownGoodRegistry_AllowedDescription {
                get {
                    return ResourceManager.GetString("LastKnownGoodRegistry_AllowedDescription", Culture);
                }
            }
            
            public static string LastKnownGoodRegistry_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("LastKnownGoodRegistry_ProhibitedDescription", Culture);
                }
            }
            
            public static string LastKnownGoodRegistry_Explanation {
                get {
                    return ResourceManager.GetString("LastKnownGoodRegistry_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// Starts the ExclusionListSyncFiles family, again four top-level keys plus a _Part_
            /// name and explanation; its keys begin with "ExclusionListSyncFiles_" and never
            /// collide with the plain "ExclusionList_" keys because lookups match the whole key.
            /// </summary>
            public static string ExclusionListSyncFiles_Name {
                get {
                    return ResourceManager.GetString("ExclusionListSyncFiles_Name", Culture);
                }
            }
            
            public static string ExclusionListSyncFiles_AllowedDescription {
                get {
                    return ResourceManager.GetString("ExclusionListSyncFiles_AllowedDescription", Culture);
                }
            }
            
            public static string ExclusionListSyncFiles_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ExclusionListSyncFiles_ProhibitedDescription", Culture);
                }
            }
            
            public static string ExclusionListSyncFiles_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionListSyncFiles_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// Returns the entry under "ExclusionListSyncFiles_Part_Name"; a null here means only
            /// that this one key is missing and says nothing about the other keys in the family.
            /// </summary>
            public static string ExclusionListSyncFiles_Part_Name {
                get {
                    return ResourceManager.GetString("ExclusionListSyncFiles_Part_Name", Culture);
                }
            }
            
            public static string ExclusionListSyncFiles_Part_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionListSyncFiles_Part_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// Starts the DefaultExclusionListSyncDir family with the four top-level suffixes; its
            /// prefix differs from DefaultExclusionList by the "SyncDir" segment, so the two
            /// families read separate entries.
            /// </summary>
            public static string DefaultExclusionListSyncDir_Name {
                get {
                    return ResourceManager.GetString("DefaultExclusionListSyncDir_Name", Culture);
                }
            }
            
            public static string DefaultExclusionListSyncDir_AllowedDescription {
                get {
                    return ResourceManager.GetString("DefaultExclusionListSyncDir_AllowedDescription", Culture);
                }
            }
            
            public static string DefaultExclusionListSyncDir_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("DefaultExclusionListSyncDir_ProhibitedDescription", Culture);
                }
            }
            
            public static string DefaultExclusionListSyncDir_Explanation {
                get {
                    return ResourceManager.GetString("DefaultExclusionListSyncDir_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// Starts the numbered ExclusionDefaultDir entries, 01 through 08, following the same
            /// zero-padded numbering as the ExclusionDefaultReg keys; each number forms its own set
            /// of keys, for example "ExclusionDefaultDir01_Name" and
            /// "ExclusionDefaultDir01_Explanation".
            /// </summary>
            public static string ExclusionDefaultDir01_Name {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir01_Name", Culture);
                }
            }
            
            public static string ExclusionDefaultDir01_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir01_Explanation", Culture);
                }
            }
            
            public static string ExclusionDefaultDir01_AllowedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir01_AllowedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir01_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir01_ProhibitedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir02_Name {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir02_Name", Culture);
                }
            }
            
            public static string ExclusionDefaultDir02_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir02_Explanation", Culture);
                }
            }
            
            public static string ExclusionDefaultDir02_AllowedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir02_AllowedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir02_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir02_ProhibitedDescription", Culture);
                }
            }
            
            /// <summary>
            /// From 03 on, each directory entry keeps the _Name, _Explanation, _AllowedDescription,
            /// _ProhibitedDescription order; a key such as
            /// "ExclusionDefaultDir03_AllowedDescription" is found only if the resource file holds
            /// exactly that spelling.
            /// </summary>
            public static string ExclusionDefaultDir03_Name {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir03_Name", Culture);
                }
            }
            
            public static string ExclusionDefaultDir03_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir03_Explanation", Culture);
                }
            }
            
            public static string ExclusionDefaultDir03_AllowedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir03_AllowedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir03_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir03_ProhibitedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir04_Name {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir04_Name", Culture);
                }
            }
            
            public static string ExclusionDefaultDir04_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir04_Explanation", Culture);
                }
            }
            
            public static string ExclusionDefaultDir04_AllowedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir04_AllowedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir04_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir04_ProhibitedDescription", Culture);
                }
            }
            
            /// <summary>
            /// The 05 entry's keys differ from 04 and 06 only in the digits, so copying a
            /// neighbouring getter to add an entry works only if both the digits in the literal and
            /// the property name are updated together.
            /// </summary>
            public static string ExclusionDefaultDir05_Name {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir05_Name", Culture);
                }
            }
            
            public static string ExclusionDefaultDir05_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir05_Explanation", Culture);
                }
            }
            
            public static string ExclusionDefaultDir05_AllowedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir05_AllowedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir05_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir05_ProhibitedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir06_Name {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir06_Name", Culture);
                }
            }
            
            public static string ExclusionDefaultDir06_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir06_Explanation", Culture);
                }
            }
            
            public static string ExclusionDefaultDir06_AllowedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir06_AllowedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir06_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir06_ProhibitedDescription", Culture);
                }
            }
            
            /// <summary>
            /// Returns the name text for entry 07; like every getter in the class it reads Culture
            /// at call time, so the returned language follows whatever Culture holds at that
            /// moment.
            /// </summary>
            public static string ExclusionDefaultDir07_Name {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir07_Name", Culture);
                }
            }
            
            public static string ExclusionDefaultDir07_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir07_Explanation", Culture);
                }
            }
            
            public static string ExclusionDefaultDir07_AllowedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir07_AllowedDescription", Culture);
                }
            }
            
            public static string ExclusionDefaultDir07_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir07_ProhibitedDescription", Culture);
                }
            }
            
            /// <summary>
            /// The 08 entry ends the class with a _Name and an _Explanation getter, keyed
            /// "ExclusionDefaultDir08_Name" and "ExclusionDefaultDir08_Explanation".
            /// </summary>
            public static string ExclusionDefaultDir08_Name {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir08_Name", Culture);
                }
            }
            
            public static string ExclusionDefaultDir08_Explanation {
                get {
                    return ResourceManager.GetString("ExclusionDefaultDir08_Explanation", Culture);
                }
            }
        }
    }
}
