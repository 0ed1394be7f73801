/*
 * Connects the property-filtering get-cmdlet base to the AD identity service. The constructor
 * passes the shared Constants instance, and CreateProxy turns the connection settings given by the
 * base into an SdkADIdentityServiceClient. CommonGet hands each query to that client through
 * Proxy, so filtering, paging and counting are carried out by the service call.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Wcf.Client.Models;
using System.Collections.Generic;
using System.ServiceModel;

namespace Obrotro.ADIdentity.Sdk
{
    /// <summary>
    /// Implementation of CommonGet with support of sdk proxy.
    /// Common Get can support both ViewService.GetRecords and xxxGetResponse called from Sdk client.
    /// </summary>
    public abstract class PropertyFilteringGetCmdletBase :
        PropertyFilteringGetCmdletBase<ISdkADIdentityService>
    {
        /// <summary>
        /// The base reads service type, endpoint address, log and status codes from
        /// Constants.Instance.
        /// </summary>
        protected PropertyFilteringGetCmdletBase()
            : base(Constants.Instance)
        {
        }
        
        protected override ISdkADIdentityService CreateProxy(
            string adminAddress,
            string endpointAddress,
            SdkBinding? adminBinding,
            CmdletAuthType authType,
            string bearerToken,
            string adminClientIP,
            string traceParent,
            string traceState,
            IFmaLog log,
            string virtualSiteId,
            IAuthenticationProfile authenticationProfile,
            SecurityMode? securityMode)
        {
            // Builds a fresh client on each call and passes authentication, trace context, virtual
            // site and security mode to it in the order received.
            return new SdkADIdentityServiceClient(
                adminAddress,
                endpointAddress,
                adminBinding,
                authType,
                bearerToken,
                adminClientIP,
                traceParent,
                traceState,
                log,
                virtualSiteId,
                authenticationProfile,
                securityMode);
        }

        protected override ReturnRecord CommonGet(
            out int totalAvailableResultCount,
            out object[] records,
            string operationName,
            Dictionary<string, object> arguments,
            Dictionary<string, object> variables,
            string[] propertyList,
            int skip,
            int maximumResultCount,
            bool returnTotalAvailableResultCount)
        {
            // Passes the operation name, arguments, variables, property list, skip and maximum
            // count through unchanged. Both out values come back from the proxy.
            return Proxy.CommonGet(
                out totalAvailableResultCount,
                out records,
                operationName,
                arguments,
                variables,
                propertyList,
                skip,
                maximumResultCount,
                returnTotalAvailableResultCount);
        }
    }
}
