using System;
using System.Linq;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    /// <summary>
    ///     <para type="synopsis">
    ///         Removes one or more Virtual Machines snapshots from the manager catalog.
    ///     </para>
    /// </summary>
    /// <example>
    ///     <para>
    ///         Delete all snapshots of a machine in a provisioning scheme.
    ///     </para>
    ///     <para>
    ///         This example removes all snapshots of a machine in a provisioning scheme.
    ///     </para>
    /// </example>
    /// <example>
    ///     <para>
    ///         Delete a subset of snapshots of machines in a provisioning scheme.
    ///     </para>
    ///     <para>
    ///         This example removes a subset snapshots of machines in a provisioning scheme.
    ///     </para>
    /// </example>
    [Cmdlet(VerbsCommon.Remove, "ProvVMSnapshot")]
    [OutputType(typeof(Guid), typeof(PSCustomObject))]
    public class RemoveProvVMSnapshotCommand : LongRunningJobCmdlet
    {
        #region Parameter Sets

        /// <summary>
        /// These set names appear only in attributes. Which scheme identifier to use is left to the
        /// service.
        /// </summary>
        protected const string ParameterSetByProvSchemeName = "ByName";

        protected const string ParameterSetByProvSchemeUid = "ByUid";

        #endregion

        /// <summary>
        ///     <para type="description">
        ///         Specifies the name of a provisioning scheme.
        ///     </para>
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetByProvSchemeName, Mandatory = true, Position = 1)]
        public string ProvisioningSchemeName { get; set; }

        /// <summary>
        ///     <para type="description">
        ///         Specifies the Uid of a provisioning scheme.
        ///     </para>
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetByProvSchemeUid, Mandatory = true, Position = 1,
            ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [StringToGuidConverter]
        public Guid ProvisioningSchemeUid { get; set; }

        /// <summary>
        ///     <para type="description">
        ///         Specifies the names of the virtual machines whose snapshots are to be removed from the catalog.
        ///     </para>
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetByProvSchemeUid, Mandatory = false,
            ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [Parameter(ParameterSetName = ParameterSetByProvSchemeName, Mandatory = false,
            ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [ValidateNotNull]
        [ProvisionedSnapshotArrayToNameArray]
        public string[] SnapshotName { get; set; } = Array.Empty<string>();

        /// <summary>
        ///     <para type="description">
        ///         Parameter to specify one virtual machines whose snapshots are to be removed from the catalog.
        ///     </para>
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetByProvSchemeUid, Mandatory = false,
            ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [Parameter(ParameterSetName = ParameterSetByProvSchemeName, Mandatory = false,
            ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public string VMName { get; set; }

        /// <summary>
        ///     <para type="description">
        ///         This field is used by the Long Running Job Framework.
        ///     </para>
        /// </summary>
        [Parameter]
        public override SwitchParameter RunAsynchronously { get; set; }

        /// <summary>
        ///     <para type="description">
        ///         This field is used by the Long Running Job Framework.
        ///     </para>
        /// </summary>
        [Parameter]
        public override SwitchParameter PurgeJobOnSuccess { set; get; }

        /// <summary>
        /// Snapshots are removed only when no names are listed (all snapshots) or when a VM is
        /// named. Naming snapshots without a VM produces an error record and no job.
        /// </summary>
        protected override ValueTuple<ReturnRecord, Guid> CreateJob()
        {
            // Stays Guid.Empty on the error path, so the framework sees that no job was started.
            var jobId = Guid.Empty;
            ReturnRecord ret;
            // SnapshotName starts as an empty array and has ValidateNotNull, so Any() cannot meet
            // a null.
            if (!SnapshotName.Any() || !string.IsNullOrEmpty(VMName))
                ret = Proxy.RemoveVmSnapshots(out jobId, ProvisioningSchemeName, ProvisioningSchemeUid, VMName,
                    SnapshotName, LoggingId);
            else
            {
                // This record is built by hand with no status code, so callers that check for a
                // status may not treat it as a success.
                ret = new ReturnRecord();
                ret.ReturnType = "String";
                ret.ReturnValue = "Missing VMName while removing Snapshots";
            }

            return (ret, jobId);
        }
    }
}
