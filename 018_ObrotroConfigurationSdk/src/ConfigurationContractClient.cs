namespace Obrotro.Configuration.Sdk
{
    using System;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Collections.Generic;
    using System.Collections;
    using Obrotro.Fma.Sdk.Utilities;
    using Obrotro.Fma.Sdk.Utilities.Logging;
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Configuration.Sdk;
    using AuthenticationInterfaces = Obrotro.Xaxd.Authentication.Interfaces;

    /// <summary>
    /// Client proxy class for Fma
    /// </summary>
    [DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ConfigurationContractClient : IConfigurationContract
    {
        private AdminConnection<IConfigurationContract> conn;
        private IFmaLog log;
        private IDictionary<string, string> customHeaders;

        /// <summary>
        /// customer can set headers
        /// </summary>
        /// <param name="customHeaders"></param>
        public void SetCustomHeaders(IDictionary<string, string> customHeaders)
        {
            this.customHeaders = customHeaders;
            conn.SetCustomerHeaders(customHeaders);
        }

        public ConfigurationContractClient(string adminAddress, string endpointAddress, Obrotro.Xaxd.Wcf.Client.Models.SdkBinding? adminBinding, CmdletAuthType authType, 
            string bearerToken, 
                                      string adminClientIP, string traceParent, string traceState, IFmaLog log, string virtualSiteId, AuthenticationInterfaces.IAuthenticationProfile authenticationProfile, SecurityMode? securityMode) 
        { 
            conn = AdminConnection<IConfigurationContract>.GetAdminConnection(adminAddress, endpointAddress, adminBinding,  authType,  
             bearerToken,
                                      adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode); 
            this.log = log;
        }


        // CallAndRetry will make 2. attempt (after refreshing NakedWcfProxy) and if that breaks, it will just throw the exception
        private TResult CallAndRetry<TResult>(Func<TResult> operation)
        {
            try
            {
                return conn.CallAndRetry(operation);
            }
             catch
            {
                // refresh NakedWcfProxy
                 conn = AdminConnection<IConfigurationContract>.RefreshWcf(conn, log);
                // set customHeaders
                conn.SetCustomerHeaders(customHeaders);
                return conn.Call(operation);
            }
        }


    /// <remarks/>
     
    public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord CommonGet(out  int totalAvailableResultCount,out   object[] records, string operationName, System.Collections.Generic.Dictionary<string, System.Object> arguments, System.Collections.Generic.Dictionary<string, System.Object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount) {
            int totalAvailableResultCountTemp = 0;
            object[] recordsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return conn.Proxy.CommonGet(out totalAvailableResultCountTemp, out recordsTemp, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount); });
            totalAvailableResultCount = totalAvailableResultCountTemp;
            records = recordsTemp;
            return retVal;
        }
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetServiceConfigurationData(out   Obrotro.Fma.Sdk.CommonCmdlets.ServiceConfigurationData result, string name, string value, System.Nullable<System.Guid> loggingId) { 
            Obrotro.Fma.Sdk.CommonCmdlets.ServiceConfigurationData resultTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return conn.Proxy.SetServiceConfigurationData(out resultTemp, name, value, loggingId); });
            result = resultTemp;
            return retVal;
        }
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveServiceConfigurationData(string name, System.Nullable<System.Guid> loggingId) { return CallAndRetry(delegate() { return conn.Proxy.RemoveServiceConfigurationData(name, loggingId); });}
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBVersionChangeScript(out   string script, out   bool needsExclusive, out   bool canUndo, string databaseName, System.Version targetVersion, string dataStore, bool isAzureDatabase) {
            string scriptTemp = null;
            bool needsExclusiveTemp = false;
            bool canUndoTemp = false;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return conn.Proxy.GetDBVersionChangeScript(out scriptTemp, out needsExclusiveTemp, out canUndoTemp, databaseName, targetVersion, dataStore, isAzureDatabase); });
            script = scriptTemp;
            needsExclusive = needsExclusiveTemp;
            canUndo = canUndoTemp;
            return retVal;
        }
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetPossibleDBVersions(out   System.Version[] versions, bool includeCurrent, bool includeUpgrades, bool includeDowngrades, bool includeUnreachable, string dataStore) {
            System.Version[] versionsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return conn.Proxy.GetPossibleDBVersions(out versionsTemp, includeCurrent, includeUpgrades, includeDowngrades, includeUnreachable, dataStore); });
            versions = versionsTemp;
            return retVal;
        }
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetSchemas(out   string schema, string databaseName, string serviceGroupName, string scriptType, bool localDatabase, string sid, string dataStore) {
            string schemaTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return conn.Proxy.GetSchemas(out schemaTemp, databaseName, serviceGroupName, scriptType, localDatabase, sid, dataStore); });
            schema = schemaTemp;
            return retVal;
        }
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBSchemaUsingConfiguration(out   string schema, Obrotro.Fma.Sdk.CommonCmdlets.SchemaConfiguration schemaConfiguration) {
            string schemaTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return conn.Proxy.GetDBSchemaUsingConfiguration(out schemaTemp, schemaConfiguration); });
            schema = schemaTemp;
            return retVal;
        }
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetDBCredentials(string login, byte[] password, string dataStore, System.Nullable<System.Guid> loggingId) { return CallAndRetry(delegate() { return conn.Proxy.SetDBCredentials(login, password, dataStore, loggingId); });}
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBConnection(out   string connectionString, string dataStore) {
            string connectionStringTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return conn.Proxy.GetDBConnection(out connectionStringTemp, dataStore); });
            connectionString = connectionStringTemp;
            return retVal;
        }
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetDBConnection(out   Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, out   System.Collections.Generic.Dictionary<string, string> errorData, string connectionString, string dataStore, bool force, System.Nullable<System.Guid> loggingId) {
            Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus statusTemp = default(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus);
            System.Collections.Generic.Dictionary<string, string> errorDataTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return conn.Proxy.SetDBConnection(out statusTemp, out errorDataTemp, connectionString, dataStore, force, loggingId); });
            status = statusTemp;
            errorData = errorDataTemp;
            return retVal;
        }
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord TestDBConnection(out   Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, out   System.Collections.Generic.Dictionary<string, string> extraData, string connectionString, string dataStore, bool returnExtraDatabaseData, string login, byte[] password) {
            Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus statusTemp = default(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus);
            System.Collections.Generic.Dictionary<string, string> extraDataTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return conn.Proxy.TestDBConnection(out statusTemp, out extraDataTemp, connectionString, dataStore, returnExtraDatabaseData, login, password); });
            status = statusTemp;
            extraData = extraDataTemp;
            return retVal;
        }
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceAddedCapability(out   string[] capabilities) {
            string[] capabilitiesTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return conn.Proxy.GetServiceAddedCapability(out capabilitiesTemp); });
            capabilities = capabilitiesTemp;
            return retVal;
        }
        
         
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceStatus(out   Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, out   System.Collections.Generic.Dictionary<string, string> errorData) {
            Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus statusTemp = default(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus);
            System.Collections.Generic.Dictionary<string, string> errorDataTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return conn.Proxy.GetServiceStatus(out statusTemp, out errorDataTemp); });
            status = statusTemp;
            errorData = errorDataTemp;
            return retVal;
        }
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetServiceMetadata(out   System.Collections.Generic.Dictionary<string, string> results, System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, bool allowUpdate, System.Nullable<System.Guid> loggingId) {
            System.Collections.Generic.Dictionary<string, string> resultsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return conn.Proxy.SetServiceMetadata(out resultsTemp, objectIds, objectName, properties, allowUpdate, loggingId); });
            results = resultsTemp;
            return retVal;
        }
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveServiceMetadata(System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, System.Nullable<System.Guid> loggingId) { return CallAndRetry(delegate() { return conn.Proxy.RemoveServiceMetadata(objectIds, objectName, properties, loggingId); });}
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetServiceGroupMembership(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] configInterServiceInstance, System.Nullable<System.Guid> loggingId) { return CallAndRetry(delegate() { return conn.Proxy.ResetServiceGroupMembership(configInterServiceInstance, loggingId); });}
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceInstances(out   Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] serviceInstances) {
            Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] serviceInstancesTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return conn.Proxy.GetServiceInstances(out serviceInstancesTemp); });
            serviceInstances = serviceInstancesTemp;
            return retVal;
        }
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetSite(out   Obrotro.Configuration.Sdk.Site site, System.Collections.Generic.Dictionary<string, object> setProperties, System.Nullable<System.Guid> loggingId) {
            Obrotro.Configuration.Sdk.Site siteTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return conn.Proxy.SetSite(out siteTemp, setProperties, loggingId); });
            site = siteTemp;
            return retVal;
        }
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord Import(string content, System.Nullable<System.Guid> loggingId) { return CallAndRetry(delegate() { return conn.Proxy.Import(content, loggingId); });}
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord Export(out   string content) {
            string contentTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return conn.Proxy.Export(out contentTemp); });
            content = contentTemp;
            return retVal;
        }
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetSite(out   Obrotro.Configuration.Sdk.Site site) {
            Obrotro.Configuration.Sdk.Site siteTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return conn.Proxy.GetSite(out siteTemp); });
            site = siteTemp;
            return retVal;
        }
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetLicensingModel(out   string[] licensingModels, string productCode) {
            string[] licensingModelsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return conn.Proxy.GetLicensingModel(out licensingModelsTemp, productCode); });
            licensingModels = licensingModelsTemp;
            return retVal;
        }
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetProduct(out   System.Collections.Generic.Dictionary<string, object>[] products) {
            System.Collections.Generic.Dictionary<string, object>[] productsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return conn.Proxy.GetProduct(out productsTemp); });
            products = productsTemp;
            return retVal;
        }
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetProductFeature(out   string[] productFeatures, string productCode) {
            string[] productFeaturesTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return conn.Proxy.GetProductFeature(out productFeaturesTemp, productCode); });
            productFeatures = productFeaturesTemp;
            return retVal;
        }
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetProductEdition(out   string[] productEditions, string productCode) {
            string[] productEditionsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return conn.Proxy.GetProductEdition(out productEditionsTemp, productCode); });
            productEditions = productEditionsTemp;
            return retVal;
        }
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetProductVersion(out   string[] productVersions, string productCode) {
            string[] productVersionsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return conn.Proxy.GetProductVersion(out productVersionsTemp, productCode); });
            productVersions = productVersionsTemp;
            return retVal;
        }
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetEnabledFeature(out   string[] enabledFeatures) {
            string[] enabledFeaturesTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return conn.Proxy.GetEnabledFeature(out enabledFeaturesTemp); });
            enabledFeatures = enabledFeaturesTemp;
            return retVal;
        }
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetLocalData(out  LocalData localData) {
            LocalData localDataTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return conn.Proxy.GetLocalData(out localDataTemp); });
            localData = localDataTemp;
            return retVal;
        }
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord UnregisterRegisteredServiceInstance(System.Guid serviceInstanceUid, System.Nullable<System.Guid> loggingId) { return CallAndRetry(delegate() { return conn.Proxy.UnregisterRegisteredServiceInstance(serviceInstanceUid, loggingId); });}
        
       
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewServiceInstance(out  Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance serviceInstanceObject, System.Guid serviceGroupUid, string serviceGroupName, string serviceType, string address, string binding, int version, string serviceAccount, string serviceAccountSid, string interfaceType, System.Nullable<System.Guid> loggingId) {
            Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance serviceInstanceObjectTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return conn.Proxy.NewServiceInstance(out serviceInstanceObjectTemp, serviceGroupUid, serviceGroupName, serviceType, address, binding, version, serviceAccount, serviceAccountSid, interfaceType, loggingId); });
            serviceInstanceObject = serviceInstanceObjectTemp;
            return retVal;
        }
        
        /// <remarks/>
		public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetServiceInstance(out  Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance serviceInstanceObject, bool passThru, System.Guid serviceInstanceUid, string address, bool addressSpecified, System.Nullable<System.Guid> loggingId) {
            Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance serviceInstanceObjectTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return conn.Proxy.SetServiceInstance(out serviceInstanceObjectTemp, passThru, serviceInstanceUid, address, addressSpecified, loggingId); });
            serviceInstanceObject = serviceInstanceObjectTemp;
            return retVal;
        }

        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveConfigServiceGroup(System.Guid serviceGroupUid, System.Nullable<System.Guid> loggingId) { return CallAndRetry(delegate() { return conn.Proxy.RemoveConfigServiceGroup(serviceGroupUid, loggingId); });}
        
        /// <remarks/>
		public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetConfigService(SdkObjectReference[] services, SdkObjectReference zone, System.Nullable<System.Guid> loggingId) { return CallAndRetry(delegate() { return conn.Proxy.SetConfigService(services, zone, loggingId); });}
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ExportConfigConfiguration(out   string configuration, string existingLastConfigurationChange) {
            string configurationTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return conn.Proxy.ExportConfigConfiguration(out configurationTemp, existingLastConfigurationChange); });
            configuration = configurationTemp;
            return retVal;
        }
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetConfigMisconfigurationReport(out   string misconfigurationReport) {
            string misconfigurationReportTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return conn.Proxy.GetConfigMisconfigurationReport(out misconfigurationReportTemp); });
            misconfigurationReport = misconfigurationReportTemp;
            return retVal;
        }
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetEdgeServers() { return CallAndRetry(delegate() { return conn.Proxy.ResetEdgeServers(); });}
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetConfigZoneMetadata(out   System.Collections.Generic.Dictionary<string, string> results, System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, bool allowUpdate, System.Nullable<System.Guid> loggingId) {
            System.Collections.Generic.Dictionary<string, string> resultsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return conn.Proxy.SetConfigZoneMetadata(out resultsTemp, objectIds, objectName, properties, allowUpdate, loggingId); });
            results = resultsTemp;
            return retVal;
        }
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveConfigZoneMetadata(System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, System.Nullable<System.Guid> loggingId) { return CallAndRetry(delegate() { return conn.Proxy.RemoveConfigZoneMetadata(objectIds, objectName, properties, loggingId); });}
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetConfigSiteMetadata(out   System.Collections.Generic.Dictionary<string, string> results, System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, bool allowUpdate, System.Nullable<System.Guid> loggingId) {
            System.Collections.Generic.Dictionary<string, string> resultsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return conn.Proxy.SetConfigSiteMetadata(out resultsTemp, objectIds, objectName, properties, allowUpdate, loggingId); });
            results = resultsTemp;
            return retVal;
        }
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveConfigSiteMetadata(System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, System.Nullable<System.Guid> loggingId) { return CallAndRetry(delegate() { return conn.Proxy.RemoveConfigSiteMetadata(objectIds, objectName, properties, loggingId); });}
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetConfigServiceInstanceMetadata(out   System.Collections.Generic.Dictionary<string, string> results, System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, bool allowUpdate, System.Nullable<System.Guid> loggingId) {
            System.Collections.Generic.Dictionary<string, string> resultsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return conn.Proxy.SetConfigServiceInstanceMetadata(out resultsTemp, objectIds, objectName, properties, allowUpdate, loggingId); });
            results = resultsTemp;
            return retVal;
        }
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveConfigServiceInstanceMetadata(System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, System.Nullable<System.Guid> loggingId) { return CallAndRetry(delegate() { return conn.Proxy.RemoveConfigServiceInstanceMetadata(objectIds, objectName, properties, loggingId); });}
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetConfigServiceGroupMetadata(out   System.Collections.Generic.Dictionary<string, string> results, System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, bool allowUpdate, System.Nullable<System.Guid> loggingId) {
            System.Collections.Generic.Dictionary<string, string> resultsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return conn.Proxy.SetConfigServiceGroupMetadata(out resultsTemp, objectIds, objectName, properties, allowUpdate, loggingId); });
            results = resultsTemp;
            return retVal;
        }

        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveConfigServiceGroupMetadata(System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, System.Nullable<System.Guid> loggingId) { return CallAndRetry(delegate() { return conn.Proxy.RemoveConfigServiceGroupMetadata(objectIds, objectName, properties, loggingId); });}
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetConfigEdgeServerMetadata(out   System.Collections.Generic.Dictionary<string, string> results, System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, bool allowUpdate, System.Nullable<System.Guid> loggingId) {
            System.Collections.Generic.Dictionary<string, string> resultsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return conn.Proxy.SetConfigEdgeServerMetadata(out resultsTemp, objectIds, objectName, properties, allowUpdate, loggingId); });
            results = resultsTemp;
            return retVal;
        }
        
        /// <remarks/>

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveConfigEdgeServerMetadata(System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, System.Nullable<System.Guid> loggingId) { return CallAndRetry(delegate() { return conn.Proxy.RemoveConfigEdgeServerMetadata(objectIds, objectName, properties, loggingId); });}
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetEnabledFeatures() { return CallAndRetry(delegate() { return conn.Proxy.ResetEnabledFeatures(); });}
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetConfigConnectorAppliance(out   Obrotro.Configuration.Sdk.ConnectorAppliance[] newObjects, SdkObjectReference[] objects, System.Collections.Generic.Dictionary<string, object> values, bool passThru, System.Nullable<System.Guid> loggingId) {
            Obrotro.Configuration.Sdk.ConnectorAppliance[] newObjectsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return conn.Proxy.SetConfigConnectorAppliance(out newObjectsTemp, objects, values, passThru, loggingId); });
            newObjects = newObjectsTemp;
            return retVal;
        }
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetConfigEdgeServer(out   Obrotro.Configuration.Sdk.EdgeServer[] newObjects, SdkObjectReference[] objects, System.Collections.Generic.Dictionary<string, object> values, bool passThru, System.Nullable<System.Guid> loggingId) {
            Obrotro.Configuration.Sdk.EdgeServer[] newObjectsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return conn.Proxy.SetConfigEdgeServer(out newObjectsTemp, objects, values, passThru, loggingId); });
            newObjects = newObjectsTemp;
            return retVal;
        }
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewConfigEdgeServer(out   Obrotro.Configuration.Sdk.EdgeServer newObject, System.Collections.Generic.Dictionary<string, object> values, System.Nullable<System.Guid> loggingId) {
            Obrotro.Configuration.Sdk.EdgeServer newObjectTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return conn.Proxy.NewConfigEdgeServer(out newObjectTemp, values, loggingId); });
            newObject = newObjectTemp;
            return retVal;
        }
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveConfigEdgeServer(SdkObjectReference[] objects, System.Nullable<System.Guid> loggingId) { return CallAndRetry(delegate() { return conn.Proxy.RemoveConfigEdgeServer(objects, loggingId); });}
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetConfigZone(out   Obrotro.Configuration.Sdk.Zone[] newObjects, SdkObjectReference[] objects, System.Collections.Generic.Dictionary<string, object> values, bool passThru, System.Nullable<System.Guid> loggingId) {
            Obrotro.Configuration.Sdk.Zone[] newObjectsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return conn.Proxy.SetConfigZone(out newObjectsTemp, objects, values, passThru, loggingId); });
            newObjects = newObjectsTemp;
            return retVal;
        }
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewConfigZone(out   Obrotro.Configuration.Sdk.Zone newObject, System.Collections.Generic.Dictionary<string, object> values, System.Nullable<System.Guid> loggingId) { 
            Obrotro.Configuration.Sdk.Zone newObjectTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return conn.Proxy.NewConfigZone(out newObjectTemp, values, loggingId); });
            newObject = newObjectTemp;
            return retVal;
        }
        
        /// <remarks/>
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveConfigZone(SdkObjectReference[] objects, System.Nullable<System.Guid> loggingId) { return CallAndRetry(delegate() { return conn.Proxy.RemoveConfigZone(objects, loggingId); });}
    }
}
