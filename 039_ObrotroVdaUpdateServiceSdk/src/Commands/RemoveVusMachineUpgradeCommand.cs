/*
 * Clears the upgrade schedule of machines named by UUID, name or integer UID with a single proxy
 * call. Each branch passes the entity-kind string, the identifiers as a string array and the Force
 * switch as a bool, then returns the service's record.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.VdaUpdateService.Sdk.Commands
{
    /// <summary>
    /// Removes the upgrade schedule of machines.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "VusMachineUpgrade")]
    public class RemoveVusMachineUpgradeCommand : WcfCmdletBase
    {
        #region parameters
        /// <summary>
        /// Gets/sets the machine UUIDs
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "SearchByUuid")]
        public string[] MachineUuid { get; set; }

        /// <summary>
        /// Gets/sets the machine names
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "SearchByName")]
        public string[] MachineName { get; set; }

        /// <summary>
        /// Gets/sets the machine UIDs
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "SearchByUid")]
        public int[] MachineUid { get; set; }

        /// <summary>
        /// force complete the upgrade
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "SearchByUuid")]
        [Parameter(Mandatory = false, ParameterSetName = "SearchByName")]
        [Parameter(Mandatory = false, ParameterSetName = "SearchByUid")]
        public SwitchParameter Force { get; set; }
        #endregion

        #region protected methods
        /// <summary>
        /// Performs processing on upgrade schedule of machines.
        /// </summary>
        protected override ReturnRecord Process()
        {
            // Returned unchanged, with no proxy call, when ParameterSetName matches none of the
            // three names compared ordinally below.
            var returnRecord = ReturnRecord.CreateRecord(ReturnCode.FailedToInvokeTask);
            if (ParameterSetName.Equals("SearchByUuid", StringComparison.Ordinal))
            {
                // Force.ToBool() gives false when the switch is omitted, so the service receives
                // an explicit flag in every branch.
                returnRecord = Proxy.RemoveVusMachineUpgrade("EntityUUID",
                    MachineUuid, Force.ToBool());
            }
            else if (ParameterSetName.Equals("SearchByName", StringComparison.Ordinal))
            {
                returnRecord = Proxy.RemoveVusMachineUpgrade("EntityName",
                    MachineName, Force.ToBool());
            }
            else if (ParameterSetName.Equals("SearchByUid", StringComparison.Ordinal))
            {
                // UIDs are formatted with the invariant culture, so {7, 42} becomes {"7", "42"},
                // to fit the same string-array argument as UUIDs and names.
                returnRecord = Proxy.RemoveVusMachineUpgrade("EntityUid",
                    MachineUid.Select(x => x.ToString(CultureInfo.InvariantCulture)).ToArray(), Force.ToBool());
            }
            // Nothing is written to the pipeline; the record alone reports the outcome.
            return returnRecord;
        }
        #endregion
    }
}
