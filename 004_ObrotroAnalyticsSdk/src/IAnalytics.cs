using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Analytics.Sdk
{
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName="Obrotro.Analytics.Sdk.IAnalytics")]
    public interface IAnalytics
    {
        [OperationContractAttribute(Action="http://tempuri.org/ICommonGetSdk/CommonGet", ReplyAction="http://tempuri.org/ICommonGetSdk/CommonGetResponse")]
        [ServiceKnownTypeAttribute(typeof(Site))]
        [ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Service))]
        [ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceState))]
        [ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord))]
        [ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.SchemaConfiguration))]
        [ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus))]
        [ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[]))]
        [ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance))]
        [ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata[]))]
        [ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata))]
        [ServiceKnownTypeAttribute(typeof(string[]))]
        [ServiceKnownTypeAttribute(typeof(Dictionary<string, string>))]
        [ServiceKnownTypeAttribute(typeof(Dictionary<string, object>))]
        [ServiceKnownTypeAttribute(typeof(object[]))]
        [ServiceKnownTypeAttribute(typeof(Guid[]))]
        [ServiceKnownTypeAttribute(typeof(System.Version))]
        [ServiceKnownTypeAttribute(typeof(System.Version[]))]
        ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName, Dictionary<string, object> arguments, Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount);
        
        [OperationContractAttribute(Action="http://tempuri.org/IDataStoreSdk/GetDBVersionChangeScript", ReplyAction="http://tempuri.org/IDataStoreSdk/GetDBVersionChangeScriptResponse")]
        ReturnRecord GetDBVersionChangeScript(out string script, out bool needsExclusive, out bool canUndo, string databaseName, System.Version targetVersion, string dataStore, bool isAzureDatabase);
        
        [OperationContractAttribute(Action="http://tempuri.org/IDataStoreSdk/GetPossibleDBVersions", ReplyAction="http://tempuri.org/IDataStoreSdk/GetPossibleDBVersionsResponse")]
        ReturnRecord GetPossibleDBVersions(out System.Version[] versions, bool includeCurrent, bool includeUpgrades, bool includeDowngrades, bool includeUnreachable, string dataStore);
        
        [OperationContractAttribute(Action="http://tempuri.org/IDataStoreSdk/GetSchemas", ReplyAction="http://tempuri.org/IDataStoreSdk/GetSchemasResponse")]
        ReturnRecord GetSchemas(out string schema, string databaseName, string serviceGroupName, string scriptType, bool localDatabase, string sid, string dataStore);
        
        [OperationContractAttribute(Action="http://tempuri.org/IDataStoreSdk/GetDBSchemaUsingConfiguration", ReplyAction="http://tempuri.org/IDataStoreSdk/GetSchemasResponse")]
        ReturnRecord GetDBSchemaUsingConfiguration(out string schema, SchemaConfiguration schemaConfiguration);
        
        [OperationContractAttribute(Action="http://tempuri.org/IDataStoreSdk/SetDBCredentials", ReplyAction="http://tempuri.org/IDataStoreSdk/SetDBCredentialsResponse")]
        ReturnRecord SetDBCredentials(string login, byte[] password, string dataStore, Nullable<System.Guid> loggingId);
        
        [OperationContractAttribute(Action="http://tempuri.org/IDataStoreSdk/GetDBConnection", ReplyAction="http://tempuri.org/IDataStoreSdk/GetDBConnectionResponse")]
        ReturnRecord GetDBConnection(out string connectionString, string dataStore);
        
        [OperationContractAttribute(Action="http://tempuri.org/IDataStoreSdk/SetDBConnection", ReplyAction="http://tempuri.org/IDataStoreSdk/SetDBConnectionResponse")]
        ReturnRecord SetDBConnection(out ServiceStatus status, out Dictionary<string, string> errorData, string connectionString, string dataStore, bool force, Nullable<System.Guid> loggingId);
        
        [OperationContractAttribute(Action="http://tempuri.org/IDataStoreSdk/TestDBConnection", ReplyAction="http://tempuri.org/IDataStoreSdk/TestDBConnectionResponse")]
        ReturnRecord TestDBConnection(out ServiceStatus status, out Dictionary<string, string> extraData, string connectionString, string dataStore, bool returnExtraDatabaseData, string login, byte[] password);
        
        [OperationContractAttribute(Action="http://tempuri.org/IDataStoreSdk/GetServiceAddedCapability", ReplyAction="http://tempuri.org/IDataStoreSdk/GetServiceAddedCapabilityResponse")]
        ReturnRecord GetServiceAddedCapability(out string[] capabilities);
        
        [OperationContractAttribute(Action="http://tempuri.org/IManagementSdk/GetServiceStatus", ReplyAction="http://tempuri.org/IManagementSdk/GetServiceStatusResponse")]
        ReturnRecord GetServiceStatus(out ServiceStatus status, out Dictionary<string, string> errorData);
        
        [OperationContractAttribute(Action="http://tempuri.org/IManagementSdk/SetServiceMetadata", ReplyAction="http://tempuri.org/IManagementSdk/SetServiceMetadataResponse")]
        ReturnRecord SetServiceMetadata(out Dictionary<string, string> results, Guid[] objectIds, string objectName, Dictionary<string, string> properties, bool allowUpdate, Nullable<System.Guid> loggingId);
        
        [OperationContractAttribute(Action="http://tempuri.org/IManagementSdk/RemoveServiceMetadata", ReplyAction="http://tempuri.org/IManagementSdk/RemoveServiceMetadataResponse")]
        ReturnRecord RemoveServiceMetadata(Guid[] objectIds, string objectName, Dictionary<string, string> properties, Nullable<System.Guid> loggingId);
        
        [OperationContractAttribute(Action="http://tempuri.org/IRegistrationSdk/ResetServiceGroupMembership", ReplyAction="http://tempuri.org/IRegistrationSdk/ResetServiceGroupMembershipResponse")]
        ReturnRecord ResetServiceGroupMembership(ServiceInstance[] configInterServiceInstance, Nullable<System.Guid> loggingId);
        
        [OperationContractAttribute(Action="http://tempuri.org/IRegistrationSdk/GetServiceInstances", ReplyAction="http://tempuri.org/IRegistrationSdk/GetServiceInstancesResponse")]
        ReturnRecord GetServiceInstances(out ServiceInstance[] serviceInstances);
        
        [OperationContractAttribute(Action="http://tempuri.org/IAnalytics/ResetEnabledFeatures", ReplyAction="http://tempuri.org/IAnalytics/ResetEnabledFeaturesResponse")]
        ReturnRecord ResetEnabledFeatures();
        
        [OperationContractAttribute(Action="http://tempuri.org/IAnalytics/GetSite", ReplyAction="http://tempuri.org/IAnalytics/GetSiteResponse")]
        ReturnRecord GetSite(out Site site, bool withDataDefinitionVersion);
        
        [OperationContractAttribute(Action="http://tempuri.org/IAnalytics/SetSite", ReplyAction="http://tempuri.org/IAnalytics/SetSiteResponse")]
        ReturnRecord SetSite(Nullable<System.Guid> loggingId, Site site);
        
        [OperationContractAttribute(Action="http://tempuri.org/IAnalytics/ImportDataDefinition", ReplyAction="http://tempuri.org/IAnalytics/ImportDataDefinitionResponse")]
        ReturnRecord ImportDataDefinition(Nullable<System.Guid> loggingId, string dataDefinition);
    }
}
