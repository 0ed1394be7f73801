/*
 * Schedules an upgrade for a set of machines through one WCF proxy call, choosing the call's
 * arguments from the parameter set PowerShell bound. Machines are named by UUID, name or integer
 * UID, each in a Now and a Future variant, giving six sets. Every set passes the entity-kind
 * string, a string array of identifiers, a start time, the duration and the two optional package
 * URIs. Future sets send the caller's ScheduledTimeInUtc, while Now sets send a time computed in
 * Process. The schedule objects from the service are written to the pipeline, and the service's
 * return record is handed back to the caller of Process.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Management.Automation;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.VdaUpdateService.Sdk.Commands
{
    /// <summary>
    /// Schedules a new upgrade for machines.
    /// </summary>
    [Cmdlet(VerbsCommon.New, "VusMachineUpgrade")]
    [OutputType(typeof(MachineScheduleObject))]
    public class NewVusMachineUpgradeCommand : WcfCmdletBase
    {
        #region parameters
        /// <summary>
        /// Gets/sets the machine UUIDs
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidNow")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidFuture")]
        public string[] MachineUuid;

        /// <summary>
        /// Gets/sets the machine names
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameNow")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameFuture")]
        public string[] MachineName;

        /// <summary>
        /// Gets/sets the machines' UIDs.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidNow")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidFuture")]
        public int[] MachineUid;

        /// <summary>
        /// Gets/sets the time of day that the upgrade operation will take place
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidFuture")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameFuture")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidFuture")]
        public DateTime ScheduledTimeInUtc { get; set; }

        /// <summary>
        /// Gets/sets a flag indicating whether the machine should start the operation immediately.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidNow")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameNow")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidNow")]
        public SwitchParameter UpgradeNow { get; set; }

        /// <summary>
        /// Gets/sets the duration of the machine maintenance window during upgrade
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidNow")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameNow")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidNow")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUuidFuture")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByNameFuture")]
        [Parameter(Mandatory = true, ParameterSetName = "NewByUidFuture")]
        [ValidateRange(1, Constants.MaxScheduleDurationInHours)]
        public int DurationInHours { get; set; } = Int32.MinValue;

        /// <summary>
        /// Gets/sets the URI of the VDA Workstation package to download from CIS
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidNow")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameNow")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidNow")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidFuture")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameFuture")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidFuture")]
        public string VdaWorkstationPackageUri { get; set; }

        /// <summary>
        /// Gets/sets the URI of the VDA Server package to download from CIS
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidNow")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameNow")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidNow")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUuidFuture")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByNameFuture")]
        [Parameter(Mandatory = false, ParameterSetName = "NewByUidFuture")]
        public string VdaServerPackageUri { get; set; }
        #endregion

        #region protected methods
        /// <summary>
        /// Performs processing a blocking call to the WCF proxy
        /// </summary>
        protected override ReturnRecord Process()
        {
            // Starts as FailedToInvokeTask so that, if ParameterSetName matches none of the six
            // names below, this record is returned without any proxy call being made.
            var returnRecord = ReturnRecord.CreateRecord(ReturnCode.FailedToInvokeTask);

            MachineScheduleObject[] machineScheduleObjects = null;
            // Left at default(DateTime) unless UpgradeNow is present; only the Now branches pass
            // it to the proxy, and the Future branches ignore it.
            var upgradeNowTime = default(DateTime);

            if (UpgradeNow.IsPresent)
            {
                // Start one minute from the current UTC time, so a run at 10:00:30 UTC asks for
                // 10:01:30. The time is taken once, before branching, so every machine in the call
                // gets the same start.
                upgradeNowTime = DateTime.UtcNow.AddMinutes(1);
            }

            // Ordinal comparison means these strings must match the ParameterSetName attribute
            // values exactly, case included. Renaming a set in the attributes without changing its
            // branch here sends the run to the FailedToInvokeTask result.
            if (ParameterSetName.Equals("NewByUuidFuture", StringComparison.Ordinal))
            {
                // DurationInHours reaches the proxy already checked by ValidateRange against 1 to
                // Constants.MaxScheduleDurationInHours, since the parameter is mandatory in every
                // set.
                returnRecord = Proxy.NewVusMachineUpgrade(out machineScheduleObjects, "EntityUUID",
                    MachineUuid, ScheduledTimeInUtc, DurationInHours, VdaWorkstationPackageUri, VdaServerPackageUri);
            }
            else if (ParameterSetName.Equals("NewByNameFuture", StringComparison.Ordinal))
            {
                returnRecord = Proxy.NewVusMachineUpgrade(out machineScheduleObjects, "EntityName",
                    MachineName, ScheduledTimeInUtc, DurationInHours, VdaWorkstationPackageUri, VdaServerPackageUri);
            }
            else if (ParameterSetName.Equals("NewByUidFuture", StringComparison.Ordinal))
            {
                // Integer UIDs are turned into strings with the invariant culture, so {12, 345}
                // becomes {"12", "345"} whatever the session's locale. This lets all three
                // identifier kinds share the proxy's string-array argument.
                returnRecord = Proxy.NewVusMachineUpgrade(out machineScheduleObjects, "EntityUid",
                    MachineUid.Select(x => x.ToString(CultureInfo.InvariantCulture)).ToArray(), ScheduledTimeInUtc, DurationInHours,
                    VdaWorkstationPackageUri, VdaServerPackageUri);
            }
            else if (ParameterSetName.Equals("NewByUuidNow", StringComparison.Ordinal))
            {
                // Same call as the UUID Future branch, but with the computed upgradeNowTime in
                // place of ScheduledTimeInUtc, which is not bound in Now sets.
                returnRecord = Proxy.NewVusMachineUpgrade(out machineScheduleObjects, "EntityUUID",
                    MachineUuid, upgradeNowTime, DurationInHours, VdaWorkstationPackageUri, VdaServerPackageUri);
            }
            else if (ParameterSetName.Equals("NewByNameNow", StringComparison.Ordinal))
            {
                returnRecord = Proxy.NewVusMachineUpgrade(out machineScheduleObjects, "EntityName",
                    MachineName, upgradeNowTime, DurationInHours, VdaWorkstationPackageUri, VdaServerPackageUri);
            }
            else if (ParameterSetName.Equals("NewByUidNow", StringComparison.Ordinal))
            {
                returnRecord = Proxy.NewVusMachineUpgrade(out machineScheduleObjects, "EntityUid",
                    MachineUid.Select(x => x.ToString(CultureInfo.InvariantCulture)).ToArray(), upgradeNowTime, DurationInHours,
                    VdaWorkstationPackageUri, VdaServerPackageUri);
            }

            // Written after every branch, whether the call succeeded or not. Without the enumerate
            // flag, the array goes out as one pipeline object rather than one object per machine.
            WriteObject(machineScheduleObjects);

            // The proxy's record, not the written output, carries success or failure back to the
            // caller.
            return returnRecord;
        }
        #endregion
    }
}
