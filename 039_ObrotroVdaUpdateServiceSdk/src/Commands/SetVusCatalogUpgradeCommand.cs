/*
 * Reschedules the upgrade of a Machine Catalog in two steps that share state through the instance.
 * Process picks one of six parameter sets (catalog by UID, UUID or name, each Now or Future) and
 * calls SetVusCatalogUpgrade. It then writes the returned CatalogUpgrade and stores the schedule
 * id the service hands back in ScheduleId. If an id was stored, EndProcessing calls
 * SetVusCatalogMachineUpgrade with that id, ScheduledTimeInUtc and DurationInHours. It therefore
 * depends on Process having run first and having left ScheduledTimeInUtc holding the time actually
 * used.
 */
using System;
using System.Globalization;
using System.Management.Automation;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.VdaUpdateService.Sdk.Commands
{
    /// <summary>
    /// Changes the upgrade schedule of the machines in a Machine Catalog.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "VusCatalogUpgrade")]
    [OutputType(typeof(CatalogUpgrade))]
    public class SetVusCatalogUpgradeCommand : LoggingCmdletBase
    {
        #region parameters

        /// <summary>
        /// machine catalog unique Id
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "SetByUidFuture")]
        [Parameter(Mandatory = true, ParameterSetName = "SetByUidNow")]
        public int CatalogUid { get; set; }

        /// <summary>
        /// machine catalog universally unique Id
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "SetByUuidNow")]
        [Parameter(Mandatory = true, ParameterSetName = "SetByUuidFuture")]
        public string CatalogUuid { get; set; }

        /// <summary>
        /// machine catalog name
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "SetByNameFuture")]
        [Parameter(Mandatory = true, ParameterSetName = "SetByNameNow")]
        public string CatalogName { get; set; }

        /// <summary>
        /// time of day for the upgrade operation in UTC timezone
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "SetByUidFuture")]
        [Parameter(Mandatory = false, ParameterSetName = "SetByUuidFuture")]
        [Parameter(Mandatory = false, ParameterSetName = "SetByNameFuture")]
        public DateTime ScheduledTimeInUtc { get; set; }

        /// <summary>
        /// start upgrade now or not
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "SetByUidNow")]
        [Parameter(Mandatory = false, ParameterSetName = "SetByUuidNow")]
        [Parameter(Mandatory = false, ParameterSetName = "SetByNameNow")]
        public SwitchParameter UpgradeNow { get; set; } = false;

        /// <summary>
        /// duration of the machine maintenance window during upgrade (in hours)
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "SetByUidFuture")]
        [Parameter(Mandatory = false, ParameterSetName = "SetByUuidFuture")]
        [Parameter(Mandatory = false, ParameterSetName = "SetByNameFuture")]
        [Parameter(Mandatory = false, ParameterSetName = "SetByUidNow")]
        [Parameter(Mandatory = false, ParameterSetName = "SetByUuidNow")]
        [Parameter(Mandatory = false, ParameterSetName = "SetByNameNow")]
        public int DurationInHours { get; set; } = Int32.MinValue;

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
            // Returned with no proxy call, and with ScheduleId left null, when no parameter set
            // name below matches.
            ReturnRecord returnRecord = ReturnRecord.CreateRecord(ReturnCode.FailedToInvokeTask);
            Guid? svcResponseScheduleId = null;
            CatalogUpgrade catalogUpgradeObject = null;
            // Remains default(DateTime) unless UpgradeNow is present; only the Now branches pass
            // it.
            DateTime upgradeNowTime = default(DateTime);

            if (UpgradeNow.IsPresent)
            {
                // One minute after the current UTC time, so 14:20:05 becomes 14:21:05.
                upgradeNowTime = DateTime.UtcNow.AddMinutes(1);
                // Copies the computed time into ScheduledTimeInUtc, which is not bound in Now
                // sets. EndProcessing reads that property, so without this copy it would send
                // default(DateTime) for the machines while the catalog got upgradeNowTime.
                ScheduledTimeInUtc = upgradeNowTime;
            }

            // ScheduledTimeInUtc is optional in Future sets, so an omitted value arrives here as
            // default(DateTime). DurationInHours is optional everywhere and arrives as
            // Int32.MinValue when not given.
            if (ParameterSetName.Equals("SetByUidFuture", StringComparison.Ordinal))
            {
                // The UID is sent as an invariant-culture string, so 27 becomes "27", matching the
                // string identifier used by the UUID and name branches.
                returnRecord = Proxy.SetVusCatalogUpgrade(
                    out svcResponseScheduleId, out catalogUpgradeObject, "EntityUid", CatalogUid.ToString(CultureInfo.InvariantCulture), ScheduledTimeInUtc, DurationInHours);
            }
            else if (ParameterSetName.Equals("SetByUuidFuture", StringComparison.Ordinal))
            {
                returnRecord = Proxy.SetVusCatalogUpgrade(
                    out svcResponseScheduleId, out catalogUpgradeObject, "EntityUUID", CatalogUuid, ScheduledTimeInUtc, DurationInHours);
            }
            else if (ParameterSetName.Equals("SetByNameFuture", StringComparison.Ordinal))
            {
                returnRecord = Proxy.SetVusCatalogUpgrade(
                    out svcResponseScheduleId, out catalogUpgradeObject, "EntityName", CatalogName, ScheduledTimeInUtc, DurationInHours);
            }
            else if (ParameterSetName.Equals("SetByUidNow", StringComparison.Ordinal))
            {
                returnRecord = Proxy.SetVusCatalogUpgrade(
                    out svcResponseScheduleId, out catalogUpgradeObject, "EntityUid", CatalogUid.ToString(CultureInfo.InvariantCulture), upgradeNowTime, DurationInHours);
            }
            else if (ParameterSetName.Equals("SetByUuidNow", StringComparison.Ordinal))
            {
                returnRecord = Proxy.SetVusCatalogUpgrade(
                    out svcResponseScheduleId, out catalogUpgradeObject, "EntityUUID", CatalogUuid, upgradeNowTime, DurationInHours);
            }
            else if (ParameterSetName.Equals("SetByNameNow", StringComparison.Ordinal))
            {
                returnRecord = Proxy.SetVusCatalogUpgrade(
                    out svcResponseScheduleId, out catalogUpgradeObject, "EntityName", CatalogName, upgradeNowTime, DurationInHours);
            }

            // Each run of Process overwrites ScheduleId, so EndProcessing acts on the id from the
            // last run. A null id makes EndProcessing skip the machine step.
            ScheduleId = svcResponseScheduleId;

            // Written whatever the return code is.
            WriteObject(catalogUpgradeObject);

            return returnRecord;
        }

        /// <summary>
        /// Reschedules the machines of the catalog after Process has updated the catalog schedule.
        /// It passes ScheduledTimeInUtc, which Process sets to the computed upgrade-now time for
        /// a "Now" run.
        /// </summary>
        protected override void EndProcessing()
        {
            // The machine step runs once, at the end of the command. Any failure in it ends the
            // command with a terminating error instead of a returned record.
            try
            {
                if (ScheduleId.HasValue)
                {
                    // Uses the same duration as the catalog call, including the Int32.MinValue
                    // default when DurationInHours was not given.
                    ReturnRecord returnRecord = Proxy.SetVusCatalogMachineUpgrade(ScheduleId.Value, ScheduledTimeInUtc, DurationInHours);
                    if (!returnRecord.IsSuccess)
                    {
                        // A service-side failure is turned into an error record built from the
                        // returned code.
                        ThrowTerminatingError(CreateErrorRecordForReturnRecord(returnRecord));
                    }
                }
            }
            catch (CommunicationException ex)
            {
                // The CommunicationException catch must stay above the general one, because C#
                // rejects a catch for a derived type placed after its base type.
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord<ReturnCode>(ex, ReturnCode.CommunicationFailure));
            }
            catch (Exception ex)
            {
                ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(ex, ReturnCode.Failed));
            }
            // Reached only when no terminating error was thrown, since ThrowTerminatingError never
            // returns normally.
            base.EndProcessing();
        }
        #endregion
    }
}
