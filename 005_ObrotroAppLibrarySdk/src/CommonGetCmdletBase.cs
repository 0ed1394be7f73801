/*
 * Adapts the generic get-cmdlet base to the IPowerShellSdk contract. The constructor hands the
 * shared Constants.Instance to the base, CreateProxy builds a PowerShellSdkClient from the
 * connection settings passed in, and CommonGet forwards a paged query through the inherited Proxy.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Xaxd.Wcf.Client.Models;
using Obrotro.Xaxd.Authentication.Interfaces;
using System.Collections.Generic;
using System.ServiceModel;

namespace Obrotro.AppLibrary.Sdk
{
    // This class abstracts the implementation of the common cmdlet Get-Base for use by all snapins based upon this service instance
    public abstract class CommonGetCmdletBase : CommonGetCmdletBase<IPowerShellSdk>
    {
        /// <summary>
        /// Only forwards the shared constants object; this class holds no fields of its own.
        /// </summary>
        protected CommonGetCmdletBase() : base(Constants.Instance)
        {
        }

        /// <summary>
        /// Every call returns a new client.
        /// </summary>
        protected override IPowerShellSdk CreateProxy(string adminAddress, string endpointAddress, SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, Fma.Sdk.Utilities.Logging.IFmaLog log, string virtualSiteId, IAuthenticationProfile authenticationProfile, SecurityMode? securityMode)
        {
            // All twelve arguments pass through unchanged and in order, so a change to this
            // constructor's signature must be made in the two sibling base classes as well.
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
            // Pure pass-through: skip and maximumResultCount are not checked here, so skip 20 with
            // maximum 10 reaches the service as-is, and both out values come straight from the
            // Proxy call.
            return Proxy.CommonGet(out totalAvailableResultCount, out records, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount);
        }
    }
}
