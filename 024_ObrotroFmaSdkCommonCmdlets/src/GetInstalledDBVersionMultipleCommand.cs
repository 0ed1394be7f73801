/*
 * Adds a DataStore parameter to the installed-version listing so the same upgrade and downgrade
 * query can run against a chosen store. The inherited switch check and proxy call are reused
 * unchanged.
 */
using System.Management.Automation;

namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    /// <summary>
    /// Gets a list of the database versions installed.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, Strings.CommonCmdlets_InstalledDBVersionMultiple_NounSuffix)]
    [OutputType(typeof(System.Version))]
    [FmaHelpUri(@"https://sdk-docs.example/Database/Get-InstalledDBVersionMultiple/")]
    [FmaSdkDescription]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
    public abstract class GetInstalledDBVersionMultipleCommand : GetInstalledDBVersionCommand
    {
        #region Constructors

        protected GetInstalledDBVersionMultipleCommand(IConstants constants)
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

        protected override ReturnRecord Process()
        {
            // A null DataStore produces the same call as the base command's default.
            return ProcessDataStore(DataStore);
        }

        #endregion
    }
}
