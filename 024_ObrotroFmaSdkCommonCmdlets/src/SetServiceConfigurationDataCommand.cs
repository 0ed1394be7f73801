/*
 * Stores a value under a named key in the service configuration data and writes the entry the
 * service returns. PowerShell enforces the ValidateLength limits before Process runs: 1 to 64
 * characters for Name and 1 to 1000 for Value. Name also carries a character check.
 */
using System.Management.Automation;
using System.ServiceModel;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Wcf.Client.Models;

namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    /// <summary>
    /// Changes the value of a particular key in the service configuration data.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, Strings.CommonCmdlets_ServiceConfigurationData_NounSuffix, DefaultParameterSetName = "Default")]
    [FmaHelpUri(@"https://sdk-docs.example/Broker/Set-ConfigData/")]
    [OutputType(typeof(ServiceConfigurationData))]
    [FmaSdkDescription]
    [LogType(LoggingSupport.AddAdditionalValues)]
    public abstract class SetServiceConfigurationDataCommand : LoggingCommonCmdletBase
    {
        #region Constructors

        protected SetServiceConfigurationDataCommand(IConstants constants) :
            base(constants)
        {
        }

        #endregion

        #region Parameters

        #region Name

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [Parameter(Mandatory = true, Position = 1)]
        [ValidateCharacters(@"\/;:#*?=<>|[]()""'")]
        [ValidateLength(1, 64)]
        public string Name { get; set; }

        #endregion

        #region Value

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        [Parameter(Mandatory = true)]
        [ValidateLength(1, 1000)]
        public string Value { get; set; }

        #endregion

        #endregion

        #region Overrides

        protected override ReturnRecord Process()
        {
            // LoggingId links this change to the base class's logging.
            ReturnRecord retVal = Proxy.SetServiceConfigurationData(out ServiceConfigurationData serviceConfigurationData, Name, Value, LoggingId);
            if (retVal.IsSuccess)
            {
                // The object written is the entry returned by the service, not the input values;
                // nothing is written on failure.
                WriteObject(serviceConfigurationData);
            }
            return retVal;
        }

        #endregion
    }
}
