using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    /// <summary>
    /// Interface class for workflow operations.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly",
        MessageId = "Cmdlets")]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(ConfigurationName = "Obrotro.Fma.Sdk.CommonCmdlets.ITask")]
    public interface ITask
    {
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
    }
}
