/*
 * Exposes database administration as a service contract: schema scripts, version upgrade and
 * downgrade scripts, credentials, connection strings, connection tests and added capabilities.
 * Each operation carries admin and NotGenerated markers. Some operations also narrow the local
 * registration states in which they may run. Results return through out parameters beside a
 * ReturnRecord, and most calls name the data store they act on.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Obrotro.Fma.Sdk.ServiceCore.Common;
using Obrotro.Fma.Sdk.Utilities.Service;

namespace Obrotro.Fma.Sdk.ServiceCore.CommonCmdlets;

[ServiceContract]
public interface IDataStore
{
    /// <summary>
    /// Besides the script, it reports whether the change needs exclusive access and whether it can
    /// be undone, so a caller can decide how to apply it.
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/IDataStoreSdk/GetDBVersionChangeScript", ReplyAction = "http://tempuri.org/IDataStoreSdk/GetDBVersionChangeScriptResponse")]
    [NotGenerated]
    [AdminOperation]
    ReturnRecord GetDBVersionChangeScript(string databaseName, Version targetVersion, string dataStore, bool isAzureDatabase, out string script, out bool needsExclusive, out bool canUndo);

    /// <summary>
    /// The four include flags choose which versions appear: the current one, upgrades, downgrades,
    /// and unreachable ones. The admin operation is named GetInstalledDBVersion.
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/IDataStoreSdk/GetPossibleDBVersions", ReplyAction = "http://tempuri.org/IDataStoreSdk/GetPossibleDBVersionsResponse")]
    [NotGenerated]
    [AdminOperation(Name = "GetInstalledDBVersion")]
    ReturnRecord GetPossibleDBVersions(bool includeCurrent, bool includeUpgrades, bool includeDowngrades, bool includeUnreachable, string dataStore, out Version[] versions);

    /// <summary>
    /// Allowed locally only in the NotRegistered and AddedAsService states. It produces the schema
    /// from the database name, service group, script type, local flag and sid.
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/IDataStoreSdk/GetSchemas", ReplyAction = "http://tempuri.org/IDataStoreSdk/GetSchemasResponse")]
    [NotGenerated(Options = NotGeneratedOptions.DoNotReturnValue)]
    [AdminOperation(Name = "GetDBSchema", Demand = true, LocalAdminStates = ServiceRegistrationStates.NotRegistered | ServiceRegistrationStates.AddedAsService)]
    ReturnRecord GetSchemas(string databaseName, string serviceGroupName, string scriptType, bool localDatabase, string sid, string dataStore, out string schema);

    /// <summary>
    /// Takes all its inputs in one SchemaConfiguration object instead of separate arguments, under
    /// the same local state limits as GetSchemas.
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/IDataStoreSdk/GetDBSchemaUsingConfiguration", ReplyAction = "http://tempuri.org/IDataStoreSdk/GetSchemasResponse")]
    [NotGenerated(Options = NotGeneratedOptions.DoNotReturnValue)]
    [AdminOperation(Name = "GetDBSchemaUsingConfiguration", Demand = true, LocalAdminStates = ServiceRegistrationStates.NotRegistered | ServiceRegistrationStates.AddedAsService)]
    ReturnRecord GetDBSchemaUsingConfiguration(SchemaConfiguration schemaConfiguration, out string schema);

    /// <summary>
    /// The password travels as a byte array, not as a string.
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/IDataStoreSdk/SetDBCredentials", ReplyAction = "http://tempuri.org/IDataStoreSdk/SetDBCredentialsResponse")]
    [NotGenerated]
    [AdminOperation]
    ReturnRecord SetDBCredentials(string login, byte[] password, string dataStore, Guid? loggingId);

    [OperationContract(Action = "http://tempuri.org/IDataStoreSdk/GetDBConnection", ReplyAction = "http://tempuri.org/IDataStoreSdk/GetDBConnectionResponse")]
    [NotGenerated]
    [AdminOperation]
    ReturnRecord GetDBConnection(string dataStore, out string connectionString);

    /// <summary>
    /// The force flag is passed with the new connection string; the resulting service status and
    /// any error details come back together.
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/IDataStoreSdk/SetDBConnection", ReplyAction = "http://tempuri.org/IDataStoreSdk/SetDBConnectionResponse")]
    [NotGenerated]
    [AdminOperation]
    ReturnRecord SetDBConnection(string connectionString, string dataStore, bool force, Guid? loggingId, out ServiceStatus status, out Dictionary<string, string> errorData);

    /// <summary>
    /// Login and password may be supplied for the test. The extra database data is requested
    /// through returnExtraDatabaseData.
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/IDataStoreSdk/TestDBConnection", ReplyAction = "http://tempuri.org/IDataStoreSdk/TestDBConnectionResponse")]
    [NotGenerated]
    [AdminOperation]
    ReturnRecord TestDBConnection(string connectionString, string dataStore, bool returnExtraDatabaseData, string login, byte[] password, out ServiceStatus status, out Dictionary<string, string> extraData);

    /// <summary>
    /// Lists all five registration states, so it can be reached from any of them.
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/IDataStoreSdk/GetServiceAddedCapability", ReplyAction = "http://tempuri.org/IDataStoreSdk/GetServiceAddedCapabilityResponse")]
    [NotGenerated(Options = NotGeneratedOptions.DoNotReturnValue)]
    [AdminOperation(Demand = true, LocalAdminStates = ServiceRegistrationStates.RegisteredReady | ServiceRegistrationStates.AddedAsService | ServiceRegistrationStates.NotRegistered | ServiceRegistrationStates.RegisteredOffline | ServiceRegistrationStates.Unconfigured)]
    ReturnRecord GetServiceAddedCapability(out string[] capabilities);
}
