/*
 * Adapts the generic WCF cmdlet base to the IPowerShellSdk contract by supplying the shared
 * Constants.Instance and a factory that builds a PowerShellSdkClient. Unlike the get-cmdlet bases,
 * it adds no query forwarding.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Xaxd.Wcf.Client.Models;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Authentication.Interfaces;
using System.ServiceModel;

namespace Obrotro.AppLibrary.Sdk
{
    // This class abstracts the implementation of the common WcfCmdletBase for use by all snapins based upon this service instance
    public abstract class WcfCmdletBase : WcfCmdletBase<IPowerShellSdk>
    {
        /// <summary>
        /// Passes the shared constants object to the generic base.
        /// </summary>
        protected WcfCmdletBase() : base(Constants.Instance)
        {
        }

        protected override IPowerShellSdk CreateProxy(string adminAddress, string endpointAddress, SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, IFmaLog log, string virtualSiteId, IAuthenticationProfile authenticationProfile, SecurityMode? securityMode)
        {
            // The twelve settings are forwarded in the same order used by the get-cmdlet bases.
            return new PowerShellSdkClient(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
        }

    }
}
