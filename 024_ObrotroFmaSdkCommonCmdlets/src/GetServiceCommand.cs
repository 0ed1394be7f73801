/*
 * Abstract cmdlet base that retrieves service records through the property-filtering get pipeline
 * of its base class, and adds Metadata as one more filter parameter. The class supplies only two
 * hooks. CreateProxy builds the WCF client used for calls, and CommonGet forwards a filtered,
 * paged query to that client's CommonGet. Paging, filtering and writing results happen in the base
 * class, so a concrete subclass only has to pass its constants to the constructor.
 */
namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    using System.Collections.Generic;
    using System.Management.Automation;
    using System.ServiceModel;
    using Obrotro.Fma.Sdk.Filtering;
    using Obrotro.Fma.Sdk.Utilities.Logging;
    using Obrotro.Fma.Sdk.Utilities.Service;
    using Obrotro.Xaxd.Authentication.Interfaces;
    using Obrotro.Xaxd.Authentication.Profiles;
    using Obrotro.Xaxd.Wcf.Client.Models;

    /// <summary>
    /// Retrieves the Service objects from the specified service host.
    /// </summary>
    public abstract class GetServiceCommand : PropertyFilteringGetCmdletBase<ICommonCmdlets>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetServiceCommand"/> class.
        /// </summary>
        /// <param name="constants">The constants value</param>
        protected GetServiceCommand(IConstants constants)
            : base(constants)
        {
        }

        /// <summary>
        /// Gets or sets Metadata filter
        /// </summary>
        [FilterParameter]
        [Parameter]
        public string Metadata { get; set; }

        /// <inheritdoc/>
        protected override ICommonCmdlets CreateProxy(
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
            // Every connection, authentication and tracing argument goes to the client unchanged
            // and in the same order. The bearer token and the authentication profile are not
            // inspected here, so CommonCmdletsClient decides which of them applies.
            return new CommonCmdletsClient(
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

        /// <inheritdoc/>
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
            // The proxy fills both out parameters, so totalAvailableResultCount and records hold
            // whatever it returns. The skip and maximumResultCount values are not checked here.
            return this.Proxy.CommonGet(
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
