/*
 * Exposes setting and removing named configuration entries as a service contract. Both operations
 * demand admin rights, carry configuration logging, and take an optional logging id.
 */
using System;
using System.ServiceModel;
using Obrotro.Fma.Sdk.ServiceCore.Common;

namespace Obrotro.Fma.Sdk.ServiceCore.CommonCmdlets;

[ServiceContract]
[AdminOperation(Name = "GetServiceConfigurationData")]
public interface IConfigurationData
{
    /// <summary>
    /// Returns the stored entry after the write in result, alongside the ReturnRecord.
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/IConfigurationDataSdk/SetServiceConfigurationData", ReplyAction = "http://tempuri.org/IConfigurationDataSdk/SetServiceConfigurationDataResponse")]
    [AdminOperation(Demand = true)]
    [ConfigurationLogging]
    ReturnRecord SetServiceConfigurationData(string name, string value, Guid? loggingId, out ServiceConfigurationData result);

    /// <summary>
    /// Only the ReturnRecord comes back, with no removed entry.
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/IConfigurationDataSdk/RemoveServiceConfigurationData", ReplyAction = "http://tempuri.org/IConfigurationDataSdk/RemoveServiceConfigurationDataResponse")]
    [AdminOperation(Demand = true)]
    [ConfigurationLogging]
    ReturnRecord RemoveServiceConfigurationData(string name, Guid? loggingId);
}
