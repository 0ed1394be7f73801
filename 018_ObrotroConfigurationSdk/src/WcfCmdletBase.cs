using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Wcf.Client.Models;

namespace Obrotro.Configuration.Sdk
{
    /// <summary> 
    ///     Base class for WCF-based service cmdlets. 
    /// </summary>
    public abstract class WcfCmdletBase : Obrotro.Fma.Sdk.CommonCmdlets.WcfCmdletBase<IConfigurationContract>
    {
        /// <summary>
        ///     Construct a new instance of this class.
        /// </summary>
        protected WcfCmdletBase() : base(Constants.Instance) { }

        /// <summary>
        /// Creates a proxy
        /// </summary>
        /// <param name="adminAddress">The admin address</param>
        /// <param name="endpointAddress">The endpoint address</param>
        /// <param name="adminBinding">The admin binding</param>
        /// <param name="authType">The authentication type</param>
        /// <param name="bearerToken">The bearer token</param>
        /// <param name="adminClientIP">The admin client IP address</param>
        /// <param name="traceParent">The traceparent</param>
        /// <param name="traceState">The tracestate</param>
        /// <param name="log">The log</param>
        /// <param name="virtualSiteId">The virtual site ID</param>
        /// <param name="authenticationProfile">The <see cref="IAuthenticationProfile"/> used by the proxy</param>
        /// <param name="securityMode">The security mode to use when communicating with admin services</param>
        /// <returns>The proxy</returns>
        protected override IConfigurationContract CreateProxy(string adminAddress, string endpointAddress, SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, IFmaLog log, string virtualSiteId, IAuthenticationProfile authenticationProfile, SecurityMode? securityMode)
        {
            // Cmdlets that do not page or filter their results also use this same client type and
            // the same arguments.
            return new ConfigurationContractClient(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
        }
    }
}
