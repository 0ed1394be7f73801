using System.Management.Automation;

namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    /// <summary>
    /// The Get-DBVersionChangeScriptMultiple cmdlet gets the script to reset the  database to the specified version.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, Strings.CommonCmdlets_DBVersionChangeScriptMultiple_NounSuffix)]
    [OutputType(typeof(string))]
    [OutputType(typeof(bool))]
    [OutputType(typeof(PSObject))]
    [FmaHelpUri(@"https://sdk-docs.example/Database/Get-DBVersionChangeScriptMultiple/")]
    [FmaSdkDescription]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
    public abstract class GetDBVersionChangeScriptMultipleCommand : GetDBVersionChangeScriptCommand
    {
        #region Constructors

        protected GetDBVersionChangeScriptMultipleCommand(IConstants constants)
            : base(constants)
        {
        }

        #endregion

        #region Parameters

        #region DataStore

        /// <summary>
        /// Gets or sets the data store to apply changes to
        /// </summary>
        [Parameter]
        [AllowNull]
        public string DataStore { get; set; }

        #endregion // DataStore

        #endregion // Parameters

        #region Overrides

        /// <inheritdoc/>
        protected override ReturnRecord Process()
        {
            // Passes the chosen data store to the shared logic; null selects the default store.
            return ProcessDataStore(DataStore);
        }

        #endregion
    }
}
