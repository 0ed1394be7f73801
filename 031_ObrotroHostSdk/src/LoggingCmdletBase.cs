/*
 * Fixes the generic logging cmdlet base to the hosting unit service, giving it Constants.Instance
 * and a factory for its service client.
 */
namespace Obrotro.Host.Sdk
{
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Fma.Sdk.Utilities.Logging;
    using Obrotro.Xaxd.Authentication.Interfaces;
    using Obrotro.Xaxd.Wcf.Client.Models;
    using System.ServiceModel;

    public abstract class LoggingCmdletBase : LoggingCmdletBase<ISdkHostingUnitService>
    {
        protected LoggingCmdletBase() : base(Constants.Instance)
        {
        }

        /// <summary>
        /// Builds a new SdkHostingUnitServiceClient from the arguments, each forwarded unchanged
        /// and in order.
        /// </summary>
        protected override ISdkHostingUnitService CreateProxy(string adminAddress, string endpointAddress, SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, IFmaLog log, string virtualSiteId, IAuthenticationProfile authenticationProfile, SecurityMode? securityMode) => 
            new SdkHostingUnitServiceClient(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
    }
}
