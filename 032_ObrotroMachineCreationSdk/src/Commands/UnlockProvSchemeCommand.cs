/*
 * Unlocks one provisioning scheme, chosen by name or by UID through two parameter sets. It logs
 * which identifier was used, passes both identifiers to the service proxy, and returns the proxy's
 * return record as the cmdlet's result.
 */
namespace Obrotro.MachineCreation.Sdk.Commands
{
    using System;
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;

    /// <summary>
    /// The unlock-provpheme cmdlt
    /// </summary>
    [Cmdlet(VerbsCommon.Unlock, ObjectType.Prov + ObjectType.Scheme)]
    [OutputType(typeof(void))]
    public class UnlockProvSchemeCommand : LoggingCmdletBase
    {
        /// <summary>
        /// These are the parameter set names; PowerShell binds only one set per call, so the name
        /// is mandatory in one and the UID in the other.
        /// </summary>
        private const string Name = "Name";
        private const string Uid = "Uid";

        #region Properties

        /// <summary>
        /// Gets or sets the name of the MCS provision scheme.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = Name, ValueFromPipelineByPropertyName = true, Position = 1)]
        [ValidateLength(MachineCreationStringLengths.MinNameLen, MachineCreationStringLengths.MaxNameLen)]
        public string ProvisioningSchemeName { get; set; }

        /// <summary>
        /// Gets or sets the MCS provision scheme uid.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = Uid)]
        [StringToGuidConverter]
        public Guid ProvisioningSchemeUid { get; set; }
        #endregion Properties

        #region Protected Methods

        /// <inheritdoc/>
        protected override ReturnRecord Process()
        {
            this.TracingWriter(
                space: TracingSpace.Cmdlet,
                methodName: "Process",
                state: ProgramState.Enter,
                messageIdentifier: 0,
                formatArgs: string.Empty);

            // Only the Name set fills the name, so a null or empty name here means the scheme was
            // chosen by UID.
            if (!string.IsNullOrEmpty(this.ProvisioningSchemeName))
            {
                this.VerboseWriter("Unlocking scheme by name: " + this.ProvisioningSchemeName);
            }
            else
            {
                this.VerboseWriter("Unlocking scheme by UID: " + this.ProvisioningSchemeUid);
            }

            // Both identifiers go to the service, and the one from the unused set keeps its
            // default value of null or Guid.Empty.
            return this.Proxy.UnlockProvisionScheme(this.ProvisioningSchemeUid, this.ProvisioningSchemeName, this.LoggingId);
        }
        #endregion Protected Methods
    }
}
