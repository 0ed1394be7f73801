/*
 * Connects the generic WCF cmdlet base to the AD identity service: the constructor supplies the
 * shared Constants, and CreateProxy builds an SdkADIdentityServiceClient.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Wcf.Client.Models;
using System.ServiceModel;

namespace Obrotro.ADIdentity.Sdk
{
    /// <summary>
    /// Class WcfCmdletBase.
    /// </summary>
    public abstract class WcfCmdletBase : WcfCmdletBase<ISdkADIdentityService>
    {
        protected WcfCmdletBase() : base(Constants.Instance) { }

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
            // Every connection setting the base passes in, including authentication, trace context
            // and security mode, goes to the client in the same order.
            return new SdkADIdentityServiceClient(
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
    }
}
