using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Fma.Sdk.Utilities.StringInterpolation;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Wcf.Client.Models;
using System;
using System.Management.Automation;
using System.ServiceModel;

/// @file LoggingCmdletBase.cs
/// @brief This file defines logging methods used by CmdLets. 
namespace Obrotro.MachineCreation.Sdk
{
    /// <summary>
    /// A logging cmdlet that can be utilized by the console
    /// </summary>
    public abstract class LoggingCmdletBase : LoggingCmdletBase<IMachineCreationService>
    {
        private readonly IMachineCreationService machineCreationServiceProxy;
        private readonly Action<object> pipelineOperation;

        /// <summary>
        /// Creates the cmdlet with this service's constants; output goes to the PowerShell pipeline.
        /// </summary>
        protected LoggingCmdletBase() : base(Constants.Instance)
        {
            pipelineOperation = base.WriteObjectToPipeline;
        }

        /// <summary>
        /// Resolves a provider path below a hosting unit to the path inside that hosting unit.
        /// </summary>
        internal ReturnRecord ResolvePath(string path, MachineCreationStatus pathResolutionErrorStatus, MachineCreationStatus itemNotInHostingUnitErrorStatus, out string resolvedPath)
        {
            return CmdletSupport.GetPathStatus(this, VerboseWriter, path, pathResolutionErrorStatus, itemNotInHostingUnitErrorStatus, out _, out resolvedPath);
        }

        /// <summary>
        /// Writes a trace line for a point in a cmdlet method.
        /// </summary>
        protected void TracingWriter(TracingSpace space, string methodName, ProgramState state, int messageIdentifier, string formatArgs)
        {
            Log.TraceMsg("{0} {1}.{2} {3} {4} {5}", space, GetType().Name, methodName, state, messageIdentifier, formatArgs);
        }

        /// <summary>
        /// The write object to pipeline.
        /// </summary>
        /// <param name="sendToPipeline">
        /// The send to pipeline.
        /// </param>
        protected override void WriteObjectToPipeline(object sendToPipeline)
        {
            // This calls the readonly pipeline delegate with no null check.
            pipelineOperation(sendToPipeline);
        }

        /// <summary>
        /// Creates the machineCreationServiceClient
        /// </summary>
        /// <param name="adminAddress"></param>
        /// <param name="endpointAddress"></param>
        /// <param name="adminBinding"></param>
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
        protected override IMachineCreationService CreateProxy(string adminAddress, string endpointAddress, SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, IFmaLog log, string virtualSiteId, IAuthenticationProfile authenticationProfile, SecurityMode? securityMode)
        {
            // If an injected proxy exists it is returned as is. Otherwise a client is built from
            // the connection settings given.
            return machineCreationServiceProxy ?? new MachineCreationServiceClient(adminAddress, endpointAddress, adminBinding, authType,
                bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
        }
    }
}
