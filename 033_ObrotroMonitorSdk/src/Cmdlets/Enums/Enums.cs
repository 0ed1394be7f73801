using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Obrotro.Monitor.Sdk.Cmdlets.Enums
{
    #region Notification enum types

    /// <summary>
    /// Represents the notification condition type.
    /// </summary>
    public enum ConditionType
    {
        /// <summary>
        /// Unknown type
        /// </summary>
        Unknown,
        /// <summary>
        /// Current number of sessions
        /// </summary>
        SessionsConcurrentCount,
        /// <summary>
        /// Peak number of connected sessions
        /// </summary>
        SessionsPeakconnectedCount,
        /// <summary>
        /// Peak number of disconnected sessions
        /// </summary>
        SessionsPeakDisconnectedCount,
        /// <summary>
        /// Average logon duration in seconds
        /// </summary>
        AverageLogonDuration,
        /// <summary>
        /// The Remote Desktop Services load server evaluator
        /// </summary>
        RDSLoadEvaluator,
        /// <summary>
        /// The number of unsuccessful logon attempts in the last hour, as configured
        /// in the connection failures criteria for notifications.
        /// </summary>
        ConnectionFailuresRate,
        /// <summary>
        /// The number of connection failures time in the last evaluation period of
        /// time, as configured in the connection failures criteria for notifications.
        /// </summary>
        ConnectionFailuresCount,
        /// <summary>
        /// The number of failed hosting servers, as configured in the hosting servers
        /// not responding category and criteria for notifications.
        /// </summary>
        FailedServerMachineCount,
        /// <summary>
        /// The number of failed virtual desktops, as configured in the virtual
        /// machines not available category and criteria for notifications.
        /// </summary>
        FailedDesktopMachineCount,
        /// <summary>
        /// The logon duration for a session during the 10 minute evaluation time period.
        /// </summary>
        LogonDuration,
        /// <summary>
        /// The current value of Round Trip Time for a session during the last evaluation period.
        /// </summary>
        IcaRoundtripTime,
        /// <summary>
        /// The average value of Round Trip Time over all the sessions (that have at least 1 user connected) 
        /// from all the Delivery Groups made up of user sessions.
        /// </summary>
        IcaRoundtripTimeAverage,
        /// <summary>
        /// This condition will monitor the value of Round Trip Time for sessions and the threshold specified 
        /// by the customer to determine the number of sessions which currently have a higher Round Trip Time than the threshold.
        /// </summary>
        IcaRoundtripTimeSessionCount,
        /// <summary>
        /// This condition will monitor the value of Round Trip Time for sessions and the threshold specified 
        /// by the customer to determine the percentage of sessions which currently have a higher Round Trip Time than the threshold.
        /// </summary>
        IcaRoundtripTimeSessionPercent,
        /// <summary>
        /// The memory usage.
        /// </summary>
        MemoryUsage,
        /// <summary>
        /// The CPU usage.
        /// </summary>        
        CpuUsage,
        /// <summary>
        /// The Virtual Machines Failed Percentage.
        /// </summary>
        FailedMachinePercentage,
        /// <summary>
        /// The Local Host Cache notification triggered by services running in vdaCommunicationHost
        /// </summary>
        LocalHostCacheNotification,
        /// <summary>
        /// The Local Host Cache Config sync status failure notification triggered by VDAControllerService
        /// </summary>
        LocalHostCacheConfigSyncFailure,
        /// <summary>
        /// The Local Host Cache Config sync service failures notification triggered by ControlService
        /// </summary>
        LocalHostCacheConfigSyncServiceFailure,
        /// <summary>
        /// The Unregistered Virtual Machines Percentage.
        /// </summary>
        UnregisteredMachinesPercentage,
    }

    /// <summary>
    /// Represents the Email protocol types.
    /// </summary>
    public enum EmailProtocolType
    {
        /// <summary>
        /// Unknown protocol.
        /// </summary>
        Unknown,
        /// <summary>
        /// Email protocol Smtp.
        /// </summary>
        Smtp,
        /// <summary>
        /// Email protocol SmtpSsl.
        /// </summary>
        SmtpSsl,
        /// <summary>
        /// Email protocol SmtpTls.
        /// </summary>
        SmtpTls
    }

    /// <summary>
    /// Represents the group target kind.
    /// </summary>
    public enum TargetKind
    {
        /// <summary>
        /// Unknown kind
        /// </summary>
        Unknown,
        /// <summary>
        /// Site
        /// </summary>
        Site,
        /// <summary>
        /// Desktop group
        /// </summary>
        DesktopGroup,
        /// <summary>
        /// Rds worker
        /// </summary>
        RdsWorker,
        /// <summary>
        /// User
        /// </summary>
        User,
        BrokerMachine,
        Machine,
        VdaEndpoint,
        /// <summary>
        /// No kind given: the default value, under the names the cmdlets test it by.
        /// </summary>
        Invalid = Unknown,
        NOT_SPECIFIED = Unknown
    }

    #endregion

    #region Snmp enum types

    /// <summary>
    /// Represents the privacy protocol types.
    /// </summary>
    [Description("thumbprint=3TD9XeQqKcP/MuV8AQ7dwIc4dP4fZhzNpENPHwiYYeE=")]
    public enum PrivacyProtocolType
    {
        /// <summary>
        /// Unknown Type.
        /// </summary>
        None,
        /// <summary>
        /// DES protocol.
        /// </summary>
        DES,
        /// <summary>
        /// AES128 protocol.
        /// </summary>
        AES128,
        /// <summary>
        /// AES192 protocol.
        /// </summary>
        AES192,
        /// <summary>
        /// AES256 protocol.
        /// </summary>
        AES256,
        /// <summary>
        /// TripleDES protocol.
        /// </summary>
        TripleDES
    }

    /// <summary>
    /// Represents the authentication protocol types.
    /// </summary>
    [Description("thumbprint=dpPVEHTdh3QOBarERdY1sGCOh8vSB1P6AUPyHPLMUDI=")]
    public enum AuthProtocolType
    {
        /// <summary>
        /// Unknown Type.
        /// </summary>
        None,
        /// <summary>
        /// MD5 protocol.
        /// </summary>
        MD5,
        /// <summary>
        /// SHA1 protocol.
        /// </summary>
        SHA1
    }

    /// <summary>
    /// Represents the snmp protocol types.
    /// </summary>
    [Description("thumbprint=5SUZeteTMuQUAryz0YnIcH8O21RmkrKcG1UfoqVD2MQ=")]
    public enum SnmpProtocolType
    {
        /// <summary>
        /// V2 protocol
        /// </summary>
        V2 = 2,
        /// <summary>
        /// V3 protocol
        /// </summary>
        V3 = 3,
    }

    #endregion
}

namespace Obrotro.Monitor.Sdk
{
    #region Notification ENUMS for NotificationGroupState and Parameter type
    /// <summary>
    /// Defines groups state
    /// </summary>

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "NotificationGroupState", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Model.Enums")]
    public enum NotificationGroupState
    {
        [EnumMember]
        Enabled,
        [EnumMember]
        Disabled,
        [EnumMember]
        Deleted
    }

    /// <summary>
    /// Defines Type for Parameters used in rules
    /// </summary>

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "NotificationRuleParameterType", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Model.Enums")]
    public enum NotificationRuleParameterType
    {
        [EnumMember]
        Unknown,
        [EnumMember]
        Int32,
        [EnumMember]
        UInt32,
        [EnumMember]
        Int64,
        [EnumMember]
        UInt64,
        [EnumMember]
        Float,
        [EnumMember]
        Double,
        [EnumMember]
        String,
        [EnumMember]
        Uuid,
        [EnumMember]
        Date,
        [EnumMember]
        TimeSpan,
        [EnumMember]
        Enum
    } 
    #endregion
}
