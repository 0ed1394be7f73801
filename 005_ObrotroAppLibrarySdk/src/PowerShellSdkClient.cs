namespace Obrotro.AppLibrary.Sdk
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.ServiceModel;
    using Obrotro.Fma.Sdk.Utilities.Logging;
    using Obrotro.Xaxd.Authentication.Interfaces;
    using Obrotro.Xaxd.Wcf.Client.Models;
    
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    public class PowerShellSdkClient : IPowerShellSdk
    {
        private Obrotro.Fma.Sdk.CommonCmdlets.AdminConnection<IPowerShellSdk> conn;
        private IFmaLog log;
        private IDictionary<string, string> customHeaders;

        public void ResetWcfConnection()
        {
            conn = Obrotro.Fma.Sdk.CommonCmdlets.AdminConnection<IPowerShellSdk>.RefreshWcf(this.conn, this.log);
            conn.SetCustomerHeaders(customHeaders);
        }

        public void SetCustomHeaders(IDictionary<string, string> customHeaders)
        {
            this.customHeaders = customHeaders;
            conn.SetCustomerHeaders(customHeaders);
        }

        public PowerShellSdkClient(string adminAddress, string endpointAddress, SdkBinding? adminBinding, Obrotro.Fma.Sdk.CommonCmdlets.CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, IFmaLog log, string virtualSiteId, IAuthenticationProfile authenticationProfile, SecurityMode? securityMode)
        {
            conn = Obrotro.Fma.Sdk.CommonCmdlets.AdminConnection<IPowerShellSdk>.GetAdminConnection(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
            this.log = log;
        }

        private TResult CallAndRetry<TResult>(Func<TResult> operation)
        {
            try
            {
                return conn.CallAndRetry(operation);
            }
            catch (Exception)
            {
                conn = Obrotro.Fma.Sdk.CommonCmdlets.AdminConnection<IPowerShellSdk>.RefreshWcf(this.conn, this.log);
                conn.SetCustomerHeaders(customHeaders);
                return conn.Call(operation);
            }
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName, Dictionary<string, object> arguments, Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount) {
            int totalAvailableResultCountTemp = 0;
            object[] recordsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.CommonGet(out totalAvailableResultCountTemp, out recordsTemp, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount); });
            totalAvailableResultCount = totalAvailableResultCountTemp;
            records = recordsTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetServiceConfigurationData(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceConfigurationData result, string name, string value, Nullable<Guid> loggingId) {
            Obrotro.Fma.Sdk.CommonCmdlets.ServiceConfigurationData resultTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.SetServiceConfigurationData(out resultTemp, name, value, loggingId); });
            result = resultTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveServiceConfigurationData(string name, Nullable<Guid> loggingId) {
            return this.CallAndRetry(delegate() { return this.conn.Proxy.RemoveServiceConfigurationData(name, loggingId); });
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBVersionChangeScript(out string script, out bool needsExclusive, out bool canUndo, string databaseName, System.Version targetVersion, string dataStore, bool isAzureDatabase) {
            string scriptTemp = null;
            bool needsExclusiveTemp = false;
            bool canUndoTemp = false;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.GetDBVersionChangeScript(out scriptTemp, out needsExclusiveTemp, out canUndoTemp, databaseName, targetVersion, dataStore, isAzureDatabase); });
            script = scriptTemp;
            needsExclusive = needsExclusiveTemp;
            canUndo = canUndoTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetPossibleDBVersions(out System.Version[] versions, bool includeCurrent, bool includeUpgrades, bool includeDowngrades, bool includeUnreachable, string dataStore) {
            System.Version[] versionsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.GetPossibleDBVersions(out versionsTemp, includeCurrent, includeUpgrades, includeDowngrades, includeUnreachable, dataStore); });
            versions = versionsTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetSchemas(out string schema, string databaseName, string serviceGroupName, string scriptType, bool localDatabase, string sid, string dataStore) {
            string schemaTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.GetSchemas(out schemaTemp, databaseName, serviceGroupName, scriptType, localDatabase, sid, dataStore); });
            schema = schemaTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBSchemaUsingConfiguration(out string schema, Obrotro.Fma.Sdk.CommonCmdlets.SchemaConfiguration schemaConfiguration) {
            string schemaTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.GetDBSchemaUsingConfiguration(out schemaTemp, schemaConfiguration); });
            schema = schemaTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetDBCredentials(string login, byte[] password, string dataStore, Nullable<Guid> loggingId) {
            return this.CallAndRetry(delegate() { return this.conn.Proxy.SetDBCredentials(login, password, dataStore, loggingId); });
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBConnection(out string connectionString, string dataStore) {
            string connectionStringTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.GetDBConnection(out connectionStringTemp, dataStore); });
            connectionString = connectionStringTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetDBConnection(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, out System.Collections.Generic.Dictionary<string,string> errorData, string connectionString, string dataStore, bool force, Nullable<Guid> loggingId) {
            Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus statusTemp = default(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus);
            System.Collections.Generic.Dictionary<string,string> errorDataTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.SetDBConnection(out statusTemp, out errorDataTemp, connectionString, dataStore, force, loggingId); });
            status = statusTemp;
            errorData = errorDataTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord TestDBConnection(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, out System.Collections.Generic.Dictionary<string,string> extraData, string connectionString, string dataStore, bool returnExtraDatabaseData, string login, byte[] password) {
            Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus statusTemp = default(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus);
            System.Collections.Generic.Dictionary<string,string> extraDataTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.TestDBConnection(out statusTemp, out extraDataTemp, connectionString, dataStore, returnExtraDatabaseData, login, password); });
            status = statusTemp;
            extraData = extraDataTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceAddedCapability(out string[] capabilities) {
            string[] capabilitiesTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.GetServiceAddedCapability(out capabilitiesTemp); });
            capabilities = capabilitiesTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceStatus(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, out System.Collections.Generic.Dictionary<string,string> errorData) {
            Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus statusTemp = default(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus);
            System.Collections.Generic.Dictionary<string,string> errorDataTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.GetServiceStatus(out statusTemp, out errorDataTemp); });
            status = statusTemp;
            errorData = errorDataTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetServiceMetadata(out System.Collections.Generic.Dictionary<string,string> results, System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string,string> properties, bool allowUpdate, Nullable<Guid> loggingId) {
            System.Collections.Generic.Dictionary<string,string> resultsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.SetServiceMetadata(out resultsTemp, objectIds, objectName, properties, allowUpdate, loggingId); });
            results = resultsTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveServiceMetadata(System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string,string> properties, Nullable<Guid> loggingId) {
            return this.CallAndRetry(delegate() { return this.conn.Proxy.RemoveServiceMetadata(objectIds, objectName, properties, loggingId); });
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetServiceGroupMembership(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] configInterServiceInstance, Nullable<Guid> loggingId) {
            return this.CallAndRetry(delegate() { return this.conn.Proxy.ResetServiceGroupMembership(configInterServiceInstance, loggingId); });
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceInstances(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] serviceInstances) {
            Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] serviceInstancesTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.GetServiceInstances(out serviceInstancesTemp); });
            serviceInstances = serviceInstancesTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetLibrary(out int totalAvailableResultCount, out object[] records, string operationName, System.Collections.Generic.Dictionary<string,object> arguments, System.Collections.Generic.Dictionary<string,object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount) {
            int totalAvailableResultCountTemp = 0;
            object[] recordsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.GetLibrary(out totalAvailableResultCountTemp, out recordsTemp, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount); });
            totalAvailableResultCount = totalAvailableResultCountTemp;
            records = recordsTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetAppVApplicationsPolicy(out AppVAsdPolicy appVPolicy, string[] appIdentifierList) {
            AppVAsdPolicy appVPolicyTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.GetAppVApplicationsPolicy(out appVPolicyTemp, appIdentifierList); });
            appVPolicy = appVPolicyTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetMsixApplicationsPolicy(out MsixPolicy msixPolicy, string[] appIdentifierList) {
            MsixPolicy msixPolicyTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.GetMsixApplicationsPolicy(out msixPolicyTemp, appIdentifierList); });
            msixPolicy = msixPolicyTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetAppAttachApplicationsPolicy(out AppAttachPolicy appAttachPolicy, string[] appIdentifierList) {
            AppAttachPolicy appAttachPolicyTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.GetAppAttachApplicationsPolicy(out appAttachPolicyTemp, appIdentifierList); });
            appAttachPolicy = appAttachPolicyTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetFlexAppApplicationsPolicy(out FlexAppPolicy flexAppPolicy, string[] appIdentifierList) {
            FlexAppPolicy flexAppPolicyTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.GetFlexAppApplicationsPolicy(out flexAppPolicyTemp, appIdentifierList); });
            flexAppPolicy = flexAppPolicyTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetAppVPackage(out int totalAvailableResultCount, out object[] records, string operationName, System.Collections.Generic.Dictionary<string,object> arguments, System.Collections.Generic.Dictionary<string,object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount, bool retrieveIcon, bool retrieveApplicationData, bool retrieveApplicationPolicy, bool retrieveMetadata) {
            int totalAvailableResultCountTemp = 0;
            object[] recordsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.GetAppVPackage(out totalAvailableResultCountTemp, out recordsTemp, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount, retrieveIcon, retrieveApplicationData, retrieveApplicationPolicy, retrieveMetadata); });
            totalAvailableResultCount = totalAvailableResultCountTemp;
            records = recordsTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewAppVPackage(out AppVPackage appVPackage, int libraryUid, string path, bool retrieveIcon, Nullable<Guid> loggingId) {
            AppVPackage appVPackageTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.NewAppVPackage(out appVPackageTemp, libraryUid, path, retrieveIcon, loggingId); });
            appVPackage = appVPackageTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewMsixPackage(out AppVPackage package, string path, string appManifestXml, System.Collections.Generic.Dictionary<string,byte[]> appManifestIcons, Nullable<Guid> loggingId) {
            AppVPackage packageTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.NewMsixPackage(out packageTemp, path, appManifestXml, appManifestIcons, loggingId); });
            package = packageTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewFlexAppPackage(out AppVPackage package, string path, string appManifestXml, System.Collections.Generic.Dictionary<string,byte[]> appManifestIcons, Nullable<Guid> loggingId) {
            AppVPackage packageTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.NewFlexAppPackage(out packageTemp, path, appManifestXml, appManifestIcons, loggingId); });
            package = packageTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewCloudAppVPackage(out AppVPackage appVPackage, string path, string appManifestXml, System.Collections.Generic.Dictionary<string,byte[]> appManifestIcons, Nullable<Guid> loggingId) {
            AppVPackage appVPackageTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.NewCloudAppVPackage(out appVPackageTemp, path, appManifestXml, appManifestIcons, loggingId); });
            appVPackage = appVPackageTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewDualAppVPackage(out AppVPackage appVPackage, string managementServer, string publishingServer, string appManifestXml, string path, System.Collections.Generic.Dictionary<string,object> packageProperties, System.Collections.Generic.Dictionary<string,byte[]> icons, Nullable<Guid> loggingId) {
            AppVPackage appVPackageTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.NewDualAppVPackage(out appVPackageTemp, managementServer, publishingServer, appManifestXml, path, packageProperties, icons, loggingId); });
            appVPackage = appVPackageTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveAppVPackage(int uid, bool purge, Nullable<Guid> loggingId) {
            return this.CallAndRetry(delegate() { return this.conn.Proxy.RemoveAppVPackage(uid, purge, loggingId); });
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveDualAppVPackage(int uid, int serverUid, bool purge, Nullable<Guid> loggingId) {
            return this.CallAndRetry(delegate() { return this.conn.Proxy.RemoveDualAppVPackage(uid, serverUid, purge, loggingId); });
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewIsolationGroup(out IsolationGroup isolationGroup, int libraryUid, string name, string description, string version, Nullable<Guid> loggingId) {
            IsolationGroup isolationGroupTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.NewIsolationGroup(out isolationGroupTemp, libraryUid, name, description, version, loggingId); });
            isolationGroup = isolationGroupTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveIsolationGroup(int uid, Nullable<Guid> loggingId) {
            return this.CallAndRetry(delegate() { return this.conn.Proxy.RemoveIsolationGroup(uid, loggingId); });
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddIsolationGroupPackage(out IsolationGroupPackage isolationGroupPackage, int isolationGroupUid, int appVPackageUid, int orderNumber, bool explicitInclusion, Nullable<Guid> loggingId) {
            IsolationGroupPackage isolationGroupPackageTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.AddIsolationGroupPackage(out isolationGroupPackageTemp, isolationGroupUid, appVPackageUid, orderNumber, explicitInclusion, loggingId); });
            isolationGroupPackage = isolationGroupPackageTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord UpdateIsolationGroupPackage(out IsolationGroupPackage isolationGroupPackage, int isolationGroupUid, int appVPackageUid, int orderNumber, bool explicitInclusion, Nullable<Guid> loggingId) {
            IsolationGroupPackage isolationGroupPackageTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.UpdateIsolationGroupPackage(out isolationGroupPackageTemp, isolationGroupUid, appVPackageUid, orderNumber, explicitInclusion, loggingId); });
            isolationGroupPackage = isolationGroupPackageTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord UpdateIsolationGroup(int uid, string name, string description, string version, Nullable<Guid> loggingId) {
            return this.CallAndRetry(delegate() { return this.conn.Proxy.UpdateIsolationGroup(uid, name, description, version, loggingId); });
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveIsolationGroupPackage(int isolationGroupUid, int appVPackageUid, Nullable<Guid> loggingId) {
            return this.CallAndRetry(delegate() { return this.conn.Proxy.RemoveIsolationGroupPackage(isolationGroupUid, appVPackageUid, loggingId); });
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetIsolationGroup(out IsolationGroup[] isolationGroups, Nullable<int> uid, string name, bool includePolicy, Nullable<Guid> loggingId) {
            IsolationGroup[] isolationGroupsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.GetIsolationGroup(out isolationGroupsTemp, uid, name, includePolicy, loggingId); });
            isolationGroups = isolationGroupsTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetAppVApplicationInfo(out AppVApplicationInformation data, string packageGuid, int applicationId, int libraryId, AppDataRequests informationRequired) {
            AppVApplicationInformation dataTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.GetAppVApplicationInfo(out dataTemp, packageGuid, applicationId, libraryId, informationRequired); });
            data = dataTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetAppLibAppVApplicationInfo(out AppVApplicationInformation data, string packageId, int applicationId, int libraryId, AppDataRequests informationRequired) {
            AppVApplicationInformation dataTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.GetAppLibAppVApplicationInfo(out dataTemp, packageId, applicationId, libraryId, informationRequired); });
            data = dataTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetAppVApplication(out int totalAvailableResultCount, out object[] records, string operationName, System.Collections.Generic.Dictionary<string,object> arguments, System.Collections.Generic.Dictionary<string,object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount, bool retrieveIcon, bool retrievePolicy, bool retrieveUsers, bool retrieveMetadata) {
            int totalAvailableResultCountTemp = 0;
            object[] recordsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.GetAppVApplication(out totalAvailableResultCountTemp, out recordsTemp, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount, retrieveIcon, retrievePolicy, retrieveUsers, retrieveMetadata); });
            totalAvailableResultCount = totalAvailableResultCountTemp;
            records = recordsTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetAppLibAppVApplication(out int totalAvailableResultCount, out object[] records, string operationName, System.Collections.Generic.Dictionary<string,object> arguments, System.Collections.Generic.Dictionary<string,object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount, bool retrieveIcon, bool retrievePolicy) {
            int totalAvailableResultCountTemp = 0;
            object[] recordsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.GetAppLibAppVApplication(out totalAvailableResultCountTemp, out recordsTemp, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount, retrieveIcon, retrievePolicy); });
            totalAvailableResultCount = totalAvailableResultCountTemp;
            records = recordsTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewAppVServer(out AppVServer appVServer, string managementServer, string publishingServer) {
            AppVServer appVServerTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.NewAppVServer(out appVServerTemp, managementServer, publishingServer); });
            appVServer = appVServerTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetAppVServer(out int totalAvailableResultCount, out object[] records, string operationName, System.Collections.Generic.Dictionary<string,object> arguments, System.Collections.Generic.Dictionary<string,object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount, bool retrievePolicy, bool retrievePackageIds) {
            int totalAvailableResultCountTemp = 0;
            object[] recordsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.GetAppVServer(out totalAvailableResultCountTemp, out recordsTemp, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount, retrievePolicy, retrievePackageIds); });
            totalAvailableResultCount = totalAvailableResultCountTemp;
            records = recordsTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveAppVServer(int uid, Nullable<Guid> loggingId) {
            return this.CallAndRetry(delegate() { return this.conn.Proxy.RemoveAppVServer(uid, loggingId); });
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewPackageDiscoveryProfile(out PackageDiscoveryProfile packageDiscoveryProfile, string name, int desktopGroupUid, string path, bool recurse, string managementServer, string publishingServer, string username, char[] password, bool discoverAppV, bool discoverMsix, bool discoverAppAttach, bool discoverFlexApp, bool automateDiscovery, string autoDiscoveryPeriod, int autoDiscoveryCadence, bool cleanupAbsentPackages, Nullable<Guid> loggingId) {
            PackageDiscoveryProfile packageDiscoveryProfileTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.NewPackageDiscoveryProfile(out packageDiscoveryProfileTemp, name, desktopGroupUid, path, recurse, managementServer, publishingServer, username, password, discoverAppV, discoverMsix, discoverAppAttach, discoverFlexApp, automateDiscovery, autoDiscoveryPeriod, autoDiscoveryCadence, cleanupAbsentPackages, loggingId); });
            packageDiscoveryProfile = packageDiscoveryProfileTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetPackageDiscoveryProfile(out PackageDiscoveryProfile[] records, Nullable<int> Uid) {
            PackageDiscoveryProfile[] recordsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.GetPackageDiscoveryProfile(out recordsTemp, Uid); });
            records = recordsTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord UpdatePackageDiscoveryProfile(int uid, string name, Nullable<int> desktopGroupUid, string path, Nullable<bool> recurse, string managementServer, string publishingServer, string username, char[] password, Nullable<bool> discoverAppV, Nullable<bool> discoverMsix, Nullable<bool> discoverAppAttach, Nullable<bool> discoveFlexApp, Nullable<bool> automateDiscovery, string autoDiscoveryPeriod, Nullable<int> autoDiscoveryCadence, Nullable<bool> cleanupAbsentPackages, Nullable<Guid> loggingId) {
            return this.CallAndRetry(delegate() { return this.conn.Proxy.UpdatePackageDiscoveryProfile(uid, name, desktopGroupUid, path, recurse, managementServer, publishingServer, username, password, discoverAppV, discoverMsix, discoverAppAttach, discoveFlexApp, automateDiscovery, autoDiscoveryPeriod, autoDiscoveryCadence, cleanupAbsentPackages, loggingId); });
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemovePackageDiscoveryProfile(int uid, Nullable<Guid> loggingId) {
            return this.CallAndRetry(delegate() { return this.conn.Proxy.RemovePackageDiscoveryProfile(uid, loggingId); });
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewPackageDiscovery(out PackageDiscovery packageDiscovery, Nullable<int> discoveryProfileUid, Nullable<int> desktopGroupUid, string path, Nullable<bool> recurse, string managementServer, string publishingServer, string username, char[] password, Nullable<bool> discoverAppV, Nullable<bool> discoverMsix, Nullable<bool> discoverAppAttach, Nullable<bool> discoverFlexApp, Nullable<bool> cleanupAbsentPackages, Nullable<Guid> loggingId) {
            PackageDiscovery packageDiscoveryTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.NewPackageDiscovery(out packageDiscoveryTemp, discoveryProfileUid, desktopGroupUid, path, recurse, managementServer, publishingServer, username, password, discoverAppV, discoverMsix, discoverAppAttach, discoverFlexApp, cleanupAbsentPackages, loggingId); });
            packageDiscovery = packageDiscoveryTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetPackageDiscovery(out PackageDiscovery[] PackageDiscoveries, Nullable<Guid> id, Nullable<int> discoveryProfileUid, Nullable<Guid> loggingId) {
            PackageDiscovery[] PackageDiscoveriesTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.GetPackageDiscovery(out PackageDiscoveriesTemp, id, discoveryProfileUid, loggingId); });
            PackageDiscoveries = PackageDiscoveriesTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetEnabledFeatures() {
            return this.CallAndRetry(delegate() { return this.conn.Proxy.ResetEnabledFeatures(); });
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetObjectReferences(out ObjectReferenceCount[] references, System.Guid[] hostingUnits) {
            ObjectReferenceCount[] referencesTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.GetObjectReferences(out referencesTemp, hostingUnits); });
            references = referencesTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetAppLibAppVApplicationMetadata(out System.Collections.Generic.Dictionary<string,string> results, int[] objectIds, string objectName, System.Collections.Generic.Dictionary<string,string> properties, bool allowUpdate, Nullable<Guid> loggingId) {
            System.Collections.Generic.Dictionary<string,string> resultsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.SetAppLibAppVApplicationMetadata(out resultsTemp, objectIds, objectName, properties, allowUpdate, loggingId); });
            results = resultsTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveAppLibAppVApplicationMetadata(int[] objectIds, string objectName, System.Collections.Generic.Dictionary<string,string> properties, Nullable<Guid> loggingId) {
            return this.CallAndRetry(delegate() { return this.conn.Proxy.RemoveAppLibAppVApplicationMetadata(objectIds, objectName, properties, loggingId); });
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetAppLibAppVPackageMetadata(out System.Collections.Generic.Dictionary<string,string> results, int[] objectIds, string objectName, System.Collections.Generic.Dictionary<string,string> properties, bool allowUpdate, Nullable<Guid> loggingId) {
            System.Collections.Generic.Dictionary<string,string> resultsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.SetAppLibAppVPackageMetadata(out resultsTemp, objectIds, objectName, properties, allowUpdate, loggingId); });
            results = resultsTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveAppLibAppVPackageMetadata(int[] objectIds, string objectName, System.Collections.Generic.Dictionary<string,string> properties, Nullable<Guid> loggingId) {
            return this.CallAndRetry(delegate() { return this.conn.Proxy.RemoveAppLibAppVPackageMetadata(objectIds, objectName, properties, loggingId); });
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetAppLibIsolationGroupMetadata(out System.Collections.Generic.Dictionary<string,string> results, int[] objectIds, string objectName, System.Collections.Generic.Dictionary<string,string> properties, bool allowUpdate, Nullable<Guid> loggingId) {
            System.Collections.Generic.Dictionary<string,string> resultsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.SetAppLibIsolationGroupMetadata(out resultsTemp, objectIds, objectName, properties, allowUpdate, loggingId); });
            results = resultsTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveAppLibIsolationGroupMetadata(int[] objectIds, string objectName, System.Collections.Generic.Dictionary<string,string> properties, Nullable<Guid> loggingId) {
            return this.CallAndRetry(delegate() { return this.conn.Proxy.RemoveAppLibIsolationGroupMetadata(objectIds, objectName, properties, loggingId); });
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetAppLibLibraryMetadata(out System.Collections.Generic.Dictionary<string,string> results, int[] objectIds, string objectName, System.Collections.Generic.Dictionary<string,string> properties, bool allowUpdate, Nullable<Guid> loggingId) {
            System.Collections.Generic.Dictionary<string,string> resultsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.SetAppLibLibraryMetadata(out resultsTemp, objectIds, objectName, properties, allowUpdate, loggingId); });
            results = resultsTemp;
            return return_value;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveAppLibLibraryMetadata(int[] objectIds, string objectName, System.Collections.Generic.Dictionary<string,string> properties, Nullable<Guid> loggingId) {
            return this.CallAndRetry(delegate() { return this.conn.Proxy.RemoveAppLibLibraryMetadata(objectIds, objectName, properties, loggingId); });
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewAppLibAppVAppPublishedEvent(int brokerApplicationUid, int repositoryTypeValue, string applicationName) {
            return this.CallAndRetry(delegate() { return this.conn.Proxy.NewAppLibAppVAppPublishedEvent(brokerApplicationUid, repositoryTypeValue, applicationName); });
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewAppLibAppVPackageRepositoryEvent(out System.Guid repositoryUid, int repositoryTypeValue, string location, int packageCount) {
            System.Guid repositoryUidTemp;
            repositoryUidTemp = default(System.Guid);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord return_value = this.CallAndRetry(delegate() { return this.conn.Proxy.NewAppLibAppVPackageRepositoryEvent(out repositoryUidTemp, repositoryTypeValue, location, packageCount); });
            repositoryUid = repositoryUidTemp;
            return return_value;
        }
    }
}
