namespace Obrotro.ADIdentity.Sdk
{
    using System;
    using Fma.Sdk.CommonCmdlets;
    using System.Management.Automation;
    using System.ServiceModel;
    using Xaxd.Wcf.Client.Models;
    using Fma.Sdk.Utilities.Logging;
    using Xaxd.DistributedTracing;
    using Xaxd.Authentication.Interfaces;

    /// <summary>
    /// Class LoggingCmdletBase.
    /// </summary>
    public abstract class LoggingCmdletBase : Fma.Sdk.CommonCmdlets.LoggingCmdletBase<ISdkADIdentityService>
    {
        /// <summary>
        /// This is static, so one activity source is shared by every cmdlet derived from this base.
        /// </summary>
        protected static readonly ObrotroActivitySource ADActivitySource = new ObrotroActivitySource(typeof(LoggingCmdletBase));

        private readonly ISdkADIdentityService identityServiceProxy;
        private readonly Action<object> pipelineOperation;

        /// <summary>
        /// Objects go to the pipeline through the base's client-side conversion; the log is the
        /// service's log with its trace context.
        /// </summary>
        protected LoggingCmdletBase() : base(Constants.Instance)
        {
            this.pipelineOperation = base.WriteObject;
            this.tsLog = this.Log;
        }

        /// <summary>
        /// Write the sendToPipeline to pipeline object
        /// </summary>
        /// <param name="sendToPipeline">The object to send to pipeline.</param>
        protected void WriteObject(object sendToPipeline)
        {
            // Null results are dropped here, so callers can pass a possibly null value without
            // writing an empty entry to the pipeline.
            if (sendToPipeline != null)
            {
                this.pipelineOperation(sendToPipeline);
            }
        }

        protected override ISdkADIdentityService CreateProxy(
            string adminAddress, 
            string endpointAddress, 
            SdkBinding? adminBinding, 
            CmdletAuthType authType,
            string bearerToken,
            string adminClientIP,
            string traceParent,
            string traceState,
            IFmaLog log,
            string virtualSiteId,
            IAuthenticationProfile authenticationProfile,
            SecurityMode? securityMode)
        {
            // A preset proxy takes priority over a new client, and then all connection arguments
            // are ignored.
            return this.identityServiceProxy ?? new SdkADIdentityServiceClient(
                adminAddress,
                endpointAddress,
                adminBinding,
                authType,
                bearerToken,
                adminClientIP,
                traceParent,
                traceState,
                log,
                virtualSiteId,
                authenticationProfile,
                securityMode);
        }

        /// <summary>
        /// The log with trace context attached.
        /// </summary>
        protected IFmaLog tsLog;
    }
}
