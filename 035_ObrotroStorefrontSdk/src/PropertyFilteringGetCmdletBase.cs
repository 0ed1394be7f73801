/*
 * Storefront binding of the shared property-filtering get cmdlet base. The constructor passes the
 * Constants singleton to the generic base, CreateProxy returns a StorefrontContractClient for
 * IStorefrontContract, and CommonGet forwards each query to that proxy without changing any
 * argument. Its code matches CommonGetCmdletBase except for the generic base class it extends, so
 * a change to the proxy wiring in one should be checked against the other.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace Obrotro.Storefront.Sdk
{
    public abstract class PropertyFilteringGetCmdletBase : Obrotro.Fma.Sdk.CommonCmdlets.PropertyFilteringGetCmdletBase<IStorefrontContract>
    {
        protected PropertyFilteringGetCmdletBase()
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
            // Arguments go to the client in the order received; nothing is validated or defaulted
            // here.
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
            // This method does no property filtering of its own. The property list is forwarded as
            // given, the proxy fills both out parameters, and its ReturnRecord is returned
            // unchanged.
            return Proxy.CommonGet(out totalAvailableResultCount,
                out records, operationName, arguments, variables, 
                propertyList, skip, maximumResultCount, returnTotalAvailableResultCount);
        }
    }
}
