namespace Obrotro.Monitor.Sdk {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MonitorCloudConnectorServiceStatus", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Model.InfraCCService")]
    public class MonitorCloudConnectorServiceStatus {

        private string connectorNameField;

        private string serviceStatusField;

        private string zoneNameField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ConnectorName {
            get {
                return this.connectorNameField;
            }
            set {
                this.connectorNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ServiceStatus {
            get {
                return this.serviceStatusField;
            }
            set {
                this.serviceStatusField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ZoneName {
            get {
                return this.zoneNameField;
            }
            set {
                this.zoneNameField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MonitorLhcReport", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Model.Lhc")]
    public class MonitorLhcReport {

        private string controllerNameField;

        private System.DateTime endDateField;

        private int machineInZoneCountField;

        private int machineRegisteredCountField;

        private int reconnectedSessionCountField;

        private int sessionBrokeredCountField;

        private System.DateTime startDateField;

        private string zoneNameField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ControllerName {
            get {
                return this.controllerNameField;
            }
            set {
                this.controllerNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime EndDate {
            get {
                return this.endDateField;
            }
            set {
                this.endDateField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MachineInZoneCount {
            get {
                return this.machineInZoneCountField;
            }
            set {
                this.machineInZoneCountField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MachineRegisteredCount {
            get {
                return this.machineRegisteredCountField;
            }
            set {
                this.machineRegisteredCountField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ReconnectedSessionCount {
            get {
                return this.reconnectedSessionCountField;
            }
            set {
                this.reconnectedSessionCountField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SessionBrokeredCount {
            get {
                return this.sessionBrokeredCountField;
            }
            set {
                this.sessionBrokeredCountField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime StartDate {
            get {
                return this.startDateField;
            }
            set {
                this.startDateField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ZoneName {
            get {
                return this.zoneNameField;
            }
            set {
                this.zoneNameField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MonitorRuleTemplate", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Notifications.PowerShell")]
    public class MonitorRuleTemplate {

        private System.TimeSpan defaultRenotificationPeriodField;

        private System.TimeSpan defaultRequiredConditionDurationField;

        private System.TimeSpan frequencyField;

        private string idField;

        private MonitorNotificationDefinition[] notificationsField;

        private MonitorNotificationRuleAction ruleActionField;

        private ConditionTargetType[] targetTypesField;

        private string templateDescriptionField;

        private string templateNameField;

        private MonitorRuleTemplateParameter[] templateParametersField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.TimeSpan DefaultRenotificationPeriod {
            get {
                return this.defaultRenotificationPeriodField;
            }
            set {
                this.defaultRenotificationPeriodField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.TimeSpan DefaultRequiredConditionDuration {
            get {
                return this.defaultRequiredConditionDurationField;
            }
            set {
                this.defaultRequiredConditionDurationField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.TimeSpan Frequency {
            get {
                return this.frequencyField;
            }
            set {
                this.frequencyField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public MonitorNotificationDefinition[] Notifications {
            get {
                return this.notificationsField;
            }
            set {
                this.notificationsField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public MonitorNotificationRuleAction RuleAction {
            get {
                return this.ruleActionField;
            }
            set {
                this.ruleActionField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public ConditionTargetType[] TargetTypes {
            get {
                return this.targetTypesField;
            }
            set {
                this.targetTypesField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TemplateDescription {
            get {
                return this.templateDescriptionField;
            }
            set {
                this.templateDescriptionField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TemplateName {
            get {
                return this.templateNameField;
            }
            set {
                this.templateNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public MonitorRuleTemplateParameter[] TemplateParameters {
            get {
                return this.templateParametersField;
            }
            set {
                this.templateParametersField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MonitorNotificationRuleTemplateParameterEnumElement", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Notifications.Pnaa")]
    public class MonitorNotificationRuleTemplateParameterEnumElement {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MonitorNotificationSourceDefinition", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Notifications.Pnaa")]
    public class MonitorNotificationSourceDefinition {

        private string idField;

        private ParameterMapping[] parametersField;

        private string referenceField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public ParameterMapping[] Parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Reference {
            get {
                return this.referenceField;
            }
            set {
                this.referenceField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityBase", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Model")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NotificationRuleAction))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NotificationRuleGroup))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NotificationRuleParameter))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NotificationRuleParameterChangeLog))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NotificationRuleTarget))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NotificationRuleTargetValue))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(NotificationRule))]
    public class EntityBase {

        private System.DateTime createdDateField;

        private System.DateTime modifiedDateField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreatedDate {
            get {
                return this.createdDateField;
            }
            set {
                this.createdDateField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ModifiedDate {
            get {
                return this.modifiedDateField;
            }
            set {
                this.modifiedDateField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NotificationRuleParameterChangeLog", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Model.Pnaa")]
    public class NotificationRuleParameterChangeLog : EntityBase {

        private System.DateTime changeTimeField;

        private long idField;

        private NotificationRule notificationRuleField;

        private long notificationRuleIdField;

        private NotificationRuleParameter[] notificationRuleParametersField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ChangeTime {
            get {
                return this.changeTimeField;
            }
            set {
                this.changeTimeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public NotificationRule NotificationRule {
            get {
                return this.notificationRuleField;
            }
            set {
                this.notificationRuleField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long NotificationRuleId {
            get {
                return this.notificationRuleIdField;
            }
            set {
                this.notificationRuleIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public NotificationRuleParameter[] NotificationRuleParameters {
            get {
                return this.notificationRuleParametersField;
            }
            set {
                this.notificationRuleParametersField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NotificationRule", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Model.Pnaa")]
    public class NotificationRule : EntityBase {

        private string descriptionField;

        private bool enabledField;

        private long idField;

        private bool isAggregateField;

        private string nameField;

        private System.DateTime nextDueAtField;

        private NotificationRuleAction[] notificationRuleActionsField;

        private NotificationRuleGroup notificationRuleGroupField;

        private System.Nullable<long> notificationRuleGroupIdField;

        private NotificationRuleParameter[] notificationRuleParametersField;

        private NotificationRuleTarget[] notificationRuleTargetsField;

        private string notificationTemplateIdField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAggregate {
            get {
                return this.isAggregateField;
            }
            set {
                this.isAggregateField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NextDueAt {
            get {
                return this.nextDueAtField;
            }
            set {
                this.nextDueAtField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public NotificationRuleAction[] NotificationRuleActions {
            get {
                return this.notificationRuleActionsField;
            }
            set {
                this.notificationRuleActionsField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public NotificationRuleGroup NotificationRuleGroup {
            get {
                return this.notificationRuleGroupField;
            }
            set {
                this.notificationRuleGroupField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> NotificationRuleGroupId {
            get {
                return this.notificationRuleGroupIdField;
            }
            set {
                this.notificationRuleGroupIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public NotificationRuleParameter[] NotificationRuleParameters {
            get {
                return this.notificationRuleParametersField;
            }
            set {
                this.notificationRuleParametersField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public NotificationRuleTarget[] NotificationRuleTargets {
            get {
                return this.notificationRuleTargetsField;
            }
            set {
                this.notificationRuleTargetsField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NotificationTemplateId {
            get {
                return this.notificationTemplateIdField;
            }
            set {
                this.notificationTemplateIdField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NotificationRuleParameter", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Model.Pnaa")]
    public class NotificationRuleParameter : EntityBase {

        private long idField;

        private NotificationRule notificationRuleField;

        private long notificationRuleIdField;

        private NotificationRuleParameterChangeLog notificationRuleParameterChangeLogField;

        private System.Nullable<long> notificationRuleParameterChangeLogIdField;

        private int notificationRuleParameterTypeField;

        private string templateParameterIdField;

        private string valueField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public NotificationRule NotificationRule {
            get {
                return this.notificationRuleField;
            }
            set {
                this.notificationRuleField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long NotificationRuleId {
            get {
                return this.notificationRuleIdField;
            }
            set {
                this.notificationRuleIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public NotificationRuleParameterChangeLog NotificationRuleParameterChangeLog {
            get {
                return this.notificationRuleParameterChangeLogField;
            }
            set {
                this.notificationRuleParameterChangeLogField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> NotificationRuleParameterChangeLogId {
            get {
                return this.notificationRuleParameterChangeLogIdField;
            }
            set {
                this.notificationRuleParameterChangeLogIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NotificationRuleParameterType {
            get {
                return this.notificationRuleParameterTypeField;
            }
            set {
                this.notificationRuleParameterTypeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TemplateParameterId {
            get {
                return this.templateParameterIdField;
            }
            set {
                this.templateParameterIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NotificationRuleTargetValue", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Model.Pnaa")]
    public class NotificationRuleTargetValue : EntityBase {

        private long idField;

        private NotificationRuleTarget notificationRuleTargetField;

        private long notificationRuleTargetIdField;

        private string valueField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public NotificationRuleTarget NotificationRuleTarget {
            get {
                return this.notificationRuleTargetField;
            }
            set {
                this.notificationRuleTargetField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long NotificationRuleTargetId {
            get {
                return this.notificationRuleTargetIdField;
            }
            set {
                this.notificationRuleTargetIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NotificationRuleTarget", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Model.Pnaa")]
    public class NotificationRuleTarget : EntityBase {

        private long idField;

        private string nameField;

        private long notificationRuleIdField;

        private int notificationRuleTargetTypeField;

        private NotificationRuleTargetValue[] notificationRuleTargetValuesField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long NotificationRuleId {
            get {
                return this.notificationRuleIdField;
            }
            set {
                this.notificationRuleIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NotificationRuleTargetType {
            get {
                return this.notificationRuleTargetTypeField;
            }
            set {
                this.notificationRuleTargetTypeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public NotificationRuleTargetValue[] NotificationRuleTargetValues {
            get {
                return this.notificationRuleTargetValuesField;
            }
            set {
                this.notificationRuleTargetValuesField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NotificationRuleAction", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Model.Pnaa")]
    public class NotificationRuleAction : EntityBase {

        private long idField;

        private string nameField;

        private int notificationRuleActionTypeField;

        private NotificationRule[] notificationRulesField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NotificationRuleActionType {
            get {
                return this.notificationRuleActionTypeField;
            }
            set {
                this.notificationRuleActionTypeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public NotificationRule[] NotificationRules {
            get {
                return this.notificationRulesField;
            }
            set {
                this.notificationRulesField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NotificationRuleGroup", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Model.Pnaa")]
    public class NotificationRuleGroup : EntityBase {

        private string descriptionField;

        private long idField;

        private System.Nullable<bool> isSnmpEnabledField;

        private string nameField;

        private int notificationGroupStateField;

        private NotificationRule[] notificationRulesField;

        private string webhookField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsSnmpEnabled {
            get {
                return this.isSnmpEnabledField;
            }
            set {
                this.isSnmpEnabledField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NotificationGroupState {
            get {
                return this.notificationGroupStateField;
            }
            set {
                this.notificationGroupStateField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public NotificationRule[] NotificationRules {
            get {
                return this.notificationRulesField;
            }
            set {
                this.notificationRulesField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Webhook {
            get {
                return this.webhookField;
            }
            set {
                this.webhookField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ParameterMapping", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Model.Notifications.Interfaces")]
    public class ParameterMapping {

        private string sourceIdField;

        private string targetIdField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SourceId {
            get {
                return this.sourceIdField;
            }
            set {
                this.sourceIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TargetId {
            get {
                return this.targetIdField;
            }
            set {
                this.targetIdField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MonitorDesktopProbeConfiguration", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Model.Apm")]
    public class MonitorDesktopProbeConfiguration {

        private System.Nullable<int> daysOfWeekField;

        private DesktopProbe[] desktopsField;

        private string emailAddressField;

        private int[] endPointIdsField;

        private System.Nullable<System.DateTime> executionEndTimeField;

        private System.DateTime executionTimeField;

        private System.Nullable<int> idField;

        private string nameField;

        private System.Nullable<int> repetitionIntervalField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> DaysOfWeek {
            get {
                return this.daysOfWeekField;
            }
            set {
                this.daysOfWeekField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DesktopProbe[] Desktops {
            get {
                return this.desktopsField;
            }
            set {
                this.desktopsField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmailAddress {
            get {
                return this.emailAddressField;
            }
            set {
                this.emailAddressField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int[] EndPointIds {
            get {
                return this.endPointIdsField;
            }
            set {
                this.endPointIdsField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> ExecutionEndTime {
            get {
                return this.executionEndTimeField;
            }
            set {
                this.executionEndTimeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ExecutionTime {
            get {
                return this.executionTimeField;
            }
            set {
                this.executionTimeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> RepetitionInterval {
            get {
                return this.repetitionIntervalField;
            }
            set {
                this.repetitionIntervalField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DesktopProbe", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Model.Apm")]
    public class DesktopProbe {

        private string desktopBrokerIdField;

        private System.Guid desktopGroupUuidField;

        private string desktopNameField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DesktopBrokerId {
            get {
                return this.desktopBrokerIdField;
            }
            set {
                this.desktopBrokerIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DesktopGroupUuid {
            get {
                return this.desktopGroupUuidField;
            }
            set {
                this.desktopGroupUuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DesktopName {
            get {
                return this.desktopNameField;
            }
            set {
                this.desktopNameField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MonitorStageResult", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Model.Apm")]
    public class MonitorStageResult {

        private bool resultField;

        private string stageEnumStrField;

        private string stageLogField;

        private int timeTakenField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StageEnumStr {
            get {
                return this.stageEnumStrField;
            }
            set {
                this.stageEnumStrField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StageLog {
            get {
                return this.stageLogField;
            }
            set {
                this.stageLogField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TimeTaken {
            get {
                return this.timeTakenField;
            }
            set {
                this.timeTakenField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MonitorDesktopProbeResult", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Monitor.Model.Apm")]
    public class MonitorDesktopProbeResult {

        private string desktopBrokerIdField;

        private int endPointIdField;

        private bool finalResultField;

        private bool pendingSessionMappingField;

        private System.DateTime probeStartTimeField;

        private int ruleIdField;

        private MonitorStageResult[] stageResultsField;

        private string userNameField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DesktopBrokerId {
            get {
                return this.desktopBrokerIdField;
            }
            set {
                this.desktopBrokerIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EndPointId {
            get {
                return this.endPointIdField;
            }
            set {
                this.endPointIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool FinalResult {
            get {
                return this.finalResultField;
            }
            set {
                this.finalResultField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PendingSessionMapping {
            get {
                return this.pendingSessionMappingField;
            }
            set {
                this.pendingSessionMappingField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ProbeStartTime {
            get {
                return this.probeStartTimeField;
            }
            set {
                this.probeStartTimeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RuleId {
            get {
                return this.ruleIdField;
            }
            set {
                this.ruleIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public MonitorStageResult[] StageResults {
            get {
                return this.stageResultsField;
            }
            set {
                this.stageResultsField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
    }
}
