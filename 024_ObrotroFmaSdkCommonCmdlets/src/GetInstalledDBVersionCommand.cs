/*
 * Lists the database versions the service reports as possible, optionally limited to upgrades or
 * downgrades, and writes each Version separately. Process runs ProcessDataStore against the
 * default store, and derived commands can pass a data store.
 */
using System;
using System.Management.Automation;
using System.ServiceModel;

namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    /// <summary>
    /// Gets a list of the database versions installed.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, Strings.CommonCmdlets_InstalledDBVersion_NounSuffix)]
    [OutputType(typeof(Version))]
    [FmaHelpUri(@"https://sdk-docs.example/Database/Get-DBInstalledVersion/")]
    [FmaSdkDescription]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
    public abstract class GetInstalledDBVersionCommand : CommonCmdletBase
    {
        #region Constructors

        protected GetInstalledDBVersionCommand(IConstants constants)
            : base(constants)
        {
        }

        #endregion

        #region Parameters

        #region Upgrade

        /// <summary>
        /// Gets or sets whether only upgrade Versions should be returned.
        /// </summary>
        [Parameter]
        public SwitchParameter Upgrade { get; set; }

        #endregion // Upgrade

        #region Downgrade

        /// <summary>
        /// Gets or sets whether only downgrade Versions should be returned.
        /// </summary>
        [Parameter]
        public SwitchParameter Downgrade { get; set; }

        #endregion // Downgrade

        #endregion // Parameters

        #region Overrides

        protected override ReturnRecord Process()
        {
            return ProcessDataStore();
        }

        #endregion

        protected virtual ReturnRecord ProcessDataStore(string dataStore = null)
        {
            // Upgrade and Downgrade cannot be combined; setting both returns
            // InvalidParameterCombination without contacting the service.
            if (Upgrade && Downgrade)
            {
                return ReturnRecord.CreateRecord(ReturnCode.InvalidParameterCombination);
            }
            // The first flag is true only when neither switch is set, so exactly one of the first
            // three flags is true on each call; for example, -Upgrade sends (false, true, false).
            // The fourth flag is always false here.
            ReturnRecord retVal = Proxy.GetPossibleDBVersions(out Version[] versions, !Upgrade && !Downgrade, Upgrade, Downgrade, false, dataStore);

            if (retVal.IsSuccess)
            {
                // Each Version is written as its own pipeline object, in the order the service
                // returned them.
                Array.ForEach(versions, WriteObject);
            }

            return retVal;
        }
    }
}
