/*
 * Binds the common get-cmdlet base to the AD identity service so that derived get cmdlets query
 * that service. The constructor supplies the shared Constants instance. CreateProxy builds the
 * service client from the connection settings the base passes in, and CommonGet forwards a query
 * to that client through Proxy.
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
    public abstract class CommonGetCmdletBase :
        CommonGetCmdletBase<ISdkADIdentityService>
    {
        /// <summary>
        /// Constants.Instance supplies the service type, endpoint address, log and status codes.
        /// Its first use also registers this assembly's directory with the assembly resolver.
        /// </summary>
        protected CommonGetCmdletBase()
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
            // Every argument goes to the client in the same order, and a new client is built on
            // each call.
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
            // Forwards paging (skip, maximumResultCount), the property list and the total-count
            // request unchanged. The out values and the returned record come from the proxy call.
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
