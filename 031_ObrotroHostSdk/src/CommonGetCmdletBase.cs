/*
 * Fixes the generic common-get cmdlet base to the hosting unit service. The constructor hands
 * Constants.Instance to the generic base, CreateProxy builds the service client, and CommonGet
 * sends each query to base.Proxy.
 */
namespace Obrotro.Host.Sdk
{
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Fma.Sdk.Utilities.Logging;
    using Obrotro.Xaxd.Authentication.Interfaces;
    using Obrotro.Xaxd.Wcf.Client.Models;
    using System.Collections.Generic;
    using System.ServiceModel;

    public abstract class CommonGetCmdletBase : CommonGetCmdletBase<ISdkHostingUnitService>
    {
        protected CommonGetCmdletBase() : base(Constants.Instance)
        {
        }

        /// <summary>
        /// Each argument goes unchanged and in the same order to a newly built
        /// SdkHostingUnitServiceClient.
        /// </summary>
        protected override ISdkHostingUnitService CreateProxy(string adminAddress, string endpointAddress, SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, IFmaLog log, string virtualSiteId, IAuthenticationProfile authenticationProfile, SecurityMode? securityMode) => 
            new SdkHostingUnitServiceClient(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);

        /// <summary>
        /// Skip, the result limit, the property list and the request for a total count all go
        /// straight to the proxy's CommonGet, and both out values come back from that call.
        /// </summary>
        protected override ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName, Dictionary<string, object> arguments, Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount) => 
            base.Proxy.CommonGet(out totalAvailableResultCount, out records, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount);
    }
}
