using System.Management.Automation;

namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    /// <summary>
    /// Test that the database defined in "Set-DBConnection" exists and that the current user's access has been configured correctly
    /// </summary>
    [Cmdlet(VerbsDiagnostic.Test, Strings.CommonCmdlets_DBConnection_NounSuffix)]
    [OutputType(typeof(string))]
    [FmaHelpUri(@"https://sdk-docs.example/Database/Test-DBConnection/")]
    [FmaSdkDescription]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
    public abstract class TestDBConnectionMultipleCommand : TestDBConnectionCommand
    {
        #region Constructors

        protected TestDBConnectionMultipleCommand(IConstants constants)
            : base(constants)
        {
        }

        #endregion

        #region Parameters

        #region DataStore

        /// <summary>
        /// Gets or sets the data store to apply changes to
        /// </summary>
        /// <remarks>
        /// Position differs per parameter set because the login and password set takes one more
        /// positional argument before DataStore.
        /// </remarks>
        [Parameter(Position = 2, ParameterSetName = "DB Connections")]
        [Parameter(Position = 2, ParameterSetName = "SqlCredentials")]
        [Parameter(Position = 3, ParameterSetName = "SqlLoginAndPassword")]
        [AllowNull]
        public string DataStore { get; set; }

        #endregion // DataStore

        #endregion // Parameters

        #region Overrides

        protected override ReturnRecord Process()
        {
            // DataStore is optional; a null value selects the default store.
            return ProcessDataStore(DataStore);
        }

        #endregion
    }
}
