namespace Obrotro.AppLibrary.Sdk
{
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Obrotro.AppLibrary.Sdk.IPowerShellSdk")]
    public interface IPowerShellSdk
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICommonGetSdk/CommonGet", ReplyAction="http://tempuri.org/ICommonGetSdk/CommonGetResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.Library))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVApplication))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.IsolationGroupPackage))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVAsdPolicy))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.MsixPolicy))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppAttachPolicy))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVPackage))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVApplication[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.IsolationGroup))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVServer))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.PackageDiscoveryProfile))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVTelemetry))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVPackageRepositoryEvent[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVPackageRepositoryEvent))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVAppPublishedEvent[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVAppPublishedEvent))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.FlexAppPolicy))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.IsolationGroup[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppDataRequests))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVApplicationInformation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.PackageDiscoveryProfile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.PackageDiscovery))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.PackageDiscovery[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceConfigurationData))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Service))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceState))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.SchemaConfiguration))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.ObjectReferenceCount[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.ObjectReferenceCount))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.FileTypeAssociation[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.FileTypeAssociation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.DiscoveryStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, string>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(string[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(int[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Guid[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, object>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, byte[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(char[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Version))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Version[]))]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName, System.Collections.Generic.Dictionary<string, object> arguments, System.Collections.Generic.Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationDataSdk/SetServiceConfigurationData", ReplyAction="http://tempuri.org/IConfigurationDataSdk/SetServiceConfigurationDataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetServiceConfigurationData(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceConfigurationData result, string name, string value, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationDataSdk/RemoveServiceConfigurationData", ReplyAction="http://tempuri.org/IConfigurationDataSdk/RemoveServiceConfigurationDataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveServiceConfigurationData(string name, System.Nullable<System.Guid> loggingId);
        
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
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistrationSdk/ResetServiceGroupMembership", ReplyAction="http://tempuri.org/IRegistrationSdk/ResetServiceGroupMembershipResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetServiceGroupMembership(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] configInterServiceInstance, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistrationSdk/GetServiceInstances", ReplyAction="http://tempuri.org/IRegistrationSdk/GetServiceInstancesResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceInstances(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] serviceInstances);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/GetLibrary", ReplyAction="http://tempuri.org/IPowerShellSdk/GetLibraryResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.Library))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVApplication))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.IsolationGroupPackage))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVAsdPolicy))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.MsixPolicy))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppAttachPolicy))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVPackage))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVApplication[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.IsolationGroup))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVServer))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.PackageDiscoveryProfile))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVTelemetry))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVPackageRepositoryEvent[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVPackageRepositoryEvent))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVAppPublishedEvent[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVAppPublishedEvent))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.FlexAppPolicy))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.IsolationGroup[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppDataRequests))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVApplicationInformation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.PackageDiscoveryProfile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.PackageDiscovery))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.PackageDiscovery[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceConfigurationData))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Service))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceState))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.SchemaConfiguration))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.ObjectReferenceCount[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.ObjectReferenceCount))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.FileTypeAssociation[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.FileTypeAssociation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.DiscoveryStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, string>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(string[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(int[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Guid[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, object>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, byte[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(char[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Version))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Version[]))]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetLibrary(out int totalAvailableResultCount, out object[] records, string operationName, System.Collections.Generic.Dictionary<string, object> arguments, System.Collections.Generic.Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/GetAppVApplicationsPolicy", ReplyAction="http://tempuri.org/IPowerShellSdk/GetAppVApplicationsPolicyResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetAppVApplicationsPolicy(out Obrotro.AppLibrary.Sdk.AppVAsdPolicy appVPolicy, string[] appIdentifierList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/GetMsixApplicationsPolicy", ReplyAction="http://tempuri.org/IPowerShellSdk/GetMsixApplicationsPolicyResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetMsixApplicationsPolicy(out Obrotro.AppLibrary.Sdk.MsixPolicy msixPolicy, string[] appIdentifierList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/GetAppAttachApplicationsPolicy", ReplyAction="http://tempuri.org/IPowerShellSdk/GetAppAttachApplicationsPolicyResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetAppAttachApplicationsPolicy(out Obrotro.AppLibrary.Sdk.AppAttachPolicy appAttachPolicy, string[] appIdentifierList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/GetFlexAppApplicationsPolicy", ReplyAction="http://tempuri.org/IPowerShellSdk/GetFlexAppApplicationsPolicyResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetFlexAppApplicationsPolicy(out Obrotro.AppLibrary.Sdk.FlexAppPolicy flexAppPolicy, string[] appIdentifierList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/GetAppVPackage", ReplyAction="http://tempuri.org/IPowerShellSdk/GetAppVPackageResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.Library))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVApplication))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.IsolationGroupPackage))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVAsdPolicy))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.MsixPolicy))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppAttachPolicy))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVPackage))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVApplication[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.IsolationGroup))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVServer))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.PackageDiscoveryProfile))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVTelemetry))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVPackageRepositoryEvent[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVPackageRepositoryEvent))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVAppPublishedEvent[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVAppPublishedEvent))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.FlexAppPolicy))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.IsolationGroup[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppDataRequests))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVApplicationInformation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.PackageDiscoveryProfile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.PackageDiscovery))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.PackageDiscovery[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceConfigurationData))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Service))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceState))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.SchemaConfiguration))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.ObjectReferenceCount[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.ObjectReferenceCount))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.FileTypeAssociation[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.FileTypeAssociation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.DiscoveryStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, string>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(string[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(int[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Guid[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, object>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, byte[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(char[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Version))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Version[]))]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetAppVPackage(out int totalAvailableResultCount, out object[] records, string operationName, System.Collections.Generic.Dictionary<string, object> arguments, System.Collections.Generic.Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount, bool retrieveIcon, bool retrieveApplicationData, bool retrieveApplicationPolicy, bool retrieveMetadata);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/NewAppVPackage", ReplyAction="http://tempuri.org/IPowerShellSdk/NewAppVPackageResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewAppVPackage(out Obrotro.AppLibrary.Sdk.AppVPackage appVPackage, int libraryUid, string path, bool retrieveIcon, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/NewMsixPackage", ReplyAction="http://tempuri.org/IPowerShellSdk/NewMsixPackageResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewMsixPackage(out Obrotro.AppLibrary.Sdk.AppVPackage package, string path, string appManifestXml, System.Collections.Generic.Dictionary<string, byte[]> appManifestIcons, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/NewFlexAppPackage", ReplyAction="http://tempuri.org/IPowerShellSdk/NewFlexAppPackageResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewFlexAppPackage(out Obrotro.AppLibrary.Sdk.AppVPackage package, string path, string appManifestXml, System.Collections.Generic.Dictionary<string, byte[]> appManifestIcons, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/NewCloudAppVPackage", ReplyAction="http://tempuri.org/IPowerShellSdk/NewCloudAppVPackageResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewCloudAppVPackage(out Obrotro.AppLibrary.Sdk.AppVPackage appVPackage, string path, string appManifestXml, System.Collections.Generic.Dictionary<string, byte[]> appManifestIcons, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/NewDualAppVPackage", ReplyAction="http://tempuri.org/IPowerShellSdk/NewDualAppVPackageResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewDualAppVPackage(out Obrotro.AppLibrary.Sdk.AppVPackage appVPackage, string managementServer, string publishingServer, string appManifestXml, string path, System.Collections.Generic.Dictionary<string, object> packageProperties, System.Collections.Generic.Dictionary<string, byte[]> icons, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/RemoveAppVPackage", ReplyAction="http://tempuri.org/IPowerShellSdk/RemoveAppVPackageResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveAppVPackage(int uid, bool purge, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/RemoveDualAppVPackage", ReplyAction="http://tempuri.org/IPowerShellSdk/RemoveDualAppVPackageResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveDualAppVPackage(int uid, int serverUid, bool purge, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/NewIsolationGroup", ReplyAction="http://tempuri.org/IPowerShellSdk/NewIsolationGroupResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewIsolationGroup(out Obrotro.AppLibrary.Sdk.IsolationGroup isolationGroup, int libraryUid, string name, string description, string version, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/RemoveIsolationGroup", ReplyAction="http://tempuri.org/IPowerShellSdk/RemoveIsolationGroupResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveIsolationGroup(int uid, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/AddIsolationGroupPackage", ReplyAction="http://tempuri.org/IPowerShellSdk/AddIsolationGroupPackageResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddIsolationGroupPackage(out Obrotro.AppLibrary.Sdk.IsolationGroupPackage isolationGroupPackage, int isolationGroupUid, int appVPackageUid, int orderNumber, bool explicitInclusion, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/UpdateIsolationGroupPackage", ReplyAction="http://tempuri.org/IPowerShellSdk/UpdateIsolationGroupPackageResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord UpdateIsolationGroupPackage(out Obrotro.AppLibrary.Sdk.IsolationGroupPackage isolationGroupPackage, int isolationGroupUid, int appVPackageUid, int orderNumber, bool explicitInclusion, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/UpdateIsolationGroup", ReplyAction="http://tempuri.org/IPowerShellSdk/UpdateIsolationGroupResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord UpdateIsolationGroup(int uid, string name, string description, string version, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/RemoveIsolationGroupPackage", ReplyAction="http://tempuri.org/IPowerShellSdk/RemoveIsolationGroupPackageResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveIsolationGroupPackage(int isolationGroupUid, int appVPackageUid, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/GetIsolationGroup", ReplyAction="http://tempuri.org/IPowerShellSdk/GetIsolationGroupResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetIsolationGroup(out Obrotro.AppLibrary.Sdk.IsolationGroup[] isolationGroups, System.Nullable<int> uid, string name, bool includePolicy, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/GetAppVApplicationInfo", ReplyAction="http://tempuri.org/IPowerShellSdk/GetAppVApplicationInfoResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetAppVApplicationInfo(out Obrotro.AppLibrary.Sdk.AppVApplicationInformation data, string packageGuid, int applicationId, int libraryId, Obrotro.AppLibrary.Sdk.AppDataRequests informationRequired);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/GetAppLibAppVApplicationInfo", ReplyAction="http://tempuri.org/IPowerShellSdk/GetAppLibAppVApplicationInfoResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetAppLibAppVApplicationInfo(out Obrotro.AppLibrary.Sdk.AppVApplicationInformation data, string packageId, int applicationId, int libraryId, Obrotro.AppLibrary.Sdk.AppDataRequests informationRequired);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/GetAppVApplication", ReplyAction="http://tempuri.org/IPowerShellSdk/GetAppVApplicationResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.Library))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVApplication))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.IsolationGroupPackage))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVAsdPolicy))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.MsixPolicy))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppAttachPolicy))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVPackage))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVApplication[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.IsolationGroup))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVServer))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.PackageDiscoveryProfile))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVTelemetry))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVPackageRepositoryEvent[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVPackageRepositoryEvent))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVAppPublishedEvent[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVAppPublishedEvent))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.FlexAppPolicy))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.IsolationGroup[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppDataRequests))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVApplicationInformation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.PackageDiscoveryProfile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.PackageDiscovery))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.PackageDiscovery[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceConfigurationData))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Service))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceState))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.SchemaConfiguration))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.ObjectReferenceCount[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.ObjectReferenceCount))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.FileTypeAssociation[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.FileTypeAssociation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.DiscoveryStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, string>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(string[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(int[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Guid[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, object>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, byte[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(char[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Version))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Version[]))]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetAppVApplication(out int totalAvailableResultCount, out object[] records, string operationName, System.Collections.Generic.Dictionary<string, object> arguments, System.Collections.Generic.Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount, bool retrieveIcon, bool retrievePolicy, bool retrieveUsers, bool retrieveMetadata);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/GetAppLibAppVApplication", ReplyAction="http://tempuri.org/IPowerShellSdk/GetAppLibAppVApplicationResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.Library))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVApplication))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.IsolationGroupPackage))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVAsdPolicy))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.MsixPolicy))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppAttachPolicy))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVPackage))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVApplication[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.IsolationGroup))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVServer))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.PackageDiscoveryProfile))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVTelemetry))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVPackageRepositoryEvent[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVPackageRepositoryEvent))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVAppPublishedEvent[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVAppPublishedEvent))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.FlexAppPolicy))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.IsolationGroup[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppDataRequests))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVApplicationInformation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.PackageDiscoveryProfile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.PackageDiscovery))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.PackageDiscovery[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceConfigurationData))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Service))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceState))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.SchemaConfiguration))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.ObjectReferenceCount[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.ObjectReferenceCount))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.FileTypeAssociation[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.FileTypeAssociation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.DiscoveryStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, string>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(string[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(int[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Guid[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, object>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, byte[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(char[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Version))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Version[]))]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetAppLibAppVApplication(out int totalAvailableResultCount, out object[] records, string operationName, System.Collections.Generic.Dictionary<string, object> arguments, System.Collections.Generic.Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount, bool retrieveIcon, bool retrievePolicy);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/NewAppVServer", ReplyAction="http://tempuri.org/IPowerShellSdk/NewAppVServerResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewAppVServer(out Obrotro.AppLibrary.Sdk.AppVServer appVServer, string managementServer, string publishingServer);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/GetAppVServer", ReplyAction="http://tempuri.org/IPowerShellSdk/GetAppVServerResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.Library))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVApplication))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.IsolationGroupPackage))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVAsdPolicy))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.MsixPolicy))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppAttachPolicy))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVPackage))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVApplication[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.IsolationGroup))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVServer))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.PackageDiscoveryProfile))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVTelemetry))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVPackageRepositoryEvent[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVPackageRepositoryEvent))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVAppPublishedEvent[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVAppPublishedEvent))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.FlexAppPolicy))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.IsolationGroup[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppDataRequests))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.AppVApplicationInformation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.PackageDiscoveryProfile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.PackageDiscovery))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.PackageDiscovery[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceConfigurationData))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Service))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceState))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.SchemaConfiguration))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.ObjectReferenceCount[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.ObjectReferenceCount))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.FileTypeAssociation[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.FileTypeAssociation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.AppLibrary.Sdk.DiscoveryStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, string>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(string[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(int[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Guid[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, object>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, byte[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(char[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Version))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Version[]))]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetAppVServer(out int totalAvailableResultCount, out object[] records, string operationName, System.Collections.Generic.Dictionary<string, object> arguments, System.Collections.Generic.Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount, bool retrievePolicy, bool retrievePackageIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/RemoveAppVServer", ReplyAction="http://tempuri.org/IPowerShellSdk/RemoveAppVServerResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveAppVServer(int uid, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/NewPackageDiscoveryProfile", ReplyAction="http://tempuri.org/IPowerShellSdk/NewPackageDiscoveryProfileResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewPackageDiscoveryProfile(out Obrotro.AppLibrary.Sdk.PackageDiscoveryProfile packageDiscoveryProfile, string name, int desktopGroupUid, string path, bool recurse, string managementServer, string publishingServer, string username, char[] password, bool discoverAppV, bool discoverMsix, bool discoverAppAttach, bool discoverFlexApp, bool automateDiscovery, string autoDiscoveryPeriod, int autoDiscoveryCadence, bool cleanupAbsentPackages, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/GetPackageDiscoveryProfile", ReplyAction="http://tempuri.org/IPowerShellSdk/GetPackageDiscoveryProfileResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetPackageDiscoveryProfile(out Obrotro.AppLibrary.Sdk.PackageDiscoveryProfile[] records, System.Nullable<int> Uid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/UpdatePackageDiscoveryProfile", ReplyAction="http://tempuri.org/IPowerShellSdk/UpdatePackageDiscoveryProfileResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord UpdatePackageDiscoveryProfile(int uid, string name, System.Nullable<int> desktopGroupUid, string path, System.Nullable<bool> recurse, string managementServer, string publishingServer, string username, char[] password, System.Nullable<bool> discoverAppV, System.Nullable<bool> discoverMsix, System.Nullable<bool> discoverAppAttach, System.Nullable<bool> discoveFlexApp, System.Nullable<bool> automateDiscovery, string autoDiscoveryPeriod, System.Nullable<int> autoDiscoveryCadence, System.Nullable<bool> cleanupAbsentPackages, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/RemovePackageDiscoveryProfile", ReplyAction="http://tempuri.org/IPowerShellSdk/RemovePackageDiscoveryProfileResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemovePackageDiscoveryProfile(int uid, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/NewPackageDiscovery", ReplyAction="http://tempuri.org/IPowerShellSdk/NewPackageDiscoveryResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewPackageDiscovery(out Obrotro.AppLibrary.Sdk.PackageDiscovery packageDiscovery, System.Nullable<int> discoveryProfileUid, System.Nullable<int> desktopGroupUid, string path, System.Nullable<bool> recurse, string managementServer, string publishingServer, string username, char[] password, System.Nullable<bool> discoverAppV, System.Nullable<bool> discoverMsix, System.Nullable<bool> discoverAppAttach, System.Nullable<bool> discoverFlexApp, System.Nullable<bool> cleanupAbsentPackages, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/GetPackageDiscovery", ReplyAction="http://tempuri.org/IPowerShellSdk/GetPackageDiscoveryResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetPackageDiscovery(out Obrotro.AppLibrary.Sdk.PackageDiscovery[] PackageDiscoveries, System.Nullable<System.Guid> id, System.Nullable<int> discoveryProfileUid, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/ResetEnabledFeatures", ReplyAction="http://tempuri.org/IPowerShellSdk/ResetEnabledFeaturesResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetEnabledFeatures();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/GetObjectReferences", ReplyAction="http://tempuri.org/IPowerShellSdk/GetObjectReferencesResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetObjectReferences(out Obrotro.AppLibrary.Sdk.ObjectReferenceCount[] references, System.Guid[] hostingUnits);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/SetAppLibAppVApplicationMetadata", ReplyAction="http://tempuri.org/IPowerShellSdk/SetAppLibAppVApplicationMetadataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetAppLibAppVApplicationMetadata(out System.Collections.Generic.Dictionary<string, string> results, int[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, bool allowUpdate, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/RemoveAppLibAppVApplicationMetadata", ReplyAction="http://tempuri.org/IPowerShellSdk/RemoveAppLibAppVApplicationMetadataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveAppLibAppVApplicationMetadata(int[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/SetAppLibAppVPackageMetadata", ReplyAction="http://tempuri.org/IPowerShellSdk/SetAppLibAppVPackageMetadataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetAppLibAppVPackageMetadata(out System.Collections.Generic.Dictionary<string, string> results, int[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, bool allowUpdate, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/RemoveAppLibAppVPackageMetadata", ReplyAction="http://tempuri.org/IPowerShellSdk/RemoveAppLibAppVPackageMetadataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveAppLibAppVPackageMetadata(int[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/SetAppLibIsolationGroupMetadata", ReplyAction="http://tempuri.org/IPowerShellSdk/SetAppLibIsolationGroupMetadataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetAppLibIsolationGroupMetadata(out System.Collections.Generic.Dictionary<string, string> results, int[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, bool allowUpdate, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/RemoveAppLibIsolationGroupMetadata", ReplyAction="http://tempuri.org/IPowerShellSdk/RemoveAppLibIsolationGroupMetadataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveAppLibIsolationGroupMetadata(int[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/SetAppLibLibraryMetadata", ReplyAction="http://tempuri.org/IPowerShellSdk/SetAppLibLibraryMetadataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetAppLibLibraryMetadata(out System.Collections.Generic.Dictionary<string, string> results, int[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, bool allowUpdate, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/RemoveAppLibLibraryMetadata", ReplyAction="http://tempuri.org/IPowerShellSdk/RemoveAppLibLibraryMetadataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveAppLibLibraryMetadata(int[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/NewAppLibAppVAppPublishedEvent", ReplyAction="http://tempuri.org/IPowerShellSdk/NewAppLibAppVAppPublishedEventResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewAppLibAppVAppPublishedEvent(int brokerApplicationUid, int repositoryTypeValue, string applicationName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPowerShellSdk/NewAppLibAppVPackageRepositoryEvent", ReplyAction="http://tempuri.org/IPowerShellSdk/NewAppLibAppVPackageRepositoryEventResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewAppLibAppVPackageRepositoryEvent(out System.Guid repositoryUid, int repositoryTypeValue, string location, int packageCount);
    }
}
