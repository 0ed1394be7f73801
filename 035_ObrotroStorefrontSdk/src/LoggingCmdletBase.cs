/*
 * Storefront binding of the shared logging cmdlet base: the constructor supplies
 * Constants.Instance, and CreateProxy returns a StorefrontContractClient built from its arguments
 * without change.
 */
using System.ServiceModel;

namespace Obrotro.Storefront.Sdk
{
    public abstract class LoggingCmdletBase : Obrotro.Fma.Sdk.CommonCmdlets.LoggingCmdletBase<IStorefrontContract>
    {
        protected LoggingCmdletBase()
            : base(Constants.Instance)
        {
        }

        protected override IStorefrontContract CreateProxy(string adminAddress, string endpointAddress,
                                                           Xaxd.Wcf.Client.Models.SdkBinding? adminBinding, 
                                                           Fma.Sdk.CommonCmdlets.CmdletAuthType authType, string bearerToken,
                                                           string adminClientIP, string traceParent, string traceState,
                                                           Fma.Sdk.Utilities.Logging.IFmaLog log, string virtualSiteId,
                                                           Xaxd.Authentication.Interfaces.IAuthenticationProfile authenticationProfile, 
                                                           SecurityMode? securityMode)
        {
            // Unlike the get-cmdlet bases, this class does not override CommonGet. Derived classes
            // such as RunAsynchronouslyCmdletBase call the proxy directly.
            return new StorefrontContractClient(adminAddress, endpointAddress, adminBinding, authType,
                bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
        }
    }
}
