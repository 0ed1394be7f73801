namespace Obrotro.Monitor.Sdk {
    using Obrotro.Fma.Sdk.CommonCmdlets;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Obrotro.Monitor.Sdk.IMonitor")]
    public interface IMonitor {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICommonGetSdk/CommonGet", ReplyAction="http://tempuri.org/ICommonGetSdk/CommonGetResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.Dal.DatabaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Service))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceState))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.SchemaConfiguration))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.DataStoreConfiguration[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.DataStoreConfiguration))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorConfiguration))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorProbeConfiguration))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorEndPointStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorProbeResult))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorStageResult[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorStageResult))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorDesktopProbeResult))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorDesktopProbeConfiguration))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DesktopProbe[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DesktopProbe))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(NotificationRuleParameterType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(NotificationRuleActionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(NotificationGroupState))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorCloudConnectorServiceStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorLhcReport))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterMapping[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ParameterMapping))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(NotificationRule))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(NotificationRuleAction[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(NotificationRuleAction))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(NotificationRule[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(NotificationRuleGroup))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(NotificationRuleParameter[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(NotificationRuleParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(NotificationRuleParameterChangeLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(NotificationRuleTarget[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(NotificationRuleTarget))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(NotificationRuleTargetValue[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(NotificationRuleTargetValue))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EntityBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConditionTargetType[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConditionTargetType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorNotificationSourceDefinition))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorNotificationRuleTemplateParameterEnumElement[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorNotificationRuleTemplateParameterEnumElement))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorRuleTemplate))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorNotificationDefinition[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorNotificationDefinition))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorNotificationConditionDefinition))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorNotificationRuleAction))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorRuleTemplateParameter[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorRuleTemplateParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorParameterMapping))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorNotificationRule))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorNotificationRuleAction[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorNotificationRuleParameter[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorNotificationRuleParameter))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorNotificationRuleTarget))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorNotificationRuleTargetValue[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorNotificationRuleTargetValue))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorNotificationRuleGroup))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorNotificationRule[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorNotificationActionEmail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorNotificationEmailServerConfiguration))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorNotificationCssEvent))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorFeatureToggleStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorNotificationRuleGroup[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorRuleTemplate[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorNotificationActionEmail[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorNotificationSnmpServerConfiguration))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorNotificationEmailServerConfiguration[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MonitorNotificationSnmpServerConfiguration[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(string[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, string>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, object>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Guid[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(long[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(int[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(char[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Version))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Version[]))]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName, System.Collections.Generic.Dictionary<string, object> arguments, System.Collections.Generic.Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataStoreSdk/GetDBVersionChangeScript", ReplyAction="http://tempuri.org/IDataStoreSdk/GetDBVersionChangeScriptResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBVersionChangeScript(out string script, out bool needsExclusive, out bool canUndo, string databaseName, System.Version targetVersion, string dataStore, bool isAzureDatabase);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataStoreSdk/GetPossibleDBVersions", ReplyAction="http://tempuri.org/IDataStoreSdk/GetPossibleDBVersionsResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetPossibleDBVersions(out System.Version[] versions, bool includeCurrent, bool includeUpgrades, bool includeDowngrades, bool includeUnreachable, string dataStore);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataStoreSdk/GetSchemas", ReplyAction="http://tempuri.org/IDataStoreSdk/GetSchemasResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetSchemas(out string schema, string databaseName, string serviceGroupName, string scriptType, bool localDatabase, string sid, string dataStore);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataStoreSdk/GetDBSchemaUsingConfiguration", ReplyAction="http://tempuri.org/IDataStoreSdk/GetSchemasResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBSchemaUsingConfiguration(out string schema, Obrotro.Fma.Sdk.CommonCmdlets.SchemaConfiguration schemaConfiguration);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataStoreSdk/SetDBCredentials", ReplyAction="http://tempuri.org/IDataStoreSdk/SetDBCredentialsResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetDBCredentials(string login, byte[] password, string dataStore, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataStoreSdk/GetDBConnection", ReplyAction="http://tempuri.org/IDataStoreSdk/GetDBConnectionResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBConnection(out string connectionString, string dataStore);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataStoreSdk/SetDBConnection", ReplyAction="http://tempuri.org/IDataStoreSdk/SetDBConnectionResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetDBConnection(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, out System.Collections.Generic.Dictionary<string, string> errorData, string connectionString, string dataStore, bool force, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataStoreSdk/TestDBConnection", ReplyAction="http://tempuri.org/IDataStoreSdk/TestDBConnectionResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord TestDBConnection(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, out System.Collections.Generic.Dictionary<string, string> extraData, string connectionString, string dataStore, bool returnExtraDatabaseData, string login, byte[] password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataStoreSdk/GetServiceAddedCapability", ReplyAction="http://tempuri.org/IDataStoreSdk/GetServiceAddedCapabilityResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceAddedCapability(out string[] capabilities);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagementSdk/GetServiceStatus", ReplyAction="http://tempuri.org/IManagementSdk/GetServiceStatusResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceStatus(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, out System.Collections.Generic.Dictionary<string, string> errorData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagementSdk/SetServiceMetadata", ReplyAction="http://tempuri.org/IManagementSdk/SetServiceMetadataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetServiceMetadata(out System.Collections.Generic.Dictionary<string, string> results, System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, bool allowUpdate, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagementSdk/RemoveServiceMetadata", ReplyAction="http://tempuri.org/IManagementSdk/RemoveServiceMetadataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveServiceMetadata(System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecondaryDataStoreSdk/GetDataStore", ReplyAction="http://tempuri.org/ISecondaryDataStoreSdk/GetDataStoreResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDataStore(out Obrotro.Fma.Sdk.CommonCmdlets.DataStoreConfiguration[] dataStores);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecondaryDataStoreSdk/ResetDataStore", ReplyAction="http://tempuri.org/ISecondaryDataStoreSdk/ResetDataStoreResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetDataStore(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, string dataStore, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistrationSdk/ResetServiceGroupMembership", ReplyAction="http://tempuri.org/IRegistrationSdk/ResetServiceGroupMembershipResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetServiceGroupMembership(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] configInterServiceInstance, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistrationSdk/GetServiceInstances", ReplyAction="http://tempuri.org/IRegistrationSdk/GetServiceInstancesResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceInstances(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] serviceInstances);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitor/ResetEnabledFeatures", ReplyAction="http://tempuri.org/IMonitor/ResetEnabledFeaturesResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetEnabledFeatures();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitor/GetConfigurationSettings", ReplyAction="http://tempuri.org/IMonitor/GetConfigurationSettingsResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetConfigurationSettings(out MonitorConfiguration config);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitor/SetConfigurationSettings", ReplyAction="http://tempuri.org/IMonitor/SetConfigurationSettingsResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetConfigurationSettings(System.Collections.Generic.Dictionary<string, string> config, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitor/GetMonitorNotificationRule", ReplyAction="http://tempuri.org/IMonitor/GetMonitorNotificationRuleResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetMonitorNotificationRule(out MonitorNotificationRule[] returnedRules, System.Nullable<long> id, long[] ids, string cultureName, string templateId, MonitorRuleTemplate monitorRuleTemplate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitor/SetMonitorNotificationRule", ReplyAction="http://tempuri.org/IMonitor/SetMonitorNotificationRuleResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetMonitorNotificationRule(out MonitorNotificationRule updatedRule, MonitorNotificationRule monitorNotificationRule);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitor/RemoveMonitorNotificationRule", ReplyAction="http://tempuri.org/IMonitor/RemoveMonitorNotificationRuleResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveMonitorNotificationRule(System.Nullable<long> id, MonitorNotificationRule rule, long[] ids, MonitorNotificationRule[] rules);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitor/RemoveMonitorNotificationRuleAction", ReplyAction="http://tempuri.org/IMonitor/RemoveMonitorNotificationRuleActionResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveMonitorNotificationRuleAction(long id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitor/DismissMonitorNotificationRule", ReplyAction="http://tempuri.org/IMonitor/DismissMonitorNotificationRuleResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord DismissMonitorNotificationRule(System.Nullable<long> id, NotificationRule notificationRule, System.Nullable<long> priority, int[] priorities, string priorityString, string[] priorityStrings, System.Nullable<bool> revive);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitor/GetMonitorNotificationAction", ReplyAction="http://tempuri.org/IMonitor/GetMonitorNotificationActionResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetMonitorNotificationAction(out MonitorNotificationRuleAction[] actions, System.Nullable<long> id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitor/GetMonitorNotificationRuleGroup", ReplyAction="http://tempuri.org/IMonitor/GetMonitorNotificationRuleGroupResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetMonitorNotificationRuleGroup(out MonitorNotificationRuleGroup[] monitorRuleGroups, string cultureName = null, System.Nullable<long> id = null, long[] ids = null, string name = null, string[] excludeSystemAlerts = null);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitor/GetMonitorNotificationRuleTemplate", ReplyAction="http://tempuri.org/IMonitor/GetMonitorNotificationRuleTemplateResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetMonitorNotificationRuleTemplate(out MonitorRuleTemplate[] monitorRuleTemplates, string cultureName, string id, string targetType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitor/SetMonitorNotificationActionEmail", ReplyAction="http://tempuri.org/IMonitor/SetMonitorNotificationActionEmailResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetMonitorNotificationActionEmail(out MonitorNotificationActionEmail updatedMonitorNotificationActionEmail, MonitorNotificationActionEmail monitorNotificationActionEmail);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitor/RemoveMonitorNotificationRuleGroup", ReplyAction="http://tempuri.org/IMonitor/RemoveMonitorNotificationRuleGroupResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveMonitorNotificationRuleGroup(System.Nullable<long> ruleId, MonitorNotificationRuleGroup ruleGroupId, long[] ids, MonitorNotificationRuleGroup[] ruleGroupIds, System.Nullable<bool> disableRules);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitor/GetMonitorNotificationActionEmail", ReplyAction="http://tempuri.org/IMonitor/GetMonitorNotificationActionEmailResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetMonitorNotificationActionEmail(out MonitorNotificationActionEmail[] returnedActionEmails, System.Nullable<long> id = null, long[] ids = null, string cultureName = null);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitor/RemoveMonitorNotificationActionEmail", ReplyAction="http://tempuri.org/IMonitor/RemoveMonitorNotificationActionEmailResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveMonitorNotificationActionEmail(System.Nullable<long> id, long[] ids);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitor/RemoveMonitorNotificationEmailServerConfiguration", ReplyAction="http://tempuri.org/IMonitor/RemoveMonitorNotificationEmailServerConfigurationResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveMonitorNotificationEmailServerConfiguration(long id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitor/SetMonitorNotificationRuleGroup", ReplyAction="http://tempuri.org/IMonitor/SetMonitorNotificationRuleGroupResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetMonitorNotificationRuleGroup(out MonitorNotificationRuleGroup[] returnedRuleGroups, MonitorNotificationRuleGroup[] monitorRuleGroups);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitor/NewMonitorCssEventNotification", ReplyAction="http://tempuri.org/IMonitor/NewMonitorCssEventNotificationResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewMonitorCssEventNotification(MonitorNotificationCssEvent notificationCssEvent);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitor/GetMonitorFeatureToggleStatus", ReplyAction="http://tempuri.org/IMonitor/GetMonitorFeatureToggleStatusResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetMonitorFeatureToggleStatus(out bool monitorFeatureToggleStatus, string featureToggleName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitor/SetMonitorNotificationEmailServerConfiguration", ReplyAction="http://tempuri.org/IMonitor/SetMonitorNotificationEmailServerConfigurationResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetMonitorNotificationEmailServerConfiguration(out MonitorNotificationEmailServerConfiguration updatedConfiguration, MonitorNotificationEmailServerConfiguration configuration, char[] password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitor/SetMonitorNotificationSnmpServerConfiguration", ReplyAction="http://tempuri.org/IMonitor/SetMonitorNotificationSnmpServerConfigurationResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetMonitorNotificationSnmpServerConfiguration(out MonitorNotificationSnmpServerConfiguration updatedConfiguration, MonitorNotificationSnmpServerConfiguration configuration, char[] authPassword, char[] privPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitor/TestMonitorNotificationEmailServerConfiguration", ReplyAction="http://tempuri.org/IMonitor/TestMonitorNotificationEmailServerConfigurationResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord TestMonitorNotificationEmailServerConfiguration(out bool sent, MonitorNotificationEmailServerConfiguration configuration, string[] emailAddresses, char[] password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitor/GetMonitorNotificationEmailServerConfiguration", ReplyAction="http://tempuri.org/IMonitor/GetMonitorNotificationEmailServerConfigurationResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetMonitorNotificationEmailServerConfiguration(out MonitorNotificationEmailServerConfiguration[] configurations, System.Nullable<long> id = null);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitor/GetMonitorNotificationSnmpServerConfiguration", ReplyAction="http://tempuri.org/IMonitor/GetMonitorNotificationSnmpServerConfigurationResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetMonitorNotificationSnmpServerConfiguration(out MonitorNotificationSnmpServerConfiguration[] configurations, System.Nullable<long> id = null);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitor/DeleteProbeRuleConfig", ReplyAction="http://tempuri.org/IMonitor/DeleteProbeRuleConfigResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord DeleteProbeRuleConfig(System.Nullable<int> id, int[] ids);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitor/SetProbeRuleConfig", ReplyAction="http://tempuri.org/IMonitor/SetProbeRuleConfigResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetProbeRuleConfig(MonitorProbeConfiguration configuration);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitor/UpdateProbeEndPointStatus", ReplyAction="http://tempuri.org/IMonitor/UpdateProbeEndPointStatusResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord UpdateProbeEndPointStatus(out int endPointId, MonitorEndPointStatus endPointStatus);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitor/UpdateProbeResult", ReplyAction="http://tempuri.org/IMonitor/UpdateProbeResultResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord UpdateProbeResult(MonitorProbeResult probeResult);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitor/UpdateDesktopProbeResult", ReplyAction="http://tempuri.org/IMonitor/UpdateDesktopProbeResultResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord UpdateDesktopProbeResult(MonitorDesktopProbeResult probeResult);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitor/SetDesktopProbeRuleConfig", ReplyAction="http://tempuri.org/IMonitor/SetDesktopProbeRuleConfigResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetDesktopProbeRuleConfig(MonitorDesktopProbeConfiguration configuration);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitor/AddLhcReport", ReplyAction="http://tempuri.org/IMonitor/AddLhcReportResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddLhcReport(MonitorLhcReport lhcReport);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitor/AddCloudConnectorServiceStatus", ReplyAction="http://tempuri.org/IMonitor/AddCloudConnectorServiceStatusResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddCloudConnectorServiceStatus(MonitorCloudConnectorServiceStatus cloudConnectorServiceStatus);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Obrotro.Monitor.Sdk.IMonitorData")]
    public interface IMonitorData {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitorData/CheckODataApiStatus", ReplyAction="http://tempuri.org/IMonitorData/CheckODataApiStatusResponse")]
        bool CheckODataApiStatus();
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Obrotro.Monitor.Sdk.IMonitorInterServiceData")]
    public interface IMonitorInterServiceData {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitorInterServiceData/CheckODataSdkApiStatus", ReplyAction="http://tempuri.org/IMonitorInterServiceData/CheckODataSdkApiStatusResponse")]
        bool CheckODataSdkApiStatus();
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Obrotro.Monitor.Sdk.IMonitorPeerApi")]
    public interface IMonitorPeerApi {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMonitorPeerApi/UpdateConfigurationSettings", ReplyAction="http://tempuri.org/IMonitorPeerApi/UpdateConfigurationSettingsResponse")]
        int UpdateConfigurationSettings();
    }
}
