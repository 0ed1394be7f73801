namespace Obrotro.Configuration.Sdk {
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using System;
    using System.Collections.Generic;
    
    
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Obrotro.Configuration.Sdk.IConfigurationContract")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IConfigurationContract {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICommonGetSdk/CommonGet", ReplyAction="http://tempuri.org/ICommonGetSdk/CommonGetResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SdkObjectReference))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ServiceGroup))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConfigurationStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Zone))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ZonedService))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EdgeServer))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConnectorAppliance))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Site))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LocalData))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SdkObjectReference[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ConnectorAppliance[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EdgeServer[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Zone[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceConfigurationData))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Service))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceState))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.SchemaConfiguration))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(string[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, string>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, object>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Guid[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, object>[]))]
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
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationContract/SetSite", ReplyAction="http://tempuri.org/IConfigurationContract/SetSiteResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetSite(out Site site, System.Collections.Generic.Dictionary<string, object> setProperties, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationContract/Import", ReplyAction="http://tempuri.org/IConfigurationContract/ImportResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord Import(string content, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationContract/Export", ReplyAction="http://tempuri.org/IConfigurationContract/ExportResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord Export(out string content);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationContract/GetSite", ReplyAction="http://tempuri.org/IConfigurationContract/GetSiteResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetSite(out Site site);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationContract/GetLicensingModel", ReplyAction="http://tempuri.org/IConfigurationContract/GetLicensingModelResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetLicensingModel(out string[] licensingModels, string productCode);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationContract/GetProduct", ReplyAction="http://tempuri.org/IConfigurationContract/GetProductResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetProduct(out System.Collections.Generic.Dictionary<string, object>[] products);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationContract/GetProductFeature", ReplyAction="http://tempuri.org/IConfigurationContract/GetProductFeatureResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetProductFeature(out string[] productFeatures, string productCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationContract/GetProductEdition", ReplyAction="http://tempuri.org/IConfigurationContract/GetProductEditionResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetProductEdition(out string[] productEditions, string productCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationContract/GetProductVersion", ReplyAction="http://tempuri.org/IConfigurationContract/GetProductVersionResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetProductVersion(out string[] productVersions, string productCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationContract/GetEnabledFeature", ReplyAction="http://tempuri.org/IConfigurationContract/GetEnabledFeatureResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetEnabledFeature(out string[] enabledFeatures);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationContract/GetLocalData", ReplyAction="http://tempuri.org/IConfigurationContract/GetLocalDataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetLocalData(out LocalData localData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationContract/UnregisterRegisteredServiceInstance", ReplyAction="http://tempuri.org/IConfigurationContract/UnregisterRegisteredServiceInstanceResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord UnregisterRegisteredServiceInstance(System.Guid serviceInstanceUid, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationContract/NewServiceInstance", ReplyAction="http://tempuri.org/IConfigurationContract/NewServiceInstanceResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewServiceInstance(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance serviceInstanceObject, System.Guid serviceGroupUid, string serviceGroupName, string serviceType, string address, string binding, int version, string serviceAccount, string serviceAccountSid, string interfaceType, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationContract/SetServiceInstance", ReplyAction="http://tempuri.org/IConfigurationContract/SetServiceInstanceResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetServiceInstance(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance serviceInstanceObject, bool passThru, System.Guid serviceInstanceUid, string address, bool addressSpecified, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationContract/RemoveConfigServiceGroup", ReplyAction="http://tempuri.org/IConfigurationContract/RemoveConfigServiceGroupResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveConfigServiceGroup(System.Guid serviceGroupUid, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationContract/SetConfigService", ReplyAction="http://tempuri.org/IConfigurationContract/SetConfigServiceResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetConfigService(SdkObjectReference[] services, SdkObjectReference zone, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationContract/ExportConfigConfiguration", ReplyAction="http://tempuri.org/IConfigurationContract/ExportConfigConfigurationResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ExportConfigConfiguration(out string configuration, string existingLastConfigurationChange);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationContract/GetConfigMisconfigurationReport", ReplyAction="http://tempuri.org/IConfigurationContract/GetConfigMisconfigurationReportResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetConfigMisconfigurationReport(out string misconfigurationReport);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationContract/ResetEdgeServers", ReplyAction="http://tempuri.org/IConfigurationContract/ResetEdgeServersResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetEdgeServers();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationContract/SetConfigZoneMetadata", ReplyAction="http://tempuri.org/IConfigurationContract/SetConfigZoneMetadataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetConfigZoneMetadata(out System.Collections.Generic.Dictionary<string, string> results, System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, bool allowUpdate, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationContract/RemoveConfigZoneMetadata", ReplyAction="http://tempuri.org/IConfigurationContract/RemoveConfigZoneMetadataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveConfigZoneMetadata(System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, System.Nullable<System.Guid> loggingId);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationContract/SetConfigSiteMetadata", ReplyAction="http://tempuri.org/IConfigurationContract/SetConfigSiteMetadataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetConfigSiteMetadata(out System.Collections.Generic.Dictionary<string, string> results, System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, bool allowUpdate, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationContract/RemoveConfigSiteMetadata", ReplyAction="http://tempuri.org/IConfigurationContract/RemoveConfigSiteMetadataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveConfigSiteMetadata(System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationContract/SetConfigServiceInstanceMetadata", ReplyAction="http://tempuri.org/IConfigurationContract/SetConfigServiceInstanceMetadataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetConfigServiceInstanceMetadata(out System.Collections.Generic.Dictionary<string, string> results, System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, bool allowUpdate, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationContract/RemoveConfigServiceInstanceMetadata", ReplyAction="http://tempuri.org/IConfigurationContract/RemoveConfigServiceInstanceMetadataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveConfigServiceInstanceMetadata(System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationContract/SetConfigServiceGroupMetadata", ReplyAction="http://tempuri.org/IConfigurationContract/SetConfigServiceGroupMetadataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetConfigServiceGroupMetadata(out System.Collections.Generic.Dictionary<string, string> results, System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, bool allowUpdate, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationContract/RemoveConfigServiceGroupMetadata", ReplyAction="http://tempuri.org/IConfigurationContract/RemoveConfigServiceGroupMetadataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveConfigServiceGroupMetadata(System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationContract/SetConfigEdgeServerMetadata", ReplyAction="http://tempuri.org/IConfigurationContract/SetConfigEdgeServerMetadataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetConfigEdgeServerMetadata(out System.Collections.Generic.Dictionary<string, string> results, System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, bool allowUpdate, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationContract/RemoveConfigEdgeServerMetadata", ReplyAction="http://tempuri.org/IConfigurationContract/RemoveConfigEdgeServerMetadataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveConfigEdgeServerMetadata(System.Guid[] objectIds, string objectName, System.Collections.Generic.Dictionary<string, string> properties, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationContract/ResetEnabledFeatures", ReplyAction="http://tempuri.org/IConfigurationContract/ResetEnabledFeaturesResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetEnabledFeatures();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationContract/SetConfigConnectorAppliance", ReplyAction="http://tempuri.org/IConfigurationContract/SetConfigConnectorApplianceResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetConfigConnectorAppliance(out ConnectorAppliance[] newObjects, SdkObjectReference[] objects, System.Collections.Generic.Dictionary<string, object> values, bool passThru, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationContract/SetConfigEdgeServer", ReplyAction="http://tempuri.org/IConfigurationContract/SetConfigEdgeServerResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetConfigEdgeServer(out EdgeServer[] newObjects, SdkObjectReference[] objects, System.Collections.Generic.Dictionary<string, object> values, bool passThru, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationContract/NewConfigEdgeServer", ReplyAction="http://tempuri.org/IConfigurationContract/NewConfigEdgeServerResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewConfigEdgeServer(out EdgeServer newObject, System.Collections.Generic.Dictionary<string, object> values, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationContract/RemoveConfigEdgeServer", ReplyAction="http://tempuri.org/IConfigurationContract/RemoveConfigEdgeServerResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveConfigEdgeServer(SdkObjectReference[] objects, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationContract/SetConfigZone", ReplyAction="http://tempuri.org/IConfigurationContract/SetConfigZoneResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetConfigZone(out Zone[] newObjects, SdkObjectReference[] objects, System.Collections.Generic.Dictionary<string, object> values, bool passThru, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationContract/NewConfigZone", ReplyAction="http://tempuri.org/IConfigurationContract/NewConfigZoneResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord NewConfigZone(out Zone newObject, System.Collections.Generic.Dictionary<string, object> values, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationContract/RemoveConfigZone", ReplyAction="http://tempuri.org/IConfigurationContract/RemoveConfigZoneResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveConfigZone(SdkObjectReference[] objects, System.Nullable<System.Guid> loggingId);
    }
    
    public interface IReferenceableSdkObject {
        
        SdkObjectReference GenerateSdkObjectReference();
    }

}
