namespace Obrotro.Host.Sdk {
    using System;
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    
    
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Obrotro.Host.Sdk.ISdkHostingUnitService")]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ISdkHostingUnitService {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICommonGetSdk/CommonGet", ReplyAction="http://tempuri.org/ICommonGetSdk/CommonGetResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ScopeReference[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ScopeReference))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Service))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceState))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.SchemaConfiguration))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VolumeServiceConfiguration))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PvsSite))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PvsServer))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HostStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HostingUnit))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HypervisorConnection))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConnectionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationObjectCapability[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationObjectCapability))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(NodeType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Network[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Network))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Storage[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Storage))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GpuType[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GpuType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AvailabilityZone[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AvailabilityZone))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AdditionalStorage[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AdditionalStorage))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HypervisorPlugin))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HypervisorObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HypervisorGpuTypeObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HypervisorServiceOfferingObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HypervisorTemplateObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HypervisorSecurityGroupObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HypervisorSecurityGroupRule[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HypervisorSecurityGroupRule))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HypervisorAvailabilityZoneObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HypervisorVirtualPrivateCloudObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HypervisorHostDetails))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HypervisorVMObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StorageType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ScopedObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ScopedObjectType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HypervisorObject[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HostingUnit[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HypervisorConnection[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HypervisorHostDetails[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HypervisorPlugin[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ItemConfigurationObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VmSnapshotConfigurationObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(NetworkMapping[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(NetworkMapping))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VmSnapshotDisksConfigurationObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AttachedDisk[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AttachedDisk))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HypervisorVMObject[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AuthorizingEntity))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HypervisorConnectionTestResult[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HypervisorConnectionTestResult))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HypervisorRegion[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HypervisorRegion))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HypervisorString[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HypervisorString))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PvsDiskInfo[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PvsDiskInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PvsStore[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PvsStore))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(NewHostingUnitParameters))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SetHostingUnitParameters))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(NewHypervisorExtendedConnectionParameters))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SetHypervisorConnectionParameters))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, string>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(string[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, object>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Guid[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(char[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(bool[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Version))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Version[]))]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord CommonGet(
                    out int totalAvailableResultCount, 
                    out object[] records, 
                    string operationName, 
                    System.Collections.Generic.Dictionary<string, object> arguments, 
                    System.Collections.Generic.Dictionary<string, object> variables, 
                    string[] propertyList, 
                    int skip, 
                    int maximumResultCount, 
                    bool returnTotalAvailableResultCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataStoreSdk/GetDBVersionChangeScript", ReplyAction="http://tempuri.org/IDataStoreSdk/GetDBVersionChangeScriptResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBVersionChangeScript(
                    out string script, 
                    out bool needsExclusive, 
                    out bool canUndo, 
                    string databaseName, 
                    System.Version targetVersion, 
                    string dataStore, 
                    bool isAzureDatabase);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataStoreSdk/GetPossibleDBVersions", ReplyAction="http://tempuri.org/IDataStoreSdk/GetPossibleDBVersionsResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetPossibleDBVersions(
                    out System.Version[] versions, 
                    bool includeCurrent, 
                    bool includeUpgrades, 
                    bool includeDowngrades, 
                    bool includeUnreachable, 
                    string dataStore);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataStoreSdk/GetSchemas", ReplyAction="http://tempuri.org/IDataStoreSdk/GetSchemasResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetSchemas(
                    out string schema, 
                    string databaseName, 
                    string serviceGroupName, 
                    string scriptType, 
                    bool localDatabase, 
                    string sid, 
                    string dataStore);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataStoreSdk/GetDBSchemaUsingConfiguration", ReplyAction="http://tempuri.org/IDataStoreSdk/GetSchemasResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBSchemaUsingConfiguration(
                    out string schema, 
                    Obrotro.Fma.Sdk.CommonCmdlets.SchemaConfiguration schemaConfiguration);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataStoreSdk/SetDBCredentials", ReplyAction="http://tempuri.org/IDataStoreSdk/SetDBCredentialsResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetDBCredentials(
                    string login, 
                    byte[] password, 
                    string dataStore, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataStoreSdk/GetDBConnection", ReplyAction="http://tempuri.org/IDataStoreSdk/GetDBConnectionResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBConnection(
                    out string connectionString, 
                    string dataStore);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataStoreSdk/SetDBConnection", ReplyAction="http://tempuri.org/IDataStoreSdk/SetDBConnectionResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetDBConnection(
                    out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, 
                    out System.Collections.Generic.Dictionary<string, string> errorData, 
                    string connectionString, 
                    string dataStore, 
                    bool force, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataStoreSdk/TestDBConnection", ReplyAction="http://tempuri.org/IDataStoreSdk/TestDBConnectionResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord TestDBConnection(
                    out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, 
                    out System.Collections.Generic.Dictionary<string, string> extraData, 
                    string connectionString, 
                    string dataStore, 
                    bool returnExtraDatabaseData, 
                    string login, 
                    byte[] password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataStoreSdk/GetServiceAddedCapability", ReplyAction="http://tempuri.org/IDataStoreSdk/GetServiceAddedCapabilityResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceAddedCapability(out string[] capabilities);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagementSdk/GetServiceStatus", ReplyAction="http://tempuri.org/IManagementSdk/GetServiceStatusResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceStatus(
                    out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, 
                    out System.Collections.Generic.Dictionary<string, string> errorData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagementSdk/SetServiceMetadata", ReplyAction="http://tempuri.org/IManagementSdk/SetServiceMetadataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetServiceMetadata(
                    out System.Collections.Generic.Dictionary<string, string> results, 
                    System.Guid[] objectIds, 
                    string objectName, 
                    System.Collections.Generic.Dictionary<string, string> properties, 
                    bool allowUpdate, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagementSdk/RemoveServiceMetadata", ReplyAction="http://tempuri.org/IManagementSdk/RemoveServiceMetadataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveServiceMetadata(
                    System.Guid[] objectIds, 
                    string objectName, 
                    System.Collections.Generic.Dictionary<string, string> properties, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistrationSdk/ResetServiceGroupMembership", ReplyAction="http://tempuri.org/IRegistrationSdk/ResetServiceGroupMembershipResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetServiceGroupMembership(
                    Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] configInterServiceInstance, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistrationSdk/GetServiceInstances", ReplyAction="http://tempuri.org/IRegistrationSdk/GetServiceInstancesResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceInstances(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] serviceInstances);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/ResetEnabledFeatures", ReplyAction="http://tempuri.org/ISdkHostingUnitService/ResetEnabledFeaturesResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetEnabledFeatures();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/GetHypervisorItemContents", ReplyAction="http://tempuri.org/ISdkHostingUnitService/GetHypervisorItemContentsResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetHypervisorItemContents(
                    out Obrotro.Host.Sdk.HypervisorObject[] hypervisorObjects, 
                    string path, 
                    string rootPath, 
                    Obrotro.Host.Sdk.HypervisorConnection connection, 
                    char[] password, 
                    bool force);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/GetHypervisorFilteredItems", ReplyAction="http://tempuri.org/ISdkHostingUnitService/GetHypervisorFilteredItemsResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetHypervisorFilteredItems(
                    out Obrotro.Host.Sdk.HypervisorObject[] hypervisorObjects, 
                    string path, 
                    string rootPath, 
                    Obrotro.Host.Sdk.HypervisorConnection connection, 
                    char[] password, 
                    string resourceType, 
                    string continuationToken, 
                    int maxRecords, 
                    int skip, 
                    string containName, 
                    bool forwardDirection, 
                    string tags, 
                    string id, 
                    string additionalDataFilter, 
                    string amiId, 
                    bool warn, 
                    bool force);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/GetHypervisorItem", ReplyAction="http://tempuri.org/ISdkHostingUnitService/GetHypervisorItemResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetHypervisorItem(
                    out Obrotro.Host.Sdk.HypervisorObject hypervisorObject, 
                    string path, 
                    Obrotro.Host.Sdk.HypervisorConnection connection, 
                    char[] password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/GetMachineConsole", ReplyAction="http://tempuri.org/ISdkHostingUnitService/GetMachineConsoleResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetMachineConsole(
                    out string url, 
                    Obrotro.Host.Sdk.HypervisorConnection connection, 
                    char[] password, 
                    string machineId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/CheckHostingUnitHypervisorConnectionIsAvailable" +
            "", ReplyAction="http://tempuri.org/ISdkHostingUnitService/CheckHostingUnitHypervisorConnectionIsAvailableResp" +
            "onse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord CheckHostingUnitHypervisorConnectionIsAvailable(
                    string hostingUnitName, 
                    System.Guid hostingUnitId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/GetHostingUnitByName", ReplyAction="http://tempuri.org/ISdkHostingUnitService/GetHostingUnitByNameResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetHostingUnitByName(out Obrotro.Host.Sdk.HostingUnit hostingUnit, string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/GetHostingUnitExtendedByName", ReplyAction="http://tempuri.org/ISdkHostingUnitService/GetHostingUnitExtendedByNameResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetHostingUnitExtendedByName(out Obrotro.Host.Sdk.HostingUnit hostingUnit, string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/GetHostingUnitByUid", ReplyAction="http://tempuri.org/ISdkHostingUnitService/GetHostingUnitByUidResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetHostingUnitByUid(out Obrotro.Host.Sdk.HostingUnit hostingUnit, System.Guid id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/GetHostingUnitExtendedByUid", ReplyAction="http://tempuri.org/ISdkHostingUnitService/GetHostingUnitExtendedByUidResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetHostingUnitExtendedByUid(out Obrotro.Host.Sdk.HostingUnit hostingUnit, System.Guid id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/GetAllHostingUnits", ReplyAction="http://tempuri.org/ISdkHostingUnitService/GetAllHostingUnitsResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetAllHostingUnits(out Obrotro.Host.Sdk.HostingUnit[] hostingUnits);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/GetAllHostingUnitsExtended", ReplyAction="http://tempuri.org/ISdkHostingUnitService/GetAllHostingUnitsExtendedResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetAllHostingUnitsExtended(out Obrotro.Host.Sdk.HostingUnit[] hostingUnits);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/NewHostingUnitForConnectionName", ReplyAction="http://tempuri.org/ISdkHostingUnitService/NewHostingUnitForConnectionNameResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewHostingUnitForConnectionName(
                    out Obrotro.Host.Sdk.HostingUnit hostingUnit, 
                    string name, 
                    string connectionName, 
                    string rootPath, 
                    string[] networkPaths, 
                    bool vmTaggingEnabled, 
                    bool useLocalStorageCaching, 
                    string[] storagePaths, 
                    string[] pvdStoragePaths, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/NewHostingUnitForConnectionId", ReplyAction="http://tempuri.org/ISdkHostingUnitService/NewHostingUnitForConnectionIdResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewHostingUnitForConnectionId(
                    out Obrotro.Host.Sdk.HostingUnit hostingUnit, 
                    string name, 
                    System.Guid connectionId, 
                    string rootPath, 
                    string[] networkPaths, 
                    bool vmTaggingEnabled, 
                    bool useLocalStorageCaching, 
                    string[] storagePaths, 
                    string[] pvdStoragePaths, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/NewHostingUnitParameterized", ReplyAction="http://tempuri.org/ISdkHostingUnitService/NewHostingUnitParameterizedResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewHostingUnitParameterized(
                    out Obrotro.Host.Sdk.HostingUnit hostingUnit, 
                    Obrotro.Host.Sdk.NewHostingUnitParameters parameters, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/RenameHostingUnitById", ReplyAction="http://tempuri.org/ISdkHostingUnitService/RenameHostingUnitByIdResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RenameHostingUnitById(
                    out Obrotro.Host.Sdk.HostingUnit hostingUnit, 
                    System.Guid id, 
                    string newName, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/RenameHostingUnitByName", ReplyAction="http://tempuri.org/ISdkHostingUnitService/RenameHostingUnitByNameResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RenameHostingUnitByName(
                    out Obrotro.Host.Sdk.HostingUnit hostingUnit, 
                    string name, 
                    string newName, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/DeleteHostingUnitByName", ReplyAction="http://tempuri.org/ISdkHostingUnitService/DeleteHostingUnitByNameResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord DeleteHostingUnitByName(string name, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/DeleteHostingUnitById", ReplyAction="http://tempuri.org/ISdkHostingUnitService/DeleteHostingUnitByIdResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord DeleteHostingUnitById(System.Guid id, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/SetHostingUnitByName", ReplyAction="http://tempuri.org/ISdkHostingUnitService/SetHostingUnitByNameResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetHostingUnitByName(
                    out Obrotro.Host.Sdk.HostingUnit hostingUnit, 
                    string name, 
                    bool isNetworkPathSpecified, 
                    string[] networkPaths, 
                    bool isVmTaggingEnabledSpecified, 
                    bool vmTaggingEnabled, 
                    bool isUseLocalStorageCachingSpecified, 
                    bool useLocalStorageCaching, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/SetHostingUnitByNameParameterized", ReplyAction="http://tempuri.org/ISdkHostingUnitService/SetHostingUnitByNameParameterizedResponse" +
            "")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetHostingUnitByNameParameterized(
                    out Obrotro.Host.Sdk.HostingUnit hostingUnit, 
                    string name, 
                    Obrotro.Host.Sdk.SetHostingUnitParameters parameters, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/SetHostingUnitById", ReplyAction="http://tempuri.org/ISdkHostingUnitService/SetHostingUnitByIdResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetHostingUnitById(
                    out Obrotro.Host.Sdk.HostingUnit hostingUnit, 
                    System.Guid id, 
                    bool isNetworkPathSpecified, 
                    string[] networkPaths, 
                    bool isVmTaggingEnabledSpecified, 
                    bool vmTaggingEnabled, 
                    bool isUseLocalStorageCachingSpecified, 
                    bool useLocalStorageCaching, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/SetHostingUnitByIdParameterized", ReplyAction="http://tempuri.org/ISdkHostingUnitService/SetHostingUnitByIdParameterizedResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetHostingUnitByIdParameterized(
                    out Obrotro.Host.Sdk.HostingUnit hostingUnit, 
                    System.Guid id, 
                    Obrotro.Host.Sdk.SetHostingUnitParameters parameters, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/AddStorageToHostingUnitId", ReplyAction="http://tempuri.org/ISdkHostingUnitService/AddStorageToHostingUnitIdResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddStorageToHostingUnitId(
                    out Obrotro.Host.Sdk.HostingUnit hostingUnit, 
                    System.Guid hostingUnitId, 
                    string storagePath, 
                    Obrotro.Host.Sdk.StorageType storageType, 
                    bool isConnection, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/AddStorageToHostingUnitTierId", ReplyAction="http://tempuri.org/ISdkHostingUnitService/AddStorageToHostingUnitTierIdResponse" +
            "")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddStorageToHostingUnitTierId(
                    out Obrotro.Host.Sdk.HostingUnit hostingUnit, 
                    System.Guid hostingUnitId, 
                    string storagePath, 
                    string storageTier, 
                    bool isConnection, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/AddStorageToHostingUnitName", ReplyAction="http://tempuri.org/ISdkHostingUnitService/AddStorageToHostingUnitNameResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddStorageToHostingUnitName(
                    out Obrotro.Host.Sdk.HostingUnit hostingUnit, 
                    string hostingUnitName, 
                    string storagePath, 
                    Obrotro.Host.Sdk.StorageType storageType, 
                    bool isConnection, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/AddStorageToHostingUnitTierName", ReplyAction="http://tempuri.org/ISdkHostingUnitService/AddStorageToHostingUnitTierNameResponse" +
            "")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddStorageToHostingUnitTierName(
                    out Obrotro.Host.Sdk.HostingUnit hostingUnit, 
                    string hostingUnitName, 
                    string storagePath, 
                    string storageTier, 
                    bool isConnection, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/SetStorageForHostingUnitName", ReplyAction="http://tempuri.org/ISdkHostingUnitService/SetStorageForHostingUnitNameResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetStorageForHostingUnitName(
                    out Obrotro.Host.Sdk.HostingUnit hostingUnit, 
                    string hostingUnitName, 
                    string storagePath, 
                    Obrotro.Host.Sdk.StorageType storageType, 
                    bool superseded, 
                    bool isSupersededSet, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/SetStorageForHostingUnitId", ReplyAction="http://tempuri.org/ISdkHostingUnitService/SetStorageForHostingUnitIdResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetStorageForHostingUnitId(
                    out Obrotro.Host.Sdk.HostingUnit hostingUnit, 
                    System.Guid hostingUnitId, 
                    string storagePath, 
                    Obrotro.Host.Sdk.StorageType storageType, 
                    bool superseded, 
                    bool isSupersededSet, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/SetStorageForHostingUnitTierName", ReplyAction="http://tempuri.org/ISdkHostingUnitService/SetStorageForHostingUnitTierNameResponse" +
            "")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetStorageForHostingUnitTierName(
                    out Obrotro.Host.Sdk.HostingUnit hostingUnit, 
                    string hostingUnitName, 
                    string storagePath, 
                    string storageTier, 
                    bool superseded, 
                    bool isSupersededSet, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/SetStorageForHostingUnitTierId", ReplyAction="http://tempuri.org/ISdkHostingUnitService/SetStorageForHostingUnitTierIdResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetStorageForHostingUnitTierId(
                    out Obrotro.Host.Sdk.HostingUnit hostingUnit, 
                    System.Guid hostingUnitId, 
                    string storagePath, 
                    string storageTier, 
                    bool superseded, 
                    bool isSupersededSet, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/RemoveStorageForHostingUnitId", ReplyAction="http://tempuri.org/ISdkHostingUnitService/RemoveStorageForHostingUnitIdResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveStorageForHostingUnitId(
                    out Obrotro.Host.Sdk.HostingUnit hostingUnit, 
                    System.Guid hostingUnitId, 
                    string storagePath, 
                    Obrotro.Host.Sdk.StorageType storageType, 
                    bool isConnection, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/RemoveStorageForHostingUnitTierId", ReplyAction="http://tempuri.org/ISdkHostingUnitService/RemoveStorageForHostingUnitTierIdResponse" +
            "")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveStorageForHostingUnitTierId(
                    out Obrotro.Host.Sdk.HostingUnit hostingUnit, 
                    System.Guid hostingUnitId, 
                    string storagePath, 
                    string storageTier, 
                    bool isConnection, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/RemoveStorageForHostingUnitName", ReplyAction="http://tempuri.org/ISdkHostingUnitService/RemoveStorageForHostingUnitNameResponse" +
            "")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveStorageForHostingUnitName(
                    out Obrotro.Host.Sdk.HostingUnit hostingUnit, 
                    string hostingUnitName, 
                    string storagePath, 
                    Obrotro.Host.Sdk.StorageType storageType, 
                    bool isConnection, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/RemoveStorageForHostingUnitTierName", ReplyAction="http://tempuri.org/ISdkHostingUnitService/RemoveStorageForHostingUnitTierNameResponse" +
            "")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveStorageForHostingUnitTierName(
                    out Obrotro.Host.Sdk.HostingUnit hostingUnit, 
                    string hostingUnitName, 
                    string storagePath, 
                    string storageTier, 
                    bool isConnection, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/AddNetworkToHostingUnitId", ReplyAction="http://tempuri.org/ISdkHostingUnitService/AddNetworkToHostingUnitIdResponse" +
            "")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddNetworkToHostingUnitId(
                    out Obrotro.Host.Sdk.HostingUnit hostingUnit, 
                    System.Guid hostingUnitId, 
                    string networkPath, 
                    bool isConnection, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/AddNetworkToHostingUnitName", ReplyAction="http://tempuri.org/ISdkHostingUnitService/AddNetworkToHostingUnitNameResponse" +
            "")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddNetworkToHostingUnitName(
                    out Obrotro.Host.Sdk.HostingUnit hostingUnit, 
                    string hostingUnitName, 
                    string networkPath, 
                    bool isConnection, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/RemoveNetworkForHostingUnitId", ReplyAction="http://tempuri.org/ISdkHostingUnitService/RemoveNetworkForHostingUnitIdResponse" +
            "")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveNetworkForHostingUnitId(
                    out Obrotro.Host.Sdk.HostingUnit hostingUnit, 
                    System.Guid hostingUnitId, 
                    string networkPath, 
                    bool isConnection, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/RemoveNetworkForHostingUnitName", ReplyAction="http://tempuri.org/ISdkHostingUnitService/RemoveNetworkForHostingUnitNameResponse" +
            "")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveNetworkForHostingUnitName(
                    out Obrotro.Host.Sdk.HostingUnit hostingUnit, 
                    string hostingUnitName, 
                    string networkPath, 
                    bool isConnection, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/CheckHypervisorConnectionIsAvailable", ReplyAction="http://tempuri.org/ISdkHostingUnitService/CheckHypervisorConnectionIsAvailableResp" +
            "onse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord CheckHypervisorConnectionIsAvailable(string connectionName, System.Guid connectionId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/GetAllHypervisorConnections", ReplyAction="http://tempuri.org/ISdkHostingUnitService/GetAllHypervisorConnectionsResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetAllHypervisorConnections(out Obrotro.Host.Sdk.HypervisorConnection[] connections);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/GetAllHypervisorExtendedConnections", ReplyAction="http://tempuri.org/ISdkHostingUnitService/GetAllHypervisorExtendedConnectionsResponse" +
            "")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetAllHypervisorExtendedConnections(out Obrotro.Host.Sdk.HypervisorConnection[] connections);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/GetHypervisorConnectionByName", ReplyAction="http://tempuri.org/ISdkHostingUnitService/GetHypervisorConnectionByNameResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetHypervisorConnectionByName(out Obrotro.Host.Sdk.HypervisorConnection connection, string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/GetHypervisorExtendedConnectionByName", ReplyAction="http://tempuri.org/ISdkHostingUnitService/GetHypervisorExtendedConnectionByNameResp" +
            "onse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetHypervisorExtendedConnectionByName(out Obrotro.Host.Sdk.HypervisorConnection connection, string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/GetHypervisorConnectionByUid", ReplyAction="http://tempuri.org/ISdkHostingUnitService/GetHypervisorConnectionByUidResponse" +
            "")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetHypervisorConnectionByUid(out Obrotro.Host.Sdk.HypervisorConnection connection, System.Guid id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/GetHypervisorExtendedConnectionByUid", ReplyAction="http://tempuri.org/ISdkHostingUnitService/GetHypervisorExtendedConnectionByUidRes" +
            "ponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetHypervisorExtendedConnectionByUid(out Obrotro.Host.Sdk.HypervisorConnection connection, System.Guid id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/NewHypervisorConnection", ReplyAction="http://tempuri.org/ISdkHostingUnitService/NewHypervisorConnectionResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewHypervisorConnection(
                    out Obrotro.Host.Sdk.HypervisorConnection connection, 
                    string name, 
                    string userName, 
                    char[] password, 
                    Obrotro.Host.Sdk.ConnectionType connectionType, 
                    string[] addresses, 
                    string pluginId, 
                    bool commit, 
                    string[] scope, 
                    System.Collections.Generic.Dictionary<string, string> metadata, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/NewHypervisorExtendedConnection", ReplyAction="http://tempuri.org/ISdkHostingUnitService/NewHypervisorExtendedConnectionRespo" +
            "nse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewHypervisorExtendedConnection(
                    out Obrotro.Host.Sdk.HypervisorConnection connection, 
                    string name, 
                    string userName, 
                    char[] password, 
                    string connectionType, 
                    string[] addresses, 
                    string pluginId, 
                    bool commit, 
                    string[] scope, 
                    System.Collections.Generic.Dictionary<string, string> metadata, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/NewHypervisorExtendedConnectionParameterized", ReplyAction="http://tempuri.org/ISdkHostingUnitService/NewHypervisorExtendedConnectionP" +
            "arameterizedResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewHypervisorExtendedConnectionParameterized(
                    out Obrotro.Host.Sdk.HypervisorConnection connection, 
                    Obrotro.Host.Sdk.NewHypervisorExtendedConnectionParameters parameters, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/RenameHypervisorConnectionById", ReplyAction="http://tempuri.org/ISdkHostingUnitService/RenameHypervisorConnectionByIdResp" +
            "onse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RenameHypervisorConnectionById(
                    out Obrotro.Host.Sdk.HypervisorConnection hypervisorConnection, 
                    System.Guid id, 
                    string newName, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/RenameHypervisorConnectionByName", ReplyAction="http://tempuri.org/ISdkHostingUnitService/RenameHypervisorConnectionByName" +
            "Response")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RenameHypervisorConnectionByName(
                    out Obrotro.Host.Sdk.HypervisorConnection hypervisorConnection, 
                    string name, 
                    string newName, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/DeleteHypervisorConnectionById", ReplyAction="http://tempuri.org/ISdkHostingUnitService/DeleteHypervisorConnectionByIdResp" +
            "onse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord DeleteHypervisorConnectionById(System.Guid id, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/DeleteHypervisorConnectionByName", ReplyAction="http://tempuri.org/ISdkHostingUnitService/DeleteHypervisorConnectionByName" +
            "Response")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord DeleteHypervisorConnectionByName(string name, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/SetHypervisorConnectionByName", ReplyAction="http://tempuri.org/ISdkHostingUnitService/SetHypervisorConnectionByNameRespo" +
            "nse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetHypervisorConnectionByName(
                    out Obrotro.Host.Sdk.HypervisorConnection hypervisorConnection, 
                    string name, 
                    bool isUserNameSpecified, 
                    string userName, 
                    bool isPasswordSpecified, 
                    char[] password, 
                    bool isHypervisorAddressSpecified, 
                    string[] hypervisorAddress, 
                    bool isSslThumbprintsSpecified, 
                    string[] sslThumbprints, 
                    bool isMaintenanceModeSpecified, 
                    bool maintenanceMode, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/SetHypervisorConnectionByNameParameteri" +
            "zed", ReplyAction="http://tempuri.org/ISdkHostingUnitService/SetHypervisorConnectionByNameParameterizedResp" +
            "onse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetHypervisorConnectionByNameParameterized(
                    out Obrotro.Host.Sdk.HypervisorConnection hypervisorConnection, 
                    string name, 
                    Obrotro.Host.Sdk.SetHypervisorConnectionParameters parameters, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/SetHypervisorConnectionById", ReplyAction="http://tempuri.org/ISdkHostingUnitService/SetHypervisorConnectionByIdRespo" +
            "nse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetHypervisorConnectionById(
                    out Obrotro.Host.Sdk.HypervisorConnection hypervisorConnection, 
                    System.Guid id, 
                    bool isUserNameSpecified, 
                    string userName, 
                    bool isPasswordSpecified, 
                    char[] password, 
                    bool isHypervisorAddressSpecified, 
                    string[] hypervisorAddress, 
                    bool isSslThumbprintsSpecified, 
                    string[] sslThumbprints, 
                    bool isMaintenanceModeSpecified, 
                    bool maintenanceMode, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/SetHypervisorConnectionByIdParameteri" +
            "zed", ReplyAction="http://tempuri.org/ISdkHostingUnitService/SetHypervisorConnectionByIdParameterizedRespon" +
            "se")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetHypervisorConnectionByIdParameterized(
                    out Obrotro.Host.Sdk.HypervisorConnection hypervisorConnection, 
                    System.Guid id, 
                    Obrotro.Host.Sdk.SetHypervisorConnectionParameters parameters, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/SetVirtualHypervisorConnection", ReplyAction="http://tempuri.org/ISdkHostingUnitService/SetVirtualHypervisorConnectionRe" +
            "sponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetVirtualHypervisorConnection(
                    Obrotro.Host.Sdk.HypervisorConnection connection, 
                    char[] password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/AddAddressToHypervisorConnectionId", ReplyAction="http://tempuri.org/ISdkHostingUnitService/AddAddressToHypervisorConnectionIdRe" +
            "sponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddAddressToHypervisorConnectionId(
                    out Obrotro.Host.Sdk.HypervisorConnection connection, 
                    System.Guid hypervisorConnectionId, 
                    string address, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/AddAddressToHypervisorConnectionName", ReplyAction="http://tempuri.org/ISdkHostingUnitService/AddAddressToHypervisorConnectionNa" +
            "meResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddAddressToHypervisorConnectionName(
                    out Obrotro.Host.Sdk.HypervisorConnection connection, 
                    string hypervisorConnectionName, 
                    string address, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/RemoveAddressForHypervisorConnectionId", ReplyAction="http://tempuri.org/ISdkHostingUnitService/RemoveAddressForHypervisorConnect" +
            "ionIdResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveAddressForHypervisorConnectionId(
                    out Obrotro.Host.Sdk.HypervisorConnection connection, 
                    System.Guid hypervisorConnectionId, 
                    string address, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/RemoveAddressForHypervisorConnectionName" +
            "", ReplyAction="http://tempuri.org/ISdkHostingUnitService/RemoveAddressForHypervisorConnectionNameResponse" +
            "")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveAddressForHypervisorConnectionName(
                    out Obrotro.Host.Sdk.HypervisorConnection connection, 
                    string hypervisorConnectionName, 
                    string address, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/RefreshHypervisorConnectionForConnecti" +
            "on", ReplyAction="http://tempuri.org/ISdkHostingUnitService/RefreshHypervisorConnectionForConnectionRespon" +
            "se")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RefreshHypervisorConnectionForConnection(
                    Obrotro.Host.Sdk.HypervisorConnection connection, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/GetAllXenServerAddresses", ReplyAction="http://tempuri.org/ISdkHostingUnitService/GetAllXenServerAddressesResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetAllXenServerAddresses(
                    out string[] addresses, 
                    Obrotro.Host.Sdk.HypervisorConnection connection, 
                    char[] password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/GetAllServerAddressDetails", ReplyAction="http://tempuri.org/ISdkHostingUnitService/GetAllServerAddressDetailsResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetAllServerAddressDetails(
                    out Obrotro.Host.Sdk.HypervisorHostDetails[] hostDetails, 
                    Obrotro.Host.Sdk.HypervisorConnection connection, 
                    char[] password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/GetHypervisorConnectionTypeFactories", ReplyAction="http://tempuri.org/ISdkHostingUnitService/GetHypervisorConnectionTypeFacto" +
            "riesResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetHypervisorConnectionTypeFactories(
                    out Obrotro.Host.Sdk.HypervisorPlugin[] hypervisorPlugins, 
                    string locale);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/GetHypervisorExtendedConnectionTypeFac" +
            "tories", ReplyAction="http://tempuri.org/ISdkHostingUnitService/GetHypervisorExtendedConnectionTypeFactori" +
            "esResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetHypervisorExtendedConnectionTypeFactories(
                    out Obrotro.Host.Sdk.HypervisorPlugin[] hypervisorPlugins, 
                    bool includeUnavailable, 
                    string locale, 
                    string[] clientSupportedTypes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/GetHypervisorExtendedConnectionTypeFac" +
            "toriesInZone", ReplyAction="http://tempuri.org/ISdkHostingUnitService/GetHypervisorExtendedConnectionTypeFacto" +
            "riesInZoneResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetHypervisorExtendedConnectionTypeFactoriesInZone(
                    out Obrotro.Host.Sdk.HypervisorPlugin[] hypervisorPlugins, 
                    System.Guid zoneId, 
                    bool includeUnavailable, 
                    string locale, 
                    string[] clientSupportedTypes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/GetConfigurationDataForItem", ReplyAction="http://tempuri.org/ISdkHostingUnitService/GetConfigurationDataForItemResp" +
            "onse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetConfigurationDataForItem(
                    out System.Collections.Generic.Dictionary<string, object> configurationData, 
                    Obrotro.Host.Sdk.HypervisorConnection connection, 
                    char[] password, 
                    string itemPath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/GetConfigurationObjectForItem", ReplyAction="http://tempuri.org/ISdkHostingUnitService/GetConfigurationObjectForItemRes" +
            "ponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetConfigurationObjectForItem(
                    out Obrotro.Host.Sdk.ItemConfigurationObject configurationData, 
                    Obrotro.Host.Sdk.HypervisorConnection connection, 
                    char[] password, 
                    string itemPath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/GetHypervisorVmObjectList", ReplyAction="http://tempuri.org/ISdkHostingUnitService/GetHypervisorVmObjectListResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetHypervisorVmObjectList(
                    out Obrotro.Host.Sdk.HypervisorVMObject[] vmObjectList, 
                    Obrotro.Host.Sdk.HypervisorConnection connection, 
                    char[] password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/NewVMSnapshot", ReplyAction="http://tempuri.org/ISdkHostingUnitService/NewVMSnapshotResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewVMSnapshot(
                    out System.Guid operationId, 
                    Obrotro.Host.Sdk.HypervisorConnection connection, 
                    string vmPath, 
                    char[] password, 
                    string snapshotName, 
                    string snapshotDescription, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/GetSnapshotItem", ReplyAction="http://tempuri.org/ISdkHostingUnitService/GetSnapshotItemResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetSnapshotItem(
                    out Obrotro.Host.Sdk.HypervisorObject snapshotItem, 
                    Obrotro.Host.Sdk.HypervisorConnection connection, 
                    System.Guid operationId, 
                    char[] password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/StartVm", ReplyAction="http://tempuri.org/ISdkHostingUnitService/StartVmResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord StartVm(
                    Obrotro.Host.Sdk.HypervisorConnection connection, 
                    string vmPath, 
                    char[] password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/StopVm", ReplyAction="http://tempuri.org/ISdkHostingUnitService/StopVmResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord StopVm(
                    Obrotro.Host.Sdk.HypervisorConnection connection, 
                    string vmPath, 
                    char[] password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/TestHostingUnitNameAvailable", ReplyAction="http://tempuri.org/ISdkHostingUnitService/TestHostingUnitNameAvailableResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord TestHostingUnitNameAvailable(out bool[] availability, string[] names);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/TestHypervisorConnectionNameAvailable", ReplyAction="http://tempuri.org/ISdkHostingUnitService/TestHypervisorConnectionNameAvailable" +
            "Response")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord TestHypervisorConnectionNameAvailable(out bool[] availability, string[] names);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/TestHypervisorConnection", ReplyAction="http://tempuri.org/ISdkHostingUnitService/TestHypervisorConnectionResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord TestHypervisorConnection(
                    out Obrotro.Host.Sdk.HypervisorConnectionTestResult[] testHyperConnectionResult, 
                    string HypervisorConnectionName, 
                    System.Guid HypervisorConnectionUid, 
                    Obrotro.Host.Sdk.AuthorizingEntity authorizingEntity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/GetHypervisorConnectionRegions", ReplyAction="http://tempuri.org/ISdkHostingUnitService/GetHypervisorConnectionRegionsRespon" +
            "se")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetHypervisorConnectionRegions(
                    out Obrotro.Host.Sdk.HypervisorRegion[] regions, 
                    Obrotro.Host.Sdk.HypervisorConnection hypervisorConnection, 
                    char[] password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/GetHypervisorLocalizedStrings", ReplyAction="http://tempuri.org/ISdkHostingUnitService/GetHypervisorLocalizedStringsResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetHypervisorLocalizedStrings(
                    out Obrotro.Host.Sdk.HypervisorString[] strings, 
                    Obrotro.Host.Sdk.HypervisorConnection hypervisorConnection, 
                    char[] password, 
                    string locale, 
                    string category, 
                    string lookupKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/SetVolumeServiceConfigurationPackageUriB" +
            "yNameAndType", ReplyAction="http://tempuri.org/ISdkHostingUnitService/SetVolumeServiceConfigurationPackageU" +
            "riByNameAndTypeResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetVolumeServiceConfigurationPackageUriByNameAndType(
                    out Obrotro.Host.Sdk.VolumeServiceConfiguration updatedConfiguration, 
                    string volumeServiceConfigurationName, 
                    string connectionType, 
                    System.Uri volumeWorkerPackageUri);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/SetVolumeServiceConfigurationTemplateI" +
            "dByNameAndType", ReplyAction="http://tempuri.org/ISdkHostingUnitService/SetVolumeServiceConfigurationTempla" +
            "teIdByNameAndTypeResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetVolumeServiceConfigurationTemplateIdByNameAndType(
                    out Obrotro.Host.Sdk.VolumeServiceConfiguration updatedConfiguration, 
                    string volumeServiceConfigurationName, 
                    string connectionType, 
                    string regionName, 
                    string templateId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/NewSecurityGroup", ReplyAction="http://tempuri.org/ISdkHostingUnitService/NewSecurityGroupResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewSecurityGroup(
                    out Obrotro.Host.Sdk.HypervisorSecurityGroupObject securityGroup, 
                    Obrotro.Host.Sdk.HypervisorConnection hypervisorConnection, 
                    string name, 
                    string description, 
                    string vpcId, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/RemoveSecurityGroup", ReplyAction="http://tempuri.org/ISdkHostingUnitService/RemoveSecurityGroupResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveSecurityGroup(
                    Obrotro.Host.Sdk.HypervisorConnection hypervisorConnection, 
                    string groupId, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/AuthorizeSecurityGroupIngress", ReplyAction="http://tempuri.org/ISdkHostingUnitService/AuthorizeSecurityGroupIngressResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AuthorizeSecurityGroupIngress(
                    Obrotro.Host.Sdk.HypervisorConnection hypervisorConnection, 
                    string groupId, 
                    Obrotro.Host.Sdk.HypervisorSecurityGroupRule rule, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/AuthorizeSecurityGroupEgress", ReplyAction="http://tempuri.org/ISdkHostingUnitService/AuthorizeSecurityGroupEgressResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AuthorizeSecurityGroupEgress(
                    Obrotro.Host.Sdk.HypervisorConnection hypervisorConnection, 
                    string groupId, 
                    Obrotro.Host.Sdk.HypervisorSecurityGroupRule rule, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/RevokeSecurityGroupIngress", ReplyAction="http://tempuri.org/ISdkHostingUnitService/RevokeSecurityGroupIngressResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RevokeSecurityGroupIngress(
                    Obrotro.Host.Sdk.HypervisorConnection hypervisorConnection, 
                    string groupId, 
                    Obrotro.Host.Sdk.HypervisorSecurityGroupRule rule, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/RevokeSecurityGroupEgress", ReplyAction="http://tempuri.org/ISdkHostingUnitService/RevokeSecurityGroupEgressResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RevokeSecurityGroupEgress(
                    Obrotro.Host.Sdk.HypervisorConnection hypervisorConnection, 
                    string groupId, 
                    Obrotro.Host.Sdk.HypervisorSecurityGroupRule rule, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/RegisterPvsSite", ReplyAction="http://tempuri.org/ISdkHostingUnitService/RegisterPvsSiteResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RegisterPvsSite(
                    System.Guid siteId, 
                    string siteName, 
                    System.Guid farmId, 
                    string farmName, 
                    System.Guid resourceLocation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/UnregisterPvsSite", ReplyAction="http://tempuri.org/ISdkHostingUnitService/UnregisterPvsSiteResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord UnregisterPvsSite(System.Guid siteId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/GetPvsDiskInfo", ReplyAction="http://tempuri.org/ISdkHostingUnitService/GetPvsDiskInfoResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetPvsDiskInfo(
                    out Obrotro.Host.Sdk.PvsDiskInfo[] diskInfoList, 
                    System.Nullable<System.Guid> farmId, 
                    System.Nullable<System.Guid> siteId, 
                    System.Nullable<System.Guid> storeId, 
                    System.Nullable<System.Guid> diskLocatorId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/GetPvsStore", ReplyAction="http://tempuri.org/ISdkHostingUnitService/GetPvsStoreResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetPvsStore(
                    out Obrotro.Host.Sdk.PvsStore[] stores, 
                    System.Nullable<System.Guid> farmId, 
                    System.Nullable<System.Guid> siteId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/TestPvsCollectionNameAvailable", ReplyAction="http://tempuri.org/ISdkHostingUnitService/TestPvsCollectionNameAvailableResponse" +
            "")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord TestPvsCollectionNameAvailable(
                    out bool isAvailable, 
                    System.Guid siteId, 
                    string collectionName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/RegisterPvsServer", ReplyAction="http://tempuri.org/ISdkHostingUnitService/RegisterPvsServerResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RegisterPvsServer(
                    out System.Guid cvadSiteId, 
                    out string publicKey, 
                    System.Guid siteId, 
                    string siteName, 
                    System.Guid farmId, 
                    string farmName, 
                    System.Guid serverId, 
                    string serverName, 
                    string serverAddress, 
                    string sslthumbprint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/UnregisterPvsServer", ReplyAction="http://tempuri.org/ISdkHostingUnitService/UnregisterPvsServerResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord UnregisterPvsServer(System.Guid serverId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/GetPublicKeyByPvsSiteId", ReplyAction="http://tempuri.org/ISdkHostingUnitService/GetPublicKeyByPvsSiteIdResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetPublicKeyByPvsSiteId(out string publicKey, System.Guid siteId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/SetHypHostingUnitMetadata", ReplyAction="http://tempuri.org/ISdkHostingUnitService/SetHypHostingUnitMetadataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetHypHostingUnitMetadata(
                    out System.Collections.Generic.Dictionary<string, string> results, 
                    System.Guid[] objectIds, 
                    string objectName, 
                    System.Collections.Generic.Dictionary<string, string> properties, 
                    bool allowUpdate, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/RemoveHypHostingUnitMetadata", ReplyAction="http://tempuri.org/ISdkHostingUnitService/RemoveHypHostingUnitMetadataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveHypHostingUnitMetadata(
                    System.Guid[] objectIds, 
                    string objectName, 
                    System.Collections.Generic.Dictionary<string, string> properties, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/SetHypHypervisorConnectionMetadata", ReplyAction="http://tempuri.org/ISdkHostingUnitService/SetHypHypervisorConnectionMetadataR" +
            "esponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetHypHypervisorConnectionMetadata(
                    out System.Collections.Generic.Dictionary<string, string> results, 
                    System.Guid[] objectIds, 
                    string objectName, 
                    System.Collections.Generic.Dictionary<string, string> properties, 
                    bool allowUpdate, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/RemoveHypHypervisorConnectionMetadata" +
            "", ReplyAction="http://tempuri.org/ISdkHostingUnitService/RemoveHypHypervisorConnectionMetadataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveHypHypervisorConnectionMetadata(
                    System.Guid[] objectIds, 
                    string objectName, 
                    System.Collections.Generic.Dictionary<string, string> properties, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/AddHypervisorConnectionScope", ReplyAction="http://tempuri.org/ISdkHostingUnitService/AddHypervisorConnectionScopeRespons" +
            "e")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddHypervisorConnectionScope(
                    System.Guid[] ids, 
                    string[] names, 
                    string[] scopes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/RemoveHypervisorConnectionScope", ReplyAction="http://tempuri.org/ISdkHostingUnitService/RemoveHypervisorConnectionScopeRespo" +
            "nse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveHypervisorConnectionScope(
                    System.Guid[] ids, 
                    string[] names, 
                    string[] scopes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/AddHypervisorConnectionScopeWithLoggin" +
            "g", ReplyAction="http://tempuri.org/ISdkHostingUnitService/AddHypervisorConnectionScopeWithLoggingResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddHypervisorConnectionScopeWithLogging(
                    System.Guid[] ids, 
                    string[] names, 
                    string[] scopes, 
                    System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISdkHostingUnitService/RemoveHypervisorConnectionScopeWithLogg" +
            "ing", ReplyAction="http://tempuri.org/ISdkHostingUnitService/RemoveHypervisorConnectionScopeWithLoggingResp" +
            "onse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveHypervisorConnectionScopeWithLogging(
                    System.Guid[] ids, 
                    string[] names, 
                    string[] scopes, 
                    System.Nullable<System.Guid> loggingId);
    }
}
