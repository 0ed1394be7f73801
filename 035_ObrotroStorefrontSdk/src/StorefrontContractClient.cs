namespace Obrotro.Storefront.Sdk {
    using System;
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Fma.Sdk.Utilities.Logging;
    using System.ServiceModel;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using Obrotro.Xaxd.Wcf.Client.Models;
    
    
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    public class StorefrontContractClient : IStorefrontContract {
        private Obrotro.Fma.Sdk.CommonCmdlets.AdminConnection<IStorefrontContract> conn;
        private IFmaLog log;
        private IDictionary<string, string> customHeaders;

        public void SetCustomHeaders(IDictionary<string, string> customHeaders)
        {
            this.customHeaders = customHeaders;
            conn.SetCustomerHeaders(customHeaders);
        }

        public StorefrontContractClient(string adminAddress, string endpointAddress, SdkBinding? adminBinding, Obrotro.Fma.Sdk.CommonCmdlets.CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, IFmaLog log, string virtualSiteId, Obrotro.Xaxd.Authentication.Interfaces.IAuthenticationProfile authenticationProfile, SecurityMode? securityMode) {
            conn = AdminConnection<IStorefrontContract>.GetAdminConnection(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
            this.log = log;
        }

        private TResult CallAndRetry<TResult>(Func<TResult> operation)
        {
            try
            {
                return conn.CallAndRetry(operation);
            }
            catch
            {
                conn = AdminConnection<IStorefrontContract>.RefreshWcf(conn, log);
                conn.SetCustomerHeaders(customHeaders);
                return conn.Call(operation);
            }
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord CommonGet(out System.Int32 totalAvailableResultCount, out System.Object[] records, string operationName, System.Collections.Generic.Dictionary<string, object> arguments, System.Collections.Generic.Dictionary<string, object> variables, string[] propertyList, System.Int32 skip, System.Int32 maximumResultCount, System.Boolean returnTotalAvailableResultCount) {
            System.Int32 totalAvailableResultCountTemp = 0;
            System.Object[] recordsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord t = this.CallAndRetry(() => {return conn.Proxy.CommonGet(out totalAvailableResultCountTemp, out recordsTemp, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount);});
            totalAvailableResultCount = totalAvailableResultCountTemp;
            records = recordsTemp;
            return t;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBVersionChangeScript(out System.String script, out System.Boolean needsExclusive, out System.Boolean canUndo, string databaseName, System.Version targetVersion, string dataStore, System.Boolean isAzureDatabase) {
            System.String scriptTemp = null;
            System.Boolean needsExclusiveTemp = false;
            System.Boolean canUndoTemp = false;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord t = this.CallAndRetry(() => {return conn.Proxy.GetDBVersionChangeScript(out scriptTemp, out needsExclusiveTemp, out canUndoTemp, databaseName, targetVersion, dataStore, isAzureDatabase);});
            script = scriptTemp;
            needsExclusive = needsExclusiveTemp;
            canUndo = canUndoTemp;
            return t;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetPossibleDBVersions(out System.Version[] versions, System.Boolean includeCurrent, System.Boolean includeUpgrades, System.Boolean includeDowngrades, System.Boolean includeUnreachable, string dataStore) {
            System.Version[] versionsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord t = this.CallAndRetry(() => {return conn.Proxy.GetPossibleDBVersions(out versionsTemp, includeCurrent, includeUpgrades, includeDowngrades, includeUnreachable, dataStore);});
            versions = versionsTemp;
            return t;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetSchemas(out System.String schema, string databaseName, string serviceGroupName, string scriptType, System.Boolean localDatabase, System.String sid, string dataStore) {
            System.String schemaTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord t = this.CallAndRetry(() => {return conn.Proxy.GetSchemas(out schemaTemp, databaseName, serviceGroupName, scriptType, localDatabase, sid, dataStore);});
            schema = schemaTemp;
            return t;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBSchemaUsingConfiguration(out System.String schema, Obrotro.Fma.Sdk.CommonCmdlets.SchemaConfiguration schemaConfiguration) {
            System.String schemaTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord t = this.CallAndRetry(() => {return conn.Proxy.GetDBSchemaUsingConfiguration(out schemaTemp, schemaConfiguration);});
            schema = schemaTemp;
            return t;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetDBCredentials(string login, System.Byte[] password, string dataStore, System.Nullable<System.Guid> loggingId) {
            return this.CallAndRetry(() => {return conn.Proxy.SetDBCredentials(login, password, dataStore, loggingId);});
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBConnection(out System.String connectionString, string dataStore) {
            System.String connectionStringTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord t = this.CallAndRetry(() => {return conn.Proxy.GetDBConnection(out connectionStringTemp, dataStore);});
            connectionString = connectionStringTemp;
            return t;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetDBConnection(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, out System.Collections.Generic.Dictionary<System.String, System.String> errorData, string connectionString, string dataStore, System.Boolean force, System.Nullable<System.Guid> loggingId) {
            Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus statusTemp = default(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus);
            System.Collections.Generic.Dictionary<System.String, System.String> errorDataTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord t = this.CallAndRetry(() => {return conn.Proxy.SetDBConnection(out statusTemp, out errorDataTemp, connectionString, dataStore, force, loggingId);});
            status = statusTemp;
            errorData = errorDataTemp;
            return t;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord TestDBConnection(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, out System.Collections.Generic.Dictionary<System.String, System.String> extraData, string connectionString, string dataStore, System.Boolean returnExtraDatabaseData, string login, System.Byte[] password) {
            Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus statusTemp = default(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus);
            System.Collections.Generic.Dictionary<System.String, System.String> extraDataTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord t = this.CallAndRetry(() => {return conn.Proxy.TestDBConnection(out statusTemp, out extraDataTemp, connectionString, dataStore, returnExtraDatabaseData, login, password);});
            status = statusTemp;
            extraData = extraDataTemp;
            return t;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceAddedCapability(out System.String[] capabilities) {
            System.String[] capabilitiesTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord t = this.CallAndRetry(() => {return conn.Proxy.GetServiceAddedCapability(out capabilitiesTemp);});
            capabilities = capabilitiesTemp;
            return t;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceStatus(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, out System.Collections.Generic.Dictionary<System.String, System.String> errorData) {
            Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus statusTemp = default(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus);
            System.Collections.Generic.Dictionary<System.String, System.String> errorDataTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord t = this.CallAndRetry(() => {return conn.Proxy.GetServiceStatus(out statusTemp, out errorDataTemp);});
            status = statusTemp;
            errorData = errorDataTemp;
            return t;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetServiceMetadata(out System.Collections.Generic.Dictionary<System.String, System.String> results, System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, System.Boolean allowUpdate, System.Nullable<System.Guid> loggingId) {
            System.Collections.Generic.Dictionary<System.String, System.String> resultsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord t = this.CallAndRetry(() => {return conn.Proxy.SetServiceMetadata(out resultsTemp, objectIds, objectName, properties, allowUpdate, loggingId);});
            results = resultsTemp;
            return t;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveServiceMetadata(System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<System.String, System.String> properties, System.Nullable<System.Guid> loggingId) {
            return this.CallAndRetry(() => {return conn.Proxy.RemoveServiceMetadata(objectIds, objectName, properties, loggingId);});
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetServiceGroupMembership(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] configInterServiceInstance, System.Nullable<System.Guid> loggingId) {
            return this.CallAndRetry(() => {return conn.Proxy.ResetServiceGroupMembership(configInterServiceInstance, loggingId);});
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceInstances(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] serviceInstances) {
            Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] serviceInstancesTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord t = this.CallAndRetry(() => {return conn.Proxy.GetServiceInstances(out serviceInstancesTemp);});
            serviceInstances = serviceInstancesTemp;
            return t;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetEnabledFeatures() {
            return this.CallAndRetry(() => {return conn.Proxy.ResetEnabledFeatures();});
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetClusters(out Cluster[] clusters) {
            Cluster[] clustersTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord t = this.CallAndRetry(() => {return conn.Proxy.GetClusters(out clustersTemp);});
            clusters = clustersTemp;
            return t;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord IsStorefrontInstalled(out System.Boolean isStorefrontInstalled1) {
            System.Boolean isStorefrontInstalled1Temp = false;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord t = this.CallAndRetry(() => {return conn.Proxy.IsStorefrontInstalled(out isStorefrontInstalled1Temp);});
            isStorefrontInstalled1 = isStorefrontInstalled1Temp;
            return t;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord BuildCluster(out System.Guid taskId, out System.Guid clusterId, string serverName, System.Uri storefrontUrl, string farmName, System.Uri[] xmlServices, System.Nullable<System.Guid> loggingId) {
            System.Guid taskIdTemp = new System.Guid();
            System.Guid clusterIdTemp = new System.Guid();
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord t = this.CallAndRetry(() => {return conn.Proxy.BuildCluster(out taskIdTemp, out clusterIdTemp, serverName, storefrontUrl, farmName, xmlServices, loggingId);});
            taskId = taskIdTemp;
            clusterId = clusterIdTemp;
            return t;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord JoinCluster(out System.Guid taskId, System.Guid clusterId, string serverName, System.Uri storefrontUrl, string farmName, System.Uri[] xmlServices, System.Nullable<System.Guid> loggingId) {
            System.Guid taskIdTemp = new System.Guid();
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord t = this.CallAndRetry(() => {return conn.Proxy.JoinCluster(out taskIdTemp, clusterId, serverName, storefrontUrl, farmName, xmlServices, loggingId);});
            taskId = taskIdTemp;
            return t;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetStorefrontParameters(out System.Guid taskId, System.Guid clusterId, string farmName, System.Uri[] xmlServices, System.Uri storefrontUrl, System.Nullable<System.Guid> loggingId) {
            System.Guid taskIdTemp = new System.Guid();
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord t = this.CallAndRetry(() => {return conn.Proxy.SetStorefrontParameters(out taskIdTemp, clusterId, farmName, xmlServices, storefrontUrl, loggingId);});
            taskId = taskIdTemp;
            return t;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveServer(out System.Guid taskId, System.Guid clusterId, string serverName, System.Uri storefrontUrl, string farmName, System.Uri[] xmlServices, System.Nullable<System.Guid> loggingId) {
            System.Guid taskIdTemp = new System.Guid();
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord t = this.CallAndRetry(() => {return conn.Proxy.RemoveServer(out taskIdTemp, clusterId, serverName, storefrontUrl, farmName, xmlServices, loggingId);});
            taskId = taskIdTemp;
            return t;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveSfTask(System.Guid taskId, System.Nullable<System.Guid> loggingId) {
            return this.CallAndRetry(() => {return conn.Proxy.RemoveSfTask(taskId, loggingId);});
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetOptimalGateway(out OptimalGateway gateway, System.Int64 siteId, string resourceProviderPath) {
            OptimalGateway gatewayTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord t = this.CallAndRetry(() => {return conn.Proxy.GetOptimalGateway(out gatewayTemp, siteId, resourceProviderPath);});
            gateway = gatewayTemp;
            return t;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetOptimalGateway(System.Int64 siteId, string resourceProviderPath, string farm, OptimalGateway gateway, System.Nullable<System.Guid> loggingId) {
            return this.CallAndRetry(() => {return conn.Proxy.SetOptimalGateway(siteId, resourceProviderPath, farm, gateway, loggingId);});
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveOptimalGateway(System.Int64 siteId, string resourceProviderPath, System.Nullable<System.Guid> loggingId) {
            return this.CallAndRetry(() => {return conn.Proxy.RemoveOptimalGateway(siteId, resourceProviderPath, loggingId);});
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetSfTaskMetadata(out System.Collections.Generic.Dictionary<System.String, System.String> results, System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, System.Boolean allowUpdate, System.Nullable<System.Guid> loggingId) {
            System.Collections.Generic.Dictionary<System.String, System.String> resultsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord t = this.CallAndRetry(() => {return conn.Proxy.SetSfTaskMetadata(out resultsTemp, objectIds, objectName, properties, allowUpdate, loggingId);});
            results = resultsTemp;
            return t;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveSfTaskMetadata(System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<System.String, System.String> properties, System.Nullable<System.Guid> loggingId) {
            return this.CallAndRetry(() => {return conn.Proxy.RemoveSfTaskMetadata(objectIds, objectName, properties, loggingId);});
        }
    }
}
