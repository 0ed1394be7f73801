using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Description;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Storefront.Sdk
{
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName = "Obrotro.Storefront.Sdk.IStorefrontContract")]
    public interface IStorefrontContract
    {
        [OperationContractAttribute(Action = "http://tempuri.org/ICommonGetSdk/CommonGet", ReplyAction = "http://tempuri.org/ICommonGetSdk/CommonGetResponse")]
        [ServiceKnownTypeAttribute(typeof(TaskTerminatingError))]
        [ServiceKnownTypeAttribute(typeof(Service))]
        [ServiceKnownTypeAttribute(typeof(ServiceState))]
        [ServiceKnownTypeAttribute(typeof(ReturnRecord))]
        [ServiceKnownTypeAttribute(typeof(SchemaConfiguration))]
        [ServiceKnownTypeAttribute(typeof(ServiceStatus))]
        [ServiceKnownTypeAttribute(typeof(Task))]
        [ServiceKnownTypeAttribute(typeof(Cluster[]))]
        [ServiceKnownTypeAttribute(typeof(Cluster))]
        [ServiceKnownTypeAttribute(typeof(OptimalGateway))]
        [ServiceKnownTypeAttribute(typeof(ServiceInstance[]))]
        [ServiceKnownTypeAttribute(typeof(ServiceInstance))]
        [ServiceKnownTypeAttribute(typeof(Metadata[]))]
        [ServiceKnownTypeAttribute(typeof(Metadata))]
        [ServiceKnownTypeAttribute(typeof(Dictionary<string, string>))]
        [ServiceKnownTypeAttribute(typeof(string[]))]
        [ServiceKnownTypeAttribute(typeof(Dictionary<string, Object>))]
        [ServiceKnownTypeAttribute(typeof(Object[]))]
        [ServiceKnownTypeAttribute(typeof(Guid[]))]
        [ServiceKnownTypeAttribute(typeof(Uri[]))]
        [ServiceKnownTypeAttribute(typeof(Version))]
        [ServiceKnownTypeAttribute(typeof(Version[]))]
        ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName, Dictionary<string, object> arguments, Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IDataStoreSdk/GetDBVersionChangeScript", ReplyAction = "http://tempuri.org/IDataStoreSdk/GetDBVersionChangeScriptResponse")]
        ReturnRecord GetDBVersionChangeScript(out string script, out bool needsExclusive, out bool canUndo, string databaseName, Version targetVersion, string dataStore, bool isAzureDatabase);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IDataStoreSdk/GetPossibleDBVersions", ReplyAction = "http://tempuri.org/IDataStoreSdk/GetPossibleDBVersionsResponse")]
        ReturnRecord GetPossibleDBVersions(out Version[] versions, bool includeCurrent, bool includeUpgrades, bool includeDowngrades, bool includeUnreachable, string dataStore);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IDataStoreSdk/GetSchemas", ReplyAction = "http://tempuri.org/IDataStoreSdk/GetSchemasResponse")]
        ReturnRecord GetSchemas(out string schema, string databaseName, string serviceGroupName, string scriptType, bool localDatabase, string sid, string dataStore);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IDataStoreSdk/GetDBSchemaUsingConfiguration", ReplyAction = "http://tempuri.org/IDataStoreSdk/GetSchemasResponse")]
        ReturnRecord GetDBSchemaUsingConfiguration(out string schema, SchemaConfiguration schemaConfiguration);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IDataStoreSdk/SetDBCredentials", ReplyAction = "http://tempuri.org/IDataStoreSdk/SetDBCredentialsResponse")]
        ReturnRecord SetDBCredentials(string login, byte[] password, string dataStore, Nullable<Guid> loggingId);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IDataStoreSdk/GetDBConnection", ReplyAction = "http://tempuri.org/IDataStoreSdk/GetDBConnectionResponse")]
        ReturnRecord GetDBConnection(out string connectionString, string dataStore);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IDataStoreSdk/SetDBConnection", ReplyAction = "http://tempuri.org/IDataStoreSdk/SetDBConnectionResponse")]
        ReturnRecord SetDBConnection(out ServiceStatus status, out Dictionary<string, string> errorData, string connectionString, string dataStore, bool force, Nullable<Guid> loggingId);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IDataStoreSdk/TestDBConnection", ReplyAction = "http://tempuri.org/IDataStoreSdk/TestDBConnectionResponse")]
        ReturnRecord TestDBConnection(out ServiceStatus status, out Dictionary<string, string> extraData, string connectionString, string dataStore, bool returnExtraDatabaseData, string login, byte[] password);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IDataStoreSdk/GetServiceAddedCapability", ReplyAction = "http://tempuri.org/IDataStoreSdk/GetServiceAddedCapabilityResponse")]
        ReturnRecord GetServiceAddedCapability(out string[] capabilities);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IManagementSdk/GetServiceStatus", ReplyAction = "http://tempuri.org/IManagementSdk/GetServiceStatusResponse")]
        ReturnRecord GetServiceStatus(out ServiceStatus status, out Dictionary<string, string> errorData);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IManagementSdk/SetServiceMetadata", ReplyAction = "http://tempuri.org/IManagementSdk/SetServiceMetadataResponse")]
        ReturnRecord SetServiceMetadata(out Dictionary<string, string> results, Guid[] objectIds, string objectName, Dictionary<string, string> properties, bool allowUpdate, Nullable<Guid> loggingId);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IManagementSdk/RemoveServiceMetadata", ReplyAction = "http://tempuri.org/IManagementSdk/RemoveServiceMetadataResponse")]
        ReturnRecord RemoveServiceMetadata(Guid[] objectIds, string objectName, Dictionary<string, string> properties, Nullable<Guid> loggingId);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IRegistrationSdk/ResetServiceGroupMembership", ReplyAction = "http://tempuri.org/IRegistrationSdk/ResetServiceGroupMembershipResponse")]
        ReturnRecord ResetServiceGroupMembership(ServiceInstance[] configInterServiceInstance, Nullable<Guid> loggingId);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IRegistrationSdk/GetServiceInstances", ReplyAction = "http://tempuri.org/IRegistrationSdk/GetServiceInstancesResponse")]
        ReturnRecord GetServiceInstances(out ServiceInstance[] serviceInstances);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IStorefrontContract/ResetEnabledFeatures", ReplyAction = "http://tempuri.org/IStorefrontContract/ResetEnabledFeaturesResponse")]
        ReturnRecord ResetEnabledFeatures();
        
        [OperationContractAttribute(Action = "http://tempuri.org/IStorefrontContract/GetClusters", ReplyAction = "http://tempuri.org/IStorefrontContract/GetClustersResponse")]
        ReturnRecord GetClusters(out Cluster[] clusters);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IStorefrontContract/IsStorefrontInstalled", ReplyAction = "http://tempuri.org/IStorefrontContract/IsStorefrontInstalledResponse")]
        ReturnRecord IsStorefrontInstalled([MessageParameterAttribute(Name = "isStorefrontInstalled")] out bool isStorefrontInstalled1);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IStorefrontContract/BuildCluster", ReplyAction = "http://tempuri.org/IStorefrontContract/BuildClusterResponse")]
        ReturnRecord BuildCluster(out Guid taskId, out Guid clusterId, string serverName, Uri storefrontUrl, string farmName, Uri[]  xmlServices, Nullable<Guid> loggingId);
        
        [OperationContractAttribute(Action = "http://tempuri.org/IStorefrontContract/JoinCluster", ReplyAction = "http://tempuri.org/IStorefrontContract/JoinClusterResponse")]
        ReturnRecord JoinCluster(out Guid taskId, Guid clusterId, string serverName, Uri storefrontUrl, string farmName, Uri[]  xmlServices, Nullable<Guid> loggingId);

        [OperationContractAttribute(Action = "http://tempuri.org/IStorefrontContract/SetStorefrontParameters", ReplyAction = "http://tempuri.org/IStorefrontContract/SetStorefrontParametersResponse")]
        ReturnRecord SetStorefrontParameters(out Guid taskId, Guid clusterId, string farmName, Uri[] xmlServices, Uri storefrontUrl, Nullable<Guid> loggingId);

        [OperationContractAttribute(Action = "http://tempuri.org/IStorefrontContract/RemoveServer", ReplyAction = "http://tempuri.org/IStorefrontContract/RemoveServerResponse")]
        ReturnRecord RemoveServer(out Guid taskId, Guid clusterId, string serverName, Uri storefrontUrl, string farmName, Uri[] xmlServices, Nullable<Guid> loggingId);

        [OperationContractAttribute(Action = "http://tempuri.org/IStorefrontContract/RemoveSfTask", ReplyAction = "http://tempuri.org/IStorefrontContract/RemoveSfTaskResponse")]
        ReturnRecord RemoveSfTask(Guid taskId, Nullable<Guid> loggingId);

        [OperationContractAttribute(Action = "http://tempuri.org/IStorefrontContract/GetOptimalGateway", ReplyAction = "http://tempuri.org/IStorefrontContract/GetOptimalGatewayResponse")]
        ReturnRecord GetOptimalGateway(out OptimalGateway gateway, long siteId, string resourceProviderPath);

        [OperationContractAttribute(Action = "http://tempuri.org/IStorefrontContract/SetOptimalGateway", ReplyAction = "http://tempuri.org/IStorefrontContract/SetOptimalGatewayResponse")]
        ReturnRecord SetOptimalGateway(long siteId, string resourceProviderPath, string farm, OptimalGateway gateway, Nullable<Guid> loggingId);

        [OperationContractAttribute(Action = "http://tempuri.org/IStorefrontContract/RemoveOptimalGateway", ReplyAction = "http://tempuri.org/IStorefrontContract/RemoveOptimalGatewayResponse")]
        ReturnRecord RemoveOptimalGateway(long siteId, string resourceProviderPath, Nullable<Guid> loggingId);

        [OperationContractAttribute(Action = "http://tempuri.org/IStorefrontContract/SetSfTaskMetadata", ReplyAction = "http://tempuri.org/IStorefrontContract/SetSfTaskMetadataResponse")]
        ReturnRecord SetSfTaskMetadata(out Dictionary<string, string> results, Guid[] objectIds, string objectName, Dictionary<string, string> properties, bool allowUpdate, Nullable<Guid> loggingId);

        [OperationContractAttribute(Action = "http://tempuri.org/IStorefrontContract/RemoveSfTaskMetadata", ReplyAction = "http://tempuri.org/IStorefrontContract/RemoveSfTaskMetadataResponse")]
        ReturnRecord RemoveSfTaskMetadata(Guid[] objectIds, string objectName, Dictionary<string, string> properties, Nullable<Guid> loggingId);
    }
}
