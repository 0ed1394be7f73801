/*
 * Reads the database connection string the service currently uses and writes it to the pipeline.
 * Process calls ProcessDataStore with no data store, and derived commands can override Process to
 * send a specific store name down the same path.
 */
using System.Management.Automation;
using System.ServiceModel;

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
    public abstract class GetDBConnectionCommand : CommonCmdletBase
    {
        #region Constructors

        protected GetDBConnectionCommand(IConstants constants)
            : base(constants)
        {
        }

        #endregion

        #region Overrides

        protected override ReturnRecord Process()
        {
            return ProcessDataStore();
        }

        #endregion

        protected virtual ReturnRecord ProcessDataStore(string dataStore = null)
        {
            // A null dataStore goes to the proxy unchanged.
            ReturnRecord retval = Proxy.GetDBConnection(out string dbConnectionString, dataStore);

            // The string is written only on success; the status is returned either way for the
            // base class to report.
            if (retval.IsSuccess)
            {
                WriteObject(dbConnectionString);
            }

            return retval;
        }
    }
}
