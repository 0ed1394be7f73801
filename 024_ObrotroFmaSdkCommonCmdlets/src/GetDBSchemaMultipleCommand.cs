using System.Management.Automation;

namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    /// <summary>
    /// The Get-DBSchemaMultiple cmdlet returns sql script that may be used to set up the database for use by the delivery controller.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, Strings.CommonCmdlets_DBSchemaMultiple_NounSuffix, DefaultParameterSetName = "DatabaseName")]
    [OutputType(typeof(string))]
    [FmaHelpUri(@"https://sdk-docs.example/Database/Get-DBSchemaMultiple/")]
    [FmaSdkDescription]
    public abstract class GetDBSchemaMultipleCommand : GetDBSchemaCommand
    {
        #region Constructors

        protected GetDBSchemaMultipleCommand(IConstants constants)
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
            // Passes the chosen data store to the shared schema logic; null selects the default
            // store.
            return ProcessDataStore(DataStore);
        }

        #endregion
    }
}
