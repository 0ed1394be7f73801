namespace Obrotro.ADIdentity.Sdk {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Obrotro.ADIdentity.DataModel;
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Xaxd.Wcf.Client.Models;
    using Obrotro.Xaxd.Authentication.Interfaces;
    using Obrotro.Fma.Sdk.Utilities.Logging;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SdkADIdentityServiceClient : ISdkADIdentityService {
        
        private AdminConnection<ISdkADIdentityService> conn;
        private IFmaLog log;
        private IDictionary<string, string> customHeaders;

        /// <summary>
        /// Required to support custom client HTTP headers in SDK clients.
        /// </summary>
        /// <param name="customHeaders">The custom client headers</param>
        public void SetCustomHeaders(IDictionary<string, string> customHeaders)
        {
            this.customHeaders = customHeaders;
            this.conn.SetCustomerHeaders(customHeaders);
        }

        public SdkADIdentityServiceClient(string adminAddress, string endpointAddress, Obrotro.Xaxd.Wcf.Client.Models.SdkBinding? adminBinding, Obrotro.Fma.Sdk.CommonCmdlets.CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, IFmaLog log, string virtualSiteId, IAuthenticationProfile authenticationProfile, System.ServiceModel.SecurityMode? securityMode) {
            this.conn = AdminConnection<ISdkADIdentityService>.GetAdminConnection(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
            this.log = log;
        }
        private TResult CallAndRetry<TResult>(System.Func<TResult> operation) {
            try {
                return this.conn.CallAndRetry(operation);
            } catch {
                this.conn = AdminConnection<ISdkADIdentityService>.RefreshWcf(this.conn, this.log);
                this.conn.SetCustomerHeaders(this.customHeaders);
                return this.conn.Call(operation);
            }
        }
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName, Dictionary<string, object> arguments, Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount) {
            int totalAvailableResultCountTemp = 0;
            object[] recordsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.CommonGet(out totalAvailableResultCountTemp, out recordsTemp, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount); });
            totalAvailableResultCount = totalAvailableResultCountTemp;
            records = recordsTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBVersionChangeScript(out string script, out bool needsExclusive, out bool canUndo, string databaseName, System.Version targetVersion, string dataStore, bool isAzureDatabase) {
            string scriptTemp = null;
            bool needsExclusiveTemp = false;
            bool canUndoTemp = false;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.GetDBVersionChangeScript(out scriptTemp, out needsExclusiveTemp, out canUndoTemp, databaseName, targetVersion, dataStore, isAzureDatabase); });
            script = scriptTemp;
            needsExclusive = needsExclusiveTemp;
            canUndo = canUndoTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetPossibleDBVersions(out System.Version[] versions, bool includeCurrent, bool includeUpgrades, bool includeDowngrades, bool includeUnreachable, string dataStore) {
            System.Version[] versionsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.GetPossibleDBVersions(out versionsTemp, includeCurrent, includeUpgrades, includeDowngrades, includeUnreachable, dataStore); });
            versions = versionsTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetSchemas(out string schema, string databaseName, string serviceGroupName, string scriptType, bool localDatabase, string sid, string dataStore) {
            string schemaTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.GetSchemas(out schemaTemp, databaseName, serviceGroupName, scriptType, localDatabase, sid, dataStore); });
            schema = schemaTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBSchemaUsingConfiguration(out string schema, Obrotro.Fma.Sdk.CommonCmdlets.SchemaConfiguration schemaConfiguration) {
            string schemaTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.GetDBSchemaUsingConfiguration(out schemaTemp, schemaConfiguration); });
            schema = schemaTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetDBCredentials(string login, byte[] password, string dataStore, System.Nullable<System.Guid> loggingId) {
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.SetDBCredentials(login, password, dataStore, loggingId); });
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBConnection(out string connectionString, string dataStore) {
            string connectionStringTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.GetDBConnection(out connectionStringTemp, dataStore); });
            connectionString = connectionStringTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetDBConnection(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, out Dictionary<string, string> errorData, string connectionString, string dataStore, bool force, System.Nullable<System.Guid> loggingId) {
            Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus statusTemp = default(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus);
            Dictionary<string, string> errorDataTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.SetDBConnection(out statusTemp, out errorDataTemp, connectionString, dataStore, force, loggingId); });
            status = statusTemp;
            errorData = errorDataTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord TestDBConnection(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, out Dictionary<string, string> extraData, string connectionString, string dataStore, bool returnExtraDatabaseData, string login, byte[] password) {
            Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus statusTemp = default(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus);
            Dictionary<string, string> extraDataTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.TestDBConnection(out statusTemp, out extraDataTemp, connectionString, dataStore, returnExtraDatabaseData, login, password); });
            status = statusTemp;
            extraData = extraDataTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceAddedCapability(out string[] capabilities) {
            string[] capabilitiesTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.GetServiceAddedCapability(out capabilitiesTemp); });
            capabilities = capabilitiesTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceStatus(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, out Dictionary<string, string> errorData) {
            Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus statusTemp = default(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus);
            Dictionary<string, string> errorDataTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.GetServiceStatus(out statusTemp, out errorDataTemp); });
            status = statusTemp;
            errorData = errorDataTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetServiceMetadata(out Dictionary<string, string> results, System.Guid[] objectIds, string objectName, Dictionary<string, string> properties, bool allowUpdate, System.Nullable<System.Guid> loggingId) {
            Dictionary<string, string> resultsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.SetServiceMetadata(out resultsTemp, objectIds, objectName, properties, allowUpdate, loggingId); });
            results = resultsTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveServiceMetadata(System.Guid[] objectIds, string objectName, Dictionary<string, string> properties, System.Nullable<System.Guid> loggingId) {
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.RemoveServiceMetadata(objectIds, objectName, properties, loggingId); });
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetServiceGroupMembership(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] configInterServiceInstance, System.Nullable<System.Guid> loggingId) {
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.ResetServiceGroupMembership(configInterServiceInstance, loggingId); });
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceInstances(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] serviceInstances) {
            Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] serviceInstancesTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.GetServiceInstances(out serviceInstancesTemp); });
            serviceInstances = serviceInstancesTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetEnabledFeatures() {
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.ResetEnabledFeatures(); });
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewIdentityPool(out IdentityPool identityPoolObject, string identityPoolName, string namingScheme, ADIdentityNamingScheme namingSchemeType, string domain, string ou, bool allowUnicode, int startCount, string[] scope, System.Nullable<System.Guid> loggingId) {
            IdentityPool identityPoolObjectTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.NewIdentityPool(out identityPoolObjectTemp, identityPoolName, namingScheme, namingSchemeType, domain, ou, allowUnicode, startCount, scope, loggingId); });
            identityPoolObject = identityPoolObjectTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewIdentityPoolParameterized(out IdentityPool identityPoolObject, NewIdentityPoolParameters parameters) {
            IdentityPool identityPoolObjectTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.NewIdentityPoolParameterized(out identityPoolObjectTemp, parameters); });
            identityPoolObject = identityPoolObjectTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetIdentityPool(out IdentityPool identityPoolObject, string identityPoolName, System.Guid identityPoolUid, string namingScheme, bool setNamingScheme, ADIdentityNamingScheme namingSchemeType, bool setNamingSchemeType, int startCount, bool setStartCount, string domain, bool setDomain, string ou, bool setOU, System.Nullable<System.Guid> zoneUid, bool setZoneUid, string azureADSecurityGroupName, string azureADAccessToken, System.Nullable<System.Guid> azureADTenantId, bool allowUnicode, bool passThru, System.Nullable<System.Guid> loggingId) {
            IdentityPool identityPoolObjectTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.SetIdentityPool(out identityPoolObjectTemp, identityPoolName, identityPoolUid, namingScheme, setNamingScheme, namingSchemeType, setNamingSchemeType, startCount, setStartCount, domain, setDomain, ou, setOU, zoneUid, setZoneUid, azureADSecurityGroupName, azureADAccessToken, azureADTenantId, allowUnicode, passThru, loggingId); });
            identityPoolObject = identityPoolObjectTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetIdentityPoolParameterized(out IdentityPool identityPoolObject, SetIdentityPoolParameters parameters) {
            IdentityPool identityPoolObjectTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.SetIdentityPoolParameterized(out identityPoolObjectTemp, parameters); });
            identityPoolObject = identityPoolObjectTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveIdentityPool(string identityPoolName, System.Guid identityPoolUid, string azureADAccessToken, System.Nullable<System.Guid> loggingId) {
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.RemoveIdentityPool(identityPoolName, identityPoolUid, azureADAccessToken, loggingId); });
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RenameIdentityPool(out IdentityPool identityPool, string identityPoolName, System.Guid identityPoolUid, string newIdentityPoolName, bool passThru, System.Nullable<System.Guid> loggingId) {
            IdentityPool identityPoolTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.RenameIdentityPool(out identityPoolTemp, identityPoolName, identityPoolUid, newIdentityPoolName, passThru, loggingId); });
            identityPool = identityPoolTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord LockIdentityPool(string identityPoolName, System.Guid identityPoolUid, string cmdlet, System.Nullable<System.Guid> loggingId) {
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.LockIdentityPool(identityPoolName, identityPoolUid, cmdlet, loggingId); });
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord UnlockIdentityPool(string identityPoolName, System.Guid identityPoolUid, string cmdlet, System.Nullable<System.Guid> loggingId) {
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.UnlockIdentityPool(identityPoolName, identityPoolUid, cmdlet, loggingId); });
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetIdentityPool(out IdentityPool identityPool, string identityPoolName, System.Guid identityPoolUid, System.Nullable<System.Guid> loggingId) {
            IdentityPool identityPoolTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.GetIdentityPool(out identityPoolTemp, identityPoolName, identityPoolUid, loggingId); });
            identityPool = identityPoolTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetStartCount(string identityPoolName, System.Guid identityPoolUid, int newStartCount, System.Nullable<System.Guid> loggingId) {
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.SetStartCount(identityPoolName, identityPoolUid, newStartCount, loggingId); });
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord TestIdentityPoolNameAvailable(out bool[] availability, string[] names) {
            bool[] availabilityTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.TestIdentityPoolNameAvailable(out availabilityTemp, names); });
            availability = availabilityTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord CopyIdentityPool(out IdentityPool identityPoolObject, string identityPoolName, System.Guid identityPoolUid, string newIdentityPoolName, System.Nullable<System.Guid> loggingId) {
            IdentityPool identityPoolObjectTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.CopyIdentityPool(out identityPoolObjectTemp, identityPoolName, identityPoolUid, newIdentityPoolName, loggingId); });
            identityPoolObject = identityPoolObjectTemp;
            return retVal;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ExportIdentityPool(out string identityPoolData, string identityPoolName, System.Guid identityPoolUid) {
            string identityPoolDataTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.ExportIdentityPool(out identityPoolDataTemp, identityPoolName, identityPoolUid); });
            identityPoolData = identityPoolDataTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ImportIdentityPool(string identityPoolData, System.Nullable<System.Guid> loggingId) {
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.ImportIdentityPool(identityPoolData, loggingId); });
            return retVal;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ImportIdentityPoolParameterized(out IdentityPool identityPoolObject, ImportIdentityPoolParameters poolParameters)
        {
            IdentityPool identityPoolObjectTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate () { return this.conn.Proxy.ImportIdentityPoolParameterized(out identityPoolObjectTemp, poolParameters); });
            identityPoolObject = identityPoolObjectTemp;
            return retVal;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ValidateAccountsForAdd(out Dictionary<string, AccountDetails> validatedAccountsList, string identityPoolName, System.Guid identityPoolUid, string[] accounts, System.Nullable<System.Guid> loggingId) {
            Dictionary<string, AccountDetails> validatedAccountsListTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.ValidateAccountsForAdd(out validatedAccountsListTemp, identityPoolName, identityPoolUid, accounts, loggingId); });
            validatedAccountsList = validatedAccountsListTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ValidateAccountsForAddList(out AccountDetails[] validatedAccounts, string identityPoolName, System.Guid identityPoolUid, string[] accounts, System.Nullable<System.Guid> loggingId) {
            AccountDetails[] validatedAccountsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.ValidateAccountsForAddList(out validatedAccountsTemp, identityPoolName, identityPoolUid, accounts, loggingId); });
            validatedAccounts = validatedAccountsTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddIdentities(out Identity[] identities, System.Guid identityPoolUid, string identityPoolName, char[] password, Dictionary<string, Identity> sidToIdentityMap, Dictionary<string, ADIdentityState> sidToSidStateList, System.Nullable<System.Guid> loggingId) {
            Identity[] identitiesTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.AddIdentities(out identitiesTemp, identityPoolUid, identityPoolName, password, sidToIdentityMap, sidToSidStateList, loggingId); });
            identities = identitiesTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddIdentity(out Identity singleIdentityObject, System.Guid identityPoolUid, string identityPoolName, char[] password, Identity identity, System.Nullable<System.Guid> loggingId) {
            Identity singleIdentityObjectTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.AddIdentity(out singleIdentityObjectTemp, identityPoolUid, identityPoolName, password, identity, loggingId); });
            singleIdentityObject = singleIdentityObjectTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ValidateAccountsForRemoval(out Dictionary<string, AccountDetails> validatedAccountsList, bool removalBySid, string identityPoolName, System.Guid identityPoolUid, string[] accounts, bool force, ADIdentityRemoveAccountOption removalOption, System.Nullable<System.Guid> loggingId) {
            Dictionary<string, AccountDetails> validatedAccountsListTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.ValidateAccountsForRemoval(out validatedAccountsListTemp, removalBySid, identityPoolName, identityPoolUid, accounts, force, removalOption, loggingId); });
            validatedAccountsList = validatedAccountsListTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ValidateAccountsForRemovalList(out AccountDetails[] validatedAccountsList, bool removalBySid, string identityPoolName, System.Guid identityPoolUid, string[] accounts, bool force, ADIdentityRemoveAccountOption removalOption, System.Nullable<System.Guid> loggingId) {
            AccountDetails[] validatedAccountsListTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.ValidateAccountsForRemovalList(out validatedAccountsListTemp, removalBySid, identityPoolName, identityPoolUid, accounts, force, removalOption, loggingId); });
            validatedAccountsList = validatedAccountsListTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveIdentities(string identityPoolName, System.Guid identityPoolUid, Dictionary<string, Identity> sidToIdentityMap, Dictionary<string, ADIdentityState> sidToSidStateList, ADIdentityRemoveAccountOption removalOption, System.Nullable<System.Guid> loggingId) {
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.RemoveIdentities(identityPoolName, identityPoolUid, sidToIdentityMap, sidToSidStateList, removalOption, loggingId); });
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RepairIdentities(Dictionary<string, Identity> sidToIdentityMap, Dictionary<string, ADIdentityState> sidToSidStateList, char[] password, System.Nullable<System.Guid> loggingId) {
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.RepairIdentities(sidToIdentityMap, sidToSidStateList, password, loggingId); });
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ValidateAccountsForRepair(out Dictionary<string, AccountDetails> validatedAccountsList, bool repairBySid, string[] accounts, bool forceRepair, System.Nullable<System.Guid> loggingId) {
            Dictionary<string, AccountDetails> validatedAccountsListTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.ValidateAccountsForRepair(out validatedAccountsListTemp, repairBySid, accounts, forceRepair, loggingId); });
            validatedAccountsList = validatedAccountsListTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ValidateAccountsForRepairList(out AccountDetails[] validatedAccountsList, bool repairBySid, string[] accounts, bool forceRepair, System.Nullable<System.Guid> loggingId) {
            AccountDetails[] validatedAccountsListTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.ValidateAccountsForRepairList(out validatedAccountsListTemp, repairBySid, accounts, forceRepair, loggingId); });
            validatedAccountsList = validatedAccountsListTemp;
            return retVal;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ValidateAccountsForRepairListParameterized(out AccountDetails[] validatedAccountsList, ValidateAccountsParameters parameters) {
            AccountDetails[] validatedAccountsListTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate () { return this.conn.Proxy.ValidateAccountsForRepairListParameterized(out validatedAccountsListTemp, parameters); });
            validatedAccountsList = validatedAccountsListTemp;
            return retVal;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord UpdateADAccount(string identityPoolName, System.Guid identityPoolUid, bool allAccounts, System.Nullable<System.Guid> loggingId) {
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.UpdateADAccount(identityPoolName, identityPoolUid, allAccounts, loggingId); });
            return retVal;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord UnlockADAccount(string accountName, string accountSid, System.Nullable<System.Guid> loggingId) {
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.UnlockADAccount(accountName, accountSid, loggingId); });
            return retVal;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord CreateIdentity(out Identity singleIdentityObject, IdentityPool identityPool, char[] password, string objectSid, System.Guid objectId, string accountName, string domainName, string domainControllerName, System.Nullable<System.Guid> loggingId) {
            Identity singleIdentityObjectTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.CreateIdentity(out singleIdentityObjectTemp, identityPool, password, objectSid, objectId, accountName, domainName, domainControllerName, loggingId); });
            singleIdentityObject = singleIdentityObjectTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord CreateNonAdIdentity(out Identity singleIdentityObject, IdentityPool identityPool, string computerName, System.Nullable<System.Guid> loggingId) {
            Identity singleIdentityObjectTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.CreateNonAdIdentity(out singleIdentityObjectTemp, identityPool, computerName, loggingId); });
            singleIdentityObject = singleIdentityObjectTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ValidateAccountsForUserCertSetList(out AccountDetails[] validatedAccountsList, string identityPoolName, System.Guid identityPoolUid, bool setBySid, string[] accounts, bool force, bool allAccount, System.Nullable<System.Guid> loggingId) {
            AccountDetails[] validatedAccountsListTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.ValidateAccountsForUserCertSetList(out validatedAccountsListTemp, identityPoolName, identityPoolUid, setBySid, accounts, force, allAccount, loggingId); });
            validatedAccountsList = validatedAccountsListTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetADAccountUserCert(out AccountDetails[] processedAccounts, System.Guid identityPoolUid, string identityPoolName, string ADUserName, string adminPasswordKey, AccountDetails[] accounts, System.Nullable<System.Guid> loggingId) {
            AccountDetails[] processedAccountsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.SetADAccountUserCert(out processedAccountsTemp, identityPoolUid, identityPoolName, ADUserName, adminPasswordKey, accounts, loggingId); });
            processedAccounts = processedAccountsTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GenerateADAccountUserCert(out Dictionary<AccountDetails, string> processedAccountsWithCertData, string identityPoolName, System.Guid identityPoolUid, AccountDetails[] accounts, System.Nullable<System.Guid> loggingId) {
            Dictionary<AccountDetails, string> processedAccountsWithCertDataTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.GenerateADAccountUserCert(out processedAccountsWithCertDataTemp, identityPoolName, identityPoolUid, accounts, loggingId); });
            processedAccountsWithCertData = processedAccountsWithCertDataTemp;
            return retVal;
        }
        
        public System.Tuple<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord, ServiceAccount> SdkFilterServiceAccountByIdentityProviderType(string[] serviceAccountUids, IdentityProviderType identityProviderType) {
            System.Tuple<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord, ServiceAccount> retVal = CallAndRetry(delegate() { return this.conn.Proxy.SdkFilterServiceAccountByIdentityProviderType(serviceAccountUids, identityProviderType); });
            return retVal;
        }

        public FaultReport ModifyAccountByServiceAccount(AccountDetails accountDetails, char[] oldPasswordChar, char[] newPasswordChar, System.Nullable<System.Guid> tenantId, System.Nullable<System.Guid> loggingId, System.Guid serviceAccountUid)
        {
            FaultReport retVal = CallAndRetry(delegate () { return this.conn.Proxy.ModifyAccountByServiceAccount(accountDetails, oldPasswordChar, newPasswordChar, tenantId, loggingId, serviceAccountUid); });
            return retVal;
        }

        public FaultReport CreateComputerAccountByServiceAccount(out NewAccountDetails accountDetails, string computerName, char[] passwordChar, string organizationUnit, string domain, System.Nullable<System.Guid> tenantId, System.Nullable<System.Guid> resourceLocationId, System.Nullable<System.Guid> loggingId, System.Guid serviceAccountUid) {
            NewAccountDetails accountDetailsTemp = null;
            FaultReport retVal = CallAndRetry(delegate() { return this.conn.Proxy.CreateComputerAccountByServiceAccount(out accountDetailsTemp, computerName, passwordChar, organizationUnit, domain, tenantId, resourceLocationId, loggingId, serviceAccountUid); });
            accountDetails = accountDetailsTemp;
            return retVal;
        }
        
        public FaultReport DeleteComputerAccountByServiceAccount(string computerName, string domain, string domainControllerHintName, System.Nullable<System.Guid> tenantId, System.Nullable<System.Guid> loggingId, System.Guid serviceAccountUid) {
            FaultReport retVal = CallAndRetry(delegate() { return this.conn.Proxy.DeleteComputerAccountByServiceAccount(computerName, domain, domainControllerHintName, tenantId, loggingId, serviceAccountUid); });
            return retVal;
        }
        
        public FaultReport DisableComputerAccountByServiceAccount(string computerName, string domain, string domainControllerHintName, System.Nullable<System.Guid> tenantId, System.Nullable<System.Guid> loggingId, System.Guid serviceAccountUid) {
            FaultReport retVal = CallAndRetry(delegate() { return this.conn.Proxy.DisableComputerAccountByServiceAccount(computerName, domain, domainControllerHintName, tenantId, loggingId, serviceAccountUid); });
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetADAccountUserCertByServiceAccount(out AccountDetails[] accountsAfterSettingUserCert, out System.Exception exception, System.Guid identityPoolUid, string identityPoolName, System.Nullable<System.Guid> tenantId, AccountDetails[] accountsToSetUserCert, System.Guid serviceAccountUid, System.Nullable<System.Guid> loggingId) {
            AccountDetails[] accountsAfterSettingUserCertTemp = null;
            System.Exception exceptionTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.SetADAccountUserCertByServiceAccount(out accountsAfterSettingUserCertTemp, out exceptionTemp, identityPoolUid, identityPoolName, tenantId, accountsToSetUserCert, serviceAccountUid, loggingId); });
            accountsAfterSettingUserCert = accountsAfterSettingUserCertTemp;
            exception = exceptionTemp;
            return retVal;
        }
        
        public FaultReport RemoveUserCertificateByServiceAccount(AccountDetails accountDetails, string userCertData, System.Nullable<System.Guid> loggingId) {
            FaultReport retVal = CallAndRetry(delegate() { return this.conn.Proxy.RemoveUserCertificateByServiceAccount(accountDetails, userCertData, loggingId); });
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord TestComputerAccountExist(Identity identity, System.Nullable<System.Guid> tenantId, System.Nullable<System.Guid> loggingId) {
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.TestComputerAccountExist(identity, tenantId, loggingId); });
            return retVal;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewServiceAccountParameterized(out ServiceAccount serviceAccountObject, NewServiceAccountParameters parameters) {
            ServiceAccount serviceAccountObjectTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate () { return this.conn.Proxy.NewServiceAccountParameterized(out serviceAccountObjectTemp, parameters); });
            serviceAccountObject = serviceAccountObjectTemp;
            return retVal;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveServiceAccount(System.Guid serviceAccountUid, System.Nullable<System.Guid> loggingId) {
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate () { return this.conn.Proxy.RemoveServiceAccount(serviceAccountUid, loggingId); });
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetServiceAccountParameterized(out ServiceAccount serviceAccountObject, SetServiceAccountParameters parameters) {
            ServiceAccount serviceAccountObjectTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate () { return this.conn.Proxy.SetServiceAccountParameterized(out serviceAccountObjectTemp, parameters); });
            serviceAccountObject = serviceAccountObjectTemp;
            return retVal;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetServiceAccountCapabilityEffectiveScope(System.Guid serviceAccountUid, string capability, string effectiveScope, System.Nullable<System.Guid> loggingId) {
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.SetServiceAccountCapabilityEffectiveScope(serviceAccountUid, capability, effectiveScope, loggingId); });
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetServiceAccountHealthStatusBySdk(System.Guid serviceAccountUid, string[] errorReasons) {
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.SetServiceAccountHealthStatusBySdk(serviceAccountUid, errorReasons); });
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetAzureADSecurityGroup(out AzureADSecurityGroup[] azureADSecurityGroupList, string accessToken, string groupId, string name, string searchString, System.Nullable<bool> assignedOnly, System.Nullable<bool> dynamicOnly, System.Nullable<int> maxReturnCount) {
            AzureADSecurityGroup[] azureADSecurityGroupListTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.GetAzureADSecurityGroup(out azureADSecurityGroupListTemp, accessToken, groupId, name, searchString, assignedOnly, dynamicOnly, maxReturnCount); });
            azureADSecurityGroupList = azureADSecurityGroupListTemp;
            return retVal;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddAzureADSecurityGroupMember(string accessToken, string groupId, string refGroupId)
        {
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(() => conn.Proxy.AddAzureADSecurityGroupMember(accessToken, groupId, refGroupId));
            return retVal;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetAzureADSecurityGroupMember(out AzureADSecurityGroup[] azureADSecurityGroupList, string accessToken, string groupId, System.Nullable<int> maxReturnCount)
        {
            AzureADSecurityGroup[] azureADSecurityGroupListTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(() => conn.Proxy.GetAzureADSecurityGroupMember(out azureADSecurityGroupListTemp, accessToken, groupId, maxReturnCount));
            azureADSecurityGroupList = azureADSecurityGroupListTemp;
            return retVal;
        }

        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetAcctIdentityPoolMetadata(out Dictionary<string, string> results, System.Guid[] objectIds, string objectName, Dictionary<string, string> properties, bool allowUpdate, System.Nullable<System.Guid> loggingId) {
            Dictionary<string, string> resultsTemp = null;
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.SetAcctIdentityPoolMetadata(out resultsTemp, objectIds, objectName, properties, allowUpdate, loggingId); });
            results = resultsTemp;
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveAcctIdentityPoolMetadata(System.Guid[] objectIds, string objectName, Dictionary<string, string> properties, System.Nullable<System.Guid> loggingId) {
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.RemoveAcctIdentityPoolMetadata(objectIds, objectName, properties, loggingId); });
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddIdentityPoolScope(System.Guid[] ids, string[] names, string[] scopes) {
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.AddIdentityPoolScope(ids, names, scopes); });
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveIdentityPoolScope(System.Guid[] ids, string[] names, string[] scopes) {
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.RemoveIdentityPoolScope(ids, names, scopes); });
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddServiceAccountScope(System.Guid[] ids, string[] scopes) {
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.AddServiceAccountScope(ids, scopes); });
            return retVal;
        }
        
        public Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveServiceAccountScope(System.Guid[] ids, string[] scopes) {
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord retVal = CallAndRetry(delegate() { return this.conn.Proxy.RemoveServiceAccountScope(ids, scopes); });
            return retVal;
        }
    }
}
