/*
 * Backs a cmdlet that asks the proxy to stop one task's workflow and writes Success when the call
 * succeeds. On an InvalidWorkflowState result, it replaces the format items with a message chosen
 * from the action the proxy reported.
 */
namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    using System;
    using System.Linq;
    using System.Management.Automation;


    /// <summary>
    /// Stop Task command to stop a task.
    /// </summary>
    public abstract class StopTaskCommand : LoggingCommonCmdletBase
    {
        ///<inheritdoc/>
        protected StopTaskCommand(IConstants constants)
            : base(constants)
        {
        }

        /// <summary>
        /// Gets or sets the task ID to stop
        /// </summary>
        [Parameter(Mandatory = true, Position = 1, ValueFromPipelineByPropertyName = true)]
        public Guid TaskId { get; set; }

        ///<inheritdoc/>
        protected override ReturnRecord Process()
        {
            ReturnRecord returnStatus = Proxy.StopWorkflow(TaskId, LoggingId);

            if (returnStatus.IsSuccess)
            {
                WriteObject(ReturnCode.Success);
            }

            if (returnStatus.Matches(ReturnCode.InvalidWorkflowState))
            {
                // The first format item names the action; a null or empty FormatItems falls back
                // to "None".
                string action = returnStatus.FormatItems?.FirstOrDefault() ?? "None";
                // "None" or "Stop" selects the stopped message, and any other reported action
                // selects the signalled one.
                returnStatus.FormatItems = action == "None" || action == "Stop"
                    ? new[] { Resources.ReturnCode.InvalidWorkflowStateStopTaskStopped }
                    : new[] { Resources.ReturnCode.InvalidWorkflowStateStopTaskSignalled };
            }

            return returnStatus;
        }
    }
}
