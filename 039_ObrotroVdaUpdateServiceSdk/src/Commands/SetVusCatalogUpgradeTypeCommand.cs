using System;
using System.Globalization;
using System.Management.Automation;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.VdaUpdateService.Sdk.Commands
{
    /// <summary>
    /// Sets the upgrade type of a Machine Catalog.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "VusCatalogUpgradeType")]
    public class SetVusCatalogUpgradeTypeCommand : LoggingCmdletBase
    {
        #region parameters
        /// <summary>
        /// The unique Id of the Machine Catalog
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "SearchByUid")]
        public int CatalogUid { get; set; }

        /// <summary>
        /// The universally unique Id of the Machine Catalog
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "SearchByUuid")]
        public string CatalogUuid { get; set; }

        /// <summary>
        /// The unique name of the Machine Catalog
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "SearchByName")]
        public string CatalogName { get; set; }

        /// <summary>
        /// Upgrade type
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "SearchByUid")]
        [Parameter(Mandatory = true, ParameterSetName = "SearchByUuid")]
        [Parameter(Mandatory = true, ParameterSetName = "SearchByName")]
        public UpgradeType UpgradeType { get; set; }

        /// <summary>
        /// Gets/sets response mcs catalog uuid
        /// </summary>
        private Guid? ResponseCatalogUuid { get; set; }
        #endregion

        #region protected methods
        /// <summary>
        /// Performs processing on setting upgrade type of the machine catalog.
        /// </summary>
        protected override ReturnRecord Process()
        {
            // Assigned on every path, because an unmatched parameter set returns early from the
            // else branch.
            ReturnRecord returnRecord;
            Guid? svcResponseCatalogUuid = null;
            if (ParameterSetName.Equals("SearchByUid", StringComparison.Ordinal))
            {
                returnRecord = Proxy.SetVusCatalogUpgradeType(out svcResponseCatalogUuid,
                    "EntityUid", CatalogUid.ToString(CultureInfo.InvariantCulture), UpgradeType);
            }
            else if (ParameterSetName.Equals("SearchByUuid", StringComparison.Ordinal))
            {
                returnRecord = Proxy.SetVusCatalogUpgradeType(out svcResponseCatalogUuid,
                    "EntityUUID", CatalogUuid, UpgradeType);
            }
            else if (ParameterSetName.Equals("SearchByName", StringComparison.Ordinal))
            {
                returnRecord = Proxy.SetVusCatalogUpgradeType(out svcResponseCatalogUuid,
                    "EntityName", CatalogName, UpgradeType);
            }
            else
            {
                return ReturnRecord.CreateRecord(ReturnCode.FailedToInvokeTask);
            }
            // A catalog UUID in the response is the signal for EndProcessing to run the machine
            // sync.
            ResponseCatalogUuid = svcResponseCatalogUuid;
            return returnRecord;
        }

        /// <summary>
        /// Synchronizes the machines in the catalog after the upgrade type has been set.
        /// </summary>
        protected override void EndProcessing()
        {
            try
            {
                // When the service returns no catalog UUID, the sync is skipped without any error.
                if (ResponseCatalogUuid.HasValue)
                {
                    // The sync runs once, after all input has been processed, for the last catalog
                    // stored in Process.
                    ReturnRecord returnRecord = Proxy.SyncMachinesInCatalog(ResponseCatalogUuid.Value);
                    if (!returnRecord.IsSuccess)
                    {
                        ThrowTerminatingError(CreateErrorRecordForReturnRecord(returnRecord));
                    }
                }
            }
            catch (CommunicationException ex)
            {
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord<ReturnCode>(ex, ReturnCode.CommunicationFailure));
            }
            catch (Exception ex)
            {
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(ex, ReturnCode.Failed));
            }
            base.EndProcessing();
        }
        #endregion
    }
}
