/*
 * Exposes a PowerShell cmdlet that asks the proxy to revert provisioned machines to a snapshot as
 * a long-running job, and hands the proxy's record and job id back through CreateJob. The scheme
 * is chosen by name or uid, and the snapshot by VM and snapshot name or by snapshot uids, which
 * gives four parameter sets. Every property, bound or not, is copied into one
 * ResetProvVMSnapshotParameters object. The proxy call runs only when the Immediate switch is
 * given.
 */
using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    [OutputType(typeof(Guid), typeof(PSCustomObject))]
    [Cmdlet("Reset", "ProvVMSnapshot", SupportsShouldProcess = true, ConfirmImpact = ConfirmImpact.High)]
    public class ResetProvVMSnapshotCommand : LongRunningJobCmdlet
    {
        /// <summary>
        /// Each set name pairs one way of choosing the scheme with one way of choosing the
        /// snapshot; only one set binds per call, so the properties of the other sets keep their
        /// defaults.
        /// </summary>
        private const string ParameterSetByProvSchemeNameSnapshotName = "ParameterSetByProvSchemeNameSnapshotName";
        private const string ParameterSetByProvSchemeUidSnapshotName = "ParameterSetByProvSchemeUidSnapshotName";
        private const string ParameterSetByProvSchemeNameSnapshotUid = "ParameterSetByProvSchemeNameSnapshotUid";
        private const string ParameterSetByProvSchemeUidSnapshotUid = "ParameterSetByProvSchemeUidSnapshotUid";

        #region Parameters

        [Parameter(ParameterSetName = ParameterSetByProvSchemeNameSnapshotName, Mandatory = true, Position = 1)]
        [Parameter(ParameterSetName = ParameterSetByProvSchemeNameSnapshotUid, Mandatory = true, Position = 1)]
        public string ProvisioningSchemeName { get; set; }

        /// <summary>
        /// In the name-based sets this stays Guid.Empty, and that value is still passed to the
        /// proxy alongside the name.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetByProvSchemeUidSnapshotName, Mandatory = true, Position = 1)]
        [Parameter(ParameterSetName = ParameterSetByProvSchemeUidSnapshotUid, Mandatory = true, Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [StringToGuidConverter]
        public Guid ProvisioningSchemeUid { get; set; }

        /// <summary>
        /// VMName and SnapshotName are mandatory together in the snapshot-by-name sets.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetByProvSchemeNameSnapshotName, Mandatory = true)]
        [Parameter(ParameterSetName = ParameterSetByProvSchemeUidSnapshotName, Mandatory = true)]
        public string VMName { get; set; }

        [Parameter(ParameterSetName = ParameterSetByProvSchemeNameSnapshotName, Mandatory = true)]
        [Parameter(ParameterSetName = ParameterSetByProvSchemeUidSnapshotName, Mandatory = true)]
        public string SnapshotName { get; set; }

        /// <summary>
        /// The empty-array default means SnapshotUids is a non-null empty array whenever a
        /// snapshot-by-name set is used.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetByProvSchemeNameSnapshotUid, Mandatory = true)]
        [Parameter(ParameterSetName = ParameterSetByProvSchemeUidSnapshotUid, Mandatory = true, ValueFromPipeline = true)]
        [ProvisionedSnapshotArrayToUidArray]
        public Guid[] SnapshotUid { get; set; } = Array.Empty<Guid>();

        [Parameter]
        public SwitchParameter RestoreHardware { get; set; }

        [Parameter]
        public override SwitchParameter RunAsynchronously { get; set; }

        [Parameter]
        public override SwitchParameter PurgeJobOnSuccess { get; set; }

        [Parameter]
        public SwitchParameter Immediate { get; set; }

        #endregion Parameters

        protected override (ReturnRecord ReturnStatus, Guid Guid) CreateJob()
        {
            // Stays Guid.Empty unless the proxy call runs and writes the id through its out
            // parameter.
            Guid jobId = Guid.Empty;
            ReturnRecord returnRecord;
            // Without Immediate, no proxy call is made and the returned record is a String-typed
            // message rather than a status code.
            if (!Immediate)
            {
                returnRecord = new ReturnRecord()
                {
                    ReturnType = "String",
                    ReturnValue = "Enabled 'Immediate' Flag is Required"
                };
            }
            else
            {
                returnRecord = Proxy.ResetVmSnapshot(out jobId, new ResetProvVMSnapshotParameters()
                {
                    ProvisioningSchemeName = ProvisioningSchemeName,
                    ProvisioningSchemeUid = ProvisioningSchemeUid,
                    RestoreHardware = RestoreHardware,
                    SnapshotName = SnapshotName,
                    VMName = VMName,
                    SnapshotUids = SnapshotUid
                }, this.LoggingId);
            }
            // When Immediate was not set, the pair carries the message record and Guid.Empty.
            return (returnRecord, jobId);
        }
    }
}
