using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Wcf.Client.Models;
using System.Collections.Generic;
using System.ServiceModel;

namespace Obrotro.Configuration.Sdk
{
    /// <summary>
    ///     Base class for service specific Get-* cmdlets.
    /// </summary>
    public abstract class CommonGetCmdletBase : Obrotro.Fma.Sdk.CommonCmdlets.CommonGetCmdletBase<IConfigurationContract>
    {
        /// <summary>
        ///     Creates a new instance of this class.
        /// </summary>
        protected CommonGetCmdletBase()
            : base(Constants.Instance)
        {
        }

        /// <summary>
        ///     Creates a proxy.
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
        /// <returns>A proxy</returns>
        protected override IConfigurationContract CreateProxy(string adminAddress, string endpointAddress, SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, IFmaLog log, string virtualSiteId, IAuthenticationProfile authenticationProfile, SecurityMode? securityMode)
        {
            // Every cmdlet base class in this snap-in builds the same client type. The arguments
            // pass through in the order the constructor declares, so adding or reordering
            // parameters means updating all four base classes together.
            return new ConfigurationContractClient(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
        }

        /// <summary>
        ///  Calls <see cref="CommonGet(out int, out object[], string, Dictionary{string,object}, Dictionary{string,object}, string[], int, int, bool)"/> on the proxy.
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
        protected override ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName, Dictionary<string, object> arguments, Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount)
        {
            // The out parameters are filled by the proxy call. Paging with skip and
            // maximumResultCount, and whether the total is counted, is decided by the service;
            // nothing is changed here before or after the call.
            return Proxy.CommonGet(out totalAvailableResultCount, out records, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount);
        }
    }
}
