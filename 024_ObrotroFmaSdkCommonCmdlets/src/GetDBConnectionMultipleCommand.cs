/*
 * Adds a DataStore parameter to the connection-string query so the caller can choose which store
 * to read. Only Process changes: it passes DataStore into the inherited ProcessDataStore, which
 * makes the proxy call and writes the output.
 */
using System.Management.Automation;

namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    /// <summary>
    /// Gets the database connection string currently in effect.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, Strings.CommonCmdlets_DBConnection_NounSuffix)]
    [OutputType(typeof(string))]
    [FmaHelpUri(@"https://sdk-docs.example/Database/Get-DBConnection/")]
    [FmaSdkDescription]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
    public abstract class GetDBConnectionMultipleCommand : GetDBConnectionCommand
    {
        #region Constructors

        protected GetDBConnectionMultipleCommand(IConstants constants)
            : base(constants)
        {
        }

        #endregion

        #region Parameters

        #region DataStore

        /// <summary>
        /// Gets or sets the data store to apply changes to
        /// </summary>
        [Parameter(Position = 1)]
        [AllowNull]
        public string DataStore { get; set; }

        #endregion // DataStore

        #endregion // Parameters

        #region Overrides

        protected override ReturnRecord Process()
        {
            // DataStore allows null, and a null value reaches the proxy just as the base command's
            // parameterless call would, so leaving it out behaves like the single-store command.
            return ProcessDataStore(DataStore);
        }

        #endregion
    }
}
