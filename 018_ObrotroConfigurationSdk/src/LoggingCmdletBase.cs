using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Wcf.Client.Models;
using System.ServiceModel;

namespace Obrotro.Configuration.Sdk
{
    /// <summary>
    /// Base class for the service specific Enable-Logging, Disable-Logging, Set-LoggingLevel and Get-LoggingStatus cmdlets
    /// </summary>
    public abstract class LoggingCmdletBase : Obrotro.Fma.Sdk.CommonCmdlets.LoggingCmdletBase<IConfigurationContract>
    {
        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        protected LoggingCmdletBase()
            : base(Constants.Instance)
        {
        }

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
            // Logging cmdlets build the same client as the other base classes, so their calls use
            // the same address, binding, authentication and trace context.
            return new ConfigurationContractClient(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
        }
    }
}
