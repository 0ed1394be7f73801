namespace Obrotro.Monitor.Sdk
{
    /// <summary>  
    /// Monitor client connection wrapper class.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class MonitorClient : IMonitor
    {

        Obrotro.Fma.Sdk.CommonCmdlets.AdminConnection<IMonitor> conn;

        Obrotro.Fma.Sdk.Utilities.Logging.IFmaLog log;

        System.Collections.Generic.IDictionary<string, string> customHeaders;

        public void SetCustomHeaders(System.Collections.Generic.IDictionary<string, string> customHeaders)
        {
            this.customHeaders = customHeaders;
            this.conn.SetCustomerHeaders(customHeaders);
        }

        /// <summary>  
        /// Constructor
        /// </summary>
        public MonitorClient(string adminAddress, string endpointAddress, System.Nullable<Obrotro.Xaxd.Wcf.Client.Models.SdkBinding> adminBinding, Obrotro.Fma.Sdk.CommonCmdlets.CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, Obrotro.Fma.Sdk.Utilities.Logging.IFmaLog log, string virtualSiteId, Obrotro.Xaxd.Authentication.Interfaces.IAuthenticationProfile authenticationProfile, System.Nullable<System.ServiceModel.SecurityMode> securityMode)
        {
            this.conn = Obrotro.Fma.Sdk.CommonCmdlets.AdminConnection<IMonitor>.GetAdminConnection(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
            this.log = log;
        }

        private TResult CallAndRetry<TResult>(System.Func<TResult> operation)
        {
            try
            {
                return this.conn.CallAndRetry<TResult>(operation);
            }
            catch
            {
                this.conn = Obrotro.Fma.Sdk.CommonCmdlets.AdminConnection<IMonitor>.RefreshWcf(this.conn, log);
                this.conn.SetCustomerHeaders(customHeaders);
                return this.conn.Call<TResult>(operation);
            }
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName, System.Collections.Generic.Dictionary<string, object> arguments, System.Collections.Generic.Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount)
        {
            int totalAvailableResultCount0 = default(int);
            object[] records0 = default(object[]);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord __retValue = this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.CommonGet(out totalAvailableResultCount0, out records0, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount));
            totalAvailableResultCount = totalAvailableResultCount0;
            records = records0;
            return __retValue;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBVersionChangeScript(out string script, out bool needsExclusive, out bool canUndo, string databaseName, System.Version targetVersion, string dataStore, bool isAzureDatabase)
        {
            string script0 = default(string);
            bool needsExclusive0 = default(bool);
            bool canUndo0 = default(bool);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord __retValue = this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.GetDBVersionChangeScript(out script0, out needsExclusive0, out canUndo0, databaseName, targetVersion, dataStore, isAzureDatabase));
            script = script0;
            needsExclusive = needsExclusive0;
            canUndo = canUndo0;
            return __retValue;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetPossibleDBVersions(out System.Version[] versions, bool includeCurrent, bool includeUpgrades, bool includeDowngrades, bool includeUnreachable, string dataStore)
        {
            System.Version[] versions0 = default(System.Version[]);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord __retValue = this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.GetPossibleDBVersions(out versions0, includeCurrent, includeUpgrades, includeDowngrades, includeUnreachable, dataStore));
            versions = versions0;
            return __retValue;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetSchemas(out string schema, string databaseName, string serviceGroupName, string scriptType, bool localDatabase, string sid, string dataStore)
        {
            string schema0 = default(string);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord __retValue = this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.GetSchemas(out schema0, databaseName, serviceGroupName, scriptType, localDatabase, sid, dataStore));
            schema = schema0;
            return __retValue;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBSchemaUsingConfiguration(out string schema, Obrotro.Fma.Sdk.CommonCmdlets.SchemaConfiguration schemaConfiguration)
        {
            string schema0 = default(string);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord __retValue = this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.GetDBSchemaUsingConfiguration(out schema0, schemaConfiguration));
            schema = schema0;
            return __retValue;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetDBCredentials(string login, byte[] password, string dataStore, System.Nullable<System.Guid> loggingId)
        {
            return this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.SetDBCredentials(login, password, dataStore, loggingId));
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBConnection(out string connectionString, string dataStore)
        {
            string connectionString0 = default(string);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord __retValue = this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.GetDBConnection(out connectionString0, dataStore));
            connectionString = connectionString0;
            return __retValue;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetDBConnection(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, out System.Collections.Generic.Dictionary<string, string> errorData, string connectionString, string dataStore, bool force, System.Nullable<System.Guid> loggingId)
        {
            Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status0 = default(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus);
            System.Collections.Generic.Dictionary<string, string> errorData0 = default(System.Collections.Generic.Dictionary<string, string>);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord __retValue = this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.SetDBConnection(out status0, out errorData0, connectionString, dataStore, force, loggingId));
            status = status0;
            errorData = errorData0;
            return __retValue;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord TestDBConnection(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, out System.Collections.Generic.Dictionary<string, string> extraData, string connectionString, string dataStore, bool returnExtraDatabaseData, string login, byte[] password)
        {
            Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status0 = default(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus);
            System.Collections.Generic.Dictionary<string, string> extraData0 = default(System.Collections.Generic.Dictionary<string, string>);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord __retValue = this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.TestDBConnection(out status0, out extraData0, connectionString, dataStore, returnExtraDatabaseData, login, password));
            status = status0;
            extraData = extraData0;
            return __retValue;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceAddedCapability(out string[] capabilities)
        {
            string[] capabilities0 = default(string[]);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord __retValue = this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.GetServiceAddedCapability(out capabilities0));
            capabilities = capabilities0;
            return __retValue;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceStatus(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, out System.Collections.Generic.Dictionary<string, string> errorData)
        {
            Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status0 = default(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus);
            System.Collections.Generic.Dictionary<string, string> errorData0 = default(System.Collections.Generic.Dictionary<string, string>);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord __retValue = this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.GetServiceStatus(out status0, out errorData0));
            status = status0;
            errorData = errorData0;
            return __retValue;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetServiceMetadata(out System.Collections.Generic.Dictionary<string, string> results, System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, bool allowUpdate, System.Nullable<System.Guid> loggingId)
        {
            System.Collections.Generic.Dictionary<string, string> results0 = default(System.Collections.Generic.Dictionary<string, string>);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord __retValue = this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.SetServiceMetadata(out results0, objectIds, objectName, properties, allowUpdate, loggingId));
            results = results0;
            return __retValue;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveServiceMetadata(System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, System.Nullable<System.Guid> loggingId)
        {
            return this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.RemoveServiceMetadata(objectIds, objectName, properties, loggingId));
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDataStore(out Obrotro.Fma.Sdk.CommonCmdlets.DataStoreConfiguration[] dataStores)
        {
            Obrotro.Fma.Sdk.CommonCmdlets.DataStoreConfiguration[] dataStores0 = default(Obrotro.Fma.Sdk.CommonCmdlets.DataStoreConfiguration[]);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord __retValue = this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.GetDataStore(out dataStores0));
            dataStores = dataStores0;
            return __retValue;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetDataStore(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, string dataStore, System.Nullable<System.Guid> loggingId)
        {
            Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status0 = default(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord __retValue = this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.ResetDataStore(out status0, dataStore, loggingId));
            status = status0;
            return __retValue;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetServiceGroupMembership(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] configInterServiceInstance, System.Nullable<System.Guid> loggingId)
        {
            return this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.ResetServiceGroupMembership(configInterServiceInstance, loggingId));
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceInstances(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] serviceInstances)
        {
            Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] serviceInstances0 = default(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[]);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord __retValue = this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.GetServiceInstances(out serviceInstances0));
            serviceInstances = serviceInstances0;
            return __retValue;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetEnabledFeatures()
        {
            return this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.ResetEnabledFeatures());
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetConfigurationSettings(out MonitorConfiguration config)
        {
            MonitorConfiguration config0 = default(MonitorConfiguration);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord __retValue = this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.GetConfigurationSettings(out config0));
            config = config0;
            return __retValue;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetConfigurationSettings(System.Collections.Generic.Dictionary<string, string> config, System.Nullable<System.Guid> loggingId)
        {
            return this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.SetConfigurationSettings(config, loggingId));
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetMonitorNotificationRule(out MonitorNotificationRule[] returnedRules, System.Nullable<long> id, long[] ids, string cultureName, string templateId, MonitorRuleTemplate monitorRuleTemplate)
        {
            MonitorNotificationRule[] returnedRules0 = default(MonitorNotificationRule[]);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord __retValue = this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.GetMonitorNotificationRule(out returnedRules0, id, ids, cultureName, templateId, monitorRuleTemplate));
            returnedRules = returnedRules0;
            return __retValue;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetMonitorNotificationRule(out MonitorNotificationRule updatedRule, MonitorNotificationRule monitorNotificationRule)
        {
            MonitorNotificationRule updatedRule0 = default(MonitorNotificationRule);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord __retValue = this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.SetMonitorNotificationRule(out updatedRule0, monitorNotificationRule));
            updatedRule = updatedRule0;
            return __retValue;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveMonitorNotificationRule(System.Nullable<long> id, MonitorNotificationRule rule, long[] ids, MonitorNotificationRule[] rules)
        {
            return this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.RemoveMonitorNotificationRule(id, rule, ids, rules));
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveMonitorNotificationRuleAction(long id)
        {
            return this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.RemoveMonitorNotificationRuleAction(id));
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord DismissMonitorNotificationRule(System.Nullable<long> id, NotificationRule notificationRule, System.Nullable<long> priority, int[] priorities, string priorityString, string[] priorityStrings, System.Nullable<bool> revive)
        {
            return this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.DismissMonitorNotificationRule(id, notificationRule, priority, priorities, priorityString, priorityStrings, revive));
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetMonitorNotificationAction(out MonitorNotificationRuleAction[] actions, System.Nullable<long> id)
        {
            MonitorNotificationRuleAction[] actions0 = default(MonitorNotificationRuleAction[]);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord __retValue = this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.GetMonitorNotificationAction(out actions0, id));
            actions = actions0;
            return __retValue;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetMonitorNotificationRuleGroup(out MonitorNotificationRuleGroup[] monitorRuleGroups, string cultureName, System.Nullable<long> id, long[] ids, string name, string[] excludeSystemAlerts)
        {
            MonitorNotificationRuleGroup[] monitorRuleGroups0 = default(MonitorNotificationRuleGroup[]);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord __retValue = this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.GetMonitorNotificationRuleGroup(out monitorRuleGroups0, cultureName, id, ids, name, excludeSystemAlerts));
            monitorRuleGroups = monitorRuleGroups0;
            return __retValue;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetMonitorNotificationRuleTemplate(out MonitorRuleTemplate[] monitorRuleTemplates, string cultureName, string id, string targetType)
        {
            MonitorRuleTemplate[] monitorRuleTemplates0 = default(MonitorRuleTemplate[]);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord __retValue = this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.GetMonitorNotificationRuleTemplate(out monitorRuleTemplates0, cultureName, id, targetType));
            monitorRuleTemplates = monitorRuleTemplates0;
            return __retValue;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetMonitorNotificationActionEmail(out MonitorNotificationActionEmail updatedMonitorNotificationActionEmail, MonitorNotificationActionEmail monitorNotificationActionEmail)
        {
            MonitorNotificationActionEmail updatedMonitorNotificationActionEmail0 = default(MonitorNotificationActionEmail);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord __retValue = this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.SetMonitorNotificationActionEmail(out updatedMonitorNotificationActionEmail0, monitorNotificationActionEmail));
            updatedMonitorNotificationActionEmail = updatedMonitorNotificationActionEmail0;
            return __retValue;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveMonitorNotificationRuleGroup(System.Nullable<long> ruleId, MonitorNotificationRuleGroup ruleGroupId, long[] ids, MonitorNotificationRuleGroup[] ruleGroupIds, System.Nullable<bool> disableRules)
        {
            return this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.RemoveMonitorNotificationRuleGroup(ruleId, ruleGroupId, ids, ruleGroupIds, disableRules));
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetMonitorNotificationActionEmail(out MonitorNotificationActionEmail[] returnedActionEmails, System.Nullable<long> id, long[] ids, string cultureName)
        {
            MonitorNotificationActionEmail[] returnedActionEmails0 = default(MonitorNotificationActionEmail[]);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord __retValue = this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.GetMonitorNotificationActionEmail(out returnedActionEmails0, id, ids, cultureName));
            returnedActionEmails = returnedActionEmails0;
            return __retValue;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveMonitorNotificationActionEmail(System.Nullable<long> id, long[] ids)
        {
            return this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.RemoveMonitorNotificationActionEmail(id, ids));
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveMonitorNotificationEmailServerConfiguration(long id)
        {
            return this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.RemoveMonitorNotificationEmailServerConfiguration(id));
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetMonitorNotificationRuleGroup(out MonitorNotificationRuleGroup[] returnedRuleGroups, MonitorNotificationRuleGroup[] monitorRuleGroups)
        {
            MonitorNotificationRuleGroup[] returnedRuleGroups0 = default(MonitorNotificationRuleGroup[]);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord __retValue = this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.SetMonitorNotificationRuleGroup(out returnedRuleGroups0, monitorRuleGroups));
            returnedRuleGroups = returnedRuleGroups0;
            return __retValue;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewMonitorCssEventNotification(MonitorNotificationCssEvent notificationCssEvent)
        {
            return this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.NewMonitorCssEventNotification(notificationCssEvent));
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetMonitorFeatureToggleStatus(out bool monitorFeatureToggleStatus, string featureToggleName)
        {
            bool monitorFeatureToggleStatus0 = default(bool);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord __retValue = this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.GetMonitorFeatureToggleStatus(out monitorFeatureToggleStatus0, featureToggleName));
            monitorFeatureToggleStatus = monitorFeatureToggleStatus0;
            return __retValue;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetMonitorNotificationEmailServerConfiguration(out MonitorNotificationEmailServerConfiguration updatedConfiguration, MonitorNotificationEmailServerConfiguration configuration, char[] password)
        {
            MonitorNotificationEmailServerConfiguration updatedConfiguration0 = default(MonitorNotificationEmailServerConfiguration);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord __retValue = this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.SetMonitorNotificationEmailServerConfiguration(out updatedConfiguration0, configuration, password));
            updatedConfiguration = updatedConfiguration0;
            return __retValue;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetMonitorNotificationSnmpServerConfiguration(out MonitorNotificationSnmpServerConfiguration updatedConfiguration, MonitorNotificationSnmpServerConfiguration configuration, char[] authPassword, char[] privPassword)
        {
            MonitorNotificationSnmpServerConfiguration updatedConfiguration0 = default(MonitorNotificationSnmpServerConfiguration);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord __retValue = this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.SetMonitorNotificationSnmpServerConfiguration(out updatedConfiguration0, configuration, authPassword, privPassword));
            updatedConfiguration = updatedConfiguration0;
            return __retValue;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord TestMonitorNotificationEmailServerConfiguration(out bool sent, MonitorNotificationEmailServerConfiguration configuration, string[] emailAddresses, char[] password)
        {
            bool sent0 = default(bool);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord __retValue = this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.TestMonitorNotificationEmailServerConfiguration(out sent0, configuration, emailAddresses, password));
            sent = sent0;
            return __retValue;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetMonitorNotificationEmailServerConfiguration(out MonitorNotificationEmailServerConfiguration[] configurations, System.Nullable<long> id)
        {
            MonitorNotificationEmailServerConfiguration[] configurations0 = default(MonitorNotificationEmailServerConfiguration[]);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord __retValue = this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.GetMonitorNotificationEmailServerConfiguration(out configurations0, id));
            configurations = configurations0;
            return __retValue;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetMonitorNotificationSnmpServerConfiguration(out MonitorNotificationSnmpServerConfiguration[] configurations, System.Nullable<long> id)
        {
            MonitorNotificationSnmpServerConfiguration[] configurations0 = default(MonitorNotificationSnmpServerConfiguration[]);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord __retValue = this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.GetMonitorNotificationSnmpServerConfiguration(out configurations0, id));
            configurations = configurations0;
            return __retValue;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord DeleteProbeRuleConfig(System.Nullable<int> id, int[] ids)
        {
            return this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.DeleteProbeRuleConfig(id, ids));
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetProbeRuleConfig(MonitorProbeConfiguration configuration)
        {
            return this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.SetProbeRuleConfig(configuration));
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord UpdateProbeEndPointStatus(out int endPointId, MonitorEndPointStatus endPointStatus)
        {
            int endPointId0 = default(int);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord __retValue = this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.UpdateProbeEndPointStatus(out endPointId0, endPointStatus));
            endPointId = endPointId0;
            return __retValue;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord UpdateProbeResult(MonitorProbeResult probeResult)
        {
            return this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.UpdateProbeResult(probeResult));
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord UpdateDesktopProbeResult(MonitorDesktopProbeResult probeResult)
        {
            return this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.UpdateDesktopProbeResult(probeResult));
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetDesktopProbeRuleConfig(MonitorDesktopProbeConfiguration configuration)
        {
            return this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.SetDesktopProbeRuleConfig(configuration));
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddLhcReport(MonitorLhcReport lhcReport)
        {
            return this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.AddLhcReport(lhcReport));
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddCloudConnectorServiceStatus(MonitorCloudConnectorServiceStatus cloudConnectorServiceStatus)
        {
            return this.CallAndRetry<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord>(() => this.conn.Proxy.AddCloudConnectorServiceStatus(cloudConnectorServiceStatus));
        }
    }
}
