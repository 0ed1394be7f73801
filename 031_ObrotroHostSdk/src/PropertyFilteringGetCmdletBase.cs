/*
 * Fixes the generic property-filtering get cmdlet base to the hosting unit service, giving it
 * Constants.Instance, a factory for the service client and a CommonGet that runs queries on that
 * client.
 */
namespace Obrotro.Host.Sdk
{
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Fma.Sdk.Utilities.Logging;
    using Obrotro.Xaxd.Authentication.Interfaces;
    using Obrotro.Xaxd.Wcf.Client.Models;
    using System.Collections.Generic;
    using System.ServiceModel;

    public abstract class PropertyFilteringGetCmdletBase : PropertyFilteringGetCmdletBase<ISdkHostingUnitService>
    {
        protected PropertyFilteringGetCmdletBase() : base(Constants.Instance)
        {
        }

        /// <summary>
        /// Builds a new SdkHostingUnitServiceClient with every argument forwarded unchanged and in
        /// order.
        /// </summary>
        protected override ISdkHostingUnitService CreateProxy(string adminAddress, string endpointAddress, SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, IFmaLog log, string virtualSiteId, IAuthenticationProfile authenticationProfile, SecurityMode? securityMode) => 
            new SdkHostingUnitServiceClient(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);

        /// <summary>
        /// Skip, the result limit, the property list and the count request go straight to the
        /// proxy, which fills both out values.
        /// </summary>
        protected override ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName, Dictionary<string, object> arguments, Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount) => 
            base.Proxy.CommonGet(out totalAvailableResultCount, out records, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount);
    }
}
