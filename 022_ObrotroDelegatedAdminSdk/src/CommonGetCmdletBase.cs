using System.Collections.Generic;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Wcf.Client.Models;

namespace Obrotro.DelegatedAdmin.Sdk
{
    /// <summary>Base class for cmdlets that access data using the common paging get mechanism.</summary>
    public abstract class CommonGetCmdletBase : CommonGetCmdletBase<IDelegatedAdminContract>
    {
        /// <summary>Constructs an instance of the class.  Sets the constants to be used when executing the cmdlet.</summary>
        /// <returns>An instance of <see cref="CommonGetCmdletBase" />.</returns>
        protected CommonGetCmdletBase() : base(Constants.Instance)
        {
        }

        /// <summary>Create a proxy for calling the service.</summary>
        protected override IDelegatedAdminContract CreateProxy(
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
            // Each cmdlet call builds a new proxy. Only the first proxy in the process fills the
            // shared cloud admin cache, because later calls find it already set.
            var proxy = new DelegatedAdminContractClient(
                adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
            // The cache must be filled before any Administrator is built from a name. Without it a
            // cloud admin's name would fall through to SID lookup, which returns null for a name
            // it cannot resolve.
            IdentityHelper.InitialiseCloudIdentityCache(proxy);
            // The returned proxy is the one later used by CommonGet, so the cache and the paging
            // queries share one connection setup.
            return proxy;
        }

        /// <summary>Get objects from the service.</summary>
        /// <param name="totalAvailableResultCount">Total available results matching the filtering criteria.</param>
        /// <param name="records">Records of the object type from the target service.</param>
        /// <param name="operationName">The name of the get operation to execute, for example GetHost, GetMasterImage, etc.</param>
        /// <param name="arguments">Additional arguments to the query.</param>
        /// <param name="variables">Named values to append to the result objects.</param>
        /// <param name="propertyList">The list of properties (field names) to be returned in each result record.</param>
        /// <param name="skip">The index of the first matching object to return.  This may be used for paging.</param>
        /// <param name="maximumResultCount">The maximum number of objects to return.</param>
        /// <param name="returnTotalAvailableResultCount">Indicate whether the count of matching results should be returned.  This allows the client to determine the total size of the match set for provision of paging hints.</param>
        /// <returns>The <see cref="ReturnRecord"/> result.</returns>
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
            // Results are passed back unchanged. Unlike the property-filtering base, this path
            // never rewrites administrator names and never refreshes the cloud admin cache.
            return Proxy.CommonGet(out totalAvailableResultCount, out records, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount);
        }
    }
}
