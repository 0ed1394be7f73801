// The wire types of the IMonitor notification operations (rule groups, rules, their parameters,
// targets and actions, email actions, email/SNMP server configurations, CSS events), as the cmdlets
// send and read them. States, types and protocols travel as names (strings),
// SNMP protocols as ints. The older NotificationRule* classes (int states) stay for
// DismissMonitorNotificationRule.
using System;
using System.Runtime.Serialization;

namespace Obrotro.Monitor.Sdk
{
    /// <summary>
    /// A DataContract with a Namespace but no Name uses the class name as the contract name.
    /// Renaming the class or changing this namespace therefore changes the contract the service
    /// matches against. DataMember with no Name sends each property under its own name.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Notifications.PowerShell")]
    public class MonitorNotificationRuleGroup
    {
        [DataMember] public long Id { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string Description { get; set; }
        [DataMember] public string Webhook { get; set; }
        /// <summary>
        /// This is nullable, so a group read without this member keeps null rather than false. The
        /// plain bool Enabled on a rule falls back to false instead.
        /// </summary>
        [DataMember] public bool? IsSnmpEnabled { get; set; }
        [DataMember] public string NotificationGroupState { get; set; }
        /// <summary>
        /// A group carries its rules inline. If the array is absent from the data, the property is
        /// left null rather than empty.
        /// </summary>
        [DataMember] public MonitorNotificationRule[] NotificationRules { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Notifications.PowerShell")]
    public class MonitorNotificationRule
    {
        [DataMember] public long Id { get; set; }
        [DataMember] public string RuleName { get; set; }
        [DataMember] public bool Enabled { get; set; }
        [DataMember] public string NotificationTemplateId { get; set; }
        [DataMember] public MonitorNotificationRuleParameter[] NotificationRuleParameters { get; set; }
        /// <summary>
        /// Each rule has exactly one target object, but it may have any number of parameters and
        /// actions.
        /// </summary>
        [DataMember] public MonitorNotificationRuleTarget NotificationRuleTarget { get; set; }
        [DataMember] public MonitorNotificationRuleAction[] NotificationRuleActions { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Notifications.PowerShell")]
    public class MonitorNotificationRuleParameter
    {
        [DataMember] public long Id { get; set; }
        [DataMember] public string TemplateParameterId { get; set; }
        [DataMember] public string NotificationRuleParameterType { get; set; }
        [DataMember] public string Value { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Notifications.PowerShell")]
    public class MonitorNotificationRuleTarget
    {
        [DataMember] public long Id { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string NotificationRuleTargetType { get; set; }
        [DataMember] public MonitorNotificationRuleTargetValue[] NotificationRuleTargetValues { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Notifications.PowerShell")]
    public class MonitorNotificationRuleTargetValue
    {
        [DataMember] public long Id { get; set; }
        [DataMember] public string Value { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Notifications.PowerShell")]
    public class MonitorNotificationRuleAction
    {
        [DataMember] public long Id { get; set; }
        [DataMember] public string NotificationActionType { get; set; }
    }

    /// <summary>
    /// This enum uses the Model.Enums contract namespace, not the Notifications one of the classes
    /// around it. Email has no Value, so it travels by its name.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Model.Enums")]
    public enum NotificationRuleActionType
    {
        [EnumMember] Email
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Notifications.PowerShell")]
    public class MonitorNotificationActionEmail
    {
        [DataMember] public long Id { get; set; }
        /// <summary>
        /// An email action nests the rule action it belongs to and the whole server configuration,
        /// so one object carries both.
        /// </summary>
        [DataMember] public MonitorNotificationRuleAction RuleAction { get; set; }
        [DataMember] public MonitorNotificationEmailServerConfiguration Configuration { get; set; }
        [DataMember] public string[] EmailAddressList { get; set; }
        [DataMember] public string CultureName { get; set; }
    }

    /// <summary>An email server; its password travels apart, never on this object.</summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Notifications.PowerShell")]
    public class MonitorNotificationEmailServerConfiguration
    {
        [DataMember] public long Id { get; set; }
        [DataMember] public string HostName { get; set; }
        /// <summary>
        /// Port is a long here and on the SNMP configuration. Changing its type would change the
        /// wire contract.
        /// </summary>
        [DataMember] public long Port { get; set; }
        [DataMember] public string Sender { get; set; }
        [DataMember] public string Protocol { get; set; }
        [DataMember] public bool RequiresAuthentication { get; set; }
        [DataMember] public string UserName { get; set; }
    }

    /// <summary>An SNMP server; protocols are the int values of the cmdlets' protocol enums.</summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Notifications.PowerShell")]
    public class MonitorNotificationSnmpServerConfiguration
    {
        [DataMember] public long Id { get; set; }
        [DataMember] public string HostName { get; set; }
        [DataMember] public long Port { get; set; }
        [DataMember] public string Sender { get; set; }
        /// <summary>
        /// Protocol, AuthPasswordProtocol and PrivatePasswordProtocol carry integers. Renumbering
        /// the cmdlets' protocol enums changes what is sent, even when their names stay the same.
        /// </summary>
        [DataMember] public int Protocol { get; set; }
        [DataMember] public string EngineId { get; set; }
        [DataMember] public string CommunityString { get; set; }
        [DataMember] public string AuthPassword { get; set; }
        [DataMember] public int AuthPasswordProtocol { get; set; }
        [DataMember] public string PrivatePassword { get; set; }
        [DataMember] public int PrivatePasswordProtocol { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Notifications.PowerShell")]
    public class MonitorNotificationCssEvent
    {
        [DataMember] public int Mode { get; set; }
        [DataMember] public int Level { get; set; }
        [DataMember] public int ConsecutiveDbImportFailCount { get; set; }
        [DataMember] public string SourceMachineName { get; set; }
        [DataMember] public Guid ResourceLocId { get; set; }
        [DataMember] public DateTime NotificationTime { get; set; }
    }

    // Named by the contract's and MonitorRuleTemplate's members; no caller reads their contents.
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Notifications.PowerShell")]
    public class MonitorFeatureToggleStatus { }

    /// <summary>
    /// These classes sit in the Pnaa namespace rather than the PowerShell one. The namespace is
    /// part of each contract's identity, so moving a class from one namespace to the other changes
    /// its contract.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Notifications.Pnaa")]
    public class MonitorNotificationDefinition { }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Notifications.Pnaa")]
    public class MonitorNotificationConditionDefinition { }

    /// <summary>
    /// Unlike the classes on either side of it, this one is in the PowerShell namespace.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Notifications.PowerShell")]
    public class MonitorRuleTemplateParameter { }

    /// <summary>
    /// None of these empty classes declares a DataMember, so a deserialized instance keeps none of
    /// the data the service sends for that type.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Notifications.Pnaa")]
    public class MonitorParameterMapping { }
}
