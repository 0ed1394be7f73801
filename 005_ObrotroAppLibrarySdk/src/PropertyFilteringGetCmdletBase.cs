/*
 * Adapts the property-filtering get-cmdlet base to the IPowerShellSdk contract, matching
 * CommonGetCmdletBase apart from the base type it extends. The constructor supplies the shared
 * Constants.Instance, CreateProxy builds a PowerShellSdkClient, and CommonGet hands each paged
 * query to the inherited Proxy.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Xaxd.Wcf.Client.Models;
using Obrotro.Xaxd.Authentication.Interfaces;
using System.Collections.Generic;
using System.Management.Automation;
using System.ServiceModel;

namespace Obrotro.AppLibrary.Sdk
{
    // This class abstracts the implementation of the common cmdlet Get-Base for use by all snapins based upon this service instance
    public abstract class PropertyFilteringGetCmdletBase : 
        PropertyFilteringGetCmdletBase<IPowerShellSdk>
    {
        /// <summary>
        /// Supplies the same shared constants object as the other base classes.
        /// </summary>
        protected PropertyFilteringGetCmdletBase() : base(Constants.Instance)
        {
        }

        /// <summary>
        /// Creates a new client per call rather than reusing one.
        /// </summary>
        protected override IPowerShellSdk CreateProxy(string adminAddress, string endpointAddress, SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, Fma.Sdk.Utilities.Logging.IFmaLog log, string virtualSiteId, IAuthenticationProfile authenticationProfile, SecurityMode? securityMode)
        {
            // Argument order must match the client constructor exactly, since several adjacent
            // parameters share the string type and a swap would still compile.
            return new PowerShellSdkClient(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
        }

        protected override Fma.Sdk.CommonCmdlets.ReturnRecord CommonGet(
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
            // The propertyList is forwarded untouched, so any selection of returned properties
            // rests with the Proxy call; the total count and records it returns reach the caller
            // unchanged.
            return Proxy.CommonGet(out totalAvailableResultCount, out records, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount);
        }
    }
}
