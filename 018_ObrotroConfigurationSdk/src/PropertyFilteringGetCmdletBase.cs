using System.Collections.Generic;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Wcf.Client.Models;

namespace Obrotro.Configuration.Sdk
{
    /// <summary>
    ///     Base class for service specific property filtering Get-* cmdlets
    /// </summary>
    public abstract class PropertyFilteringGetCmdletBase : Obrotro.Fma.Sdk.CommonCmdlets.PropertyFilteringGetCmdletBase<IConfigurationContract>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        protected PropertyFilteringGetCmdletBase() : base(Constants.Instance) { }
        /// <summary>
        ///     Creates a proxy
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
            // The proxy is built the same way as in the other base classes. Property filtering is
            // handled by the shared generic base class, not by the client.
            return new ConfigurationContractClient(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
        }

        /// <summary>
        ///  Calls CommonGet on the proxy
        /// </summary>
        /// <param name="totalAvailableResultCount">Total number of results available</param>
        /// <param name="records">The records retrieved</param>
        /// <param name="operationName">The operation to be performed</param>
        /// <param name="arguments">The arguments</param>
        /// <param name="variables">The variables</param>
        /// <param name="propertyList">List of properties to be returned</param>
        /// <param name="skip">Number of records to skip.</param>
        /// <param name="maximumResultCount">Maximum number of records to return.</param>
        /// <param name="returnTotalAvailableResultCount">Returns total number of available records if true</param>
        /// <returns>The result as ReturnRecord</returns>
        protected override Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName, Dictionary<string, object> arguments, Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount)
        {
            // The propertyList argument is sent to the service as given, so the records that come
            // back may hold only the listed properties.
            return Proxy.CommonGet(out totalAvailableResultCount, out records, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount);
        }
    }
}
