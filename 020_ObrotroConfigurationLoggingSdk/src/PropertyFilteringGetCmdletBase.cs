/*
 * Ties the shared property-filtering get-cmdlet base to the configuration logging service, which
 * BatchedGetCmdletBase builds on. The constructor passes Constants.Instance, CreateProxy builds a
 * ConfigurationLoggingServiceClient, and CommonGet forwards each query to Proxy.
 */
using System.Collections.Generic;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Xaxd.Wcf.Client.Models;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Authentication.Interfaces;
using System.ServiceModel;

namespace Obrotro.ConfigurationLogging.Sdk
{
    public abstract class PropertyFilteringGetCmdletBase : Fma.Sdk.CommonCmdlets.PropertyFilteringGetCmdletBase<IConfigurationLoggingService>
    { 
        protected PropertyFilteringGetCmdletBase() : base(Constants.Instance)
        {
        }
        
        protected override IConfigurationLoggingService CreateProxy(string adminAddress, string endpointAddress, SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, IFmaLog log, string virtualSiteId, IAuthenticationProfile authenticationProfile, SecurityMode? securityMode)
        {
            return new ConfigurationLoggingServiceClient(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
        }

        /// <summary>
        /// BatchedGetCmdletBase.Process calls this once per batch. Each time, skip is advanced by
        /// the records received so far and maximumResultCount is capped at 20000. Example: with
        /// MaxRecordCount 30000, the calls ask for 20000 and then 10000. The service's ReturnRecord
        /// and out values are returned unchanged.
        /// </summary>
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
