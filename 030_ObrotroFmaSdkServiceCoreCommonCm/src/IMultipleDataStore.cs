/*
 * Lists data stores and resets one by name as a service contract; the action URIs use the
 * ISecondaryDataStoreSdk prefix.
 */
using System;
using System.ServiceModel;
using Obrotro.Fma.Sdk.ServiceCore.Common;
using Obrotro.Fma.Sdk.Utilities.Service;

namespace Obrotro.Fma.Sdk.ServiceCore.CommonCmdlets;

[ServiceContract]
public interface IMultipleDataStore
{
    /// <summary>
    /// Allowed in every listed registration state and returns one DataStoreConfiguration per store.
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/ISecondaryDataStoreSdk/GetDataStore", ReplyAction = "http://tempuri.org/ISecondaryDataStoreSdk/GetDataStoreResponse")]
    [NotGenerated(Options = NotGeneratedOptions.DoNotReturnValue)]
    [AdminOperation(Demand = true, LocalAdminStates = ServiceRegistrationStates.RegisteredReady | ServiceRegistrationStates.AddedAsService | ServiceRegistrationStates.NotRegistered | ServiceRegistrationStates.RegisteredOffline | ServiceRegistrationStates.Unconfigured)]
    ReturnRecord GetDataStore(out DataStoreConfiguration[] dataStores);

    /// <summary>
    /// Needs admin rights and logs the change; it reports the service status that results from the
    /// reset.
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/ISecondaryDataStoreSdk/ResetDataStore", ReplyAction = "http://tempuri.org/ISecondaryDataStoreSdk/ResetDataStoreResponse")]
    [AdminOperation(Demand = true)]
    [ConfigurationLogging]
    ReturnRecord ResetDataStore(string dataStore, Guid? loggingId, out ServiceStatus status);
}
