using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    /// <summary>
    /// <para type="synopsis">
    /// Updates the specified provisioning scheme of machine creation service.
    /// </para>
    /// </summary>
    [Cmdlet("Set", "ProvScheme", DefaultParameterSetName = "ByName")]
    [OutputType(typeof(ProvisioningScheme))]
    public class SetProvSchemeCommand : SetProvSchemeCmdletBase
    {
        #region PARAMETERS

        /// <summary>
        /// <para type="synopsis">
        /// The version of provisioning scheme to be updated.
        /// </para>
        /// <para type="description">
        /// This is an optional parameter.
        /// </para>
        /// </summary>
        [Parameter(Mandatory = false)]
        public int? Version { get; set; }

        #endregion PARAMETERS

        #region PipelineProcessing

        /// <summary>
        /// Hook the base class uses to add this cmdlet's fields; a null Version leaves the version
        /// unspecified.
        /// </summary>
        protected override void ModifyParameters(SetProvisioningSchemeParameters parameters)
        {
            parameters.Version = Version;
        }

        protected override ReturnRecord Process()
        {
            // Validation and update run in the base class. The false argument is passed through
            // unchanged.
            ProvSchemeValidationResult validationResult = ProcessInternal(false);
            var result = validationResult.ReturnRecord;
            // The updated scheme is written only on Success; a null record or any other status
            // writes nothing and is returned as is.
            if (result?.Matches(MachineCreationStatus.Success) == true)
            {
                WriteObject(validationResult.ProvisioningScheme);
            }
            return result;
        }

        #endregion
    }
}
