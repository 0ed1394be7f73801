namespace Obrotro.ConfigurationLogging.Sdk {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OperationDetailType", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.ConfigurationLogging.Definitions")]
    public enum OperationDetailType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Action = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PropertyChange = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AddRemove = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResolvableType", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.ConfigurationLogging.Definitions")]
    public enum ResolvableType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserSid = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MachineSid = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OperationType", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.ConfigurationLogging.DataModel" +
        "")]
    public enum OperationType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConfigurationChange = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AdminActivity = 1,
    }
}
namespace Obrotro.ConfigurationLogging.Sdk {
    /// <summary>
    /// Report name constants
    /// </summary>
    public static class ReportConstants {
        
        public const string HtmlSummaryReportFileName = "Summary.html";
        
        public const string HtmlDetailsReportFileName = "Details.html";
    }
}
namespace Obrotro.ConfigurationLogging.Sdk {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Obrotro.ConfigurationLogging.Sdk.IConfigurationLoggingService")]
    public interface IConfigurationLoggingService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICommonGetSdk/CommonGet", ReplyAction="http://tempuri.org/ICommonGetSdk/CommonGetResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.ConfigurationLogging.Sdk.OperationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.ConfigurationLogging.Sdk.ConfigurationLoggingStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.ConfigurationLogging.Sdk.HighLevelOperation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.ConfigurationLogging.Sdk.LowLevelOperation[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.ConfigurationLogging.Sdk.LowLevelOperation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.ConfigurationLogging.Sdk.OperationDetail[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.ConfigurationLogging.Sdk.OperationDetail))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.ConfigurationLogging.Sdk.OperationDetailType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.ConfigurationLogging.Sdk.Resolvable))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.ConfigurationLogging.Sdk.ResolvableType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.ConfigurationLogging.Sdk.HighLevelOperation[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.ConfigurationLogging.Sdk.Site))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.Dal.DatabaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Service))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceState))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.SchemaConfiguration))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.DataStoreConfiguration[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.DataStoreConfiguration))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, string>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(string[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(object[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, object>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Guid[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<System.DateTime, int>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Version))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Version[]))]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName, System.Collections.Generic.Dictionary<string, object> arguments, System.Collections.Generic.Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount);
        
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
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecondaryDataStoreSdk/GetDataStore", ReplyAction="http://tempuri.org/ISecondaryDataStoreSdk/GetDataStoreResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetDataStore(out Obrotro.Fma.Sdk.CommonCmdlets.DataStoreConfiguration[] dataStores);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISecondaryDataStoreSdk/ResetDataStore", ReplyAction="http://tempuri.org/ISecondaryDataStoreSdk/ResetDataStoreResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetDataStore(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus status, string dataStore, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistrationSdk/ResetServiceGroupMembership", ReplyAction="http://tempuri.org/IRegistrationSdk/ResetServiceGroupMembershipResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetServiceGroupMembership(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] configInterServiceInstance, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistrationSdk/GetServiceInstances", ReplyAction="http://tempuri.org/IRegistrationSdk/GetServiceInstancesResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetServiceInstances(out Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[] serviceInstances);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationLoggingService/ResetEnabledFeatures", ReplyAction="http://tempuri.org/IConfigurationLoggingService/ResetEnabledFeaturesResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ResetEnabledFeatures();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationLoggingService/GetReportData", ReplyAction="http://tempuri.org/IConfigurationLoggingService/GetReportDataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetReportData(out Obrotro.ConfigurationLogging.Sdk.HighLevelOperation[] operations, out int batchEndId, System.DateTime startDateRange, System.DateTime endDateRange, int batchSize, int batchStartId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationLoggingService/GetLogSummary", ReplyAction="http://tempuri.org/IConfigurationLoggingService/GetLogSummaryResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetLogSummary(out System.Collections.Generic.Dictionary<System.DateTime, int> logSummary, System.DateTime startDateRange, System.DateTime endDateRange, long intervalSeconds, System.Nullable<Obrotro.ConfigurationLogging.Sdk.OperationType> operationType, bool getLowLevelOperations, bool includeIncomplete);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationLoggingService/GetSite", ReplyAction="http://tempuri.org/IConfigurationLoggingService/GetSiteResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetSite(out Obrotro.ConfigurationLogging.Sdk.Site site);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationLoggingService/SetSite", ReplyAction="http://tempuri.org/IConfigurationLoggingService/SetSiteResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetSite(string locale, string state, int loggingDBPurgeDurationDays, System.Nullable<System.Guid> highLevelOperationUid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationLoggingService/StartLoggingAndAuthorizeLogDeletion", ReplyAction="http://tempuri.org/IConfigurationLoggingService/StartLoggingAndAuthorizeLogDeletionRespons" +
            "e")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord StartLoggingAndAuthorizeLogDeletion(out string connectionString, out Obrotro.ConfigurationLogging.Sdk.LowLevelOperation lowLevelOperation, System.Collections.Generic.Dictionary<string, string> parameters, string loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationLoggingService/StopLoggingLogDeletion", ReplyAction="http://tempuri.org/IConfigurationLoggingService/StopLoggingLogDeletionResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord StopLoggingLogDeletion(string lowLevelOperationId, bool succeeded);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationLoggingService/StartHighLevelOperation", ReplyAction="http://tempuri.org/IConfigurationLoggingService/StartHighLevelOperationResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord StartHighLevelOperation(out Obrotro.ConfigurationLogging.Sdk.HighLevelOperation highLevelOperation, string text, string source, System.Nullable<System.DateTime> startTime, System.Collections.Generic.Dictionary<string, string> parameters, System.Nullable<Obrotro.ConfigurationLogging.Sdk.OperationType> operationType, string[] targetTypes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationLoggingService/StopHighLevelOperation", ReplyAction="http://tempuri.org/IConfigurationLoggingService/StopHighLevelOperationResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord StopHighLevelOperation(string highLevelOperationUid, System.DateTime stopTime, bool isSuccessful);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationLoggingService/GetOperationDetails", ReplyAction="http://tempuri.org/IConfigurationLoggingService/GetOperationDetailsResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord GetOperationDetails(out Obrotro.ConfigurationLogging.Sdk.OperationDetail[] operationDetails, string lowLevelOperationUid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationLoggingService/SetHighLevelOperationMetadata", ReplyAction="http://tempuri.org/IConfigurationLoggingService/SetHighLevelOperationMetadataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetHighLevelOperationMetadata(System.Guid[] objectIds, System.Collections.Generic.Dictionary<string, string> properties, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationLoggingService/RemoveHighLevelOperationMetadata", ReplyAction="http://tempuri.org/IConfigurationLoggingService/RemoveHighLevelOperationMetadataRespo" +
            "nse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveHighLevelOperationMetadata(System.Guid[] objectIds, System.Collections.Generic.Dictionary<string, string> properties, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationLoggingService/SetLogSiteMetadata", ReplyAction="http://tempuri.org/IConfigurationLoggingService/SetLogSiteMetadataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord SetLogSiteMetadata(out System.Collections.Generic.Dictionary<string, string> results, System.Collections.Generic.Dictionary<string, string> properties, bool allowUpdate, System.Nullable<System.Guid> loggingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IConfigurationLoggingService/RemoveLogSiteMetadata", ReplyAction="http://tempuri.org/IConfigurationLoggingService/RemoveLogSiteMetadataResponse")]
        Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord RemoveLogSiteMetadata(System.Collections.Generic.Dictionary<string, string> properties, System.Nullable<System.Guid> loggingId);
    }
}
