namespace Obrotro.MachineCreation.Sdk
{
    using System;
    
    
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Disabled for the next lines of generated code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Obrotro.MachineCreation.Sdk.IMachineCreationService")]
    public interface IMachineCreationService
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICommonGetSdk/CommonGet", ReplyAction="http://tempuri.org/ICommonGetSdk/CommonGetResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ScopeReference[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ScopeReference))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.TaskTerminatingError))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceConfigurationData))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Service))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceState))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Task))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.SchemaConfiguration))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ObjectReferenceCount[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ObjectReferenceCount))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProvSchemeWarning[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProvSchemeWarning))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ImageStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProvTaskStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AdditionalStorageDiskImage))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DiskRecord[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DiskRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MachineCreationStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StorageStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProvisioningSchemeType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VDASessionSupport))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PreparationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ImportType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ImageVersionStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ImageVersionSpecContext))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ImageVersionSpecStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ScopedObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ScopedObjectType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(JobType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProvisioningScheme))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(NetworkMap[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(NetworkMap))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProvSchemeWarningType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VMImage))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProvSchemeImageVersionSpecHistory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProvisionedVirtualMachine))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProvisionedSnapshot))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProvisionedSnapshot[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProvisionedSnapshotCreation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ExceptionSurrogate[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ExceptionSurrogate))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProvisionedSnapshotCreation[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProvisionedMachineConfiguration))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProvisionedMachineConfigurationResultantSet))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProvisioningSchemeVersion))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(NewProvisioningSchemeState))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProvisionVMState))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProvVMInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VMStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProvVMInfo[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VirtualMachineCreation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(VirtualMachineCreation[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DiskImage))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(NewProvSchemeStorage[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(NewProvSchemeStorage))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProvSchemeValidationFailure[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProvSchemeValidationFailure))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProvMetadataConfiguration))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PendingImageDelete))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProvWarning))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OperationEvent))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OperationEvent[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ImageDefinition))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ImageVersion))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ImageVersionSpec))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ImageInstance[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ImageInstance))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ImageRuntimeEnvironment))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OperatingSystemInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PagingFileSetting[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PagingFileSetting))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ImageScheme))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(NewProvisioningSchemeParameters))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(NewVmParameters))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(NewVmSnapshotParameters))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResetProvVMSnapshotParameters))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RemoveProvSchemeParameters))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PublishImageParameters))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SetProvisioningSchemeImageParameters))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProvSchemeResourceInStorage))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProvisionedResourceInStorage[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProvisionedResourceInStorage))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResetProvVMDiskParameters))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ImportProvisioningSchemeParameters))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProvisionedResource))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProvisionedSchemeResource))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CreatedResource[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CreatedResource))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProvisionedResourceMetadata[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProvisionedResourceMetadata))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProvisionedImageVersionResource[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProvisionedImageVersionResource))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProvisionedVirtualMachineResource[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProvisionedVirtualMachineResource))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TagOperationError[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TagOperationError))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HypResource[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HypResource))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ImportProvVmModel[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ImportProvVmModel))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(NewImageDefinitionParameters))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(NewImageVersionParameters))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AddProvImageVersionSpecParameters))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(NewProvImageVersionSpecParameters))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(NewImageSchemeParameters))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RemoveProvImageVersionSpecParameters))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RemoveProvSchemeVersionParameters))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SetProvisioningSchemeParameters))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ClearProvisioningSchemeWarningParameters))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SetProvVMParameters))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(string[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, string>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, AdditionalStorageDiskImage>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, ExceptionSurrogate[]>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(int[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Guid[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, object>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(bool[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(long[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.WorkflowStatus))]
        // The wire struct DateTimeOffset is not listed: .NET's serializer already holds its contract name (System:DateTimeOffset).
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
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowSdk/SetTaskMetadata", ReplyAction="http://tempuri.org/IWorkflowSdk/SetTaskMetadataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetTaskMetadata(out System.Collections.Generic.Dictionary<string, string> results, System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, bool allowUpdate, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowSdk/RemoveTaskMetadata", ReplyAction="http://tempuri.org/IWorkflowSdk/RemoveTaskMetadataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveTaskMetadata(System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowSdk/GetWorkflowStatus", ReplyAction="http://tempuri.org/IWorkflowSdk/GetWorkflowStatusResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetWorkflowStatus(out bool isComplete, out bool wasSuccess, System.Guid task);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowSdk/StopWorkflow", ReplyAction="http://tempuri.org/IWorkflowSdk/StopWorkflowResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord StopWorkflow(System.Guid task, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowSdk/ClearWorkflow", ReplyAction="http://tempuri.org/IWorkflowSdk/ClearWorkflowResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ClearWorkflow(System.Guid task, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWorkflowSdk/SwitchWorkflows", ReplyAction="http://tempuri.org/IWorkflowSdk/SwitchWorkflowsResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SwitchWorkflows(string host, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/ResetEnabledFeatures", ReplyAction="http://tempuri.org/IMachineCreationService/ResetEnabledFeaturesResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetEnabledFeatures();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/NewProvisioningScheme", ReplyAction="http://tempuri.org/IMachineCreationService/NewProvisioningSchemeResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewProvisioningScheme(out System.Guid jobId, string name, int cpuCount, int memoryMB, string masterImageHostingUnitName, string masterImage, string identityPoolName, System.Guid identityPoolUid, string hostingUnitName, System.Guid hostingUnitUid, bool cleanOnBoot, bool noImagePreparation, string[] scope, NetworkMap[] networkMaps, System.Collections.Generic.Dictionary<string, string> metadata, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/NewProvisioningSchemeParameterized", ReplyAction="http://tempuri.org/IMachineCreationService/NewProvisioningSchemeParameterizedResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewProvisioningSchemeParameterized(out System.Guid jobId, NewProvisioningSchemeParameters parameters, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/NewVm", ReplyAction="http://tempuri.org/IMachineCreationService/NewVmResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewVm(out System.Guid jobId, string provSchemeName, System.Guid provSchemeUid, string[] adAccount, bool fastBuild, NetworkMap[] networkMaps, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/NewVmParameterized", ReplyAction="http://tempuri.org/IMachineCreationService/NewVmParameterizedResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewVmParameterized(out System.Guid jobId, NewVmParameters parameters, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/NewVmSnapshot", ReplyAction="http://tempuri.org/IMachineCreationService/NewVmSnapshotResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewVmSnapshot(out System.Guid jobId, NewVmSnapshotParameters parameters, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/SetVmSnapshot", ReplyAction="http://tempuri.org/IMachineCreationService/SetVmSnapshotResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetVmSnapshot(string provisioningSchemeName, System.Guid provisioningSchemeUid, string vmName, string snapshotName, System.Guid snapshotUId, System.Nullable<bool> deletionProtection, System.Nullable<bool> userVisible, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/ResetVmSnapshot", ReplyAction="http://tempuri.org/IMachineCreationService/ResetVmSnapshotResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetVmSnapshot(out System.Guid jobId, ResetProvVMSnapshotParameters parameters, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/RemoveVmSnapshots", ReplyAction="http://tempuri.org/IMachineCreationService/RemoveVmSnapshotsResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveVmSnapshots(out System.Guid jobId, string provisioningSchemeName, System.Guid provisioningSchemeUid, string vmName, string[] names, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/CheckFeatureToggleEnabled", ReplyAction="http://tempuri.org/IMachineCreationService/CheckFeatureToggleEnabledResponse")]
        bool CheckFeatureToggleEnabled(string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/RemoveProvisioningScheme", ReplyAction="http://tempuri.org/IMachineCreationService/RemoveProvisioningSchemeResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveProvisioningScheme(string provisioningSchemeName, System.Guid provisioningSchemeUid, bool forgetVM, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/RemoveProvisioningSchemeParameterized", ReplyAction="http://tempuri.org/IMachineCreationService/RemoveProvisioningSchemeParameterizedResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveProvisioningSchemeParameterized(out System.Guid jobId, RemoveProvSchemeParameters parameters, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/RemoveProvSchemeVersion", ReplyAction="http://tempuri.org/IMachineCreationService/RemoveProvSchemeVersionResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveProvSchemeVersion(RemoveProvSchemeVersionParameters parameters, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/LockProvisionedVM", ReplyAction="http://tempuri.org/IMachineCreationService/LockProvisionedVMResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord LockProvisionedVM(string provSchemeName, System.Guid provSchemeUid, string[] vmId, string tag, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/UnlockProvisionedVM", ReplyAction="http://tempuri.org/IMachineCreationService/UnlockProvisionedVMResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord UnlockProvisionedVM(string provSchemeName, System.Guid provSchemeUid, string[] vmId, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/PublishImageByUid", ReplyAction="http://tempuri.org/IMachineCreationService/PublishImageByUidResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord PublishImageByUid(out System.Guid jobId, System.Guid provSchemeUid, string masterImageHostingUnitName, string masterImage, bool doNotStoreOldImage, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/PublishImageByName", ReplyAction="http://tempuri.org/IMachineCreationService/PublishImageByNameResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord PublishImageByName(out System.Guid jobId, string provSchemeName, string masterImageHostingUnitName, string masterImage, bool doNotStoreOldImage, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/PublishImageParameterized", ReplyAction="http://tempuri.org/IMachineCreationService/PublishImageParameterizedResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord PublishImageParameterized(out System.Guid jobId, PublishImageParameters parameters, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/SetProvisioningSchemeImageParameterized", ReplyAction="http://tempuri.org/IMachineCreationService/SetProvisioningSchemeImageParameterizedResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetProvisioningSchemeImageParameterized(out System.Guid jobId, SetProvisioningSchemeImageParameters parameters, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/PublishPreparedImage", ReplyAction="http://tempuri.org/IMachineCreationService/PublishPreparedImageResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord PublishPreparedImage(System.Guid provSchemeUid, string provSchemeName, bool doNotStoreOldImage, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/UnpublishImageByHistoryUid", ReplyAction="http://tempuri.org/IMachineCreationService/UnpublishImageByHistoryUidResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord UnpublishImageByHistoryUid(System.Guid vmImageHistoryUid, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/UnpublishImageByScheme", ReplyAction="http://tempuri.org/IMachineCreationService/UnpublishImageBySchemeResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord UnpublishImageByScheme(System.Guid provisioningSchemeUid, string provisioningSchemeName, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/RenameProvisioningScheme", ReplyAction="http://tempuri.org/IMachineCreationService/RenameProvisioningSchemeResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RenameProvisioningScheme(out ProvisioningScheme provisioningScheme, string provisioningSchemeName, System.Guid provisioningSchemeUid, string newProvisioningSchemeName, bool passThru, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/SetProvisioningScheme", ReplyAction="http://tempuri.org/IMachineCreationService/SetProvisioningSchemeResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetProvisioningScheme(out ProvisioningScheme provisioningScheme, string provisioningSchemeName, System.Guid provisioningSchemeUid, int vmCpuCount, bool setVMCpuCount, int vmMemoryMB, bool setVMMemoryMB, System.Guid identityPoolUid, string identityPoolName, string serviceOffering, bool passThru, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/SetProvisioningSchemeParameterized", ReplyAction="http://tempuri.org/IMachineCreationService/SetProvisioningSchemeParameterizedResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetProvisioningSchemeParameterized(out ProvisioningScheme provisioningScheme, SetProvisioningSchemeParameters parameters, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/SetProvisioningSchemeWithValidationFailures", ReplyAction="http://tempuri.org/IMachineCreationService/SetProvisioningSchemeWithValidationFailuresResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetProvisioningSchemeWithValidationFailures(out ProvisioningScheme provisioningScheme, out ProvSchemeValidationFailure[] validationFailures, SetProvisioningSchemeParameters parameters, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/ClearProvisioningSchemeWarning", ReplyAction="http://tempuri.org/IMachineCreationService/ClearProvisioningSchemeWarningResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ClearProvisioningSchemeWarning(out ProvisioningScheme provisioningScheme, ClearProvisioningSchemeWarningParameters parameters, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/RemoveVMs", ReplyAction="http://tempuri.org/IMachineCreationService/RemoveVMsResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveVMs(out System.Guid jobId, string provisioningSchemeName, System.Guid provisioningSchemeUid, string[] names, bool purgeDBOnly, bool forgetVM, bool forget, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/MoveVMDisks", ReplyAction="http://tempuri.org/IMachineCreationService/MoveVMDisksResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord MoveVMDisks(out System.Guid jobId, string provisioningSchemeName, System.Guid provisioningSchemeUid, string[] names, string destinationStorageId, string diskType, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/GetProvSchemeResourceInStorage", ReplyAction="http://tempuri.org/IMachineCreationService/GetProvSchemeResourceInStorageResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetProvSchemeResourceInStorage(out ProvSchemeResourceInStorage provSchemeResource, string provSchemeName, System.Guid provSchemeUid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/ResetVMDisks", ReplyAction="http://tempuri.org/IMachineCreationService/ResetVMDisksResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetVMDisks(out System.Guid jobId, string provisioningSchemeName, System.Guid provisioningSchemeUid, string[] names, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/ResetVMDisksParameterized", ReplyAction="http://tempuri.org/IMachineCreationService/ResetVMDisksParameterizedResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetVMDisksParameterized(out System.Guid jobId, ResetProvVMDiskParameters parameters, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/RemoveProvisionSchemeVMImageHistoryByUid", ReplyAction="http://tempuri.org/IMachineCreationService/RemoveProvisionSchemeVMImageHistoryByUidResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveProvisionSchemeVMImageHistoryByUid(System.Guid provSchemeVMImageHistoryUid, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/RemoveProvisionSchemeVMImageHistoryBySchemeUid", ReplyAction="http://tempuri.org/IMachineCreationService/RemoveProvisionSchemeVMImageHistoryBySchemeUidResponse" +
            "")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveProvisionSchemeVMImageHistoryBySchemeUid(System.Guid provisioningSchemeUid, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/RemoveProvisionSchemeVMImageHistoryBySchemeName", ReplyAction="http://tempuri.org/IMachineCreationService/RemoveProvisionSchemeVMImageHistoryBySchemeNameResponse" +
            "")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveProvisionSchemeVMImageHistoryBySchemeName(string provisioningSchemeName, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/RemoveProvSchemeImageVersionSpecHistoryByUid", ReplyAction="http://tempuri.org/IMachineCreationService/RemoveProvSchemeImageVersionSpecHistoryByUidResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveProvSchemeImageVersionSpecHistoryByUid(System.Guid imageVersionSpecHistoryUid, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/RemoveProvSchemeImageVersionSpecHistoryByScheme", ReplyAction="http://tempuri.org/IMachineCreationService/RemoveProvSchemeImageVersionSpecHistoryBySchemeResponse" +
            "")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveProvSchemeImageVersionSpecHistoryByScheme(System.Nullable<System.Guid> provisioningSchemeUid, string provisioningSchemeName, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/AddProvisioningSchemeControllerAddressList", ReplyAction="http://tempuri.org/IMachineCreationService/AddProvisioningSchemeControllerAddressListResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddProvisioningSchemeControllerAddressList(out ProvisioningScheme after, string provisioningSchemeName, System.Guid provisioningSchemeUid, string[] addressList, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/RemoveProvisioningSchemeControllerAddressList", ReplyAction="http://tempuri.org/IMachineCreationService/RemoveProvisioningSchemeControllerAddressListResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveProvisioningSchemeControllerAddressList(out Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord[] results, out ProvisioningScheme after, string provisioningSchemeName, System.Guid provisioningSchemeUid, string[] addressList, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/UnlockProvisionScheme", ReplyAction="http://tempuri.org/IMachineCreationService/UnlockProvisionSchemeResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord UnlockProvisionScheme(System.Guid provisioningSchemeUid, string provisioningSchemeName, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/TestProvisioningSchemeNameAvailable", ReplyAction="http://tempuri.org/IMachineCreationService/TestProvisioningSchemeNameAvailableResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord TestProvisioningSchemeNameAvailable(out bool[] availability, string[] names);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/GetObjectReferences", ReplyAction="http://tempuri.org/IMachineCreationService/GetObjectReferencesResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetObjectReferences(out ObjectReferenceCount[] references, System.Guid[] hostingUnits, System.Guid[] identityPools);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/ExportProvScheme", ReplyAction="http://tempuri.org/IMachineCreationService/ExportProvSchemeResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ExportProvScheme(out string provisioningScheme, string provisioningSchemeName, System.Guid provisioningSchemeUid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/ImportProvScheme", ReplyAction="http://tempuri.org/IMachineCreationService/ImportProvSchemeResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ImportProvScheme(out ProvisioningScheme createdProvisioningScheme, string provisioningSchemeData, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/ImportProvSchemeParameterized", ReplyAction="http://tempuri.org/IMachineCreationService/ImportProvSchemeParameterizedResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ImportProvSchemeParameterized(out ProvisioningScheme createdProvisioningScheme, ImportProvisioningSchemeParameters parameters, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/GetProvisionedResource", ReplyAction="http://tempuri.org/IMachineCreationService/GetProvisionedResourceResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetProvisionedResource(out ProvisionedResource provResource, string provSchemeName, System.Guid provSchemeUid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/GetImageRuntimeEnvironment", ReplyAction="http://tempuri.org/IMachineCreationService/GetImageRuntimeEnvironmentResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetImageRuntimeEnvironment(out ImageRuntimeEnvironment imageRuntimeEnvironment, System.Guid imageVersionSpecUid, System.Guid provSchemeUid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/RequestProvVMUpdate", ReplyAction="http://tempuri.org/IMachineCreationService/RequestProvVMUpdateResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RequestProvVMUpdate(string provisioningSchemeName, System.Guid provisioningSchemeUid, string[] vmNames, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/ScheduleProvVMUpdate", ReplyAction="http://tempuri.org/IMachineCreationService/ScheduleProvVMUpdateResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ScheduleProvVMUpdate(string provisioningSchemeName, System.Guid provisioningSchemeUid, string[] vmNames, System.DateTime startTime, System.Nullable<int> durationInMinutes, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/SetProvVMUpdateTimeWindow", ReplyAction="http://tempuri.org/IMachineCreationService/SetProvVMUpdateTimeWindowResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetProvVMUpdateTimeWindow(string provisioningSchemeName, System.Guid provisioningSchemeUid, string[] vmNames, System.DateTime startTime, System.Nullable<int> durationInMinutes, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/CancelProvVMUpdate", ReplyAction="http://tempuri.org/IMachineCreationService/CancelProvVMUpdateResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord CancelProvVMUpdate(string provisioningSchemeName, System.Guid provisioningSchemeUid, string[] vmNames, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/ClearProvVMUpdateTimeWindow", ReplyAction="http://tempuri.org/IMachineCreationService/ClearProvVMUpdateTimeWindowResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ClearProvVMUpdateTimeWindow(string provisioningSchemeName, System.Guid provisioningSchemeUid, string[] vmNames, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/SetProvVM", ReplyAction="http://tempuri.org/IMachineCreationService/SetProvVMResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetProvVM(SetProvVMParameters parameters, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/TestProvInventoryItem", ReplyAction="http://tempuri.org/IMachineCreationService/TestProvInventoryItemResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord TestProvInventoryItem(out string[] errors, string hostingUnitName, System.Guid hostingUnitUid, string inventoryPath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/AddProvMetadataConfiguration", ReplyAction="http://tempuri.org/IMachineCreationService/AddProvMetadataConfigurationResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddProvMetadataConfiguration(string pluginType, string configurationName, string configurationValue, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/RemoveProvMetadataConfiguration", ReplyAction="http://tempuri.org/IMachineCreationService/RemoveProvMetadataConfigurationResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveProvMetadataConfiguration(string pluginType, string configurationName, string configurationValue, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/SetProvSchemeTags", ReplyAction="http://tempuri.org/IMachineCreationService/SetProvSchemeTagsResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetProvSchemeTags(out TagOperationError[] tagOperationErrors, string provisioningSchemeName, System.Guid provisioningSchemeUid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/SetProvVMTags", ReplyAction="http://tempuri.org/IMachineCreationService/SetProvVMTagsResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetProvVMTags(out TagOperationError[] tagOperationErrors, string provisioningSchemeName, System.Guid provisioningSchemeUid, string[] vmNameList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/GetProvOrphanedResource", ReplyAction="http://tempuri.org/IMachineCreationService/GetProvOrphanedResourceResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetProvOrphanedResource(out HypResource[] orphanedResource, System.Guid[] HypervisorConnectionUid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/RemoveProvPendingImageDelete", ReplyAction="http://tempuri.org/IMachineCreationService/RemoveProvPendingImageDeleteResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveProvPendingImageDelete(int pendingDeleteId, bool forceDelete, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/SetProvisioningSchemeWarning", ReplyAction="http://tempuri.org/IMachineCreationService/SetProvisioningSchemeWarningResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetProvisioningSchemeWarning(string provisioningSchemeName, System.Guid provisioningSchemeUid, int warningId, bool all);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/RemoveProvisioningSchemeWarning", ReplyAction="http://tempuri.org/IMachineCreationService/RemoveProvisioningSchemeWarningResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveProvisioningSchemeWarning(string provisioningSchemeName, System.Guid provisioningSchemeUid, int warningId, bool all);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/ConfirmProvOperationEvent", ReplyAction="http://tempuri.org/IMachineCreationService/ConfirmProvOperationEventResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ConfirmProvOperationEvent(long[] eventRecordId, string linkedObjectType, System.Guid linkedObjectUid, bool all);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/RemoveProvOperationEvent", ReplyAction="http://tempuri.org/IMachineCreationService/RemoveProvOperationEventResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveProvOperationEvent(long[] eventRecordId, string linkedObjectType, System.Guid linkedObjectUid, bool all);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/ImportProvVM", ReplyAction="http://tempuri.org/IMachineCreationService/ImportProvVMResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ImportProvVM(out ImportProvVmModel[] vmsImportingStatus, string provisioningSchemeName, System.Guid provisioningSchemeUid, string provisioningVirtualMachineData, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/TestImageDefinitionNameAvailable", ReplyAction="http://tempuri.org/IMachineCreationService/TestImageDefinitionNameAvailableResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord TestImageDefinitionNameAvailable(out bool[] availability, string[] names);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/NewProvImageDefinitionParameterized", ReplyAction="http://tempuri.org/IMachineCreationService/NewProvImageDefinitionParameterizedResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewProvImageDefinitionParameterized(out ImageDefinition imageDefinition, NewImageDefinitionParameters newImageDefinitionParameters, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/RemoveProvImageDefinition", ReplyAction="http://tempuri.org/IMachineCreationService/RemoveProvImageDefinitionResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveProvImageDefinition(string imageDefinitionName, System.Guid imageDefinitionUid, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/SetProvImageDefinition", ReplyAction="http://tempuri.org/IMachineCreationService/SetProvImageDefinitionResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetProvImageDefinition(out ImageDefinition imageDefinition, string imageDefinitionName, System.Guid imageDefinitionUid, string description, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/RenameProvImageDefinition", ReplyAction="http://tempuri.org/IMachineCreationService/RenameProvImageDefinitionResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RenameProvImageDefinition(out ImageDefinition imageDefinition, string imageDefinitionName, System.Guid imageDefinitionUid, string newImageDefinitionName, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/NewProvImageVersionParameterized", ReplyAction="http://tempuri.org/IMachineCreationService/NewProvImageVersionParameterizedResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewProvImageVersionParameterized(out ImageVersion imageVersion, NewImageVersionParameters newImageVersionParameters, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/RemoveProvImageVersion", ReplyAction="http://tempuri.org/IMachineCreationService/RemoveProvImageVersionResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveProvImageVersion(string imageDefinitionName, int imageVersionNumber, System.Guid imageVersionUid, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/SetProvImageVersion", ReplyAction="http://tempuri.org/IMachineCreationService/SetProvImageVersionResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetProvImageVersion(out ImageVersion imageVersion, string imageDefinitionName, int imageVersionNumber, System.Guid imageVersionUid, string description, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/AddProvImageVersionSpecParameterized", ReplyAction="http://tempuri.org/IMachineCreationService/AddProvImageVersionSpecParameterizedResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddProvImageVersionSpecParameterized(out ImageVersionSpec imageVersionSpec, AddProvImageVersionSpecParameters parameters, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/NewProvImageVersionSpecParameterized", ReplyAction="http://tempuri.org/IMachineCreationService/NewProvImageVersionSpecParameterizedResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewProvImageVersionSpecParameterized(out System.Guid jobId, NewProvImageVersionSpecParameters parameters, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/RemoveProvImageVersionSpecParameterized", ReplyAction="http://tempuri.org/IMachineCreationService/RemoveProvImageVersionSpecParameterizedResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveProvImageVersionSpecParameterized(out System.Guid jobId, RemoveProvImageVersionSpecParameters parameters, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Name="SetProvProvisioningSchemeMetadata", Action="http://tempuri.org/IMachineCreationService/SetProvProvisioningSchemeMetadata", ReplyAction="http://tempuri.org/IMachineCreationService/SetProvProvisioningSchemeMetadataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetProvSchemeMetadata(out System.Collections.Generic.Dictionary<string, string> results, System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, bool allowUpdate, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Name="RemoveProvProvisioningSchemeMetadata", Action="http://tempuri.org/IMachineCreationService/RemoveProvProvisioningSchemeMetadata", ReplyAction="http://tempuri.org/IMachineCreationService/RemoveProvProvisioningSchemeMetadataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveProvSchemeMetadata(System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/AddProvisioningSchemeScope", ReplyAction="http://tempuri.org/IMachineCreationService/AddProvisioningSchemeScopeResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord AddProvisioningSchemeScope(System.Guid[] ids, string[] names, string[] scopes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMachineCreationService/RemoveProvisioningSchemeScope", ReplyAction="http://tempuri.org/IMachineCreationService/RemoveProvisioningSchemeScopeResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveProvisioningSchemeScope(System.Guid[] ids, string[] names, string[] scopes);
    }
}
