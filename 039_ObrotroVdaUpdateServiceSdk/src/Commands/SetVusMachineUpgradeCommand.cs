/*
 * Changes the upgrade schedule of machines named by UUID, name or integer UID with one
 * SetVusMachineUpgrade call, choosing the arguments from the bound parameter set. Future sets pass
 * ScheduledTimeInUtc, and Now sets pass a start time computed one minute ahead. Both pass
 * DurationInHours, whose Int32.MinValue default reaches the proxy when the parameter is omitted.
 * The returned upgrade objects are written to the pipeline one by one, and the service's record is
 * returned.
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
    /// Changes the upgrade schedule of machines.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "VusMachineUpgrade")]
    [OutputType(typeof(MachineUpgradeObject))]
    public class SetVusMachineUpgradeCommand : WcfCmdletBase
    {
        #region parameters
        /// <summary>
        /// machine UUIDs
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "SetByUuidFuture")]
        [Parameter(Mandatory = true, ParameterSetName = "SetByUuidNow")]
        public string[] MachineUuid { get; set; }

        /// <summary>
        /// machine names
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "SetByNameFuture")]
        [Parameter(Mandatory = true, ParameterSetName = "SetByNameNow")]
        public string[] MachineName { get; set; }

        /// <summary>
        /// machine UIDs
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "SetByUidFuture")]
        [Parameter(Mandatory = true, ParameterSetName = "SetByUidNow")]
        public int[] MachineUid { get; set; }

        /// <summary>
        /// time of day for the upgrade operation in UTC timezone
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "SetByUuidFuture")]
        [Parameter(Mandatory = false, ParameterSetName = "SetByNameFuture")]
        [Parameter(Mandatory = false, ParameterSetName = "SetByUidFuture")]
        public DateTime ScheduledTimeInUtc { get; set; }

        /// <summary>
        /// start upgrade now or not
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "SetByUuidNow")]
        [Parameter(Mandatory = false, ParameterSetName = "SetByNameNow")]
        [Parameter(Mandatory = false, ParameterSetName = "SetByUidNow")]
        public SwitchParameter UpgradeNow { get; set; } = false;

        /// <summary>
        /// duration of the machine maintenance window during upgrade (in hours)
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "SetByUuidFuture")]
        [Parameter(Mandatory = false, ParameterSetName = "SetByNameFuture")]
        [Parameter(Mandatory = false, ParameterSetName = "SetByUidFuture")]
        [Parameter(Mandatory = false, ParameterSetName = "SetByUuidNow")]
        [Parameter(Mandatory = false, ParameterSetName = "SetByNameNow")]
        [Parameter(Mandatory = false, ParameterSetName = "SetByUidNow")]
        public int DurationInHours { get; set; } = Int32.MinValue;
        #endregion

        #region protected methods
        /// <summary>
        /// Performs processing on upgrade schedule of machines.
        /// </summary>
        protected override ReturnRecord Process()
        {
            // Returned without a proxy call when ParameterSetName matches none of the six names
            // compared ordinally below.
            var returnRecord = ReturnRecord.CreateRecord(ReturnCode.FailedToInvokeTask);
            MachineUpgradeObject[] machineUpgradeObjects = null;
            DateTime upgradeNowTime = default(DateTime);

            if (UpgradeNow.IsPresent)
            {
                // Taken once before branching, so all machines in the call share one start time; a
                // run at 08:15:40 UTC asks for 08:16:40.
                upgradeNowTime = DateTime.UtcNow.AddMinutes(1);
            }

            // ScheduledTimeInUtc is optional in the Future sets; when omitted it is
            // default(DateTime) and is sent as is.
            if (ParameterSetName.Equals("SetByUuidFuture", StringComparison.Ordinal))
            {
                returnRecord = Proxy.SetVusMachineUpgrade(out machineUpgradeObjects, "EntityUUID",
                    MachineUuid, ScheduledTimeInUtc, DurationInHours);
            }
            else if (ParameterSetName.Equals("SetByNameFuture", StringComparison.Ordinal))
            {
                returnRecord = Proxy.SetVusMachineUpgrade(out machineUpgradeObjects, "EntityName",
                    MachineName, ScheduledTimeInUtc, DurationInHours);
            }
            else if (ParameterSetName.Equals("SetByUidFuture", StringComparison.Ordinal))
            {
                // UIDs become invariant-culture strings, so {3, 1001} gives {"3", "1001"}, and all
                // identifier kinds use the same string-array argument.
                returnRecord = Proxy.SetVusMachineUpgrade(out machineUpgradeObjects, "EntityUid",
                    MachineUid.Select(x => x.ToString(CultureInfo.InvariantCulture)).ToArray(), ScheduledTimeInUtc, DurationInHours);
            }
            else if (ParameterSetName.Equals("SetByUuidNow", StringComparison.Ordinal))
            {
                // The Now branches mirror the Future ones but pass upgradeNowTime instead of
                // ScheduledTimeInUtc.
                returnRecord = Proxy.SetVusMachineUpgrade(out machineUpgradeObjects, "EntityUUID",
                    MachineUuid, upgradeNowTime, DurationInHours);
            }
            else if (ParameterSetName.Equals("SetByNameNow", StringComparison.Ordinal))
            {
                returnRecord = Proxy.SetVusMachineUpgrade(out machineUpgradeObjects, "EntityName",
                    MachineName, upgradeNowTime, DurationInHours);
            }
            else if (ParameterSetName.Equals("SetByUidNow", StringComparison.Ordinal))
            {
                returnRecord = Proxy.SetVusMachineUpgrade(out machineUpgradeObjects, "EntityUid",
                    MachineUid.Select(x => x.ToString(CultureInfo.InvariantCulture)).ToArray(), upgradeNowTime, DurationInHours);
            }

            // The true flag enumerates the array, writing each MachineUpgradeObject as its own
            // pipeline object. It is written whether or not the call succeeded.
            WriteObject(machineUpgradeObjects, true);

            // Success or failure travels back only in this record.
            return returnRecord;
        }
        #endregion
    }
}
