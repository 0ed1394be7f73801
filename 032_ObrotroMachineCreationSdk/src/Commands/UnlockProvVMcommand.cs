namespace Obrotro.MachineCreation.Sdk.Commands
{
    using System;
    using System.Globalization;
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Xaxd.Utils.Collections;

    /// <summary>
    /// The unlock-provvm cmdlt.
    /// </summary>
    [Cmdlet(VerbsCommon.Unlock, ObjectType.Prov + ObjectType.VM)]
    [OutputType(typeof(void))]
    public class UnlockProvVMCommand : LoggingCmdletBase
    {
        /// <summary>
        /// The maximum number of VMs to pass to the underlying method at one time.
        /// </summary>
        private const int BatchSize = 1000;

        #region Properties

        /// <summary>
        /// Gets or sets the provisioning scheme name.
        /// </summary>
        [Parameter(ParameterSetName = "byName", Mandatory = true, ValueFromPipelineByPropertyName = true)]
        public string ProvisioningSchemeName { get; set; }

        /// <summary>
        /// Gets or sets the provisioning scheme UID.
        /// </summary>
        [Parameter(ParameterSetName = "byUid", Mandatory = true)]
        public Guid ProvisioningSchemeUid { get; set; }

        /// <summary>
        /// Gets or sets the list of relevant VM IDs for an inventory item.
        /// </summary>
        [Parameter(Mandatory = true, Position = 1, ValueFromPipelineByPropertyName = true)]
        [PSObjectToVMIdConverter]
        public string[] VMID { get; set; }

        #endregion Properties

        #region Protected Methods

        /// <inheritdoc/>
        protected override ReturnRecord Process()
        {
            this.TracingWriter(
                space: TracingSpace.Cmdlet,
                methodName: nameof(this.Process),
                state: ProgramState.Enter,
                messageIdentifier: 0,
                formatArgs: string.Empty);

            var result = ReturnRecord.CreateRecord(ReturnCode.Success);
            // Example: 2500 IDs with a batch size of 1000 are sent as calls of 1000, 1000 and 500.
            this.VerboseWriter(string.Format(CultureInfo.InvariantCulture, "Unlocking {0} VMs in batches of {1}", this.VMID.Length, BatchSize));

            // Batching bounds the size of each service request.
            foreach (var idSubset in this.VMID.BySections(BatchSize))
            {
                this.VerboseWriter(string.Format(CultureInfo.InvariantCulture, "Unlocking {0} VMs", idSubset.Length));
                result = this.Proxy.UnlockProvisionedVM(
                    this.ProvisioningSchemeName,
                    this.ProvisioningSchemeUid,
                    idSubset,
                    this.LoggingId);

                // The first failed batch stops the loop; earlier batches stay unlocked and later
                // ones are not attempted, and that failure record is returned.
                if (!result.IsSuccess)
                {
                    break;
                }
            }

            return result;
        }

        #endregion Protected Methods
    }
}
