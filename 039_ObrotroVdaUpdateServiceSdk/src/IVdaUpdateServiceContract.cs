namespace Obrotro.VdaUpdateService.Sdk
{
    using System;
    using System.ServiceModel;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(ConfigurationName="Obrotro.VdaUpdateService.Sdk.IVdaUpdateServiceContract")]
    public interface IVdaUpdateServiceContract
    {
        [OperationContract(Action="http://tempuri.org/ICommonGetSdk/CommonGet", ReplyAction="http://tempuri.org/ICommonGetSdk/CommonGetResponse")]
        [ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Service))]
        [ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceState))]
        [ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord))]
        [ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.SchemaConfiguration))]
        [ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus))]
        [ServiceKnownTypeAttribute(typeof(ConfirmVus))]
        [ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[]))]
        [ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance))]
        [ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata[]))]
        [ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata))]
        [ServiceKnownTypeAttribute(typeof(EntityType))]
        [ServiceKnownTypeAttribute(typeof(SessionSupport))]
        [ServiceKnownTypeAttribute(typeof(ProvisioningType))]
        [ServiceKnownTypeAttribute(typeof(ComponentType))]
        [ServiceKnownTypeAttribute(typeof(Schedule))]
        [ServiceKnownTypeAttribute(typeof(ScheduleState))]
        [ServiceKnownTypeAttribute(typeof(ComponentVersion))]
        [ServiceKnownTypeAttribute(typeof(MachineSchedule))]
        [ServiceKnownTypeAttribute(typeof(MachineScheduleState))]
        [ServiceKnownTypeAttribute(typeof(Machine))]
        [ServiceKnownTypeAttribute(typeof(UpgradeState))]
        [ServiceKnownTypeAttribute(typeof(UpgradeType))]
        [ServiceKnownTypeAttribute(typeof(Catalog))]
        [ServiceKnownTypeAttribute(typeof(EntityUnit))]
        [ServiceKnownTypeAttribute(typeof(CatalogInfo))]
        [ServiceKnownTypeAttribute(typeof(CatalogScheduleInfo))]
        [ServiceKnownTypeAttribute(typeof(CatalogUpgrade))]
        [ServiceKnownTypeAttribute(typeof(VDAVersion))]
        [ServiceKnownTypeAttribute(typeof(MachineObject))]
        [ServiceKnownTypeAttribute(typeof(MachineStatus))]
        [ServiceKnownTypeAttribute(typeof(MachineUpgradeObject))]
        [ServiceKnownTypeAttribute(typeof(MachineScheduleObject))]
        [ServiceKnownTypeAttribute(typeof(CatalogComponent))]
        [ServiceKnownTypeAttribute(typeof(ComponentInfo[]))]
        [ServiceKnownTypeAttribute(typeof(ComponentInfo))]
        [ServiceKnownTypeAttribute(typeof(ParamInfo[]))]
        [ServiceKnownTypeAttribute(typeof(ParamInfo))]
        [ServiceKnownTypeAttribute(typeof(FeatureInfo[]))]
        [ServiceKnownTypeAttribute(typeof(FeatureInfo))]
        [ServiceKnownTypeAttribute(typeof(SdkObjectReference[]))]
        [ServiceKnownTypeAttribute(typeof(SdkObjectReference))]
        [ServiceKnownTypeAttribute(typeof(VDAVersion[]))]
        [ServiceKnownTypeAttribute(typeof(CatalogInfo[]))]
        [ServiceKnownTypeAttribute(typeof(CatalogScheduleInfo[]))]
        [ServiceKnownTypeAttribute(typeof(ComponentSelection[]))]
        [ServiceKnownTypeAttribute(typeof(ComponentSelection))]
        [ServiceKnownTypeAttribute(typeof(ComponentParameter[]))]
        [ServiceKnownTypeAttribute(typeof(ComponentParameter))]
        [ServiceKnownTypeAttribute(typeof(MachineObject[]))]
        [ServiceKnownTypeAttribute(typeof(MachineStatus[]))]
        [ServiceKnownTypeAttribute(typeof(MachineScheduleObject[]))]
        [ServiceKnownTypeAttribute(typeof(MachineUpgradeObject[]))]
        [ServiceKnownTypeAttribute(typeof(string[]))]
        [ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, string>))]
        [ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, object>))]
        [ServiceKnownTypeAttribute(typeof(object[]))]
        [ServiceKnownTypeAttribute(typeof(System.Guid[]))]
        [ServiceKnownTypeAttribute(typeof(System.Version))]
        [ServiceKnownTypeAttribute(typeof(System.Version[]))]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName, System.Collections.Generic.Dictionary<string, object> arguments, System.Collections.Generic.Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount);
        
        [OperationContract(Action="http://tempuri.org/IDataStoreSdk/GetDBVersionChangeScript", ReplyAction="http://tempuri.org/IDataStoreSdk/GetDBVersionChangeScriptResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBVersionChangeScript(out string script, out bool needsExclusive, out bool canUndo, string databaseName, System.Version targetVersion, string dataStore, bool isAzureDatabase);
        
        [OperationContract(Action="http://tempuri.org/IDataStoreSdk/GetPossibleDBVersions", ReplyAction="http://tempuri.org/IDataStoreSdk/GetPossibleDBVersionsResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetPossibleDBVersions(out System.Version[] versions, bool includeCurrent, bool includeUpgrades, bool includeDowngrades, bool includeUnreachable, string dataStore);
        
        [OperationContract(Action="http://tempuri.org/IDataStoreSdk/GetSchemas", ReplyAction="http://tempuri.org/IDataStoreSdk/GetSchemasResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetSchemas(out string schema, string databaseName, string serviceGroupName, string scriptType, bool localDatabase, string sid, string dataStore);
        
        [OperationContract(Action="http://tempuri.org/IDataStoreSdk/GetDBSchemaUsingConfiguration", ReplyAction="http://tempuri.org/IDataStoreSdk/GetSchemasResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBSchemaUsingConfiguration(out string schema, Obrotro.Fma.Sdk.CommonCmdlets.SchemaConfiguration schemaConfiguration);
        
        [OperationContract(Action="http://tempuri.org/IDataStoreSdk/SetDBCredentials", ReplyAction="http://tempuri.org/IDataStoreSdk/SetDBCredentialsResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetDBCredentials(string login, byte[] password, string dataStore, System.Nullable<System.Guid> loggingId);
        
        [OperationContract(Action="http://tempuri.org/IDataStoreSdk/GetDBConnection", ReplyAction="http://tempuri.org/IDataStoreSdk/GetDBConnectionResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDBConnection(out string connectionString, string dataStore);
        
        [OperationContract(Action="http://tempuri.org/IDataStoreSdk/SetDBConnection", ReplyAction="http://tempuri.org/IDataStoreSdk/SetDBConnectionResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetDBConnection(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, out System.Collections.Generic.Dictionary<string, string> errorData, string connectionString, string dataStore, bool force, System.Nullable<System.Guid> loggingId);
        
        [OperationContract(Action="http://tempuri.org/IDataStoreSdk/TestDBConnection", ReplyAction="http://tempuri.org/IDataStoreSdk/TestDBConnectionResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord TestDBConnection(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, out System.Collections.Generic.Dictionary<string, string> extraData, string connectionString, string dataStore, bool returnExtraDatabaseData, string login, byte[] password);
        
        [OperationContract(Action="http://tempuri.org/IDataStoreSdk/GetServiceAddedCapability", ReplyAction="http://tempuri.org/IDataStoreSdk/GetServiceAddedCapabilityResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceAddedCapability(out string[] capabilities);
        
        [OperationContract(Action="http://tempuri.org/IManagementSdk/GetServiceStatus", ReplyAction="http://tempuri.org/IManagementSdk/GetServiceStatusResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceStatus(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, out System.Collections.Generic.Dictionary<string, string> errorData);
        
        [OperationContract(Action="http://tempuri.org/IManagementSdk/SetServiceMetadata", ReplyAction="http://tempuri.org/IManagementSdk/SetServiceMetadataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetServiceMetadata(out System.Collections.Generic.Dictionary<string, string> results, System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, bool allowUpdate, System.Nullable<System.Guid> loggingId);
        
        [OperationContract(Action="http://tempuri.org/IManagementSdk/RemoveServiceMetadata", ReplyAction="http://tempuri.org/IManagementSdk/RemoveServiceMetadataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveServiceMetadata(System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, System.Nullable<System.Guid> loggingId);
        
        [OperationContract(Action="http://tempuri.org/IRegistrationSdk/ResetServiceGroupMembership", ReplyAction="http://tempuri.org/IRegistrationSdk/ResetServiceGroupMembershipResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetServiceGroupMembership(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] configInterServiceInstance, System.Nullable<System.Guid> loggingId);
        
        [OperationContract(Action="http://tempuri.org/IRegistrationSdk/GetServiceInstances", ReplyAction="http://tempuri.org/IRegistrationSdk/GetServiceInstancesResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceInstances(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] serviceInstances);
        
        [OperationContract(Action="http://tempuri.org/IVdaUpdateServiceContract/ResetEnabledFeatures", ReplyAction="http://tempuri.org/IVdaUpdateServiceContract/ResetEnabledFeaturesResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetEnabledFeatures();
        
        [OperationContract(Action="http://tempuri.org/IVdaUpdateServiceContract/GetVusRevision", ReplyAction="http://tempuri.org/IVdaUpdateServiceContract/GetVusRevisionResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetVusRevision(out int revision);
        
        [OperationContract(Action="http://tempuri.org/IVdaUpdateServiceContract/RemoveSchedule", ReplyAction="http://tempuri.org/IVdaUpdateServiceContract/RemoveScheduleResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveSchedule(SdkObjectReference[] objects, bool force, System.Nullable<System.Guid> loggingId);
        
        [OperationContract(Action="http://tempuri.org/IVdaUpdateServiceContract/GetVusAvailableVdaVersion", ReplyAction="http://tempuri.org/IVdaUpdateServiceContract/GetVusAvailableVdaVersionResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetVusAvailableVdaVersion(out VDAVersion[] vdaVersionList);
        
        [OperationContract(Action="http://tempuri.org/IVdaUpdateServiceContract/GetVusCatalogInfo", ReplyAction="http://tempuri.org/IVdaUpdateServiceContract/GetVusCatalogInfoResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetVusCatalogInfo(out CatalogInfo[] catalogInfo, string parameter, string paramValue);
        
        [OperationContract(Action="http://tempuri.org/IVdaUpdateServiceContract/GetVusCatalogUpgradeStatus", ReplyAction="http://tempuri.org/IVdaUpdateServiceContract/GetVusCatalogUpgradeStatusResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetVusCatalogUpgradeStatus(out CatalogScheduleInfo[] catalogScheduleInfoList, string parameter, string paramValue);
        
        [OperationContract(Action="http://tempuri.org/IVdaUpdateServiceContract/SetVusCatalogUpgradeType", ReplyAction="http://tempuri.org/IVdaUpdateServiceContract/SetVusCatalogUpgradeTypeResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetVusCatalogUpgradeType(out System.Nullable<System.Guid> CatalogUuid, string parameter, string paramValue, UpgradeType UpgradeType);
        
        [OperationContract(Action="http://tempuri.org/IVdaUpdateServiceContract/SyncMachinesInCatalog", ReplyAction="http://tempuri.org/IVdaUpdateServiceContract/SyncMachinesInCatalogResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SyncMachinesInCatalog(System.Guid catalogUuid);
        
        [OperationContract(Action="http://tempuri.org/IVdaUpdateServiceContract/SetVusCatalogUpgrade", ReplyAction="http://tempuri.org/IVdaUpdateServiceContract/SetVusCatalogUpgradeResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetVusCatalogUpgrade(out System.Nullable<System.Guid> ScheduleId, out CatalogUpgrade CatalogUpgrade, string parameter, string paramValue, System.DateTime ScheduledTime, int DurationInHours);
        
        [OperationContract(Action="http://tempuri.org/IVdaUpdateServiceContract/SetVusCatalogMachineUpgrade", ReplyAction="http://tempuri.org/IVdaUpdateServiceContract/SetVusCatalogMachineUpgradeResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetVusCatalogMachineUpgrade(System.Guid ScheduleId, System.DateTime ScheduledTime, int DurationInHours);
        
        [OperationContract(Action="http://tempuri.org/IVdaUpdateServiceContract/RemoveVusCatalogUpgrade", ReplyAction="http://tempuri.org/IVdaUpdateServiceContract/RemoveVusCatalogUpgradeResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveVusCatalogUpgrade(out System.Nullable<System.Guid> ScheduleId, string parameter, string paramValue, bool Force);
        
        [OperationContract(Action="http://tempuri.org/IVdaUpdateServiceContract/RemoveVusCatalogMachineUpgrade", ReplyAction="http://tempuri.org/IVdaUpdateServiceContract/RemoveVusCatalogMachineUpgradeResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveVusCatalogMachineUpgrade(System.Guid ScheduleId);
        
        [OperationContract(Action="http://tempuri.org/IVdaUpdateServiceContract/NewVusCatalogScheduleXml", ReplyAction="http://tempuri.org/IVdaUpdateServiceContract/NewVusCatalogScheduleXmlResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewVusCatalogScheduleXml(out CatalogUpgrade CatalogUpgrade, string parameter, string paramValue, System.DateTime ScheduledTime, int DurationInHours, string IncludeAdditionalComponentsXml, string ExcludeComponentsXml, string[] Features, int FailureThreshold, int ConcurrencyLevel, string VdaWorkstationPackageUri, string VdaServerPackageUri);
        
        [OperationContract(Action="http://tempuri.org/IVdaUpdateServiceContract/NewVusCatalogSchedule", ReplyAction="http://tempuri.org/IVdaUpdateServiceContract/NewVusCatalogScheduleResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewVusCatalogSchedule(out CatalogUpgrade CatalogUpgrade, string parameter, string paramValue, System.DateTime ScheduledTime, int DurationInHours, ComponentSelection[] IncludeAdditionalComponents, ComponentSelection[] ExcludeComponents, string[] Features, int FailureThreshold, int ConcurrencyLevel, string VdaWorkstationPackageUri, string VdaServerPackageUri);
        
        [OperationContract(Action="http://tempuri.org/IVdaUpdateServiceContract/GetVusMachineInfo", ReplyAction="http://tempuri.org/IVdaUpdateServiceContract/GetVusMachineInfoResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetVusMachineInfo(out MachineObject[] machineObjects, string paramName, string[] paramValue, System.Nullable<UpgradeState> upgradeState, EntityType entityType);
        
        [OperationContract(Action="http://tempuri.org/IVdaUpdateServiceContract/GetVusMachineUpgradeStatus", ReplyAction="http://tempuri.org/IVdaUpdateServiceContract/GetVusMachineUpgradeStatusResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetVusMachineUpgradeStatus(out MachineStatus[] machineStatusObjects, string paramName, string[] paramValue, System.Nullable<MachineScheduleState> machineScheduleState, EntityType entityType);
        
        [OperationContract(Action="http://tempuri.org/IVdaUpdateServiceContract/RemoveVusMachineUpgrade", ReplyAction="http://tempuri.org/IVdaUpdateServiceContract/RemoveVusMachineUpgradeResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveVusMachineUpgrade(string paramName, string[] paramValue, bool Force);
        
        [OperationContract(Action="http://tempuri.org/IVdaUpdateServiceContract/NewVusMachineUpgrade", ReplyAction="http://tempuri.org/IVdaUpdateServiceContract/NewVusMachineUpgradeResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewVusMachineUpgrade(out MachineScheduleObject[] machineScheduleObjects, string paramName, string[] paramValue, System.DateTime ScheduledTime, int DurationinHrs, string VdaWorkstationPackageUri, string VdaServerPackageUri);
        
        [OperationContract(Action="http://tempuri.org/IVdaUpdateServiceContract/SetVusMachineUpgrade", ReplyAction="http://tempuri.org/IVdaUpdateServiceContract/SetVusMachineUpgradeResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetVusMachineUpgrade(out MachineUpgradeObject[] machineUpgradeObjects, string paramName, string[] paramValue, System.DateTime ScheduledTime, int DurationinHrs);
        
        [OperationContract(Action="http://tempuri.org/IVdaUpdateServiceContract/GetVusComponents", ReplyAction="http://tempuri.org/IVdaUpdateServiceContract/GetVusComponentsResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetVusComponents(out CatalogComponent catalogComponentObjects, string parameter, string paramValue);
        
        [OperationContract(Action="http://tempuri.org/IVdaUpdateServiceContract/ConfirmVusSelectionXml", ReplyAction="http://tempuri.org/IVdaUpdateServiceContract/ConfirmVusSelectionXmlResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ConfirmVusSelectionXml(out ConfirmVus confirmVus, string parameter, string paramValue, string SelectedComponentsXml, string ExcludedComponentsXml, string[] Features);
        
        [OperationContract(Action="http://tempuri.org/IVdaUpdateServiceContract/ConfirmVusSelection", ReplyAction="http://tempuri.org/IVdaUpdateServiceContract/ConfirmVusSelectionResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ConfirmVusSelection(out ConfirmVus confirmVus, string parameter, string paramValue, ComponentSelection[] SelectedComponents, ComponentSelection[] ExcludedComponents, string[] Features);
    }
}
