namespace Obrotro.ADIdentity.Sdk {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Obrotro.ADIdentity.Sdk.ISdkADIdentityService")]
    public interface ISdkADIdentityService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICommonGetSdk/CommonGet", ReplyAction="http://tempuri.org/ICommonGetSdk/CommonGetResponse")]
        [System.ServiceModel.ServiceKnownType(typeof(AdIdentityStatus))]
        [System.ServiceModel.ServiceKnownType(typeof(Obrotro.ADIdentity.Sdk.ScopedObject))]
        [System.ServiceModel.ServiceKnownType(typeof(ScopedObjectType))]
        [System.ServiceModel.ServiceKnownType(typeof(IdentityProviderType))]
        [System.ServiceModel.ServiceKnownType(typeof(Obrotro.ADIdentity.Sdk.IdentityPool))]
        [System.ServiceModel.ServiceKnownType(typeof(Obrotro.ADIdentity.Sdk.ADIdentityNamingScheme))]
        [System.ServiceModel.ServiceKnownType(typeof(Obrotro.ADIdentity.Sdk.IdentityInPool))]
        [System.ServiceModel.ServiceKnownType(typeof(Obrotro.ADIdentity.Sdk.Identity))]
        [System.ServiceModel.ServiceKnownType(typeof(Obrotro.ADIdentity.Sdk.ADIdentityState))]
        [System.ServiceModel.ServiceKnownType(typeof(Obrotro.ADIdentity.Sdk.AccountDetails))]
        [System.ServiceModel.ServiceKnownType(typeof(Obrotro.ADIdentity.Sdk.AccountError))]
        [System.ServiceModel.ServiceKnownType(typeof(Obrotro.ADIdentity.Sdk.ServiceAccount))]
        [System.ServiceModel.ServiceKnownType(typeof(Obrotro.ADIdentity.Sdk.ServiceAccountCapabilityReference[]))]
        [System.ServiceModel.ServiceKnownType(typeof(Obrotro.ADIdentity.Sdk.ServiceAccountCapabilityReference))]
        [System.ServiceModel.ServiceKnownType(typeof(Obrotro.ADIdentity.Sdk.FaultReport))]
        [System.ServiceModel.ServiceKnownType(typeof(Obrotro.ADIdentity.Sdk.NewAccountDetails))]
        [System.ServiceModel.ServiceKnownType(typeof(Obrotro.ADIdentity.Sdk.AccountDetails[]))]
        [System.ServiceModel.ServiceKnownType(typeof(Obrotro.ADIdentity.Sdk.Identity[]))]
        [System.ServiceModel.ServiceKnownType(typeof(Obrotro.ADIdentity.Sdk.ADIdentityRemoveAccountOption))]
        [System.ServiceModel.ServiceKnownType(typeof(Obrotro.ADIdentity.Sdk.AzureADSecurityGroup[]))]
        [System.ServiceModel.ServiceKnownType(typeof(Obrotro.ADIdentity.Sdk.AzureADSecurityGroup))]
        [System.ServiceModel.ServiceKnownType(typeof(Obrotro.ADIdentity.Sdk.ADGroup))]
        [System.ServiceModel.ServiceKnownType(typeof(Obrotro.ADIdentity.Sdk.ScopeReference[]))]
        [System.ServiceModel.ServiceKnownType(typeof(Obrotro.ADIdentity.Sdk.ScopeReference))]
        [System.ServiceModel.ServiceKnownType(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Service))]
        [System.ServiceModel.ServiceKnownType(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceState))]
        [System.ServiceModel.ServiceKnownType(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord))]
        [System.ServiceModel.ServiceKnownType(typeof(Obrotro.Fma.Sdk.CommonCmdlets.SchemaConfiguration))]
        [System.ServiceModel.ServiceKnownType(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus))]
        [System.ServiceModel.ServiceKnownType(typeof(Obrotro.ADIdentity.Sdk.NewIdentityPoolParameters))]
        [System.ServiceModel.ServiceKnownType(typeof(Obrotro.ADIdentity.Sdk.SetIdentityPoolParameters))]
        [System.ServiceModel.ServiceKnownType(typeof(Obrotro.ADIdentity.Sdk.ImportIdentityPoolParameters))]
        [System.ServiceModel.ServiceKnownType(typeof(Obrotro.ADIdentity.Sdk.ValidateAccountsParameters))]
        [System.ServiceModel.ServiceKnownType(typeof(Obrotro.ADIdentity.Sdk.NewServiceAccountParameters))]
        [System.ServiceModel.ServiceKnownType(typeof(Obrotro.ADIdentity.Sdk.SetServiceAccountParameters))]
        [System.ServiceModel.ServiceKnownType(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[]))]
        [System.ServiceModel.ServiceKnownType(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance))]
        [System.ServiceModel.ServiceKnownType(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata[]))]
        [System.ServiceModel.ServiceKnownType(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata))]
        [System.ServiceModel.ServiceKnownType(typeof(System.Collections.Generic.Dictionary<string, string>))]
        [System.ServiceModel.ServiceKnownType(typeof(string[]))]
        [System.ServiceModel.ServiceKnownType(typeof(System.Collections.Generic.Dictionary<string, object>))]
        [System.ServiceModel.ServiceKnownType(typeof(object[]))]
        [System.ServiceModel.ServiceKnownType(typeof(System.Guid[]))]
        [System.ServiceModel.ServiceKnownType(typeof(bool[]))]
        [System.ServiceModel.ServiceKnownType(typeof(System.Collections.Generic.Dictionary<string, Obrotro.ADIdentity.Sdk.AccountDetails>))]
        [System.ServiceModel.ServiceKnownType(typeof(char[]))]
        [System.ServiceModel.ServiceKnownType(typeof(System.Collections.Generic.Dictionary<string, Obrotro.ADIdentity.Sdk.Identity>))]
        [System.ServiceModel.ServiceKnownType(typeof(System.Collections.Generic.Dictionary<string, Obrotro.ADIdentity.Sdk.ADIdentityState>))]
        [System.ServiceModel.ServiceKnownType(typeof(System.Collections.Generic.Dictionary<Obrotro.ADIdentity.Sdk.AccountDetails, string>))]
        [System.ServiceModel.ServiceKnownType(typeof(System.Exception))]
        [System.ServiceModel.ServiceKnownType(typeof(System.Version))]
        [System.ServiceModel.ServiceKnownType(typeof(System.Version[]))]
        [System.ServiceModel.ServiceKnownType(typeof(System.Tuple<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord, Obrotro.ADIdentity.Sdk.ServiceAccount>))]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName, System.Collections.Generic.Dictionary<string, object> arguments, System.Collections.Generic.Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataStoreSdk/GetDBVersionChangeScript", ReplyAction="http://tempuri.org/IDataStoreSdk/GetDBVersionChangeScriptResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBVersionChangeScript(out string script, out bool needsExclusive, out bool canUndo, string databaseName, System.Version targetVersion, string dataStore, bool isAzureDatabase);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataStoreSdk/GetPossibleDBVersions", ReplyAction="http://tempuri.org/IDataStoreSdk/GetPossibleDBVersionsResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetPossibleDBVersions(out System.Version[] versions, bool includeCurrent, bool includeUpgrades, bool includeDowngrades, bool includeUnreachable, string dataStore);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataStoreSdk/GetSchemas", ReplyAction="http://tempuri.org/IDataStoreSdk/GetSchemasResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetSchemas(out string schema, string databaseName, string serviceGroupName, string scriptType, bool localDatabase, string sid, string dataStore);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataStoreSdk/GetDBSchemaUsingConfiguration", ReplyAction = "http://tempuri.org/IDataStoreSdk/GetSchemasResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBSchemaUsingConfiguration(
            out string schema,
            Obrotro.Fma.Sdk.CommonCmdlets.SchemaConfiguration schemaConfiguration);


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
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistrationSdk/ResetServiceGroupMembership", ReplyAction="http://tempuri.org/IRegistrationSdk/ResetServiceGroupMembershipResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetServiceGroupMembership(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] configInterServiceInstance, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistrationSdk/GetServiceInstances", ReplyAction="http://tempuri.org/IRegistrationSdk/GetServiceInstancesResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceInstances(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] serviceInstances);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkADIdentityService/ResetEnabledFeatures", ReplyAction="http://tempuri.org/ISdkADIdentityService/ResetEnabledFeaturesResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetEnabledFeatures();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/NewIdentityPool", ReplyAction="http://tempuri.org/IAdIdentityService/NewIdentityPoolResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewIdentityPool(out Obrotro.ADIdentity.Sdk.IdentityPool identityPoolObject, string identityPoolName, string namingScheme, Obrotro.ADIdentity.Sdk.ADIdentityNamingScheme namingSchemeType, string domain, string ou, bool allowUnicode, int startCount, string[] scope, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/NewIdentityPoolParameterized", ReplyAction="http://tempuri.org/IAdIdentityService/NewIdentityPoolParameterizedResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewIdentityPoolParameterized(out Obrotro.ADIdentity.Sdk.IdentityPool identityPoolObject, Obrotro.ADIdentity.Sdk.NewIdentityPoolParameters parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/SetIdentityPool", ReplyAction="http://tempuri.org/IAdIdentityService/SetIdentityPoolResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetIdentityPool(out Obrotro.ADIdentity.Sdk.IdentityPool identityPoolObject, string identityPoolName, System.Guid identityPoolUid, string namingScheme, bool setNamingScheme, Obrotro.ADIdentity.Sdk.ADIdentityNamingScheme namingSchemeType, bool setNamingSchemeType, int startCount, bool setStartCount, string domain, bool setDomain, string ou, bool setOU, System.Nullable<System.Guid> zoneUid, bool setZoneUid, string azureADSecurityGroupName, string azureADAccessToken, System.Nullable<System.Guid> azureADTenantId, bool allowUnicode, bool passThru, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/SetIdentityPoolParameterized", ReplyAction="http://tempuri.org/IAdIdentityService/SetIdentityPoolParameterizedResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetIdentityPoolParameterized(out Obrotro.ADIdentity.Sdk.IdentityPool identityPoolObject, Obrotro.ADIdentity.Sdk.SetIdentityPoolParameters parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/RemoveIdentityPool", ReplyAction="http://tempuri.org/IAdIdentityService/RemoveIdentityPoolResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveIdentityPool(string identityPoolName, System.Guid identityPoolUid, string azureADAccessToken, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/RenameIdentityPool", ReplyAction="http://tempuri.org/IAdIdentityService/RenameIdentityPoolResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RenameIdentityPool(out Obrotro.ADIdentity.Sdk.IdentityPool identityPool, string identityPoolName, System.Guid identityPoolUid, string newIdentityPoolName, bool passThru, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/LockIdentityPool", ReplyAction="http://tempuri.org/IAdIdentityService/LockIdentityPoolResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord LockIdentityPool(string identityPoolName, System.Guid identityPoolUid, string cmdlet, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/UnlockIdentityPool", ReplyAction="http://tempuri.org/IAdIdentityService/UnlockIdentityPoolResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord UnlockIdentityPool(string identityPoolName, System.Guid identityPoolUid, string cmdlet, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/GetIdentityPool", ReplyAction="http://tempuri.org/IAdIdentityService/GetIdentityPoolResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetIdentityPool(out Obrotro.ADIdentity.Sdk.IdentityPool identityPool, string identityPoolName, System.Guid identityPoolUid, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/SetStartCount", ReplyAction="http://tempuri.org/IAdIdentityService/SetStartCountResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetStartCount(string identityPoolName, System.Guid identityPoolUid, int newStartCount, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/TestIdentityPoolNameAvailable", ReplyAction="http://tempuri.org/IAdIdentityService/TestIdentityPoolNameAvailableResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord TestIdentityPoolNameAvailable(out bool[] availability, string[] names);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/CopyIdentityPool", ReplyAction="http://tempuri.org/IAdIdentityService/CopyIdentityPoolResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord CopyIdentityPool(out Obrotro.ADIdentity.Sdk.IdentityPool identityPoolObject, string identityPoolName, System.Guid identityPoolUid, string newIdentityPoolName, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/ExportIdentityPool", ReplyAction="http://tempuri.org/IAdIdentityService/ExportIdentityPoolResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ExportIdentityPool(out string identityPoolData, string identityPoolName, System.Guid identityPoolUid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/ImportIdentityPool", ReplyAction="http://tempuri.org/IAdIdentityService/ImportIdentityPoolResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ImportIdentityPool(string identityPoolData, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/ImportIdentityPoolParameterized", ReplyAction="http://tempuri.org/IAdIdentityService/ImportIdentityPoolParameterizedResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ImportIdentityPoolParameterized(out Obrotro.ADIdentity.Sdk.IdentityPool identityPoolObject, Obrotro.ADIdentity.Sdk.ImportIdentityPoolParameters poolParameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/ValidateAccountsForAdd", ReplyAction="http://tempuri.org/IAdIdentityService/ValidateAccountsForAddResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ValidateAccountsForAdd(out System.Collections.Generic.Dictionary<string, Obrotro.ADIdentity.Sdk.AccountDetails> validatedAccountsList, string identityPoolName, System.Guid identityPoolUid, string[] accounts, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/ValidateAccountsForAddList", ReplyAction="http://tempuri.org/IAdIdentityService/ValidateAccountsForAddListResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ValidateAccountsForAddList(out Obrotro.ADIdentity.Sdk.AccountDetails[] validatedAccounts, string identityPoolName, System.Guid identityPoolUid, string[] accounts, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/AddIdentities", ReplyAction="http://tempuri.org/IAdIdentityService/AddIdentitiesResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddIdentities(out Obrotro.ADIdentity.Sdk.Identity[] identities, System.Guid identityPoolUid, string identityPoolName, char[] password, System.Collections.Generic.Dictionary<string, Obrotro.ADIdentity.Sdk.Identity> sidToIdentityMap, System.Collections.Generic.Dictionary<string, Obrotro.ADIdentity.Sdk.ADIdentityState> sidToSidStateList, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/AddIdentity", ReplyAction="http://tempuri.org/IAdIdentityService/AddIdentityResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddIdentity(out Obrotro.ADIdentity.Sdk.Identity singleIdentityObject, System.Guid identityPoolUid, string identityPoolName, char[] password, Obrotro.ADIdentity.Sdk.Identity identity, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/ValidateAccountsForRemoval", ReplyAction="http://tempuri.org/IAdIdentityService/ValidateAccountsForRemovalResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ValidateAccountsForRemoval(out System.Collections.Generic.Dictionary<string, Obrotro.ADIdentity.Sdk.AccountDetails> validatedAccountsList, bool removalBySid, string identityPoolName, System.Guid identityPoolUid, string[] accounts, bool force, Obrotro.ADIdentity.Sdk.ADIdentityRemoveAccountOption removalOption, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/ValidateAccountsForRemovalList", ReplyAction="http://tempuri.org/IAdIdentityService/ValidateAccountsForRemovalListResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ValidateAccountsForRemovalList(out Obrotro.ADIdentity.Sdk.AccountDetails[] validatedAccountsList, bool removalBySid, string identityPoolName, System.Guid identityPoolUid, string[] accounts, bool force, Obrotro.ADIdentity.Sdk.ADIdentityRemoveAccountOption removalOption, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/RemoveIdentities", ReplyAction="http://tempuri.org/IAdIdentityService/RemoveIdentitiesResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveIdentities(string identityPoolName, System.Guid identityPoolUid, System.Collections.Generic.Dictionary<string, Obrotro.ADIdentity.Sdk.Identity> sidToIdentityMap, System.Collections.Generic.Dictionary<string, Obrotro.ADIdentity.Sdk.ADIdentityState> sidToSidStateList, Obrotro.ADIdentity.Sdk.ADIdentityRemoveAccountOption removalOption, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/RepairIdentities", ReplyAction="http://tempuri.org/IAdIdentityService/RepairIdentitiesResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RepairIdentities(System.Collections.Generic.Dictionary<string, Obrotro.ADIdentity.Sdk.Identity> sidToIdentityMap, System.Collections.Generic.Dictionary<string, Obrotro.ADIdentity.Sdk.ADIdentityState> sidToSidStateList, char[] password, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/ValidateAccountsForRepair", ReplyAction="http://tempuri.org/IAdIdentityService/ValidateAccountsForRepairResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ValidateAccountsForRepair(out System.Collections.Generic.Dictionary<string, Obrotro.ADIdentity.Sdk.AccountDetails> validatedAccountsList, bool repairBySid, string[] accounts, bool forceRepair, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/ValidateAccountsForRepairList", ReplyAction="http://tempuri.org/IAdIdentityService/ValidateAccountsForRepairListResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ValidateAccountsForRepairList(out Obrotro.ADIdentity.Sdk.AccountDetails[] validatedAccountsList, bool repairBySid, string[] accounts, bool forceRepair, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/ValidateAccountsForRepairListParameterized", ReplyAction="http://tempuri.org/IAdIdentityService/ValidateAccountsForRepairListResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ValidateAccountsForRepairListParameterized(out Obrotro.ADIdentity.Sdk.AccountDetails[] validatedAccountsList, Obrotro.ADIdentity.Sdk.ValidateAccountsParameters parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/UpdateADAccount", ReplyAction="http://tempuri.org/IAdIdentityService/UpdateADAccountResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord UpdateADAccount(string identityPoolName, System.Guid identityPoolUid, bool allAccounts, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/UnlockADAccount", ReplyAction="http://tempuri.org/IAdIdentityService/UnlockADAccountResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord UnlockADAccount(string accountName, string accountSid, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/CreateIdentity", ReplyAction="http://tempuri.org/IAdIdentityService/CreateIdentityResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord CreateIdentity(out Obrotro.ADIdentity.Sdk.Identity singleIdentityObject, Obrotro.ADIdentity.Sdk.IdentityPool identityPool, char[] password, string objectSid, System.Guid objectId, string accountName, string domainName, string domainControllerName, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/CreateNonAdIdentity", ReplyAction="http://tempuri.org/IAdIdentityService/CreateNonAdIdentityResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord CreateNonAdIdentity(out Obrotro.ADIdentity.Sdk.Identity singleIdentityObject, Obrotro.ADIdentity.Sdk.IdentityPool identityPool, string computerName, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/ValidateAccountsForUserCertSetList", ReplyAction="http://tempuri.org/IAdIdentityService/ValidateAccountsForUserCertSetListResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ValidateAccountsForUserCertSetList(out Obrotro.ADIdentity.Sdk.AccountDetails[] validatedAccountsList, string identityPoolName, System.Guid identityPoolUid, bool setBySid, string[] accounts, bool force, bool allAccount, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/SetADAccountUserCert", ReplyAction="http://tempuri.org/IAdIdentityService/SetADAccountUserCertResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetADAccountUserCert(out Obrotro.ADIdentity.Sdk.AccountDetails[] processedAccounts, System.Guid identityPoolUid, string identityPoolName, string ADUserName, string adminPasswordKey, Obrotro.ADIdentity.Sdk.AccountDetails[] accounts, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/GenerateADAccountUserCert", ReplyAction="http://tempuri.org/IAdIdentityService/GenerateADAccountUserCertResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GenerateADAccountUserCert(out System.Collections.Generic.Dictionary<Obrotro.ADIdentity.Sdk.AccountDetails, string> processedAccountsWithCertData, string identityPoolName, System.Guid identityPoolUid, Obrotro.ADIdentity.Sdk.AccountDetails[] accounts, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/SdkFilterServiceAccountByIdentityProviderType", ReplyAction="http://tempuri.org/SdkFilterServiceAccountByIdentityProviderType")]
        System.Tuple<Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord, Obrotro.ADIdentity.Sdk.ServiceAccount> SdkFilterServiceAccountByIdentityProviderType(string[] serviceAccountUids, IdentityProviderType identityProviderType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/ModifyAccountByServiceAccount", ReplyAction="http://tempuri.org/ModifyAccountByServiceAccount")]
        Obrotro.ADIdentity.Sdk.FaultReport ModifyAccountByServiceAccount(Obrotro.ADIdentity.Sdk.AccountDetails accountDetails, char[] oldPasswordChar, char[] newPasswordChar, System.Nullable<System.Guid> tenantId = null, System.Nullable<System.Guid> loggingId = null, System.Guid serviceAccountUid = default);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/CreateComputerAccountByServiceAccount", ReplyAction="http://tempuri.org/CreateComputerAccountByServiceAccount")]
        Obrotro.ADIdentity.Sdk.FaultReport CreateComputerAccountByServiceAccount(out Obrotro.ADIdentity.Sdk.NewAccountDetails accountDetails, string computerName, char[] passwordChar, string organizationUnit, string domain, System.Nullable<System.Guid> tenantId, System.Nullable<System.Guid> resourceLocationId, System.Nullable<System.Guid> loggingId, System.Guid serviceAccountUid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/DeleteComputerAccountByServiceAccount", ReplyAction="http://tempuri.org/DeleteComputerAccountByServiceAccount")]
        Obrotro.ADIdentity.Sdk.FaultReport DeleteComputerAccountByServiceAccount(string computerName, string domain, string domainControllerHintName, System.Nullable<System.Guid> tenantId, System.Nullable<System.Guid> loggingId, System.Guid serviceAccountUid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/DisableComputerAccountByServiceAccount", ReplyAction="http://tempuri.org/DisableComputerAccountByServiceAccount")]
        Obrotro.ADIdentity.Sdk.FaultReport DisableComputerAccountByServiceAccount(string computerName, string domain, string domainControllerHintName, System.Nullable<System.Guid> tenantId, System.Nullable<System.Guid> loggingId, System.Guid serviceAccountUid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/SetADAccountUserCertByServiceAccount", ReplyAction="http://tempuri.org/SetADAccountUserCertByServiceAccount")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetADAccountUserCertByServiceAccount(out Obrotro.ADIdentity.Sdk.AccountDetails[] accountsAfterSettingUserCert, out System.Exception exception, System.Guid identityPoolUid, string identityPoolName, System.Nullable<System.Guid> tenantId, Obrotro.ADIdentity.Sdk.AccountDetails[] accountsToSetUserCert, System.Guid serviceAccountUid, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/RemoveUserCertificateByServiceAccount", ReplyAction="http://tempuri.org/RemoveUserCertificateByServiceAccount")]
        Obrotro.ADIdentity.Sdk.FaultReport RemoveUserCertificateByServiceAccount(Obrotro.ADIdentity.Sdk.AccountDetails accountDetails, string userCertData, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/TestComputerAccountExist", ReplyAction="http://tempuri.org/TestComputerAccountExist")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord TestComputerAccountExist(Obrotro.ADIdentity.Sdk.Identity identity, System.Nullable<System.Guid> tenantId, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/NewServiceAccountParameterized", ReplyAction="http://tempuri.org/IAdIdentityService/NewServiceAccountParameterizedResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewServiceAccountParameterized(out Obrotro.ADIdentity.Sdk.ServiceAccount serviceAccountObject, Obrotro.ADIdentity.Sdk.NewServiceAccountParameters parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/RemoveServiceAccount", ReplyAction="http://tempuri.org/IAdIdentityService/RemoveServiceAccountResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveServiceAccount(System.Guid serviceAccountUid, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/SetServiceAccountParameterized", ReplyAction="http://tempuri.org/IAdIdentityService/SetServiceAccountParameterizedResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetServiceAccountParameterized(out Obrotro.ADIdentity.Sdk.ServiceAccount serviceAccountObject, Obrotro.ADIdentity.Sdk.SetServiceAccountParameters parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/SetServiceAccountCapabilityEffectiveScope", ReplyAction="http://tempuri.org/IAdIdentityService/SetServiceAccountCapabilityEffectiveScopeResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetServiceAccountCapabilityEffectiveScope(System.Guid serviceAccountUid, string capability, string effectiveScope, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/SetServiceAccountHealthStatusBySdk", ReplyAction="http://tempuri.org/IAdIdentityService/SetServiceAccountHealthStatusBySdk")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetServiceAccountHealthStatusBySdk(System.Guid serviceAccountUid, string[] errorReasons);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/GetAzureADSecurityGroup", ReplyAction="http://tempuri.org/IAdIdentityService/GetAzureADSecurityGroupResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetAzureADSecurityGroup(out Obrotro.ADIdentity.Sdk.AzureADSecurityGroup[] azureADSecurityGroupList, string accessToken, string groupId, string name, string searchString, System.Nullable<bool> assignedOnly, System.Nullable<bool> dynamicOnly, System.Nullable<int> maxReturnCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/AddAzureADSecurityGroupMember", ReplyAction="http://tempuri.org/IAdIdentityService/AddAzureADSecurityGroupMemberResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddAzureADSecurityGroupMember(string accessToken, string groupId, string refGroupId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/GetAzureADSecurityGroupMember", ReplyAction="http://tempuri.org/IAdIdentityService/GetAzureADSecurityGroupMemberResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetAzureADSecurityGroupMember(out Obrotro.ADIdentity.Sdk.AzureADSecurityGroup[] azureADSecurityGroupList, string accessToken, string groupId, System.Nullable<int> maxReturnCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/SetAcctIdentityPoolMetadata", ReplyAction="http://tempuri.org/IAdIdentityService/SetAcctIdentityPoolMetadataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetAcctIdentityPoolMetadata(out System.Collections.Generic.Dictionary<string, string> results, System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, bool allowUpdate, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/RemoveAcctIdentityPoolMetadata", ReplyAction="http://tempuri.org/IAdIdentityService/RemoveAcctIdentityPoolMetadataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveAcctIdentityPoolMetadata(System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/AddIdentityPoolScope", ReplyAction="http://tempuri.org/IAdIdentityService/AddIdentityPoolScopeResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddIdentityPoolScope(System.Guid[] ids, string[] names, string[] scopes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/RemoveIdentityPoolScope", ReplyAction="http://tempuri.org/IAdIdentityService/RemoveIdentityPoolScopeResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveIdentityPoolScope(System.Guid[] ids, string[] names, string[] scopes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/AddServiceAccountScope", ReplyAction="http://tempuri.org/IAdIdentityService/AddServiceAccountScopeResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddServiceAccountScope(System.Guid[] ids, string[] scopes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAdIdentityService/RemoveServiceAccountScope", ReplyAction="http://tempuri.org/IAdIdentityService/RemoveServiceAccountScopeResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveServiceAccountScope(System.Guid[] ids, string[] scopes);
    }
}
