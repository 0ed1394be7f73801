using System;
using System.Collections.Generic;
using System.ServiceModel;
using Obrotro.Fma.Sdk.Dal;

namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    /// <summary>
    /// Interface class for the CommonCmdlets service.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly",
        MessageId="Cmdlets")]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(ConfigurationName="Obrotro.Fma.Sdk.CommonCmdlets.ICommonCmdlets")]    
    public interface ICommonCmdlets
    {
        /// <summary>
        /// Gets the status of the service.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/IManagementSdk/GetServiceStatus",
                ReplyAction = "http://tempuri.org/IManagementSdk/GetServiceStatusResponse")]
        ReturnRecord GetServiceStatus(out ServiceStatus status, out Dictionary<string, string> errorData);

        /// <summary>
        /// Sets metadata for an object owned by the service.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/IManagementSdk/SetServiceMetadata",
                ReplyAction = "http://tempuri.org/IManagementSdk/SetServiceMetadataResponse")]
        ReturnRecord SetServiceMetadata(out Dictionary<string, string> results, Guid[] objectIds, string objectName,
            Dictionary<string, string> properties, bool allowUpdate, Guid? loggingId);
        
        /// <summary>
        /// Removes metadata from an object owned by the service.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/IManagementSdk/RemoveServiceMetadata",
                ReplyAction = "http://tempuri.org/IManagementSdk/RemoveServiceMetadataResponse")]
        ReturnRecord RemoveServiceMetadata(Guid[] objectIds, string objectName, Dictionary<string, string> properties,
            Guid? loggingId);

        /// <summary>
        /// Gets the SQL script(s) to change the version of a database.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/IDataStoreSdk/GetDBVersionChangeScript",
                ReplyAction = "http://tempuri.org/IDataStoreSdk/GetDBVersionChangeScriptResponse")]
        ReturnRecord GetDBVersionChangeScript(out string script, out bool needsExclusive, out bool canUndo,
            string databaseName, Version targetVersion, string dataStore, bool isAzureDatabase);

        /// <summary>
        /// Gets the versions of a database that are possible (direct conversion).
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/IDataStoreSdk/GetPossibleDBVersions",
                ReplyAction = "http://tempuri.org/IDataStoreSdk/GetPossibleDBVersionsResponse")]
        ReturnRecord GetPossibleDBVersions(out Version[] versions, bool includeCurrent, bool includeUpgrades, bool includeDowngrades, bool includeUnreachable, string dataStore);

        /// <summary>
        /// Gets the SQL script(s) that construct a database.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/IDataStoreSdk/GetSchemas",
                ReplyAction = "http://tempuri.org/IDataStoreSdk/GetSchemasResponse")]
        ReturnRecord GetSchemas(out string schema, string databaseName, string serviceGroupName, string scriptType,
            bool localDatabase, string sid, string dataStore);

        /// <summary>
        /// Gets the SQL scripts that construct a database using a schema configuration.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/IDataStoreSdk/GetDBSchemaUsingConfiguration",
                ReplyAction = "http://tempuri.org/IDataStoreSdk/GetSchemasResponse")]
        ReturnRecord GetDBSchemaUsingConfiguration(out string schema, SchemaConfiguration schemaConfiguration);

        /// <summary>
        /// Sets the database connection credentials.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/IDataStoreSdk/SetDBCredentials",
                ReplyAction = "http://tempuri.org/IDataStoreSdk/SetDBCredentialsResponse")]
        ReturnRecord SetDBCredentials(string login, Byte[] password, string dataStore, Guid? loggingId);

        /// <summary>
        /// Gets the database connection string.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/IDataStoreSdk/GetDBConnection",
                ReplyAction = "http://tempuri.org/IDataStoreSdk/GetDBConnectionResponse")]
        ReturnRecord GetDBConnection(out string connectionString, string dataStore);

        /// <summary>
        /// Sets the database connection string.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/IDataStoreSdk/SetDBConnection",
                ReplyAction = "http://tempuri.org/IDataStoreSdk/SetDBConnectionResponse")]
        ReturnRecord SetDBConnection(out ServiceStatus status, out Dictionary<string, string> errorData, string connectionString, string dataStore, bool force, Guid? loggingId);

        /// <summary>
        /// Tests the ability to connect to the database.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/IDataStoreSdk/TestDBConnection",
                ReplyAction = "http://tempuri.org/IDataStoreSdk/TestDBConnectionResponse")]
        ReturnRecord TestDBConnection(out ServiceStatus status, out Dictionary<string, string> extraData, string connectionString, string dataStore, bool returnExtraDatabaseData, string login, Byte[] password);

        /// <summary>
        /// Gets the capabilities being used by the service in addition to the ones that are always
        /// required for the service's operation.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/IDataStoreSdk/GetServiceAddedCapability",
                ReplyAction = "http://tempuri.org/IDataStoreSdk/GetServiceAddedCapabilityResponse")]
        ReturnRecord GetServiceAddedCapability(out string[] capabilities);

        /// <summary>
        /// Gets the status of Data Stores that are only accessible from Service Core.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/ISecondaryDataStoreSdk/GetDataStore",
                ReplyAction = "http://tempuri.org/ISecondaryDataStoreSdk/GetDataStoreResponse")]
        ReturnRecord GetDataStore(out DataStoreConfiguration[] dataStores);

        /// <summary>
        /// Resets the state of a Data Store that is only accessible from Service Core.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/ISecondaryDataStoreSdk/ResetDataStore",
                ReplyAction = "http://tempuri.org/ISecondaryDataStoreSdk/ResetDataStoreResponse")]
        ReturnRecord ResetDataStore(out ServiceStatus status, string dataStore, Guid? loggingId);

        /// <summary>
        /// Sets metadata for a workflow.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/IWorkflowSdk/SetTaskMetadata",
                ReplyAction = "http://tempuri.org/IWorkflowSdk/SetTaskMetadataResponse")]
        ReturnRecord SetTaskMetadata(out Dictionary<string, string> results, Guid[] objectIds, string objectName,
            Dictionary<string, string> properties, bool allowUpdate, Guid? loggingId);
        
        /// <summary>
        /// Removes metadata from a workflow.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/IWorkflowSdk/RemoveTaskMetadata",
                ReplyAction = "http://tempuri.org/IWorkflowSdk/RemoveTaskMetadataResponse")]
        ReturnRecord RemoveTaskMetadata(Guid[] objectIds, string objectName, Dictionary<string, string> properties,
                Guid? loggingId);

        /// <summary>
        /// Gets the status of the workflow.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/IWorkflowSdk/GetWorkflowStatus",
                ReplyAction = "http://tempuri.org/IWorkflowSdk/GetWorkflowStatusResponse")]
        ReturnRecord GetWorkflowStatus(out bool isComplete, out bool wasSuccess, Guid task);

        /// <summary>
        /// Stops the workflow.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/IWorkflowSdk/StopWorkflow",
                ReplyAction = "http://tempuri.org/IWorkflowSdk/StopWorkflowResponse")]
        ReturnRecord StopWorkflow(Guid task, Guid? loggingId);

        /// <summary>
        /// Removes the (active) workflow data from the Service Site's datastore.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/IWorkflowSdk/ClearWorkflow",
                ReplyAction = "http://tempuri.org/IWorkflowSdk/ClearWorkflowResponse")]
        ReturnRecord ClearWorkflow(Guid task, Guid? loggingId);

        /// <summary>
        /// Switches the workflows, if possible, to the specified host.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/IWorkflowSdk/SwitchWorkflows",
                ReplyAction = "http://tempuri.org/IWorkflowSdk/SwitchWorkflowsResponse")]
        ReturnRecord SwitchWorkflows(string host, Guid? loggingId);

        /// <summary>
        /// Resets the service group membership information stored in the site database.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/IRegistrationSdk/ResetServiceGroupMembership",
                ReplyAction = "http://tempuri.org/IRegistrationSdk/ResetServiceGroupMembershipResponse")]
        ReturnRecord ResetServiceGroupMembership(ServiceInstance[] configInterServiceInstance, Guid? loggingId);

        /// <summary>
        /// Gets the Inter Service instances.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/IRegistrationSdk/GetServiceInstances",
                ReplyAction = "http://tempuri.org/IRegistrationSdk/GetServiceInstancesResponse")]
        ReturnRecord GetServiceInstances(out ServiceInstance[] serviceInstances);

        /// <summary>
        /// Calls a common get operation.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/ICommonGetSdk/CommonGet",
                ReplyAction = "http://tempuri.org/ICommonGetSdk/CommonGetResponse")]

        // Service known types that are not referenced in the service contract have to be specified here.
        [ServiceKnownType(typeof(DatabaseType))]
        [ServiceKnownType(typeof(ReturnCode))]
        [ServiceKnownType(typeof(ScriptTypes))]
        [ServiceKnownType(typeof(Service))]
        [ServiceKnownType(typeof(ServiceState))]
        [ServiceKnownType(typeof(ServiceConfigurationData))]
        [ServiceKnownType(typeof(Task))]
        [ServiceKnownType(typeof(TaskTerminatingError))]
        [ServiceKnownType(typeof(ReturnRecord))]
        [ServiceKnownType(typeof(SchemaConfiguration))]
        [ServiceKnownType(typeof(DataStoreConfiguration[]))]
        [ServiceKnownType(typeof(DataStoreConfiguration))]
        [ServiceKnownType(typeof(ServiceStatus))]
        [ServiceKnownType(typeof(Metadata[]))]
        [ServiceKnownType(typeof(Metadata))]
        [ServiceKnownType(typeof(ServiceInstance[]))]
        [ServiceKnownType(typeof(ServiceInstance))]
        [ServiceKnownType(typeof(string[]))]
        [ServiceKnownType(typeof(Dictionary<string, string>))]
        [ServiceKnownType(typeof(Dictionary<string, object>))]
        [ServiceKnownType(typeof(Guid[]))]
        [ServiceKnownType(typeof(object[]))]
        [ServiceKnownType(typeof(WorkflowStatus))]
        [ServiceKnownType(typeof(Version))]
        [ServiceKnownType(typeof(Version[]))]
        ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName, Dictionary<string,object> arguments, Dictionary<string,object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount);

        /// <summary>
        /// Sets a service setting in the site database.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/IConfigurationDataSdk/SetServiceConfigurationData",
                ReplyAction = "http://tempuri.org/IConfigurationDataSdk/SetServiceConfigurationDataResponse")]
        ReturnRecord SetServiceConfigurationData(out ServiceConfigurationData result, string name, string value, Guid? loggingId);
        
        /// <summary>
        /// Removes a service setting from the site database.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/IConfigurationDataSdk/RemoveServiceConfigurationData",
                ReplyAction = "http://tempuri.org/IConfigurationDataSdk/RemoveServiceConfigurationDataResponse")]
        ReturnRecord RemoveServiceConfigurationData(string name, Guid? loggingId);
    }
}
