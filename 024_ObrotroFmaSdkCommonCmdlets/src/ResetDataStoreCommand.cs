/*
 * Resets one data store's configuration to default values through the service and writes the
 * resulting service status. DataStore is mandatory but allows null, so the caller must supply it
 * explicitly, even as $null.
 */
using System.Management.Automation;
using System.ServiceModel;
using Obrotro.Fma.Sdk.Utilities.Logging;

namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    /// <summary>
    /// Resets the data store configuration to default values
    /// </summary>
    [Cmdlet(VerbsCommon.Reset, Strings.CommonCmdlets_DBDataStore_NounSuffix, SupportsShouldProcess = true)]
    [OutputType(typeof(ServiceStatus))]
    [FmaHelpUri(@"https://sdk-docs.example/Database/Reset-DBDataStore/")]
    [FmaSdkDescription]
    [LogType(LoggingSupport.AddAdditionalValues)]
    public abstract class ResetDataStoreCommand : LoggingCommonCmdletBase
    {
        #region Constructors

        protected ResetDataStoreCommand(IConstants constants)
            : base(constants)
        {
        }

        #endregion

        #region Parameters

        #region DataStore

        /// <summary>
        /// Gets or sets the data store to apply changes to
        /// </summary>
        [Parameter(Mandatory = true, Position = 1)]
        [AllowNull]
        public string DataStore { get; set; }

        #endregion // DataStore

        #endregion // Parameters

        #region Overrides

        protected override ReturnRecord Process()
        {
            // LoggingId ties this change to the base class's logging. The status is written only
            // on success, and the return code is passed back either way.
            ReturnRecord retVal = Proxy.ResetDataStore(out ServiceStatus status, DataStore, LoggingId);
            if (retVal.IsSuccess)
            {
                WriteObject(status);
            }
            return retVal;
        }

        #endregion
    }
}
