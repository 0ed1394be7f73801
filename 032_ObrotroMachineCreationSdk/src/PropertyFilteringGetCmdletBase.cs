using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Wcf.Client.Models;
using System.Management.Automation;
using System.ServiceModel;

/// @file PropertyFilteringGetCmdletBase.cs
/// @brief This file defines the base class for GET CmdLets. 
namespace Obrotro.MachineCreation.Sdk 
{
    /// <summary>
    /// The base classfor the machine creation GET cmdlet
    /// </summary>
    public abstract class PropertyFilteringGetCmdletBase : PropertyFilteringGetCmdletBase<IMachineCreationService>
    {
        /// <summary>
        /// Creates a new instance of the <see cref="PropertyFilteringGetCmdletBase"/> class.  
        /// </summary>
        protected PropertyFilteringGetCmdletBase() : base(Constants.Instance) { }

        /// <summary>
        /// Creates the proxy.
        /// </summary>
        /// <param name="adminAddress"></param>
        /// <param name="endpointAddress"></param>
        /// <param name="adminBinding"></param>
        /// <param name="authType"></param>
        /// <param name="bearerToken"></param>
        /// <param name="adminClientIP"></param>
        /// <param name="traceParent"></param>
        /// <param name="traceState"></param>
        /// <param name="log"></param>
        /// <param name="virtualSiteId"></param>
        /// <param name="authenticationProfile"></param>
        /// <param name="securityMode"></param>
        /// <returns></returns>
        protected override IMachineCreationService CreateProxy(string adminAddress, string endpointAddress, SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken,
            string adminClientIP, string traceParent, string traceState, IFmaLog log, string virtualSiteId, IAuthenticationProfile authenticationProfile, SecurityMode? securityMode)
        {
            // Each call returns a new client. Nothing is cached in this class.
            return new MachineCreationServiceClient(adminAddress, endpointAddress, adminBinding, authType,
                bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
        }

        /// <summary>
        /// Calls the CommonGet
        /// </summary>
        /// <param name="totalAvailableResultCount"></param>
        /// <param name="records"></param>
        /// <param name="operationName"></param>
        /// <param name="arguments"></param>
        /// <param name="variables"></param>
        /// <param name="propertyList"></param>
        /// <param name="skip"></param>
        /// <param name="maximumResultCount"></param>
        /// <param name="returnTotalAvailableResultCount"></param>
        /// <returns></returns>
        protected override ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName, System.Collections.Generic.Dictionary<string, object> arguments, System.Collections.Generic.Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount)
        {
            // All arguments go straight to the service proxy. Paging and counting are handled on
            // the server, not filtered here.
            return Proxy.CommonGet(out totalAvailableResultCount, out records, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount);
        }
    }
}
