namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    using System;
    using System.Management.Automation;


    /// <summary>
    /// Remove Task command to remove a task on the specified host.
    /// </summary>
    public abstract class RemoveTaskCommand : LoggingCommonCmdletBase
    {
        ///<inheritdoc/>
        protected RemoveTaskCommand(IConstants constants)
            : base(constants)
        {
        }

        /// <summary>
        /// Gets or sets the task ID to clear
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true, Position = 1)]
        public Guid TaskId { get; set; }

        ///<inheritdoc/>
        protected override ReturnRecord Process()
        {
            // The cleared ID is not echoed back; a success code is written instead.
            ReturnRecord returnStatus = Proxy.ClearWorkflow(TaskId, LoggingId);

            if (returnStatus.IsSuccess)
            {
                WriteObject(ReturnCode.Success);
            }

            // InvalidWorkflowState comes back when the task has already completed, and the message
            // is swapped for that explanation.
            if (returnStatus.Matches(ReturnCode.InvalidWorkflowState))
            {
                // This overwrites any format items the server sent with this state.
                returnStatus.FormatItems = new[] { Resources.ReturnCode.InvalidWorkflowStateClearTask };
            }

            return returnStatus;
        }
    }
}
