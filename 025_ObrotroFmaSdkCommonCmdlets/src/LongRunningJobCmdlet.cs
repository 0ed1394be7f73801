namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    using System;
    using System.Linq;
    using System.Management.Automation;
    using System.Threading;

    using Obrotro.Fma.Sdk.CommonCmdlets.Resources;

    /// <summary>
    /// Base class for common cmdlets that will have a long running task behind them
    /// </summary>
    public abstract class LongRunningJobCmdlet : LoggingCommonCmdletBase
    {
        /// <summary>
        /// Provides a regular poll of whether the task has completed.
        /// </summary>
        private const int JobPollPeriod = 2000;

        ///<inheritdoc/>
        protected LongRunningJobCmdlet(IConstants constants)
            : base(constants)
        {
        }

        /// <summary>
        /// Gets or sets a switch that if present will return the task guid as soon as the task has been
        /// submitted, rather than waiting until the task has completed.
        /// </summary>
        public abstract SwitchParameter RunAsynchronously { get; set; }

        /// <summary>
        /// Gets or sets a switch that if present will remove the workflow after the task has completed
        /// successfully.
        /// </summary>
        public abstract SwitchParameter PurgeJobOnSuccess { get; set; }

        /// <inheritdoc/>
        protected override ReturnRecord Process()
        {
            // Purging needs the finished result, so it can't be combined with returning straight
            // away; this is checked before any job is created.
            if (PurgeJobOnSuccess.IsPresent)
            {
                if (RunAsynchronously.IsPresent)
                {
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(
                        new InvalidOperationException(ReturnCodes.GetString(ReturnCode.TaskPurgeOnSuccessNotCompatible)),
                        ReturnCode.InvalidProperty,
                        ErrorCategory.InvalidOperation));
                }
            }

            (ReturnRecord returnStatus, Guid guid) = CreateJob();
            // If creation fails, no GUID is written and the failure status is returned as is.
            if (returnStatus.IsSuccess)
            {
                // If we run asynchronously we don't wait for it to finish.
                if (RunAsynchronously.IsPresent)
                {
                    // Only the GUID is output in asynchronous mode; the caller has to poll or stop
                    // the task by that ID.
                    this.WriteObject(guid);
                    return returnStatus;
                }

                // The loop exits only on completion, on a status query failure, or when the user
                // stops the cmdlet.
                while (true)
                {
                    // The connection is reopened on every pass because a wait can last many poll
                    // cycles.
                    this.OpenConnection(true);

                    // A successful status call can still report completed as false; only completed
                    // ends the wait.
                    returnStatus = Proxy.GetWorkflowStatus(out bool completed, out bool success, guid);
                    if (!returnStatus.IsSuccess)
                    {
                        // We couldn't get information about whether the process has finished.
                        this.VerboseWriter("Workflow completion can't be determined");
                        this.WriteObject(guid);
                        return returnStatus;
                    }

                    // The task has finished.
                    if (completed)
                    {
                        // Task details are fetched whether or not the job succeeded, so a failed
                        // job still gives a task object.
                        returnStatus = GetTaskObjects(guid, out PSObject taskObject);

                        if (success)
                        {
                            if (PurgeJobOnSuccess.IsPresent)
                            {
                                // Purging replaces the fetch status, so a purge failure is
                                // reported as TaskCouldNotBePurged even when the fetch worked.
                                returnStatus = Proxy.ClearWorkflow(guid, LoggingId);
                                if (!returnStatus.IsSuccess)
                                {
                                    returnStatus = ReturnRecord.CreateRecord(ReturnCode.TaskCouldNotBePurged);
                                }
                            }
                        }

                        // When a fetch or purge fails, the GUID is output instead so the task can
                        // still be found.
                        if (returnStatus.IsSuccess)
                        {
                            this.WriteObject(taskObject);
                        }
                        else
                        {
                            // We failed when trying to get the information...
                            // BUT we do want to report the guid of the task.
                            this.WriteObject(guid);
                        }

                        break;
                    }
                    else
                    {
                        // Wait a while before requesting the job status again OR cancelling.
                        for (int i = 0; i < 5; i++)
                        {
                            // Five sleeps of 2000 ms give about 10 seconds between status queries,
                            // and Stopping is checked every 2 seconds so a stop responds quickly.
                            Thread.Sleep(JobPollPeriod);

                            if (this.Stopping)
                            {
                                this.VerboseWriter("User requested termination detected for jobID " + guid.ToString());
                                this.WriteObject(guid);

                                // The job is left running on the server; only the wait is
                                // cancelled, and its GUID is output.
                                return ReturnRecord.CreateRecord(ReturnCode.OperationCanceled);
                            }
                        }
                    }
                }
            }

            return returnStatus;
        }

        /// <summary>
        /// Post processes the task result - this can be used to add additional information to tasks if required.
        /// </summary>
        /// <param name="task">Task to post process</param>
        protected virtual void PostProcessTask(Obrotro.Fma.Sdk.CommonCmdlets.Task task)
        {
        }

        /// <summary>
        /// Creates a job and returns a ReturnRecord indicating success  (or failure)
        /// </summary>
        /// <returns>ReturnRecord indicating success of requested job create, and the GUID if successfully</returns>
        protected abstract (ReturnRecord ReturnStatus, Guid Guid) CreateJob();

        /// <summary>
        /// Gets a list of the tasks that were 'created'. This is here so that different
        /// versions of the daemon can construct different sets of data for the return object.
        /// </summary>
        /// <param name="records">The records that make up the information that is attached to a task.</param>
        /// <param name="taskId">The ID of the task to return information on</param>
        /// <returns>The status of the call</returns>
        protected abstract ReturnRecord GetTaskObjects(out object[] records, Guid taskId);

        /// <summary>
        /// Gets a PSObject containing the information for the task object from the daemon build.
        /// </summary>
        /// <param name="taskId">The ID of the task of interest</param>
        /// <param name="taskObject">The PSObject containing the task information. The out PSObject is
        /// returned as Emtpy if any evaluation above returns false.</param>
        /// <returns>The status of the call</returns>
        private ReturnRecord GetTaskObjects(Guid taskId, out PSObject taskObject)
        {
            // The caller gets an empty PSObject, never null, when the fetch fails or returns no
            // records.
            taskObject = new PSObject();
            var returnStatus = GetTaskObjects(out object[] records, taskId);

            // Only the first record is used, and records that are not Tasks are dropped by OfType.
            if (returnStatus.IsSuccess && records.Length > 0)
            {
                var results = TaskBuilder.PrepareTasksForOutput(records.OfType<Obrotro.Fma.Sdk.CommonCmdlets.Task>(), PostProcessTask);

                taskObject = results[0];
            }

            return returnStatus;
        }
    }
}
