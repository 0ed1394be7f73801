using System.Collections.Generic;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Wcf.Client.Models;

namespace Obrotro.DelegatedAdmin.Sdk
{
    /// <summary>Base class for cmdlets that access Administration data using the common paging get mechanism.</summary>
    public abstract class PropertyFilteringGetCmdletBase : PropertyFilteringGetCmdletBase<IDelegatedAdminContract>
    {
        /// <summary>Constructs an instance of the class.  Sets the constants to be used when executing the cmdlet.</summary>
        protected PropertyFilteringGetCmdletBase() : base(Constants.Instance)
        {
        }

        /// <summary>Create a proxy for calling the service.</summary>
        protected override IDelegatedAdminContract CreateProxy(string adminAddress, string endpointAddress, SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, IFmaLog log, string virtualSiteId, IAuthenticationProfile authenticationProfile, SecurityMode? securityMode)
        {
            var proxy = new DelegatedAdminContractClient(
                adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
            // This is the only base that sends the SDK version header. The service may shape its
            // replies by this version, so the post-processing in CommonGet relies on the header
            // being present.
            proxy.SetCustomHeaders(new Dictionary<string, string> { { Constants.WcfClientVersionHeader, Constants.PowerShellSdkVersion } });
            // The cache is filled once per process before the first query. The first query runs a
            // separate GetAdministrator lookup of enabled non-SID admins.
            IdentityHelper.InitialiseCloudIdentityCache(proxy);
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
            // A failed result is returned without touching the records, so a failed query never
            // clears or replaces the cloud admin cache.
            var result = Proxy.CommonGet(out totalAvailableResultCount, out records, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount);
            // This matches the operation name exactly, so only administrator queries have their
            // names converted. A change in the name's case or spelling would silently skip the
            // conversion.
            if(result.IsSuccess && operationName == "GetAdministrator")
                IdentityHelper.ConvertAdministratorIdsToNames(records);
            return result;
        }
    }
}
