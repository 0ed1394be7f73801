using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Fma.Sdk.Utilities.StringInterpolation;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Wcf.Client.Models;
using System;
using System.Collections.Generic;
using System.Management.Automation;
using System.ServiceModel;

/// @file CommonLongRunningCmdletBase.cs
/// @brief This file defines methods used by LongRunningCmdlets. 
namespace Obrotro.MachineCreation.Sdk
{
    /// <summary>
    /// The based class for the image replication cmdlets.
    /// </summary>
    public abstract class ImageReplicationJobCmdlet : LongRunningJobCmdlet
    {
        protected const string ParameterSetByName = "ByName";
        protected const string ParameterSetByUid = "ByUid";

        /// <summary>
        /// The base post-processing runs first, and provider paths are fixed up after it. That way
        /// the path rewrite works on the task in its final base-processed state.
        /// </summary>
        protected override void PostProcessTask(Obrotro.Fma.Sdk.CommonCmdlets.Task task)
        {
            base.PostProcessTask(task);
            TaskUtilities.FixupProviderPaths(task, SessionState);
        }
    }

    /// <summary>
    /// A base class for the long running job cmdlets.
    /// </summary>
    public abstract class LongRunningJobCmdlet : Obrotro.Fma.Sdk.CommonCmdlets.LongRunningJobCmdlet
    {
        /// <summary>
        /// The proxies are left unset, so CreateProxy builds new clients.
        /// </summary>
        private readonly IMachineCreationService machineCreationServiceProxy;
        private readonly ICommonCmdlets commonCmdletsProxy;
        private readonly Action<object> pipelineOperation;

        /// <summary>
        /// Creates the cmdlet with this service's constants; output goes to the PowerShell pipeline.
        /// </summary>
        protected LongRunningJobCmdlet() : base(Constants.Instance)
        {
            pipelineOperation = base.WriteObjectToPipeline;
        }

        /// <summary>
        /// Gets the MachineCreationService proxy.
        /// </summary>
        protected IMachineCreationService Proxy { get; private set; }

        /// <summary>
        /// The write object to pipeline.
        /// </summary>
        /// <param name="sendToPipeline">
        /// The send to pipeline.
        /// </param>
        protected override void WriteObjectToPipeline(object sendToPipeline)
        {
            // This calls the stored delegate directly, so a null delegate throws here.
            pipelineOperation(sendToPipeline);
        }

        /// <summary>
        /// Creates the proxy.
        /// </summary>
        /// <param name="adminAddress">
        /// The admin address.
        /// </param>
        /// <param name="endpointAddress">
        /// The endpoint address.
        /// </param>
        /// <param name="adminBinding">
        /// The admin binding.
        /// </param>
        /// <param name="authType"></param>
        /// <param name="bearerToken"></param>
        /// <param name="adminClientIP"></param>
        /// <param name="traceParent"></param>
        /// <param name="traceState"></param>
        /// <param name="log"></param>
        /// <param name="virtualSiteId"></param>
        /// <param name="authenticationProfile"></param>
        /// <param name="securityMode"></param>
        /// <returns></returns>
        protected override ICommonCmdlets CreateProxy(string adminAddress, string endpointAddress, 
            SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, IFmaLog log, string virtualSiteId, 
            IAuthenticationProfile authenticationProfile, SecurityMode? securityMode)
        {
            // Proxy has to be set here, before GetTaskObjects runs, because GetTaskObjects reads
            // Proxy. The method returns the common-cmdlets proxy, but the machine creation client
            // it builds is kept as a side effect.
            Proxy = machineCreationServiceProxy ?? new MachineCreationServiceClient(adminAddress, endpointAddress, adminBinding, authType,
                bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
            return commonCmdletsProxy ?? base.CreateProxy(adminAddress, endpointAddress, adminBinding, authType,
                bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
        }

        /// <summary>
        /// Gets the task objects for the given task id.
        /// </summary>
        /// <param name="records"></param>
        /// <param name="taskId"></param>
        /// <returns></returns>
        protected override ReturnRecord GetTaskObjects(out object[] records, Guid taskId)
        {
            // The total count is not requested (the last argument is false), so overall is
            // discarded.
            int overall;
            // This asks for at most one record (skip 0, max 1), keyed only by TaskId. No property
            // list is sent, so every property comes back.
            return Proxy.CommonGet(out overall, out records, "GetTask", new Dictionary<string, object>
            {
                { "TaskId", taskId }
            }, new Dictionary<string, object>(), null, 0, 1, false);
        }
    }
}
