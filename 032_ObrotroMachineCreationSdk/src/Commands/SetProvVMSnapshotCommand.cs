namespace Obrotro.MachineCreation.Sdk.Commands
{
    using System;
    using System.Management.Automation;
    using System.ServiceModel;

    using Obrotro.Fma.Sdk.CommonCmdlets;

    /// <summary>
    /// The set-provvmsnapshot cmdlt.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, ObjectType.Prov + ObjectType.VM + ObjectType.Snapshot)]
    public class SetProvVMSnapshotCommand : LoggingCmdletBase
    {
        #region Parameter Sets
        /// <summary>
        /// Parameter set name for setting using snapshot UID.
        /// </summary>
        private const string BySnapshotUidParameterSet = "BySnapshotUid";
        /// <summary>
        /// Parameter set name for setting using VM Snapshot name, Scheme name and VM name.
        /// </summary>
        private const string BySchemeNameAndSnapshotNameParameterSet = "BySchemeNameAndSnapshotName";
        /// <summary>
        /// Parameter set name for setting using VM Snapshot name, Scheme ID and VM name.
        /// </summary>
        private const string BySchemeIdAndSnapshotNameParameterSet = "BySchemeIdAndSnapshotName";
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the name of the provisioning scheme.
        /// </summary>
        [Parameter(ParameterSetName = BySchemeNameAndSnapshotNameParameterSet, Mandatory = true)]
        public string ProvisioningSchemeName { get; set; }

        /// <summary>
        /// Gets or sets the UID of the provisioning scheme.
        /// </summary>
        [Parameter(ParameterSetName = BySchemeIdAndSnapshotNameParameterSet, Mandatory = true,
            ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public Guid ProvisioningSchemeUid { get; set; }

        /// <summary>
        /// Gets or sets the name of the VM.
        /// </summary>
        [Parameter(ParameterSetName = BySchemeNameAndSnapshotNameParameterSet, Mandatory = true,
            ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [Parameter(ParameterSetName = BySchemeIdAndSnapshotNameParameterSet, Mandatory = true,
            ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public string VMName { get; set; }

        /// <summary>
        /// Gets or sets the name of the snapshot.
        /// </summary>
        [Parameter(ParameterSetName = BySchemeNameAndSnapshotNameParameterSet, Mandatory = true,
            ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [Parameter(ParameterSetName = BySchemeIdAndSnapshotNameParameterSet, Mandatory = true,
            ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public string SnapshotName { get; set; }

        /// <summary>
        /// Gets or sets the uid of the snapshot.
        /// </summary>
        [Parameter(ParameterSetName = BySnapshotUidParameterSet, Mandatory = true)]
        public Guid SnapshotUid { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether deletion protection should be turned on.
        /// </summary>
        [Parameter]
        public bool? DeletionProtection { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether user visibility should be turned on.
        /// </summary>
        [Parameter]
        public bool? UserVisible { get; set; }
        #endregion

        #region Protected Methods

        /// <inheritdoc/>
        protected override ReturnRecord Process()
        {
            // Entry trace, written before the service call.
            this.TracingWriter(
                space: TracingSpace.Cmdlet,
                methodName: "Process",
                state: ProgramState.Enter,
                messageIdentifier: 0,
                formatArgs: string.Empty);

            // All identifiers are forwarded, whichever parameter set bound them; unbound ones
            // arrive as null or Guid.Empty. DeletionProtection and UserVisible are nullable so
            // that an omitted switch leaves that setting untouched rather than forcing it to
            // false.
            return this.Proxy.SetVmSnapshot(this.ProvisioningSchemeName, this.ProvisioningSchemeUid, this.VMName, this.SnapshotName,
                this.SnapshotUid, this.DeletionProtection, this.UserVisible, this.LoggingId);
        }
        #endregion
    }
}
