#pragma warning disable 1591

namespace Obrotro.DelegatedAdmin.Sdk {
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class DelegatedAdminContractClient : IDelegatedAdminContract {
        private Obrotro.Fma.Sdk.CommonCmdlets.AdminConnection<IDelegatedAdminContract> conn;
        private Obrotro.Fma.Sdk.Utilities.Logging.IFmaLog log;
        private System.Collections.Generic.IDictionary<string, string> customHeaders;
        
        public void SetCustomHeaders(System.Collections.Generic.IDictionary<string, string> customHeaders) {
            this.customHeaders = customHeaders;
            conn.SetCustomerHeaders(customHeaders);
        }
        
        public DelegatedAdminContractClient(string adminAddress, string endpointAddress, System.Nullable<Obrotro.Xaxd.Wcf.Client.Models.SdkBinding> adminBinding, Obrotro.Fma.Sdk.CommonCmdlets.CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, Obrotro.Fma.Sdk.Utilities.Logging.IFmaLog log, string virtualSiteId, Obrotro.Xaxd.Authentication.Interfaces.IAuthenticationProfile authenticationProfile, System.Nullable<System.ServiceModel.SecurityMode> securityMode) {
            this.conn =Obrotro.Fma.Sdk.CommonCmdlets.AdminConnection<IDelegatedAdminContract>.GetAdminConnection(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState,log, virtualSiteId, authenticationProfile, securityMode);
            this.log = log;
        }
        
        private TResult CallAndRetry<TResult>(System.Func<TResult> operation)
        {
            try {
                return conn.CallAndRetry(operation);
            } catch {
                conn=Obrotro.Fma.Sdk.CommonCmdlets.AdminConnection<IDelegatedAdminContract>.RefreshWcf(conn, log);
                conn.SetCustomerHeaders(customHeaders);
                return conn.Call(operation);
            }
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName, System.Collections.Generic.Dictionary<string, object> arguments, System.Collections.Generic.Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount) {
            int totalAvailableResultCountTemp = default(int);
            object[] recordsTemp = default(object[]);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal=this.CallAndRetry(()=>{
                return conn.Proxy.CommonGet(out totalAvailableResultCountTemp, out recordsTemp, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount);
            });
            totalAvailableResultCount = totalAvailableResultCountTemp;
            records = recordsTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBVersionChangeScript(out string script, out bool needsExclusive, out bool canUndo, string databaseName, System.Version targetVersion, string dataStore, bool isAzureDatabase) {
            string scriptTemp = default(string);
            bool needsExclusiveTemp = default(bool);
            bool canUndoTemp = default(bool);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal=this.CallAndRetry(()=>{
                return conn.Proxy.GetDBVersionChangeScript(out scriptTemp, out needsExclusiveTemp, out canUndoTemp, databaseName, targetVersion, dataStore, isAzureDatabase);
            });
            script = scriptTemp;
            needsExclusive = needsExclusiveTemp;
            canUndo = canUndoTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetPossibleDBVersions(out System.Version[] versions, bool includeCurrent, bool includeUpgrades, bool includeDowngrades, bool includeUnreachable, string dataStore) {
            System.Version[] versionsTemp = default(System.Version[]);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal=this.CallAndRetry(()=>{
                return conn.Proxy.GetPossibleDBVersions(out versionsTemp, includeCurrent, includeUpgrades, includeDowngrades, includeUnreachable, dataStore);
            });
            versions = versionsTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetSchemas(out string schema, string databaseName, string serviceGroupName, string scriptType, bool localDatabase, string sid, string dataStore) {
            string schemaTemp = default(string);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal=this.CallAndRetry(()=>{
                return conn.Proxy.GetSchemas(out schemaTemp, databaseName, serviceGroupName, scriptType, localDatabase, sid, dataStore);
            });
            schema = schemaTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBSchemaUsingConfiguration(out string schema, Obrotro.Fma.Sdk.CommonCmdlets.SchemaConfiguration schemaConfiguration) {
            string schemaTemp = default(string);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal=this.CallAndRetry(()=>{
                return conn.Proxy.GetDBSchemaUsingConfiguration(out schemaTemp, schemaConfiguration);
            });
            schema = schemaTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetDBCredentials(string login, byte[] password, string dataStore, System.Nullable<System.Guid> loggingId) {
            return this.CallAndRetry(()=>{
                return conn.Proxy.SetDBCredentials(login, password, dataStore, loggingId);
            });
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBConnection(out string connectionString, string dataStore) {
            string connectionStringTemp = default(string);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal=this.CallAndRetry(()=>{
                return conn.Proxy.GetDBConnection(out connectionStringTemp, dataStore);
            });
            connectionString = connectionStringTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetDBConnection(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, out System.Collections.Generic.Dictionary<string, string> errorData, string connectionString, string dataStore, bool force, System.Nullable<System.Guid> loggingId) {
            Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus statusTemp = default(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus);
            System.Collections.Generic.Dictionary<string, string> errorDataTemp = default(System.Collections.Generic.Dictionary<string, string>);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal=this.CallAndRetry(()=>{
                return conn.Proxy.SetDBConnection(out statusTemp, out errorDataTemp, connectionString, dataStore, force, loggingId);
            });
            status = statusTemp;
            errorData = errorDataTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord TestDBConnection(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, out System.Collections.Generic.Dictionary<string, string> extraData, string connectionString, string dataStore, bool returnExtraDatabaseData, string login, byte[] password) {
            Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus statusTemp = default(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus);
            System.Collections.Generic.Dictionary<string, string> extraDataTemp = default(System.Collections.Generic.Dictionary<string, string>);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal=this.CallAndRetry(()=>{
                return conn.Proxy.TestDBConnection(out statusTemp, out extraDataTemp, connectionString, dataStore, returnExtraDatabaseData, login, password);
            });
            status = statusTemp;
            extraData = extraDataTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceAddedCapability(out string[] capabilities) {
            string[] capabilitiesTemp = default(string[]);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal=this.CallAndRetry(()=>{
                return conn.Proxy.GetServiceAddedCapability(out capabilitiesTemp);
            });
            capabilities = capabilitiesTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceStatus(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, out System.Collections.Generic.Dictionary<string, string> errorData) {
            Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus statusTemp = default(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus);
            System.Collections.Generic.Dictionary<string, string> errorDataTemp = default(System.Collections.Generic.Dictionary<string, string>);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal=this.CallAndRetry(()=>{
                return conn.Proxy.GetServiceStatus(out statusTemp, out errorDataTemp);
            });
            status = statusTemp;
            errorData = errorDataTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetServiceMetadata(out System.Collections.Generic.Dictionary<string, string> results, System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, bool allowUpdate, System.Nullable<System.Guid> loggingId) {
            System.Collections.Generic.Dictionary<string, string> resultsTemp = default(System.Collections.Generic.Dictionary<string, string>);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal=this.CallAndRetry(()=>{
                return conn.Proxy.SetServiceMetadata(out resultsTemp, objectIds, objectName, properties, allowUpdate, loggingId);
            });
            results = resultsTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveServiceMetadata(System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, System.Nullable<System.Guid> loggingId) {
            return this.CallAndRetry(()=>{
                return conn.Proxy.RemoveServiceMetadata(objectIds, objectName, properties, loggingId);
            });
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetServiceGroupMembership(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] configInterServiceInstance, System.Nullable<System.Guid> loggingId) {
            return this.CallAndRetry(()=>{
                return conn.Proxy.ResetServiceGroupMembership(configInterServiceInstance, loggingId);
            });
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceInstances(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] serviceInstances) {
            Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] serviceInstancesTemp = default(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[]);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal=this.CallAndRetry(()=>{
                return conn.Proxy.GetServiceInstances(out serviceInstancesTemp);
            });
            serviceInstances = serviceInstancesTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetEnabledFeatures() {
            return this.CallAndRetry(()=>{
                return conn.Proxy.ResetEnabledFeatures();
            });
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetAdminRevision(out int revision) {
            int revisionTemp = default(int);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal=this.CallAndRetry(()=>{
                return conn.Proxy.GetAdminRevision(out revisionTemp);
            });
            revision = revisionTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord UpdateDatabaseWithAdminSync() {
            return this.CallAndRetry(()=>{
                return conn.Proxy.UpdateDatabaseWithAdminSync();
            });
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord UpdateAdminNameCache(string[] adminNamesToInvalidate) {
            return this.CallAndRetry(()=>{
                return conn.Proxy.UpdateAdminNameCache(adminNamesToInvalidate);
            });
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddRight(Right[] rights, string adminName, System.Nullable<System.Guid> loggingId) {
            return this.CallAndRetry(()=>{
                return conn.Proxy.AddRight(rights, adminName, loggingId);
            });
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveRight(Right[] rights, string adminName, System.Nullable<System.Guid> loggingId) {
            return this.CallAndRetry(()=>{
                return conn.Proxy.RemoveRight(rights, adminName, loggingId);
            });
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetAdminEffectiveRight(out Right[] rights) {
            Right[] rightsTemp = default(Right[]);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal=this.CallAndRetry(()=>{
                return conn.Proxy.GetAdminEffectiveRight(out rightsTemp);
            });
            rights = rightsTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord TestAdminAccess(out ScopeReference[] scopes, string operation) {
            ScopeReference[] scopesTemp = default(ScopeReference[]);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal=this.CallAndRetry(()=>{
                return conn.Proxy.TestAdminAccess(out scopesTemp, operation);
            });
            scopes = scopesTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord TestAdminAccessMultiple(out ScopeReference[][] scopes, string[] operations) {
            ScopeReference[][] scopesTemp = default(ScopeReference[][]);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal=this.CallAndRetry(()=>{
                return conn.Proxy.TestAdminAccessMultiple(out scopesTemp, operations);
            });
            scopes = scopesTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord TestAdminAccessMultipleWithExcluded(out OperationScopeReferences[] operationsPermissions, string[] operations) {
            OperationScopeReferences[] operationsPermissionsTemp = default(OperationScopeReferences[]);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal=this.CallAndRetry(()=>{
                return conn.Proxy.TestAdminAccessMultipleWithExcluded(out operationsPermissionsTemp, operations);
            });
            operationsPermissions = operationsPermissionsTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ImportRoleConfiguration(string content, bool force, System.Nullable<System.Guid> loggingId) {
            return this.CallAndRetry(()=>{
                return conn.Proxy.ImportRoleConfiguration(content, force, loggingId);
            });
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddPermission(string[] permissions, string role, System.Nullable<System.Guid> loggingId) {
            return this.CallAndRetry(()=>{
                return conn.Proxy.AddPermission(permissions, role, loggingId);
            });
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemovePermission(string[] permissions, string role, System.Nullable<System.Guid> loggingId) {
            return this.CallAndRetry(()=>{
                return conn.Proxy.RemovePermission(permissions, role, loggingId);
            });
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetAdminAdministratorMetadata(out System.Collections.Generic.Dictionary<string, string> results, string[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, bool allowUpdate, System.Nullable<System.Guid> loggingId) {
            System.Collections.Generic.Dictionary<string, string> resultsTemp = default(System.Collections.Generic.Dictionary<string, string>);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal=this.CallAndRetry(()=>{
                return conn.Proxy.SetAdminAdministratorMetadata(out resultsTemp, objectIds, objectName, properties, allowUpdate, loggingId);
            });
            results = resultsTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveAdminAdministratorMetadata(string[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, System.Nullable<System.Guid> loggingId) {
            return this.CallAndRetry(()=>{
                return conn.Proxy.RemoveAdminAdministratorMetadata(objectIds, objectName, properties, loggingId);
            });
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetAdminRoleMetadata(out System.Collections.Generic.Dictionary<string, string> results, System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, bool allowUpdate, System.Nullable<System.Guid> loggingId) {
            System.Collections.Generic.Dictionary<string, string> resultsTemp = default(System.Collections.Generic.Dictionary<string, string>);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal=this.CallAndRetry(()=>{
                return conn.Proxy.SetAdminRoleMetadata(out resultsTemp, objectIds, objectName, properties, allowUpdate, loggingId);
            });
            results = resultsTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveAdminRoleMetadata(System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, System.Nullable<System.Guid> loggingId) {
            return this.CallAndRetry(()=>{
                return conn.Proxy.RemoveAdminRoleMetadata(objectIds, objectName, properties, loggingId);
            });
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetAdminScopeMetadata(out System.Collections.Generic.Dictionary<string, string> results, System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, bool allowUpdate, System.Nullable<System.Guid> loggingId) {
            System.Collections.Generic.Dictionary<string, string> resultsTemp = default(System.Collections.Generic.Dictionary<string, string>);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal=this.CallAndRetry(()=>{
                return conn.Proxy.SetAdminScopeMetadata(out resultsTemp, objectIds, objectName, properties, allowUpdate, loggingId);
            });
            results = resultsTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveAdminScopeMetadata(System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, System.Nullable<System.Guid> loggingId) {
            return this.CallAndRetry(()=>{
                return conn.Proxy.RemoveAdminScopeMetadata(objectIds, objectName, properties, loggingId);
            });
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetAdminAdministrator(out Administrator[] newObjects, SdkObjectReference[] objects, System.Collections.Generic.Dictionary<string, object> values, object notUsedJustPassNull, bool passThru, System.Nullable<System.Guid> loggingId) {
            Administrator[] newObjectsTemp = default(Administrator[]);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal=this.CallAndRetry(()=>{
                return conn.Proxy.SetAdminAdministrator(out newObjectsTemp, objects, values, notUsedJustPassNull, passThru, loggingId);
            });
            newObjects = newObjectsTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewAdminAdministrator(out Administrator newObject, System.Collections.Generic.Dictionary<string, object> values, object notUsedJustPassNull, System.Nullable<System.Guid> loggingId) {
            Administrator newObjectTemp = default(Administrator);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal=this.CallAndRetry(()=>{
                return conn.Proxy.NewAdminAdministrator(out newObjectTemp, values, notUsedJustPassNull, loggingId);
            });
            newObject = newObjectTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveAdminAdministrator(SdkObjectReference[] objects, System.Nullable<System.Guid> loggingId) {
            return this.CallAndRetry(()=>{
                return conn.Proxy.RemoveAdminAdministrator(objects, loggingId);
            });
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetAdminRole(out Role[] newObjects, SdkObjectReference[] objects, System.Collections.Generic.Dictionary<string, object> values, object notUsedJustPassNull, bool passThru, System.Nullable<System.Guid> loggingId) {
            Role[] newObjectsTemp = default(Role[]);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal=this.CallAndRetry(()=>{
                return conn.Proxy.SetAdminRole(out newObjectsTemp, objects, values, notUsedJustPassNull, passThru, loggingId);
            });
            newObjects = newObjectsTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewAdminRole(out Role newObject, System.Collections.Generic.Dictionary<string, object> values, object notUsedJustPassNull, System.Nullable<System.Guid> loggingId) {
            Role newObjectTemp = default(Role);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal=this.CallAndRetry(()=>{
                return conn.Proxy.NewAdminRole(out newObjectTemp, values, notUsedJustPassNull, loggingId);
            });
            newObject = newObjectTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveAdminRole(SdkObjectReference[] objects, bool force, System.Nullable<System.Guid> loggingId) {
            return this.CallAndRetry(()=>{
                return conn.Proxy.RemoveAdminRole(objects, force, loggingId);
            });
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetAdminScope(out Scope[] newObjects, SdkObjectReference[] objects, System.Collections.Generic.Dictionary<string, object> values, object notUsedJustPassNull, bool passThru, System.Nullable<System.Guid> loggingId) {
            Scope[] newObjectsTemp = default(Scope[]);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal=this.CallAndRetry(()=>{
                return conn.Proxy.SetAdminScope(out newObjectsTemp, objects, values, notUsedJustPassNull, passThru, loggingId);
            });
            newObjects = newObjectsTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewAdminScope(out Scope newObject, System.Collections.Generic.Dictionary<string, object> values, object notUsedJustPassNull, System.Nullable<System.Guid> loggingId) {
            Scope newObjectTemp = default(Scope);
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal=this.CallAndRetry(()=>{
                return conn.Proxy.NewAdminScope(out newObjectTemp, values, notUsedJustPassNull, loggingId);
            });
            newObject = newObjectTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveAdminScope(SdkObjectReference[] objects, bool force, System.Nullable<System.Guid> loggingId) {
            return this.CallAndRetry(()=>{
                return conn.Proxy.RemoveAdminScope(objects, force, loggingId);
            });
        }
    }
}
#pragma warning restore 1591
