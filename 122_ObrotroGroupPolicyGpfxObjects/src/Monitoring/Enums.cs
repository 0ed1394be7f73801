using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.Monitoring
{
    /// <summary>
    /// Is used to configure simple settings which have only two values, i.e., Enabled and Disabled ( besides Not Configured )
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
    /// Is used to configure simple settings which have only two values, i.e., Allowed and Prohibited ( besides Not Configured )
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
    /// Is used to configure simple settings which have only two states, i.e., Enabled and Use Default ( besides Not Configured )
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
    /// ApplicationFailureLevelEnum     
    /// Application failure ADM level
    /// </summary>        
    [DataContract]
    [Description(@"InternalName=AppFailureLevelEnum")]
    public enum ApplicationFailureLevel
    {
        /// <summary>
        /// None
        /// </summary>
        [EnumMember]
        None = 1,
        /// <summary>
        /// Defines an error condition, which for example could be received as part of a CriticalComReceivedEvent or ApplicationExitedEvent message
        /// </summary>
        [EnumMember]
        Error = 2,
        /// <summary>
        /// Defines a fault condition, which could occur when Director terminates connection to a published application
        /// </summary>
        [EnumMember]
        Fault = 3,
        /// <summary>
        /// Defines both of the above conditions
        /// </summary>
        [EnumMember]
        Both
    }

}
