using System;
using System.Globalization;
using System.Management.Automation;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.VdaUpdateService.Sdk.Commands
{
    /// <summary>
    /// Removes the upgrade schedule of the machines in a Machine Catalog.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "VusCatalogUpgrade")]
    public class RemoveVusCatalogUpgradeCommand : LoggingCmdletBase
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
        /// Force complete the upgrade
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "SearchByUid")]
        [Parameter(Mandatory = false, ParameterSetName = "SearchByUuid")]
        [Parameter(Mandatory = false, ParameterSetName = "SearchByName")]
        public SwitchParameter Force { get; set; }

        /// <summary>
        /// The upgrade schedule ID.
        /// </summary>
        private Guid? ScheduleId { get; set; }
        #endregion

        #region protected methods
        /// <summary>
        /// Performs processing on upgrade schedule of machines in a Catalog
        /// </summary>
        protected override ReturnRecord Process()
        {
            // Returned unchanged when no parameter set branch matches.
            ReturnRecord returnRecord = ReturnRecord.CreateRecord(ReturnCode.FailedToInvokeTask);
            // Stays null unless the service reports a schedule ID, and EndProcessing then skips
            // the machine-level removal.
            Guid? svcResponseScheduleId = null;
            if (ParameterSetName.Equals("SearchByUid", StringComparison.Ordinal))
            {
                returnRecord = Proxy.RemoveVusCatalogUpgrade(out svcResponseScheduleId,
                    "EntityUid", CatalogUid.ToString(CultureInfo.InvariantCulture), Force.ToBool());
            }
            else if (ParameterSetName.Equals("SearchByUuid", StringComparison.Ordinal))
            {
                returnRecord = Proxy.RemoveVusCatalogUpgrade(out svcResponseScheduleId,
                    "EntityUUID", CatalogUuid, Force.ToBool());
            }
            else if (ParameterSetName.Equals("SearchByName", StringComparison.Ordinal))
            {
                returnRecord = Proxy.RemoveVusCatalogUpgrade(out svcResponseScheduleId,
                    "EntityName", CatalogName, Force.ToBool());
            }
            // Stored for EndProcessing, which runs after every pipeline input has been processed
            // and sees only the last stored value.
            ScheduleId = svcResponseScheduleId;
            return returnRecord;
        }

        /// <summary>
        /// Removes the upgrade schedule of the machines in the Catalog.
        /// </summary>
        protected override void EndProcessing()
        {
            // The machine-level removal runs as a second call only after Process has removed the
            // catalog schedule and returned its ID.
            try
            {
                if (ScheduleId.HasValue)
                {
                    ReturnRecord returnRecord = Proxy.RemoveVusCatalogMachineUpgrade(ScheduleId.Value);
                    // A failed service result ends the command with a terminating error built from
                    // that record.
                    if (!returnRecord.IsSuccess)
                    {
                        ThrowTerminatingError(CreateErrorRecordForReturnRecord(returnRecord));
                    }
                }
            }
            catch (CommunicationException ex)
            {
                // WCF communication faults are reported with the CommunicationFailure code so they
                // can be told apart from other failures.
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord<ReturnCode>(ex, ReturnCode.CommunicationFailure));
            }
            catch (Exception ex)
            {
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(ex, ReturnCode.Failed));
            }
            // Reached only when no terminating error was thrown, because ThrowTerminatingError
            // does not return.
            base.EndProcessing();
        }
        #endregion
    }
}
