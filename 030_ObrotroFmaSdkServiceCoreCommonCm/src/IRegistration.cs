/*
 * Manages a service's membership in its group. It resets membership from supplied configuration
 * service instances and lists the current instances.
 */
using System;
using System.ServiceModel;
using Obrotro.Fma.Sdk.ServiceCore.Common;
using Obrotro.Fma.Sdk.InterServiceManager.Types;
using Obrotro.Fma.Sdk.Utilities.Service;

namespace Obrotro.Fma.Sdk.ServiceCore.CommonCmdlets;

[ServiceContract]
public interface IRegistration
{
    /// <summary>
    /// Usable in all five listed registration states, so membership can be reset even when the
    /// service is unconfigured or offline.
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/IRegistrationSdk/ResetServiceGroupMembership", ReplyAction = "http://tempuri.org/IRegistrationSdk/ResetServiceGroupMembershipResponse")]
    [AdminOperation(Demand = true, LocalAdminStates = ServiceRegistrationStates.RegisteredReady | ServiceRegistrationStates.AddedAsService | ServiceRegistrationStates.NotRegistered | ServiceRegistrationStates.RegisteredOffline | ServiceRegistrationStates.Unconfigured)]
    [ConfigurationLogging]
    ReturnRecord ResetServiceGroupMembership(ServiceInstance[] configInterServiceInstance, Guid? loggingId);

    /// <summary>
    /// Allowed locally only when the service is RegisteredReady.
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/IRegistrationSdk/GetServiceInstances", ReplyAction = "http://tempuri.org/IRegistrationSdk/GetServiceInstancesResponse")]
    [AdminOperation(Name = "GetServiceInstance", Demand = true, LocalAdminStates = ServiceRegistrationStates.RegisteredReady)]
    ReturnRecord GetServiceInstances(out ServiceInstance[] serviceInstances);
}
