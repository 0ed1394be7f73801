/*
 * Binds the shared get-cmdlet base to the configuration logging service. The constructor passes
 * Constants.Instance to the base. CreateProxy builds a ConfigurationLoggingServiceClient from the
 * connection, authentication and tracing settings it is given. CommonGet sends a query through
 * Proxy, the client the base exposes, and adds no logic of its own.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Xaxd.Wcf.Client.Models;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Authentication.Interfaces;
using System.Collections.Generic;
using System.ServiceModel;

namespace Obrotro.ConfigurationLogging.Sdk
{
    public abstract class CommonGetCmdletBase : Obrotro.Fma.Sdk.CommonCmdlets.CommonGetCmdletBase<IConfigurationLoggingService>
    { 
        protected CommonGetCmdletBase() : base(Constants.Instance)
        {
        }
        
        /// <summary>
        /// Every argument goes to the client constructor unchanged and in the same order, so adding
        /// a parameter to this override means adding it to the constructor call too.
        /// </summary>
        protected override IConfigurationLoggingService CreateProxy(string adminAddress, string endpointAddress, SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, IFmaLog log, string virtualSiteId, IAuthenticationProfile authenticationProfile, SecurityMode? securityMode)
        {
            return new ConfigurationLoggingServiceClient(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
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
            // Returns the service's ReturnRecord as is, and both out values come straight from the
            // client; skip and maximumResultCount are not checked here.
            return Proxy.CommonGet(
                out totalAvailableResultCount,
                out records,
                operationName,
                arguments,
                variables,
                propertyList,
                skip,
                maximumResultCount,
                returnTotalAvailableResultCount
            );
        }
    }
}
