namespace Obrotro.MachineCreation.Sdk.Commands
{
    using System;
    using System.Management.Automation;
    using System.ServiceModel;

    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Fma.Sdk.Filtering;

    /// <summary>
    /// The set-provvm cmdlt.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, ObjectType.Prov + ObjectType.VM)]
    public class SetProvVMCommand : LoggingCmdletBase
    {
        #region Parameter Sets
        /// <summary>
        /// Parameter set name for specifying scheme name and VM name, and changing one or all of
        /// the properties of the VM to a custom value.
        /// </summary>
        private const string BySchemeNameAndVMName = "BySchemeNameAndVMName";

        /// <summary>
        /// Parameter set name for specifying scheme name and VM ID, and changing one or all of the
        /// properties of the VM to a custom value.
        /// </summary>
        private const string BySchemeNameAndVMId = "BySchemeNameAndVMId";

        /// <summary>
        /// Parameter set name for specifying scheme ID and VM name, and changing one or all of the
        /// properties of the VM to a custom value.
        /// </summary>
        private const string BySchemeIdAndVMName = "BySchemeIdAndVMName";

        /// <summary>
        /// Parameter set name for specifying scheme ID and VM ID, and changing one or all of the
        /// properties of the VM to a custom value.
        /// </summary>
        private const string BySchemeIdAndVMId = "BySchemeIdAndVMId";

        /// <summary>
        /// Parameter set name for specifying scheme name and VM name, and clearing all of the
        /// properties of the VM.
        /// </summary>
        private const string BySchemeNameAndVMNameClear = "BySchemeNameAndVMNameClear";

        /// <summary>
        /// Parameter set name for specifying scheme name and VM ID, and clearing all of the
        /// properties of the VM.
        /// </summary>
        private const string BySchemeNameAndVMIdClear = "BySchemeNameAndVMIdClear";

        /// <summary>
        /// Parameter set name for specifying scheme ID and VM name, and clearing all of the
        /// properties of the VM.
        /// </summary>
        private const string BySchemeIdAndVMNameClear = "BySchemeIdAndVMNameClear";

        /// <summary>
        /// Parameter set name for specifying scheme ID and VM ID, and clearing all of the
        /// properties of the VM.
        /// </summary>
        private const string BySchemeIdAndVMIdClear = "BySchemeIdAndVMIdClear";
        #endregion

        #region Properties
        #region Target VM
        /// <summary>
        /// Gets or sets the name of the provisioning scheme.
        /// </summary>
        [Parameter(ParameterSetName = BySchemeNameAndVMName, Mandatory = true)]
        [Parameter(ParameterSetName = BySchemeNameAndVMId, Mandatory = true)]
        [Parameter(ParameterSetName = BySchemeNameAndVMNameClear, Mandatory = true)]
        [Parameter(ParameterSetName = BySchemeNameAndVMIdClear, Mandatory = true)]
        public string ProvisioningSchemeName { get; set; }

        /// <summary>
        /// Gets or sets the UID of the provisioning scheme.
        /// </summary>
        [Parameter(ParameterSetName = BySchemeIdAndVMName, Mandatory = true)]
        [Parameter(ParameterSetName = BySchemeIdAndVMId, Mandatory = true)]
        [Parameter(ParameterSetName = BySchemeIdAndVMNameClear, Mandatory = true)]
        [Parameter(ParameterSetName = BySchemeIdAndVMIdClear, Mandatory = true)]
        public Guid ProvisioningSchemeUid { get; set; }

        /// <summary>
        /// Gets or sets the name of the VM to be modified.
        /// </summary>
        [Parameter(ParameterSetName = BySchemeNameAndVMName, Mandatory = true)]
        [Parameter(ParameterSetName = BySchemeIdAndVMName, Mandatory = true)]
        [Parameter(ParameterSetName = BySchemeNameAndVMNameClear, Mandatory = true)]
        [Parameter(ParameterSetName = BySchemeIdAndVMNameClear, Mandatory = true)]
        public string VMName { get; set; }

        /// <summary>
        /// Gets or sets the ID of the VM to be modified.
        /// </summary>
        [Parameter(ParameterSetName = BySchemeNameAndVMId, Mandatory = true)]
        [Parameter(ParameterSetName = BySchemeIdAndVMId, Mandatory = true)]
        [Parameter(ParameterSetName = BySchemeNameAndVMIdClear, Mandatory = true)]
        [Parameter(ParameterSetName = BySchemeIdAndVMIdClear, Mandatory = true)]
        public string VMId { get; set; }
        #endregion

        #region Inventory item properties
        /// <summary>
        /// Gets or sets the number of CPUs this VM uses.
        /// </summary>
        [Parameter(ParameterSetName = BySchemeNameAndVMId, Mandatory = false)]
        [Parameter(ParameterSetName = BySchemeNameAndVMName, Mandatory = false)]
        [Parameter(ParameterSetName = BySchemeIdAndVMId, Mandatory = false)]
        [Parameter(ParameterSetName = BySchemeIdAndVMName, Mandatory = false)]
        [ValidateRange(1, int.MaxValue)]
        public int? CpuCount { get; set; }

        /// <summary>
        /// Gets or sets the amount of memory in megabytes this VM uses.
        /// </summary>
        [Parameter(ParameterSetName = BySchemeNameAndVMId, Mandatory = false)]
        [Parameter(ParameterSetName = BySchemeNameAndVMName, Mandatory = false)]
        [Parameter(ParameterSetName = BySchemeIdAndVMId, Mandatory = false)]
        [Parameter(ParameterSetName = BySchemeIdAndVMName, Mandatory = false)]
        [ValidateRange(1, int.MaxValue)]
        public int? MemoryInMB { get; set; }

        /// <summary>
        /// Gets or sets the JSON-serialized CustomProperties of this VM.
        /// </summary>
        [Parameter(ParameterSetName = BySchemeNameAndVMId, Mandatory = false)]
        [Parameter(ParameterSetName = BySchemeNameAndVMName, Mandatory = false)]
        [Parameter(ParameterSetName = BySchemeIdAndVMId, Mandatory = false)]
        [Parameter(ParameterSetName = BySchemeIdAndVMName, Mandatory = false)]
        public string CustomProperties { get; set; }

        /// <summary>
        /// Gets or sets the service offering to use for the resulting VM.
        /// </summary>
        [Parameter(ParameterSetName = BySchemeNameAndVMId, Mandatory = false)]
        [Parameter(ParameterSetName = BySchemeNameAndVMName, Mandatory = false)]
        [Parameter(ParameterSetName = BySchemeIdAndVMId, Mandatory = false)]
        [Parameter(ParameterSetName = BySchemeIdAndVMName, Mandatory = false)]
        public string ServiceOffering { get; set; }

        /// <summary>
        /// Gets or sets the machine profile to use for the resulting VM.
        /// </summary>
        [Parameter(ParameterSetName = BySchemeNameAndVMId, Mandatory = false)]
        [Parameter(ParameterSetName = BySchemeNameAndVMName, Mandatory = false)]
        [Parameter(ParameterSetName = BySchemeIdAndVMId, Mandatory = false)]
        [Parameter(ParameterSetName = BySchemeIdAndVMName, Mandatory = false)]
        public string MachineProfile { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this VM should be reset to 
        /// inherit properties from the schema.
        /// </summary>
        [Parameter(ParameterSetName = BySchemeNameAndVMNameClear, Mandatory = true)]
        [Parameter(ParameterSetName = BySchemeNameAndVMIdClear, Mandatory = true)]
        [Parameter(ParameterSetName = BySchemeIdAndVMNameClear, Mandatory = true)]
        [Parameter(ParameterSetName = BySchemeIdAndVMIdClear, Mandatory = true)]
        public SwitchParameter RevertToProvSchemeConfiguration { get; set; }
        #endregion
        #endregion

        #region Protected Methods
        /// <inheritdoc/>
        protected override ReturnRecord Process()
        {
            // Entry trace for the cmdlet; it runs before any parameter is examined, so it is
            // written even when path resolution below fails.
            this.TracingWriter(
                space: TracingSpace.Cmdlet,
                methodName: "Process",
                state: ProgramState.Enter,
                messageIdentifier: 0,
                formatArgs: string.Empty);

            // ServiceOffering is optional; null or empty skips resolution and is passed to the
            // service unchanged, which the service reads as "no change" for the set-based
            // parameter sets.
            if (!string.IsNullOrEmpty(this.ServiceOffering))
            {
                // The supplied value is a provider path that must lie under a hosting unit folder;
                // resolution turns it into the form the service expects, or returns a specific
                // status for an unresolvable path versus one outside a hosting unit.
                var schemePathMustSpecifyHostingUnitResult = this.ResolvePath(this.ServiceOffering, MachineCreationStatus.ServiceOfferingPathResolutionFailed, MachineCreationStatus.ServiceOfferingPathMustSpecifyHostingUnitFolder, out string serviceOfferingPath);
                if (!schemePathMustSpecifyHostingUnitResult.Matches(MachineCreationStatus.Success))
                {
                    // Any non-success status ends the cmdlet before the service is called, so no
                    // VM property is changed when either path is bad.
                    return schemePathMustSpecifyHostingUnitResult;
                }

                // The parameter is overwritten with the resolved path, so the parameters object
                // below carries the resolved form rather than what the user typed.
                this.ServiceOffering = serviceOfferingPath;
            }

            // Same rule as ServiceOffering: only a non-empty machine profile is resolved, with its
            // own pair of failure statuses.
            if (!string.IsNullOrEmpty(this.MachineProfile))
            {
                var schemePathMustSpecifyHostingUnitResult = this.ResolvePath(this.MachineProfile, MachineCreationStatus.MachineProfilePathResolutionFailed, MachineCreationStatus.MachineProfilePathMustSpecifyHostingUnitFolder, out var machineProfilePath);
                if (!schemePathMustSpecifyHostingUnitResult.Matches(MachineCreationStatus.Success))
                {
                    return schemePathMustSpecifyHostingUnitResult;
                }

                this.MachineProfile = machineProfilePath;
            }

            // Only one of name or UID is set for the scheme and for the VM, depending on the
            // parameter set; the unused ones stay null or Guid.Empty. The Clear parameter sets
            // cannot bind CPU, memory, offering, profile or custom properties, so a revert request
            // carries no new values.
            var parameters = new SetProvVMParameters
            {
                ProvSchemeName = this.ProvisioningSchemeName,
                ProvSchemeUid = this.ProvisioningSchemeUid,
                VMName = this.VMName,
                VMId = this.VMId,
                CpuCount = this.CpuCount,
                MemoryInMB = this.MemoryInMB,
                ServiceOffering = this.ServiceOffering,
                CustomProperties = this.CustomProperties,
                MachineProfile = this.MachineProfile,
                RevertToProvSchemeConfiguration = this.RevertToProvSchemeConfiguration.IsPresent
            };

            // The service call does the actual change; its record is returned as is.
            return this.Proxy.SetProvVM(parameters, this.LoggingId);
        }
        #endregion
    }
}
