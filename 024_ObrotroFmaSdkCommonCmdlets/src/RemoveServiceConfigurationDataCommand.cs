/*
 * Removes one named entry from the service configuration data. Name is the only parameter and goes
 * straight to the proxy along with the logging id. Nothing is written to the pipeline, and the
 * returned status is what the base class reports.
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
    /// Removes a key-value pair from the service configuration data.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, Strings.CommonCmdlets_ServiceConfigurationData_NounSuffix, DefaultParameterSetName = "Filter", SupportsShouldProcess = true)]
    [FmaHelpUri(@"https://sdk-docs.example/Broker/Remove-ConfigData/")]
    [FmaSdkDescription]
    [LogType(LoggingSupport.AddAdditionalValues)]
    [FilterAttribute("Name", 1, "Name", typeof(string), nameof(ServiceConfigurationData), new[] { "Name" }, "Obrotro.Xaxd.Configuration.SqlServerConfigurationStorageService", "ServiceConfigurationData", "Name", "Value")]
    public abstract class RemoveServiceConfigurationDataCommand : LoggingCommonCmdletBase
    {
        #region Constructors

        protected RemoveServiceConfigurationDataCommand(IConstants constants) :
            base(constants)
        {
        }

        #endregion

        #region Parameters

        #region Name

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [Parameter(Position = 1)]
        public string Name { get; set; }

        #endregion

        #endregion

        #region Overrides

        protected override ReturnRecord Process()
        {
            // Name is not checked here; a null, empty or unknown name goes to the service as
            // given.
            return Proxy.RemoveServiceConfigurationData(Name, LoggingId);
        }

        #endregion
    }
}
