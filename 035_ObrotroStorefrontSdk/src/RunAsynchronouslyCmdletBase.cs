/*
 * Starts from a task id and either returns that id at once or waits for the task and then reports
 * clusters. With RunAsynchronously set, WriteResult writes only the id. Otherwise WaitForTask
 * polls FindTaskById until the task has a finish date, a task terminating error is raised as a
 * PowerShell terminating error, and WriteClustersToPipeline writes either all clusters or only the
 * one with the given id.
 */
using System;
using System.Linq;
using System.Management.Automation;
using System.ServiceModel;
using System.Threading;
using ReturnRecord = Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord;
using ReturnCode = Obrotro.Fma.Sdk.CommonCmdlets.ReturnCode;

namespace Obrotro.Storefront.Sdk
{
    public abstract class RunAsynchronouslyCmdletBase : LoggingCmdletBase
    {
        [Parameter(Mandatory = false)]
        public bool RunAsynchronously { get; set; }

        protected virtual ReturnRecord WriteResult(Guid taskId)
        {
            if (RunAsynchronously)
            {
                WriteObject(taskId);

                return ReturnRecord.CreateRecord(ReturnCode.Success);
            }

            Task task;

            // When the record is a success, task is non-null here, because WaitForTask either
            // throws on a missing task or returns only after it has a finish date.
            var returnRecord = WaitForTask(taskId, out task);

            if (!returnRecord.IsSuccess)
            {
                return returnRecord;
            }

            // A finished task can still carry a terminating error. ThrowTaskTerminatingError ends
            // the cmdlet, so clusters are written only for tasks that finished without one.
            if (task.TerminatingError != null)
            {
                ThrowTaskTerminatingError(task.TerminatingError);
            }
            
            return WriteClustersToPipeline();
        }

        protected virtual ReturnRecord WriteResult(Guid taskId, Guid clusterId)
        {
            if (RunAsynchronously)
            {
                WriteObject(taskId);

                return ReturnRecord.CreateRecord(ReturnCode.Success);
            }

            Task task;

            var returnRecord = WaitForTask(taskId, out task);

            if (!returnRecord.IsSuccess)
            {
                return returnRecord;
            }

            if (task.TerminatingError != null)
            {
                ThrowTaskTerminatingError(task.TerminatingError);
            }
            
            return WriteClustersToPipeline(clusterId);
        }

        protected virtual void ThrowTaskTerminatingError(Fma.Sdk.CommonCmdlets.TaskTerminatingError terminatingError)
        {
            string message;

            try
            {
                // If looking up text for the error id throws, the generic OperationFailed resource
                // is used instead. Either way, the task's own ErrorMessage is kept as the inner
                // exception.
                message = Fma.Sdk.CommonCmdlets.ReturnCodes.GetString(terminatingError.ErrorId);
            }
            catch
            {
                message = Resources.Resources.OperationFailed;
            }

            var errorRecord = Fma.Sdk.CommonCmdlets.SdkErrorRecord.CreateErrorRecord(
                new Exception(message, new Exception(terminatingError.ErrorMessage)),
                ReturnCode.Failure);

            ThrowTerminatingError(errorRecord);
        }

        protected ReturnRecord WaitForTask(Guid taskId, out Task task)
        {
            ReturnRecord returnRecord;
            ErrorRecord er;

            do
            {
                // The loop sleeps 8 seconds before every query, including the first, so a wait
                // always takes at least 8 seconds. For example, a task that finishes 20 seconds in
                // is seen on the third poll, at about 24 seconds. No timeout limits the loop.
                Thread.Sleep(8000);
                
                returnRecord = FindTaskById(taskId, out task);

                if (!returnRecord.IsSuccess)
                {
                    return returnRecord;
                }

                // ThrowTerminatingError throws, so the loop condition never reads DateFinished
                // from a null task.
                if (task == null)
                {
                    er = Fma.Sdk.CommonCmdlets.SdkErrorRecord.CreateErrorRecord(
                        new Exception(Resources.Resources.Failure),
                        ReturnCode.OperationFailed,
                        ErrorCategory.ObjectNotFound);

                    ThrowTerminatingError(er);
                }
            } while (task.DateFinished == null);

            return returnRecord;
        }

        protected ReturnRecord WriteClustersToPipeline()
        {
            Cluster[] clusters;

            var returnRecord = Proxy.GetClusters(out clusters);

            if (!returnRecord.IsSuccess)
            {
                return returnRecord;
            }

            if (clusters != null)
            {
                foreach (var cluster in clusters)
                {
                    WriteObject(cluster);
                }
            }

            return returnRecord;
        }

        protected ReturnRecord WriteClustersToPipeline(Guid clusterId)
        {
            Cluster[] clusters;

            var returnRecord = Proxy.GetClusters(out clusters);

            if (!returnRecord.IsSuccess)
            {
                return returnRecord;
            }

            if (clusters != null)
            {
                try
                {
                    // Id is nullable, so a cluster without an id never matches. First throws
                    // InvalidOperationException when nothing matches, and that is turned into an
                    // ObjectNotFound terminating error. A null cluster array writes nothing and
                    // still returns success.
                    var cluster = clusters.First(c => c.Id == clusterId);
                    WriteObject(cluster);
                }
                catch (InvalidOperationException)
                {
                    var er = Fma.Sdk.CommonCmdlets.SdkErrorRecord.CreateErrorRecord(
                        new Exception(Resources.Resources.NoSuchClusterFound(clusterId.ToString())),
                        ReturnCode.OperationFailed,
                        ErrorCategory.ObjectNotFound);
                    ThrowTerminatingError(er);
                }
            }

            return returnRecord;
        }

        private ReturnRecord FindTaskById(Guid taskId, out Task task)
        {
            int totalAvailableResultCount;
            object[] records;

            // Fetches every task in one call (skip 0, no result limit, no total count) and matches
            // on TaskId locally. task is null when the call fails or when no task has that id.
            var returnRecord = Proxy.CommonGet(out totalAvailableResultCount, out records, "GetTask", null, null, null, 0, Int32.MaxValue, false);

            task = returnRecord.IsSuccess ? (Task) records.FirstOrDefault(t => ((Task) t).TaskId == taskId) : null;

            return returnRecord;
        }
    }
}
