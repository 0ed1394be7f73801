/*
 * Asks the service for a script that moves the named database to TargetVersion and writes it as a
 * PSObject with Script, NeedsExclusiveAccess and CanUndo properties. Process calls
 * ProcessDataStore without a data store, and derived commands can pass one. If the call succeeds
 * but returns no script, the cmdlet ends with a terminating error instead of writing nothing.
 */
using System;
using System.Management.Automation;
using System.ServiceModel;

namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    /// <summary>
    /// Gets the script to reset the specified database to the specified version.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, Strings.CommonCmdlets_DBVersionChangeScript_NounSuffix)]
    [OutputType(typeof(string))]
    [OutputType(typeof(bool))]
    [OutputType(typeof(PSObject))]
    [FmaHelpUri(@"https://sdk-docs.example/Database/Get-DBVersionChangeScript/")]
    [FmaSdkDescription]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
    public abstract class GetDBVersionChangeScriptCommand : CommonCmdletBase
    {
        #region Constructors

        protected GetDBVersionChangeScriptCommand(IConstants constants)
            : base(constants)
        {
        }

        #endregion

        #region Parameters

        #region DatabaseName

        /// <summary>
        /// Gets or sets the name of the database to change the version of.
        /// </summary>
        [Parameter(Mandatory = true)]
        [ValidateLength(1, 128)]
        public string DatabaseName { get; set; }

        #endregion // DatabaseName

        #region TargetVersion

        /// <summary>
        /// Gets or sets the version to change the database to.
        /// </summary>
        [Parameter(Mandatory = true)]
        [ValidateNotNull]
        public Version TargetVersion { get; set; }

        #endregion // TargetVersion

        #region AzureDatabase

        /// <summary>
        /// Gets or sets whether the database is an Azure database.
        /// </summary>
        [Parameter(Mandatory = false)]
        public SwitchParameter AzureDatabase { get; set; }

        #endregion // AzureDatabase

        #endregion // Parameters

        #region Overrides

        protected override ReturnRecord Process()
        {
            return ProcessDataStore();
        }

        #endregion

        protected virtual ReturnRecord ProcessDataStore(string dataStore = null)
        {
            // The AzureDatabase switch is cast to bool, so an absent switch sends false. The two
            // out flags come back with the script and are shown only when a script exists.
            ReturnRecord retval = Proxy.GetDBVersionChangeScript(out string script, out bool needsExclusiveAccess, out bool canUndo, DatabaseName, TargetVersion, dataStore, (bool)AzureDatabase);

            if (retval.IsSuccess)
            {
                // A null script on a successful call is treated as NoDatabaseUpgradeAvailable
                // rather than as empty output.
                if (script != null)
                {
                    PSObject output = new PSObject();
                    output.Properties.Add(new PSNoteProperty("Script", script));
                    output.Properties.Add(new PSNoteProperty("NeedsExclusiveAccess", needsExclusiveAccess));
                    output.Properties.Add(new PSNoteProperty("CanUndo", canUndo));

                    WriteObject(output);
                }
                else
                {
                    // ThrowTerminatingError stops the pipeline here, so the return below is never
                    // reached in this branch.
                    ThrowTerminatingError(CreateErrorRecordForReturnRecord(ReturnRecord.CreateRecord(ReturnCode.NoDatabaseUpgradeAvailable)));
                }
            }

            // On failure nothing is written, and the proxy's status is returned for the base class
            // to report.
            return retval;
        }
    }
}
