/*
 * WCF service contract for administering workflow tasks: writing and removing metadata on a set of
 * objects, polling a task's status, and stopping, clearing or switching workflows. Each operation
 * returns a ReturnRecord, and some pass extra results through out parameters. Every operation
 * demands its admin permission, and every one except GetWorkflowStatus is marked for configuration
 * logging and takes an optional logging id.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Obrotro.Fma.Sdk.ServiceCore.Common;

namespace Obrotro.Fma.Sdk.ServiceCore.CommonCmdlets
{
    [ServiceContract()]
    [AdminOperation(Name = "GetTask"), ServiceContractType(typeof(Task)), ServiceContractType(typeof(TaskTerminatingError))]
    public interface ITask
    {
        /// <summary>
        /// WCF dispatches on these Action strings, so clients keep matching after a method or
        /// interface rename as long as the strings stay the same.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/IWorkflowSdk/SetTaskMetadata", ReplyAction = "http://tempuri.org/IWorkflowSdk/SetTaskMetadataResponse"), AdminOperation(Demand = true), ConfigurationLogging]
        Obrotro.Fma.Sdk.ServiceCore.ReturnRecord SetTaskMetadata(Guid[] objectIds, string objectName, Dictionary<string, string> properties, bool allowUpdate, Guid? loggingId, out Dictionary<string, string> results);
        [OperationContract(Action = "http://tempuri.org/IWorkflowSdk/RemoveTaskMetadata", ReplyAction = "http://tempuri.org/IWorkflowSdk/RemoveTaskMetadataResponse"), AdminOperation(Demand = true), ConfigurationLogging]
        Obrotro.Fma.Sdk.ServiceCore.ReturnRecord RemoveTaskMetadata(Guid[] objectIds, string objectName, Dictionary<string, string> properties, Guid? loggingId);
        /// <summary>
        /// Read-only status query, so it has no logging attribute or logging id; both flags come
        /// back through out parameters.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/IWorkflowSdk/GetWorkflowStatus", ReplyAction = "http://tempuri.org/IWorkflowSdk/GetWorkflowStatusResponse"), AdminOperation(Name="GetTaskStatus", Demand=true)]
        Obrotro.Fma.Sdk.ServiceCore.ReturnRecord GetWorkflowStatus(Guid task, out bool isComplete, out bool wasSuccess);
        [OperationContract(Action = "http://tempuri.org/IWorkflowSdk/StopWorkflow", ReplyAction = "http://tempuri.org/IWorkflowSdk/StopWorkflowResponse"), AdminOperation(Name="StopTask", Demand=true), ConfigurationLogging]
        Obrotro.Fma.Sdk.ServiceCore.ReturnRecord StopWorkflow(Guid task, Guid? loggingId);
        [OperationContract(Action = "http://tempuri.org/IWorkflowSdk/ClearWorkflow", ReplyAction = "http://tempuri.org/IWorkflowSdk/ClearWorkflowResponse"), AdminOperation(Name="RemoveTask", Demand=true), ConfigurationLogging]
        Obrotro.Fma.Sdk.ServiceCore.ReturnRecord ClearWorkflow(Guid task, Guid? loggingId);
        /// <summary>
        /// Unlike the other task operations, this one targets a host by name rather than a task
        /// Guid.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/IWorkflowSdk/SwitchWorkflows", ReplyAction = "http://tempuri.org/IWorkflowSdk/SwitchWorkflowsResponse"), AdminOperation(Name="SwitchTask", Demand=true), ConfigurationLogging]
        Obrotro.Fma.Sdk.ServiceCore.ReturnRecord SwitchWorkflows(string host, Guid? loggingId);
    }
}
