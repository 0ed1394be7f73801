/*
 * Retrieves service configuration name and value entries through the shared filtered-get pipeline
 * of CommonGetCmdletBase. Name and Value are marked as filter parameters, so the base Process
 * leaves them out of the plain argument dictionary it builds. Paging, sorting, partial-data
 * warnings and total-count reporting all come from that base Process. This class only supplies how
 * the proxy is built and sends the base class's CommonGet request straight to the proxy.
 */
using Obrotro.Fma.Sdk.Filtering;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Wcf.Client.Models;
using System.ServiceModel;
using System.Management.Automation;
using Obrotro.Fma.Sdk.Utilities.Logging;

namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    /// <summary>
    /// Gets the service configuration data for the service.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, Strings.CommonCmdlets_ServiceConfigurationData_NounSuffix, DefaultParameterSetName = "Filter")]
    [OutputType(typeof(ServiceConfigurationData))]
    [FmaHelpUri(@"https://sdk-docs.example/Broker/Get-ConfigData/")]
    [FmaSdkDescription]
    [LogType(LoggingSupport.None)]
    [FilterAttribute("Name", nameof(ServiceConfigurationData), new[] { "Name", "Value" }, "Obrotro.Xaxd.Configuration.SqlServerConfigurationStorageService", "ServiceConfigurationData", "Name", "Value")]
    public abstract class GetServiceConfigurationDataCommand : CommonGetCmdletBase<ICommonCmdlets>
    {
        #region Constructors

        protected GetServiceConfigurationDataCommand(IConstants constants) :
            base(constants)
        {
        }

        #endregion

        #region Parameters

        #region Name

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [Parameter]
        [FilterParameter]
        public string[] Name { get; set; }

        #endregion

        #region Value

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        [Parameter]
        [FilterParameter]
        public string[] Value { get; set; }

        #endregion

        #endregion

        #region Overrides

        protected override ICommonCmdlets CreateProxy(
            string adminAddress, string endpointAddress, SdkBinding? adminBinding, CmdletAuthType authType,
            string bearerToken, string adminClientIP,
            string traceParent, string traceState,
            IFmaLog log,
            string virtualSiteId,
            IAuthenticationProfile authenticationProfile,
            SecurityMode? securityMode)
        {
            // Every connection setting passes to CommonCmdletsClient unchanged.
            return new CommonCmdletsClient(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
        }

        protected override ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName, System.Collections.Generic.Dictionary<string, object> arguments, System.Collections.Generic.Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount)
        {
            // The base Process calls this once with the operation name, arguments, filter
            // variables, property subset and paging values it has assembled. The status and out
            // values are returned exactly as the proxy produced them, and the base class handles
            // empty results and partial data.
            return Proxy.CommonGet(out totalAvailableResultCount, out records, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount);
        }

        #endregion
    }
}
