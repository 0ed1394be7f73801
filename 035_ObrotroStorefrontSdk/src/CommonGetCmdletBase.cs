/*
 * Storefront-specific base for cmdlets built on the shared generic get cmdlet, bound to
 * IStorefrontContract. The constructor hands the shared Constants singleton to the generic base,
 * CreateProxy supplies a StorefrontContractClient as the contract implementation, and CommonGet
 * forwards each query straight to that proxy. The class adds no state of its own, and every value
 * passes through as received.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace Obrotro.Storefront.Sdk
{
    public abstract class CommonGetCmdletBase : Obrotro.Fma.Sdk.CommonCmdlets.CommonGetCmdletBase<IStorefrontContract>
    {
        protected CommonGetCmdletBase()
            : base(Constants.Instance)
        {
        }

        protected override IStorefrontContract CreateProxy(
            string adminAddress,
            string endpointAddress,
            Xaxd.Wcf.Client.Models.SdkBinding? adminBinding,
            Fma.Sdk.CommonCmdlets.CmdletAuthType authType,
            string bearerToken,
            string adminClientIP,
            string traceParent,
            string traceState,
            Fma.Sdk.Utilities.Logging.IFmaLog log,
            string virtualSiteId,
            Xaxd.Authentication.Interfaces.IAuthenticationProfile authenticationProfile,
            SecurityMode? securityMode)
        {
            // Every connection setting goes to the client unchanged and in the order received, so
            // the Storefront client gets exactly what the generic base passed in.
            return new StorefrontContractClient(
                adminAddress, endpointAddress, adminBinding, authType, bearerToken,
                adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
        }

        protected override Fma.Sdk.CommonCmdlets.ReturnRecord CommonGet(out int totalAvailableResultCount,
                                                                        out object[] records,
                                                                        string operationName,
                                                                        Dictionary<string, object> arguments,
                                                                        Dictionary<string, object> variables,
                                                                        string[] propertyList,
                                                                        int skip,
                                                                        int maximumResultCount,
                                                                        bool returnTotalAvailableResultCount)
        {
            // The proxy fills both out parameters itself. Paging values (skip, maximumResultCount)
            // and the property list are not checked or adjusted here, and the proxy's ReturnRecord
            // is returned as is.
            return Proxy.CommonGet(out totalAvailableResultCount,
                out records, operationName, arguments, variables,
                propertyList, skip, maximumResultCount, returnTotalAvailableResultCount);
        }
    }
}
