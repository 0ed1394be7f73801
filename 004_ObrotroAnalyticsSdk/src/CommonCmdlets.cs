/*
 * Adapts the generic cmdlet base classes to the Analytics service. Each abstract class here closes
 * one shared base over IAnalytics, hands it the single Constants instance, and creates an
 * AnalyticsClient as its proxy. The two query bases send CommonGet straight to that proxy.
 * AnalyticsClient retries any failed call once, after refreshing the WCF connection and reapplying
 * the custom headers.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Wcf.Client.Models;

namespace Obrotro.Analytics.Sdk
{
    /// <summary>
    /// Base for cmdlets that query records through the service's generic CommonGet operation.
    /// </summary>
    public abstract class CommonGetCmdletBase : Obrotro.Fma.Sdk.CommonCmdlets.CommonGetCmdletBase<IAnalytics>
    {
        /// <summary>
        /// Passing Constants.Instance gives the base class the Analytics service type, endpoint
        /// address, log source and status codes.
        /// </summary>
        protected CommonGetCmdletBase() : base(Constants.Instance) { }

        /// <summary>
        /// Builds a new AnalyticsClient from the connection settings, passing every argument
        /// through unchanged and in the same order; the client opens its admin connection in its
        /// constructor.
        /// </summary>
        protected override IAnalytics CreateProxy(string adminAddress, string endpointAddress,
            SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState,
            IFmaLog log, string virtualSiteId, IAuthenticationProfile authenticationProfile,
            SecurityMode? securityMode)
        {
            return new AnalyticsClient(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
        }

        /// <summary>
        /// Forwards the query and its paging values (skip, maximumResultCount) to the proxy; the
        /// out parameters receive the total count and the records the service returns.
        /// </summary>
        protected override ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName,
            Dictionary<string, object> arguments, Dictionary<string, object> variables, string[] propertyList, int skip,
            int maximumResultCount, bool returnTotalAvailableResultCount)
        {
            return Proxy.CommonGet(out totalAvailableResultCount, out records, operationName, arguments, variables,
                propertyList, skip, maximumResultCount, returnTotalAvailableResultCount);
        }
    }

    /// <summary>
    /// Closes LoggingCmdletBase over IAnalytics; unlike the two query bases, it does not override
    /// CommonGet.
    /// </summary>
    public abstract class LoggingCmdletBase : Obrotro.Fma.Sdk.CommonCmdlets.LoggingCmdletBase<IAnalytics>
    {
        protected LoggingCmdletBase() : base(Constants.Instance) { }

        /// <summary>
        /// Same construction as in the other bases, so every cmdlet family reaches the service
        /// through an identically built AnalyticsClient.
        /// </summary>
        protected override IAnalytics CreateProxy(string adminAddress, string endpointAddress,
            SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState,
            IFmaLog log, string virtualSiteId, IAuthenticationProfile authenticationProfile,
            SecurityMode? securityMode)
        {
            return new AnalyticsClient(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
        }
    }

    /// <summary>
    /// Same shape as CommonGetCmdletBase, but it closes the property-filtering generic base over
    /// IAnalytics.
    /// </summary>
    public abstract class PropertyFilteringGetCmdletBase : Obrotro.Fma.Sdk.CommonCmdlets.PropertyFilteringGetCmdletBase<IAnalytics>
    {
        protected PropertyFilteringGetCmdletBase() : base(Constants.Instance) { }

        protected override IAnalytics CreateProxy(string adminAddress, string endpointAddress,
            SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState,
            IFmaLog log, string virtualSiteId, IAuthenticationProfile authenticationProfile,
            SecurityMode? securityMode)
        {
            return new AnalyticsClient(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
        }

        /// <summary>
        /// Forwards to the proxy exactly as CommonGetCmdletBase does; keep the two query paths in
        /// step when changing either one.
        /// </summary>
        protected override ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName,
            Dictionary<string, object> arguments, Dictionary<string, object> variables, string[] propertyList, int skip,
            int maximumResultCount, bool returnTotalAvailableResultCount)
        {
            return Proxy.CommonGet(out totalAvailableResultCount, out records, operationName, arguments, variables,
                propertyList, skip, maximumResultCount, returnTotalAvailableResultCount);
        }
    }

    /// <summary>
    /// Base for cmdlets that call proxy operations directly from Process; Get-AnalyticsSite uses it
    /// to call GetSite.
    /// </summary>
    public abstract class WcfCmdletBase : Obrotro.Fma.Sdk.CommonCmdlets.WcfCmdletBase<IAnalytics>
    {
        protected WcfCmdletBase() : base(Constants.Instance) { }

        /// <summary>
        /// Proxy factory for the direct-call cmdlets, identical to the other three.
        /// </summary>
        protected override IAnalytics CreateProxy(string adminAddress, string endpointAddress,
            SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState,
            IFmaLog log, string virtualSiteId, IAuthenticationProfile authenticationProfile,
            SecurityMode? securityMode)
        {
            return new AnalyticsClient(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
        }
    }
}
