using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    /// <summary>
    /// <para type="synopsis">
    /// Adds a time window for applying updates to the provisioned virtual machines; updates can be any change that requires
    /// the virtual machine to restart in order to apply. If no start time is provided then the time window will start immediately.
    /// </para>
    /// </summary>
    [Cmdlet("Schedule", "ProvVMUpdate")]
    public class ScheduleProvVMUpdateCommand : SetProvVMUpdateTimeWindowCommand
    {
        /// <summary>
        /// Kept for compatibility; it warns, then resolves the start time itself before delegating
        /// to the proxy.
        /// </summary>
        protected override ReturnRecord Process()
        {
            WriteWarning("This cmdlet has been deprecated and replaced by Set-ProvVMUpdateTimeWindow. Set-ProvVMUpdateTimeWindow is the new name for Schedule-ProvVMUpdate and provides all the same functionality, please use it going foward in place of Schedule-ProvVMUpdate.");
            DateTime startTimeInUTC;
            // StartsNow together with an explicit start time is rejected, and the two parameter
            // names fill the conflict message.
            if (StartsNow && !string.IsNullOrEmpty(StartTimeInUTC))
            {
                ReturnRecord returnRecord = ReturnRecord.CreateRecord(MachineCreationStatus.ParametersInConflict);
                returnRecord.FormatItems = new string[] { nameof(StartTimeInUTC), nameof(StartsNow) };

                return returnRecord;
            }
            else if (StartsNow || string.IsNullOrEmpty(StartTimeInUTC))
            {
                startTimeInUTC = DateTime.UtcNow;
            }
            else
            {
                // A time string with no offset is read as UTC, and one with an offset is converted
                // to UTC, using the invariant culture. For example "2020-01-01 10:00" gives 10:00
                // UTC. An unparsable string throws FormatException.
                startTimeInUTC = DateTime.Parse(StartTimeInUTC, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeUniversal | System.Globalization.DateTimeStyles.AdjustToUniversal);
            }

            VerboseWriter($"Time window starts at {startTimeInUTC} UTC");
            return Proxy.ScheduleProvVMUpdate(ProvisioningSchemeName, ProvisioningSchemeUid, VMName, startTimeInUTC, DurationInMinutes, LoggingId);
        }
    }
}
