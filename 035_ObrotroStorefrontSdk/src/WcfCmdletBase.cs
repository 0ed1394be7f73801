/*
 * Storefront binding of the shared WCF cmdlet base: the constructor passes Constants.Instance to
 * the generic base, and CreateProxy returns a StorefrontContractClient as the IStorefrontContract
 * implementation.
 */
using System.ServiceModel;

namespace Obrotro.Storefront.Sdk
{
    public abstract class WcfCmdletBase : Obrotro.Fma.Sdk.CommonCmdlets.WcfCmdletBase<IStorefrontContract>
    {
        protected WcfCmdletBase()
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
            // All twelve arguments go to the client unchanged and in the order received. This
            // class keeps no state and overrides nothing else, so all other behavior comes from
            // the generic base.
            return new StorefrontContractClient(adminAddress, endpointAddress, adminBinding, authType,
                                                bearerToken, adminClientIP, traceParent, traceState,
                                                log, virtualSiteId, authenticationProfile, securityMode);
        }
    }
}
