/*
 * Fetches all data store configurations from the service and writes each one to the pipeline.
 * Output happens only when the call succeeds and the array is non-null, and the status is returned
 * in every case.
 */
using System.Management.Automation;

namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    /// <summary>
    /// Gets the data store configuration.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, Strings.CommonCmdlets_DBDataStore_NounSuffix)]
    [OutputType(typeof(DataStoreConfiguration))]
    [FmaHelpUri(@"https://sdk-docs.example/Database/Get-DBDataStore/")]
    [FmaSdkDescription]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
    public abstract class GetDataStoreCommand : CommonCmdletBase
    {
        #region Constructors

        protected GetDataStoreCommand(IConstants constants)
            : base(constants)
        {
        }

        #endregion

        #region Overrides

        protected override ReturnRecord Process()
        {
            ReturnRecord retVal = Proxy.GetDataStore(out DataStoreConfiguration[] configInfo);
            if (retVal.IsSuccess && configInfo != null)
            {
                // Passing true enumerates the array, so each configuration becomes a separate
                // pipeline object; an empty array writes nothing.
                WriteObject(configInfo, true);
            }

            return retVal;
        }

        #endregion
    }
}
