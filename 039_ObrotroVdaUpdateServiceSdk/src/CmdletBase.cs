/*
 * Adapts four cmdlet base classes from Fma.Sdk.CommonCmdlets to the IVdaUpdateServiceContract
 * service contract. Each class passes the shared Constants.Instance singleton to its generic base.
 * Each one also overrides CreateProxy to build a VdaUpdateServiceContractClient from the
 * connection, authentication, tracing and logging values the base hands in. The two query bases
 * also override CommonGet so that it goes through the inherited Proxy.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.VdaUpdateService.Sdk.Resources;

namespace Obrotro.VdaUpdateService.Sdk
{
    /// <summary>
    /// Query cmdlet base whose CommonGet passes every paging, filtering and count argument
    /// unchanged to the client built by CreateProxy.
    /// </summary>
    public abstract class CommonGetCmdletBase : Fma.Sdk.CommonCmdlets.CommonGetCmdletBase<IVdaUpdateServiceContract>
    {
        /// <summary>
        /// The first read of Constants.Instance, which may happen here, also adds this assembly's
        /// directory to the assembly resolver's search path.
        /// </summary>
        protected CommonGetCmdletBase() : base(Constants.Instance)
        {
        }

        /// <summary>
        /// Arguments are passed by position, in the same order as the client constructor's
        /// parameters. If either side is reordered, string arguments of the same type, such as
        /// bearerToken and adminClientIP, would be swapped without any compile error.
        /// </summary>
        protected override IVdaUpdateServiceContract CreateProxy(string adminAddress, string endpointAddress, Xaxd.Wcf.Client.Models.SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, Fma.Sdk.Utilities.Logging.IFmaLog log, string virtualSiteId, Xaxd.Authentication.Interfaces.IAuthenticationProfile authenticationProfile, System.ServiceModel.SecurityMode? securityMode)
        {
            return new VdaUpdateServiceContractClient( adminAddress, endpointAddress, adminBinding, authType,  bearerToken,  adminClientIP, traceParent,  traceState, log, virtualSiteId, authenticationProfile, securityMode);
        }

        /// <summary>
        /// Both out parameters are filled directly by the proxy call, so the total count and the
        /// records are exactly what the service returns. Skip and maximumResultCount are not
        /// checked or adjusted here.
        /// </summary>
        protected override ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName, System.Collections.Generic.Dictionary<string, object> arguments, System.Collections.Generic.Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount)
        {
            return Proxy.CommonGet(out totalAvailableResultCount, out records, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount);
        }
    }
    
    /// <summary>
    /// The logging base only needs a client: it has no CommonGet override and adds no custom
    /// headers.
    /// </summary>
    public abstract class LoggingCmdletBase : Fma.Sdk.CommonCmdlets.LoggingCmdletBase<IVdaUpdateServiceContract>
    {
        protected LoggingCmdletBase() : base(Constants.Instance)
        {
        }

        protected override IVdaUpdateServiceContract CreateProxy(string adminAddress, string endpointAddress, Xaxd.Wcf.Client.Models.SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, Fma.Sdk.Utilities.Logging.IFmaLog log, string virtualSiteId, Xaxd.Authentication.Interfaces.IAuthenticationProfile authenticationProfile, System.ServiceModel.SecurityMode? securityMode)
        {
            return new VdaUpdateServiceContractClient( adminAddress, endpointAddress, adminBinding, authType,  bearerToken,  adminClientIP, traceParent,  traceState, log, virtualSiteId, authenticationProfile, securityMode);
        }
    }
    
    /// <summary>
    /// Of the four bases, only this one adds a version header to the client it creates.
    /// </summary>
    public abstract class PropertyFilteringGetCmdletBase : Fma.Sdk.CommonCmdlets.PropertyFilteringGetCmdletBase<IVdaUpdateServiceContract>
    {
        protected PropertyFilteringGetCmdletBase() : base(Constants.Instance)
        {
        }

        protected override IVdaUpdateServiceContract CreateProxy(string adminAddress, string endpointAddress, Xaxd.Wcf.Client.Models.SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, Fma.Sdk.Utilities.Logging.IFmaLog log, string virtualSiteId, Xaxd.Authentication.Interfaces.IAuthenticationProfile authenticationProfile, System.ServiceModel.SecurityMode? securityMode)
        {
            var proxy = new VdaUpdateServiceContractClient( adminAddress, endpointAddress, adminBinding, authType,  bearerToken,  adminClientIP, traceParent,  traceState, log, virtualSiteId, authenticationProfile, securityMode);
            // Attaches a header dictionary that maps WcfClientVersion to "1"
            // (PowerShellSdkVersion). It is set before the proxy is returned, because this method
            // does not touch the client again afterwards.
            proxy.SetCustomHeaders( new System.Collections.Generic.Dictionary<string, string>(){ { Constants.WcfClientVersionHeader, Constants.PowerShellSdkVersion   } });
            return proxy;
        }

        protected override ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName, System.Collections.Generic.Dictionary<string, object> arguments, System.Collections.Generic.Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount)
        {
            return Proxy.CommonGet(out totalAvailableResultCount, out records, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount);
        }
    }

    /// <summary>
    /// Only client creation is specialised here, and the client gets no extra header, unlike in
    /// PropertyFilteringGetCmdletBase.
    /// </summary>
    public abstract class WcfCmdletBase : Fma.Sdk.CommonCmdlets.WcfCmdletBase<IVdaUpdateServiceContract>
    {
        protected WcfCmdletBase() : base(Constants.Instance)
        {
        }

        protected override IVdaUpdateServiceContract CreateProxy(string adminAddress, string endpointAddress, Xaxd.Wcf.Client.Models.SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, Fma.Sdk.Utilities.Logging.IFmaLog log, string virtualSiteId, Xaxd.Authentication.Interfaces.IAuthenticationProfile authenticationProfile, System.ServiceModel.SecurityMode? securityMode)
        {
            return new VdaUpdateServiceContractClient( adminAddress, endpointAddress, adminBinding, authType,  bearerToken,  adminClientIP, traceParent,  traceState, log, virtualSiteId, authenticationProfile, securityMode);
        }
    }
}
