using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Wcf.Client.Models;
using System.Management.Automation;
using System.ServiceModel;
using Obrotro.Fma.Sdk.Utilities.StringInterpolation;

/// @file CommonWcfCmdletBase.cs
/// @brief This file defines methods used by WcfCmdlets. 
namespace Obrotro.MachineCreation.Sdk
{
    /// <summary>
    /// The base classfor the machine creation cmdlet
    /// </summary>
    public abstract class WcfCmdletBase : WcfCmdletBase<IMachineCreationService>
    {
        /// <summary>
        /// Creates a new instance of the <see cref="WcfCmdletBase"/> class.  
        /// </summary>
        protected WcfCmdletBase() : base(Constants.Instance) {}

        /// <summary>
        /// Writes a trace line for a point in a cmdlet method.
        /// </summary>
        protected void TracingWriter(TracingSpace space, string methodName, ProgramState state, int messageIdentifier, string formatArgs)
        {
            Log.TraceMsg("{0} {1}.{2} {3} {4} {5}", space, GetType().Name, methodName, state, messageIdentifier, formatArgs);
        }

        /// <summary>
        /// Creates the proxy.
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
        protected override IMachineCreationService CreateProxy(string adminAddress, string endpointAddress, SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, IFmaLog log, 
            string virtualSiteId, IAuthenticationProfile authenticationProfile, SecurityMode? securityMode)
        {
            // Builds a new client from exactly the connection settings passed in.
            return new MachineCreationServiceClient(adminAddress, endpointAddress, adminBinding, authType,
                bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
        }
    }
}
