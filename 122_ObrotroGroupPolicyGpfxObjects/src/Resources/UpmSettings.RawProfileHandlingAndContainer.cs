/*
 * Exposes a block of localized text as read-only static string properties, one per resource key,
 * nested in a class that holds only static members so callers need no instance. Each getter passes
 * its own name, as a string literal, with the shared Culture value to ResourceManager.GetString
 * and returns the result unchanged, so nothing is cached here and every read performs a new
 * lookup. Keys follow a Setting_Role scheme, with roles such as _Name, _Explanation,
 * _AllowedDescription, _ProhibitedDescription, _Part_Name, _Part_Explanation and
 * _Part_ValidationMessage, plus Enum_ keys for single choices. No getter depends on another, so
 * they can be read in any order.
 */
namespace Obrotro.GroupPolicy.GpfxObjects.Resources {
    internal sealed partial class UpmSettings {
        
        /// <summary>
        /// Provides access to the resources for raw usage.
        /// </summary>
        public sealed partial class RawResources
        {
            /// <summary>
            /// This key uses the Enum_ form: the segment after the last underscore, Rename, names
            /// one choice of a value list rather than a whole setting, unlike the Setting_Role keys
            /// that make up the rest of this class.
            /// </summary>
            public static string LocalProfileConflictHandlingEnum_Rename {
                get {
                    // The literal passed to GetString is the only link to the stored text; the
                    // property name plays no part at run time. Renaming the property alone leaves
                    // the lookup working, while editing the literal alone silently points this
                    // getter at a different key.
                    return ResourceManager.GetString("LocalProfileConflictHandlingEnum_Rename", Culture);
                }
            }
            
            /// <summary>
            /// This setting has only a _Name and an _Explanation key, with no _AllowedDescription
            /// or _ProhibitedDescription pair, which sets it apart from the four-key groups that
            /// follow.
            /// </summary>
            public static string TemplateProfilePath_Name {
                get {
                    // Culture is read on every call, not captured once, so if it changes between
                    // two reads of this property the second read looks up the text for the new
                    // value.
                    return ResourceManager.GetString("TemplateProfilePath_Name", Culture);
                }
            }
            
            /// <summary>
            /// Same lookup as the _Name getter above, differing only in the role suffix; the two
            /// keys are independent entries, so either can be present without the other.
            /// </summary>
            public static string TemplateProfilePath_Explanation {
                get {
                    return ResourceManager.GetString("TemplateProfilePath_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// Starts a four-key group: _Name, _Explanation, _AllowedDescription and
            /// _ProhibitedDescription share the setting segment
            /// TemplateProfileOverridesLocalProfile, so all four must be renamed together in the
            /// resource data to keep the group consistent.
            /// </summary>
            public static string TemplateProfileOverridesLocalProfile_Name {
                get {
                    return ResourceManager.GetString("TemplateProfileOverridesLocalProfile_Name", Culture);
                }
            }
            
            public static string TemplateProfileOverridesLocalProfile_Explanation {
                get {
                    return ResourceManager.GetString("TemplateProfileOverridesLocalProfile_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// The _AllowedDescription and _ProhibitedDescription keys are looked up separately; a
            /// caller that needs the texts for both cases makes two calls and two lookups, since
            /// neither getter stores what it returned.
            /// </summary>
            public static string TemplateProfileOverridesLocalProfile_AllowedDescription {
                get {
                    return ResourceManager.GetString("TemplateProfileOverridesLocalProfile_AllowedDescription", Culture);
                }
            }
            
            public static string TemplateProfileOverridesLocalProfile_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("TemplateProfileOverridesLocalProfile_ProhibitedDescription", Culture);
                }
            }
            
            /// <summary>
            /// Same four-key shape as the group above; the keys differ from it only in the setting
            /// segment, where RoamingProfile replaces LocalProfile, so a typo in that segment would
            /// fetch the other group's text instead.
            /// </summary>
            public static string TemplateProfileOverridesRoamingProfile_Name {
                get {
                    return ResourceManager.GetString("TemplateProfileOverridesRoamingProfile_Name", Culture);
                }
            }
            
            public static string TemplateProfileOverridesRoamingProfile_Explanation {
                get {
                    return ResourceManager.GetString("TemplateProfileOverridesRoamingProfile_Explanation", Culture);
                }
            }
            
            public static string TemplateProfileOverridesRoamingProfile_AllowedDescription {
                get {
                    return ResourceManager.GetString("TemplateProfileOverridesRoamingProfile_AllowedDescription", Culture);
                }
            }
            
            public static string TemplateProfileOverridesRoamingProfile_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("TemplateProfileOverridesRoamingProfile_ProhibitedDescription", Culture);
                }
            }
            
            /// <summary>
            /// A third four-key group with the TemplateProfileIsMandatory segment, built exactly
            /// like the two before it.
            /// </summary>
            public static string TemplateProfileIsMandatory_Name {
                get {
                    return ResourceManager.GetString("TemplateProfileIsMandatory_Name", Culture);
                }
            }
            
            public static string TemplateProfileIsMandatory_Explanation {
                get {
                    return ResourceManager.GetString("TemplateProfileIsMandatory_Explanation", Culture);
                }
            }
            
            public static string TemplateProfileIsMandatory_AllowedDescription {
                get {
                    return ResourceManager.GetString("TemplateProfileIsMandatory_AllowedDescription", Culture);
                }
            }
            
            public static string TemplateProfileIsMandatory_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("TemplateProfileIsMandatory_ProhibitedDescription", Culture);
                }
            }
            
            /// <summary>
            /// Starts a _Part_ group: the _Part_ segment sits between the setting name and the
            /// role, giving three keys here, _Part_Name, _Part_Explanation and
            /// _Part_ValidationMessage, with no top-level _Name key for LoadRetries itself.
            /// </summary>
            public static string LoadRetries_Part_Name {
                get {
                    return ResourceManager.GetString("LoadRetries_Part_Name", Culture);
                }
            }
            
            public static string LoadRetries_Part_Explanation {
                get {
                    return ResourceManager.GetString("LoadRetries_Part_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// The ValidationMessage role appears only on _Part_ keys in this class; reading it
            /// traces as GetString("LoadRetries_Part_ValidationMessage", Culture), with nothing
            /// added to or checked in the returned string.
            /// </summary>
            public static string LoadRetries_Part_ValidationMessage {
                get {
                    return ResourceManager.GetString("LoadRetries_Part_ValidationMessage", Culture);
                }
            }
            
            /// <summary>
            /// In this group _Explanation comes after the two description keys rather than right
            /// after _Name; declaration order has no effect on lookup, so the properties can be
            /// reordered freely.
            /// </summary>
            public static string ProcessCookieFiles_Name {
                get {
                    return ResourceManager.GetString("ProcessCookieFiles_Name", Culture);
                }
            }
            
            public static string ProcessCookieFiles_AllowedDescription {
                get {
                    return ResourceManager.GetString("ProcessCookieFiles_AllowedDescription", Culture);
                }
            }
            
            public static string ProcessCookieFiles_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ProcessCookieFiles_ProhibitedDescription", Culture);
                }
            }
            
            public static string ProcessCookieFiles_Explanation {
                get {
                    return ResourceManager.GetString("ProcessCookieFiles_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// Four-key group in the same Name, Allowed, Prohibited, Explanation order as the one
            /// above; each key is looked up on its own, so a missing entry affects only its own
            /// getter.
            /// </summary>
            public static string DisableDynamicConfig_Name {
                get {
                    return ResourceManager.GetString("DisableDynamicConfig_Name", Culture);
                }
            }
            
            public static string DisableDynamicConfig_AllowedDescription {
                get {
                    return ResourceManager.GetString("DisableDynamicConfig_AllowedDescription", Culture);
                }
            }
            
            public static string DisableDynamicConfig_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("DisableDynamicConfig_ProhibitedDescription", Culture);
                }
            }
            
            public static string DisableDynamicConfig_Explanation {
                get {
                    return ResourceManager.GetString("DisableDynamicConfig_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// Another four-key group; the long setting segment is repeated in full inside every
            /// literal, so each of the four literals has to match the resource data exactly,
            /// character for character.
            /// </summary>
            public static string LogoffRatherThanTempProfile_Name {
                get {
                    return ResourceManager.GetString("LogoffRatherThanTempProfile_Name", Culture);
                }
            }
            
            public static string LogoffRatherThanTempProfile_AllowedDescription {
                get {
                    return ResourceManager.GetString("LogoffRatherThanTempProfile_AllowedDescription", Culture);
                }
            }
            
            public static string LogoffRatherThanTempProfile_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("LogoffRatherThanTempProfile_ProhibitedDescription", Culture);
                }
            }
            
            public static string LogoffRatherThanTempProfile_Explanation {
                get {
                    return ResourceManager.GetString("LogoffRatherThanTempProfile_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// Four-key group whose setting segment ends in Enabled; the suffix is part of the key
            /// itself, so all four literals carry it.
            /// </summary>
            public static string CEIPEnabled_Name {
                get {
                    return ResourceManager.GetString("CEIPEnabled_Name", Culture);
                }
            }
            
            public static string CEIPEnabled_AllowedDescription {
                get {
                    return ResourceManager.GetString("CEIPEnabled_AllowedDescription", Culture);
                }
            }
            
            public static string CEIPEnabled_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("CEIPEnabled_ProhibitedDescription", Culture);
                }
            }
            
            public static string CEIPEnabled_Explanation {
                get {
                    return ResourceManager.GetString("CEIPEnabled_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// The next four keys share one setting segment that ends in Enabled, like the group
            /// above, and use the same Name, Allowed, Prohibited, Explanation layout.
            /// </summary>
            public static string OutlookSearchRoamingEnabled_Name {
                get {
                    return ResourceManager.GetString("OutlookSearchRoamingEnabled_Name", Culture);
                }
            }
            
            public static string OutlookSearchRoamingEnabled_AllowedDescription {
                get {
                    return ResourceManager.GetString("OutlookSearchRoamingEnabled_AllowedDescription", Culture);
                }
            }
            
            public static string OutlookSearchRoamingEnabled_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("OutlookSearchRoamingEnabled_ProhibitedDescription", Culture);
                }
            }
            
            public static string OutlookSearchRoamingEnabled_Explanation {
                get {
                    return ResourceManager.GetString("OutlookSearchRoamingEnabled_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// Four-key group with its own setting segment; it shares a leading word with the group
            /// above, so a search on that word alone finds both groups.
            /// </summary>
            public static string OutlookEdbBackupEnabled_Name {
                get {
                    return ResourceManager.GetString("OutlookEdbBackupEnabled_Name", Culture);
                }
            }
            
            public static string OutlookEdbBackupEnabled_AllowedDescription {
                get {
                    return ResourceManager.GetString("OutlookEdbBackupEnabled_AllowedDescription", Culture);
                }
            }
            
            public static string OutlookEdbBackupEnabled_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("OutlookEdbBackupEnabled_ProhibitedDescription", Culture);
                }
            }
            
            public static string OutlookEdbBackupEnabled_Explanation {
                get {
                    return ResourceManager.GetString("OutlookEdbBackupEnabled_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// This setting has both the usual four keys and, further down, a three-key _Part_
            /// group; the two sets differ only by the _Part_ segment, so they are distinct entries
            /// in the resource data.
            /// </summary>
            public static string OutlookSearchRoamingConcurrentSession_Name {
                get {
                    return ResourceManager.GetString("OutlookSearchRoamingConcurrentSession_Name", Culture);
                }
            }
            
            public static string OutlookSearchRoamingConcurrentSession_AllowedDescription {
                get {
                    return ResourceManager.GetString("OutlookSearchRoamingConcurrentSession_AllowedDescription", Culture);
                }
            }
            
            public static string OutlookSearchRoamingConcurrentSession_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("OutlookSearchRoamingConcurrentSession_ProhibitedDescription", Culture);
                }
            }
            
            public static string OutlookSearchRoamingConcurrentSession_Explanation {
                get {
                    return ResourceManager.GetString("OutlookSearchRoamingConcurrentSession_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// The _Part_ keys for the setting above; keeping the setting segment identical to the
            /// one in the four-key group is what lets a search on that segment find all seven keys.
            /// </summary>
            public static string OutlookSearchRoamingConcurrentSession_Part_Name {
                get {
                    return ResourceManager.GetString("OutlookSearchRoamingConcurrentSession_Part_Name", Culture);
                }
            }
            
            public static string OutlookSearchRoamingConcurrentSession_Part_Explanation {
                get {
                    return ResourceManager.GetString("OutlookSearchRoamingConcurrentSession_Part_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// As with the other _Part_ groups that have one, the validation message is fetched
            /// like any other text, with no formatting arguments applied in this getter.
            /// </summary>
            public static string OutlookSearchRoamingConcurrentSession_Part_ValidationMessage {
                get {
                    return ResourceManager.GetString("OutlookSearchRoamingConcurrentSession_Part_ValidationMessage", Culture);
                }
            }
            
            /// <summary>
            /// Four-key group whose setting segment ends in Support; it follows the same layout as
            /// the other on/off style groups in this class.
            /// </summary>
            public static string FSLogixProfileContainerSupport_Name {
                get {
                    return ResourceManager.GetString("FSLogixProfileContainerSupport_Name", Culture);
                }
            }
            
            public static string FSLogixProfileContainerSupport_AllowedDescription {
                get {
                    return ResourceManager.GetString("FSLogixProfileContainerSupport_AllowedDescription", Culture);
                }
            }
            
            public static string FSLogixProfileContainerSupport_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("FSLogixProfileContainerSupport_ProhibitedDescription", Culture);
                }
            }
            
            public static string FSLogixProfileContainerSupport_Explanation {
                get {
                    return ResourceManager.GetString("FSLogixProfileContainerSupport_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// MultiSiteReplication has four top-level keys plus a _Part_ pair below; that pair has
            /// _Part_Name and _Part_Explanation but no _Part_ValidationMessage, unlike the
            /// LoadRetries group.
            /// </summary>
            public static string MultiSiteReplication_Name {
                get {
                    return ResourceManager.GetString("MultiSiteReplication_Name", Culture);
                }
            }
            
            public static string MultiSiteReplication_AllowedDescription {
                get {
                    return ResourceManager.GetString("MultiSiteReplication_AllowedDescription", Culture);
                }
            }
            
            public static string MultiSiteReplication_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("MultiSiteReplication_ProhibitedDescription", Culture);
                }
            }
            
            public static string MultiSiteReplication_Explanation {
                get {
                    return ResourceManager.GetString("MultiSiteReplication_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// The _Part_ pair for MultiSiteReplication; with two keys here and four above, this
            /// setting maps to six getters in all.
            /// </summary>
            public static string MultiSiteReplication_Part_Name {
                get {
                    return ResourceManager.GetString("MultiSiteReplication_Part_Name", Culture);
                }
            }
            
            public static string MultiSiteReplication_Part_Explanation {
                get {
                    return ResourceManager.GetString("MultiSiteReplication_Part_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// Four-key group for CredBasedAccessEnabled, in the same Name, Allowed, Prohibited,
            /// Explanation order as most groups.
            /// </summary>
            public static string CredBasedAccessEnabled_Name {
                get {
                    return ResourceManager.GetString("CredBasedAccessEnabled_Name", Culture);
                }
            }
            
            public static string CredBasedAccessEnabled_AllowedDescription {
                get {
                    return ResourceManager.GetString("CredBasedAccessEnabled_AllowedDescription", Culture);
                }
            }
            
            public static string CredBasedAccessEnabled_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("CredBasedAccessEnabled_ProhibitedDescription", Culture);
                }
            }
            
            public static string CredBasedAccessEnabled_Explanation {
                get {
                    return ResourceManager.GetString("CredBasedAccessEnabled_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// VhdStorePath appears only as a _Part_ pair, with _Part_Name and _Part_Explanation
            /// and no top-level keys of its own.
            /// </summary>
            public static string VhdStorePath_Part_Name {
                get {
                    return ResourceManager.GetString("VhdStorePath_Part_Name", Culture);
                }
            }
            
            public static string VhdStorePath_Part_Explanation {
                get {
                    return ResourceManager.GetString("VhdStorePath_Part_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// Four-key group; the setting segment starts with the verb Enable, while most others
            /// end in Enabled, and the literals must keep this exact spelling.
            /// </summary>
            public static string EnableVolumeReattach_Name {
                get {
                    return ResourceManager.GetString("EnableVolumeReattach_Name", Culture);
                }
            }
            
            public static string EnableVolumeReattach_AllowedDescription {
                get {
                    return ResourceManager.GetString("EnableVolumeReattach_AllowedDescription", Culture);
                }
            }
            
            public static string EnableVolumeReattach_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("EnableVolumeReattach_ProhibitedDescription", Culture);
                }
            }
            
            public static string EnableVolumeReattach_Explanation {
                get {
                    return ResourceManager.GetString("EnableVolumeReattach_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// Four-key group for SyncGpoStateEnabled with the usual layout.
            /// </summary>
            public static string SyncGpoStateEnabled_Name {
                get {
                    return ResourceManager.GetString("SyncGpoStateEnabled_Name", Culture);
                }
            }
            
            public static string SyncGpoStateEnabled_AllowedDescription {
                get {
                    return ResourceManager.GetString("SyncGpoStateEnabled_AllowedDescription", Culture);
                }
            }
            
            public static string SyncGpoStateEnabled_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("SyncGpoStateEnabled_ProhibitedDescription", Culture);
                }
            }
            
            public static string SyncGpoStateEnabled_Explanation {
                get {
                    return ResourceManager.GetString("SyncGpoStateEnabled_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// This setting has four top-level keys followed by a _Part_ pair, the same two-level
            /// layout as MultiSiteReplication.
            /// </summary>
            public static string OneDriveContainer_Name {
                get {
                    return ResourceManager.GetString("OneDriveContainer_Name", Culture);
                }
            }
            
            public static string OneDriveContainer_AllowedDescription {
                get {
                    return ResourceManager.GetString("OneDriveContainer_AllowedDescription", Culture);
                }
            }
            
            public static string OneDriveContainer_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("OneDriveContainer_ProhibitedDescription", Culture);
                }
            }
            
            public static string OneDriveContainer_Explanation {
                get {
                    return ResourceManager.GetString("OneDriveContainer_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// The _Part_ pair for the setting above; there is no validation message key in it.
            /// </summary>
            public static string OneDriveContainer_Part_Name {
                get {
                    return ResourceManager.GetString("OneDriveContainer_Part_Name", Culture);
                }
            }
            
            public static string OneDriveContainer_Part_Explanation {
                get {
                    return ResourceManager.GetString("OneDriveContainer_Part_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// Three-key _Part_ group; digits in the setting segment are part of the key and must
            /// be copied into the literal as written.
            /// </summary>
            public static string FreeRatio4Compaction_Part_Name {
                get {
                    return ResourceManager.GetString("FreeRatio4Compaction_Part_Name", Culture);
                }
            }
            
            public static string FreeRatio4Compaction_Part_Explanation {
                get {
                    return ResourceManager.GetString("FreeRatio4Compaction_Part_Explanation", Culture);
                }
            }
            
            public static string FreeRatio4Compaction_Part_ValidationMessage {
                get {
                    return ResourceManager.GetString("FreeRatio4Compaction_Part_ValidationMessage", Culture);
                }
            }
            
            /// <summary>
            /// Three-key _Part_ group shaped like the one above; its setting segment also contains
            /// a digit, so the literal must match it exactly.
            /// </summary>
            public static string NLogoffs4Compaction_Part_Name {
                get {
                    return ResourceManager.GetString("NLogoffs4Compaction_Part_Name", Culture);
                }
            }
            
            public static string NLogoffs4Compaction_Part_Explanation {
                get {
                    return ResourceManager.GetString("NLogoffs4Compaction_Part_Explanation", Culture);
                }
            }
            
            public static string NLogoffs4Compaction_Part_ValidationMessage {
                get {
                    return ResourceManager.GetString("NLogoffs4Compaction_Part_ValidationMessage", Culture);
                }
            }
            
            /// <summary>
            /// Unlike the two groups above, NDefrag4Compaction uses the four top-level keys and has
            /// no _Part_ keys.
            /// </summary>
            public static string NDefrag4Compaction_Name {
                get {
                    return ResourceManager.GetString("NDefrag4Compaction_Name", Culture);
                }
            }
            
            public static string NDefrag4Compaction_AllowedDescription {
                get {
                    return ResourceManager.GetString("NDefrag4Compaction_AllowedDescription", Culture);
                }
            }
            
            public static string NDefrag4Compaction_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("NDefrag4Compaction_ProhibitedDescription", Culture);
                }
            }
            
            public static string NDefrag4Compaction_Explanation {
                get {
                    return ResourceManager.GetString("NDefrag4Compaction_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// Four-key group for UserGroupLevelConfigEnabled, followed by the OrderedGroups _Part_
            /// pair, which has a setting segment of its own.
            /// </summary>
            public static string UserGroupLevelConfigEnabled_Name {
                get {
                    return ResourceManager.GetString("UserGroupLevelConfigEnabled_Name", Culture);
                }
            }
            
            public static string UserGroupLevelConfigEnabled_AllowedDescription {
                get {
                    return ResourceManager.GetString("UserGroupLevelConfigEnabled_AllowedDescription", Culture);
                }
            }
            
            public static string UserGroupLevelConfigEnabled_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("UserGroupLevelConfigEnabled_ProhibitedDescription", Culture);
                }
            }
            
            public static string UserGroupLevelConfigEnabled_Explanation {
                get {
                    return ResourceManager.GetString("UserGroupLevelConfigEnabled_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// A _Part_ pair with no top-level keys of its own and no validation message key.
            /// </summary>
            public static string OrderedGroups_Part_Name {
                get {
                    return ResourceManager.GetString("OrderedGroups_Part_Name", Culture);
                }
            }
            
            public static string OrderedGroups_Part_Explanation {
                get {
                    return ResourceManager.GetString("OrderedGroups_Part_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// Starts a run of four three-key _Part_ groups, each with _Part_Name,
            /// _Part_Explanation and _Part_ValidationMessage; this run makes up twelve getters.
            /// </summary>
            public static string VhdContainerCapacity_Part_Name {
                get {
                    return ResourceManager.GetString("VhdContainerCapacity_Part_Name", Culture);
                }
            }
            
            public static string VhdContainerCapacity_Part_Explanation {
                get {
                    return ResourceManager.GetString("VhdContainerCapacity_Part_Explanation", Culture);
                }
            }
            
            public static string VhdContainerCapacity_Part_ValidationMessage {
                get {
                    return ResourceManager.GetString("VhdContainerCapacity_Part_ValidationMessage", Culture);
                }
            }
            
            /// <summary>
            /// Second _Part_ group in the run; its setting segment shares the VhdAutoExpansion
            /// prefix with the next two groups, so the literals differ only in the final word.
            /// </summary>
            public static string VhdAutoExpansionThreshold_Part_Name {
                get {
                    return ResourceManager.GetString("VhdAutoExpansionThreshold_Part_Name", Culture);
                }
            }
            
            public static string VhdAutoExpansionThreshold_Part_Explanation {
                get {
                    return ResourceManager.GetString("VhdAutoExpansionThreshold_Part_Explanation", Culture);
                }
            }
            
            public static string VhdAutoExpansionThreshold_Part_ValidationMessage {
                get {
                    return ResourceManager.GetString("VhdAutoExpansionThreshold_Part_ValidationMessage", Culture);
                }
            }
            
            /// <summary>
            /// Third group in the run; only the Increment word sets these literals apart from the
            /// Threshold and Limit groups around it.
            /// </summary>
            public static string VhdAutoExpansionIncrement_Part_Name {
                get {
                    return ResourceManager.GetString("VhdAutoExpansionIncrement_Part_Name", Culture);
                }
            }
            
            public static string VhdAutoExpansionIncrement_Part_Explanation {
                get {
                    return ResourceManager.GetString("VhdAutoExpansionIncrement_Part_Explanation", Culture);
                }
            }
            
            public static string VhdAutoExpansionIncrement_Part_ValidationMessage {
                get {
                    return ResourceManager.GetString("VhdAutoExpansionIncrement_Part_ValidationMessage", Culture);
                }
            }
            
            /// <summary>
            /// Last group in the run, with the Limit word; as with the others, all three keys are
            /// looked up independently.
            /// </summary>
            public static string VhdAutoExpansionLimit_Part_Name {
                get {
                    return ResourceManager.GetString("VhdAutoExpansionLimit_Part_Name", Culture);
                }
            }
            
            public static string VhdAutoExpansionLimit_Part_Explanation {
                get {
                    return ResourceManager.GetString("VhdAutoExpansionLimit_Part_Explanation", Culture);
                }
            }
            
            public static string VhdAutoExpansionLimit_Part_ValidationMessage {
                get {
                    return ResourceManager.GetString("VhdAutoExpansionLimit_Part_ValidationMessage", Culture);
                }
            }
            
            /// <summary>
            /// Four-key group for UwpAppsRoaming with the usual Name, Allowed, Prohibited,
            /// Explanation layout.
            /// </summary>
            public static string UwpAppsRoaming_Name {
                get {
                    return ResourceManager.GetString("UwpAppsRoaming_Name", Culture);
                }
            }
            
            public static string UwpAppsRoaming_AllowedDescription {
                get {
                    return ResourceManager.GetString("UwpAppsRoaming_AllowedDescription", Culture);
                }
            }
            
            public static string UwpAppsRoaming_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("UwpAppsRoaming_ProhibitedDescription", Culture);
                }
            }
            
            public static string UwpAppsRoaming_Explanation {
                get {
                    return ResourceManager.GetString("UwpAppsRoaming_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// A _Part_ pair followed by two Enum_ keys whose prefix, UserStoreSelectionEnum, is
            /// the setting segment with Enum appended.
            /// </summary>
            public static string UserStoreSelection_Part_Name {
                get {
                    return ResourceManager.GetString("UserStoreSelection_Part_Name", Culture);
                }
            }
            
            public static string UserStoreSelection_Part_Explanation {
                get {
                    return ResourceManager.GetString("UserStoreSelection_Part_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// Enum_ key for the Config choice; like LocalProfileConflictHandlingEnum_Rename, the
            /// text after the underscore names a single choice.
            /// </summary>
            public static string UserStoreSelectionEnum_Config {
                get {
                    return ResourceManager.GetString("UserStoreSelectionEnum_Config", Culture);
                }
            }
            
            /// <summary>
            /// Enum_ key for the AccPerf choice; the abbreviation is part of the key and must
            /// appear in the literal exactly as written.
            /// </summary>
            public static string UserStoreSelectionEnum_AccPerf {
                get {
                    return ResourceManager.GetString("UserStoreSelectionEnum_AccPerf", Culture);
                }
            }
            
            /// <summary>
            /// ProfileContainer begins the last block of this class: this group and the four list
            /// groups after it each pair four top-level keys with a _Part_ pair, and
            /// ProfileContainerLocalCache, between them, has only the four top-level keys.
            /// </summary>
            public static string ProfileContainer_Name {
                get {
                    return ResourceManager.GetString("ProfileContainer_Name", Culture);
                }
            }
            
            public static string ProfileContainer_AllowedDescription {
                get {
                    return ResourceManager.GetString("ProfileContainer_AllowedDescription", Culture);
                }
            }
            
            public static string ProfileContainer_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ProfileContainer_ProhibitedDescription", Culture);
                }
            }
            
            public static string ProfileContainer_Explanation {
                get {
                    return ResourceManager.GetString("ProfileContainer_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// The _Part_ pair for ProfileContainer; the longer setting segments below start with
            /// the same prefix, so a search on ProfileContainer alone finds every key from here to
            /// the end.
            /// </summary>
            public static string ProfileContainer_Part_Name {
                get {
                    return ResourceManager.GetString("ProfileContainer_Part_Name", Culture);
                }
            }
            
            public static string ProfileContainer_Part_Explanation {
                get {
                    return ResourceManager.GetString("ProfileContainer_Part_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// Four-key group with no _Part_ keys, unlike the groups on either side of it.
            /// </summary>
            public static string ProfileContainerLocalCache_Name {
                get {
                    return ResourceManager.GetString("ProfileContainerLocalCache_Name", Culture);
                }
            }
            
            public static string ProfileContainerLocalCache_AllowedDescription {
                get {
                    return ResourceManager.GetString("ProfileContainerLocalCache_AllowedDescription", Culture);
                }
            }
            
            public static string ProfileContainerLocalCache_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ProfileContainerLocalCache_ProhibitedDescription", Culture);
                }
            }
            
            public static string ProfileContainerLocalCache_Explanation {
                get {
                    return ResourceManager.GetString("ProfileContainerLocalCache_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// Starts the list groups: Exclusion or Inclusion combined with Dir or File gives four
            /// setting segments, each with four top-level keys.
            /// </summary>
            public static string ProfileContainerExclusionListDir_Name {
                get {
                    return ResourceManager.GetString("ProfileContainerExclusionListDir_Name", Culture);
                }
            }
            
            public static string ProfileContainerExclusionListDir_AllowedDescription {
                get {
                    return ResourceManager.GetString("ProfileContainerExclusionListDir_AllowedDescription", Culture);
                }
            }
            
            public static string ProfileContainerExclusionListDir_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ProfileContainerExclusionListDir_ProhibitedDescription", Culture);
                }
            }
            
            public static string ProfileContainerExclusionListDir_Explanation {
                get {
                    return ResourceManager.GetString("ProfileContainerExclusionListDir_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// The _Part_ pair for ProfileContainerExclusionListDir, two more getters on top of the
            /// four above.
            /// </summary>
            public static string ProfileContainerExclusionListDir_Part_Name {
                get {
                    return ResourceManager.GetString("ProfileContainerExclusionListDir_Part_Name", Culture);
                }
            }
            
            public static string ProfileContainerExclusionListDir_Part_Explanation {
                get {
                    return ResourceManager.GetString("ProfileContainerExclusionListDir_Part_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// Inclusion counterpart of the Dir group above; the literals differ from it only in
            /// the Inclusion word, so a swap between the two words would fetch the other group's
            /// text.
            /// </summary>
            public static string ProfileContainerInclusionListDir_Name {
                get {
                    return ResourceManager.GetString("ProfileContainerInclusionListDir_Name", Culture);
                }
            }
            
            public static string ProfileContainerInclusionListDir_AllowedDescription {
                get {
                    return ResourceManager.GetString("ProfileContainerInclusionListDir_AllowedDescription", Culture);
                }
            }
            
            public static string ProfileContainerInclusionListDir_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ProfileContainerInclusionListDir_ProhibitedDescription", Culture);
                }
            }
            
            public static string ProfileContainerInclusionListDir_Explanation {
                get {
                    return ResourceManager.GetString("ProfileContainerInclusionListDir_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// The _Part_ pair for ProfileContainerInclusionListDir, built like the Exclusion pair.
            /// </summary>
            public static string ProfileContainerInclusionListDir_Part_Name {
                get {
                    return ResourceManager.GetString("ProfileContainerInclusionListDir_Part_Name", Culture);
                }
            }
            
            public static string ProfileContainerInclusionListDir_Part_Explanation {
                get {
                    return ResourceManager.GetString("ProfileContainerInclusionListDir_Part_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// File variant of the exclusion list keys; the literals differ from the Dir group only
            /// in the last word of the setting segment.
            /// </summary>
            public static string ProfileContainerExclusionListFile_Name {
                get {
                    return ResourceManager.GetString("ProfileContainerExclusionListFile_Name", Culture);
                }
            }
            
            public static string ProfileContainerExclusionListFile_AllowedDescription {
                get {
                    return ResourceManager.GetString("ProfileContainerExclusionListFile_AllowedDescription", Culture);
                }
            }
            
            public static string ProfileContainerExclusionListFile_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ProfileContainerExclusionListFile_ProhibitedDescription", Culture);
                }
            }
            
            public static string ProfileContainerExclusionListFile_Explanation {
                get {
                    return ResourceManager.GetString("ProfileContainerExclusionListFile_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// The _Part_ pair for ProfileContainerExclusionListFile, with _Part_Name and
            /// _Part_Explanation.
            /// </summary>
            public static string ProfileContainerExclusionListFile_Part_Name {
                get {
                    return ResourceManager.GetString("ProfileContainerExclusionListFile_Part_Name", Culture);
                }
            }
            
            public static string ProfileContainerExclusionListFile_Part_Explanation {
                get {
                    return ResourceManager.GetString("ProfileContainerExclusionListFile_Part_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// Four-key group for the inclusion list File variant, the last of the four list
            /// combinations.
            /// </summary>
            public static string ProfileContainerInclusionListFile_Name {
                get {
                    return ResourceManager.GetString("ProfileContainerInclusionListFile_Name", Culture);
                }
            }
            
            public static string ProfileContainerInclusionListFile_AllowedDescription {
                get {
                    return ResourceManager.GetString("ProfileContainerInclusionListFile_AllowedDescription", Culture);
                }
            }
            
            public static string ProfileContainerInclusionListFile_ProhibitedDescription {
                get {
                    return ResourceManager.GetString("ProfileContainerInclusionListFile_ProhibitedDescription", Culture);
                }
            }
            
            public static string ProfileContainerInclusionListFile_Explanation {
                get {
                    return ResourceManager.GetString("ProfileContainerInclusionListFile_Explanation", Culture);
                }
            }
            
            /// <summary>
            /// The final getter; it follows the same literal-equals-name rule as every getter
            /// above, so GetString receives "ProfileContainerInclusionListFile_Part_Name" together
            /// with the current Culture value.
            /// </summary>
            public static string ProfileContainerInclusionListFile_Part_Name {
                get {
                    return ResourceManager.GetString("ProfileContainerInclusionListFile_Part_Name", Culture);
                }
            }
        }
    }
}
