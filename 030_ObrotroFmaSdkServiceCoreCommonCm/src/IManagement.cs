/*
 * Exposes service status and bulk service metadata as a service contract. The metadata calls
 * demand admin rights, log configuration changes, and apply one property dictionary across many
 * object ids of a named object kind.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Obrotro.Fma.Sdk.ServiceCore.Common;
using Obrotro.Fma.Sdk.Utilities.Service;

namespace Obrotro.Fma.Sdk.ServiceCore.CommonCmdlets;

[ServiceContract]
[AdminOperation(Name = "GetService")]
public interface IManagement
{
    /// <summary>
    /// Allowed in all five listed registration states, so status can be read even before
    /// registration.
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/IManagementSdk/GetServiceStatus", ReplyAction = "http://tempuri.org/IManagementSdk/GetServiceStatusResponse")]
    [NotGenerated(Options = NotGeneratedOptions.DoNotReturnValue)]
    [AdminOperation(Demand = true, LocalAdminStates = ServiceRegistrationStates.RegisteredReady | ServiceRegistrationStates.AddedAsService | ServiceRegistrationStates.NotRegistered | ServiceRegistrationStates.RegisteredOffline | ServiceRegistrationStates.Unconfigured)]
    ReturnRecord GetServiceStatus(out ServiceStatus status, out Dictionary<string, string> errorData);

    /// <summary>
    /// Results are returned as a string dictionary; allowUpdate is passed through for existing
    /// names.
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/IManagementSdk/SetServiceMetadata", ReplyAction = "http://tempuri.org/IManagementSdk/SetServiceMetadataResponse")]
    [AdminOperation(Demand = true)]
    [ConfigurationLogging]
    ReturnRecord SetServiceMetadata(Guid[] objectIds, string objectName, Dictionary<string, string> properties, bool allowUpdate, Guid? loggingId, out Dictionary<string, string> results);

    /// <summary>
    /// Takes a property dictionary, not a list of names, mirroring the set call.
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/IManagementSdk/RemoveServiceMetadata", ReplyAction = "http://tempuri.org/IManagementSdk/RemoveServiceMetadataResponse")]
    [AdminOperation(Demand = true)]
    [ConfigurationLogging]
    ReturnRecord RemoveServiceMetadata(Guid[] objectIds, string objectName, Dictionary<string, string> properties, Guid? loggingId);
}
