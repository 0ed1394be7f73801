using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects
{
    /// <summary>
    /// Used to configure simple settings which have only two values, i.e., Enabled and Disabled ( besides Not Configured )
    /// </summary>
    [DataContract]
    [Description(@"IsState")]
    public enum State
    {
        /// <summary>Not configured</summary>
        [EnumMember]
        NotConfigured = 0,
        /// <summary>Enabled</summary>
        [EnumMember]
        Enabled = 1,
        /// <summary>Disabled</summary>
        [EnumMember]
        Disabled = 2,
    }

    /// <summary>
    /// Used to configure simple settings which have only two states, i.e., Enabled and Use Default ( besides Not Configured )
    /// </summary>
    [DataContract]
    [Description(@"IsState")]
    public enum StateDefault
    {
        /// <summary>Not configured</summary>
        [EnumMember]
        NotConfigured = 0,
        /// <summary>Enabled</summary>
        [EnumMember]
        Enabled = 1,
        /// <summary>UseDefault</summary>
        [EnumMember]
        UseDefault = 2,
    }

    /// <summary>
    /// Used to configure simple settings which have only two values, i.e., Allowed and Prohibited ( besides Not Configured )
    /// </summary>
    [DataContract]
    [Description(@"IsState")]
    public enum StateAllowed
    {
        /// <summary>Not configured</summary>
        [EnumMember]
        NotConfigured = 0,
        /// <summary>Allowed</summary>
        [EnumMember]
        Allowed = 1,
        /// <summary>Prohibited</summary>
        [EnumMember]
        Prohibited = 2,
    }

    /// <summary>
    /// Disable is 0, so a default-initialised value means Disable. DataContract serialization
    /// writes the member name, so renaming a member changes the stored text.
    /// </summary>
    [DataContract]
    [Description("")]
    public enum LogonExclusionCheckEnum
    {
        /// <summary>Disable logon profile exclusion</summary>
        [EnumMember]
        [Description("InternalName=LogonExclusionCheckEnum_Disable")]
        Disable = 0,
        /// <summary>Ignore logon profile exclusion</summary>
        [EnumMember]
        [Description("InternalName=LogonExclusionCheckEnum_Ignore")]
        Ignore = 1,
        /// <summary>Delete logon profile exclusion</summary>
        [EnumMember]
        [Description("InternalName=LogonExclusionCheckEnum_Delete")]
        Delete = 2,
    }

    /// <summary>
    /// Numbering starts at 1, so the default value 0 names no member, and DataContractSerializer
    /// refuses to serialize it. Set a value explicitly.
    /// </summary>
    [DataContract]
    [Description("")]
    public enum MigrateWindowsProfilesToUserStoreEnum
    {
        /// <summary>All</summary>
        [EnumMember]
        [Description("InternalName=MigrateWindowsProfilesToUserStoreEnum_All")]
        All = 1,
        /// <summary>Local</summary>
        [EnumMember]
        [Description("InternalName=MigrateWindowsProfilesToUserStoreEnum_Local")]
        Local = 2,
        /// <summary>Roaming</summary>
        [EnumMember]
        [Description("InternalName=MigrateWindowsProfilesToUserStoreEnum_Roaming")]
        Roaming = 3,
        /// <summary>None</summary>
        [EnumMember]
        [Description("InternalName=MigrateWindowsProfilesToUserStoreEnum_None")]
        None = 4,
    }

    /// <summary>
    /// Config is 0 and therefore the default. Each InternalName tag repeats the enum and member
    /// name, e.g. UserStoreSelectionEnum_AccPerf, and a rename leaves the tag as written.
    /// </summary>
    [DataContract]
    [Description("")]
    public enum UserStoreSelectionEnum
    {
        /// <summary>Config</summary>
        [EnumMember]
        [Description("InternalName=UserStoreSelectionEnum_Config")]
        Config = 0,
        /// <summary>AccPerf</summary>
        [EnumMember]
        [Description("InternalName=UserStoreSelectionEnum_AccPerf")]
        AccPerf = 1,
    }

    /// <summary>
    /// This also starts at 1, so 0 is unnamed and cannot be serialized.
    /// </summary>
    [DataContract]
    [Description("")]
    public enum LocalProfileConflictHandlingEnum
    {
        /// <summary>Use local profile</summary>
        [EnumMember]
        [Description("InternalName=LocalProfileConflictHandlingEnum_Use")]
        Use = 1,
        /// <summary>Delete local profile</summary>
        [EnumMember]
        [Description("InternalName=LocalProfileConflictHandlingEnum_Delete")]
        Delete = 2,
        /// <summary>Rename local profile</summary>
        [EnumMember]
        [Description("InternalName=LocalProfileConflictHandlingEnum_Rename")]
        Rename = 3,
    }

}
