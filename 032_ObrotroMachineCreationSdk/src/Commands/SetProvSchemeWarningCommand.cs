using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;
using System;
using System.Management.Automation;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    /// <summary>
    /// Sets provisioning scheme warnings, chosen by scheme name or scheme uid, each a separate
    /// parameter set, with a warning id or All in either. None is mandatory.
    /// </summary>
    [Cmdlet("Set", "ProvSchemeWarning", DefaultParameterSetName = "byName")]
    [OutputType(typeof(ProvWarning))]
    public class SetProvSchemeWarningCommand : LoggingCmdletBase
    {
        #region parameters
        /// <summary>
        /// <para type="synopsis">
        /// Name of the scheme.
        /// </para>
        /// </summary>
        [Parameter(ParameterSetName = "byName", Mandatory = false)] [FilterParameter]
        public string ProvisioningSchemeName { get; set; }

        /// <summary>
        /// <para type="synopsis">
        /// The uid of the scheme.
        /// </para>
        /// </summary>
        [Parameter(ParameterSetName = "byUid", Mandatory = false)] [FilterParameter]
        public Guid ProvisioningSchemeUid { get; set; }

        /// <summary>
        /// <para type="synopsis">
        /// Warning Id of the scheme.
        /// </para>
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        public int WarningId { get; set; }

        /// <summary>
        /// <para type="synopsis">
        /// All to set all the warnings.
        /// </para>
        /// </summary>
        [Parameter(Mandatory = false)]
        public SwitchParameter All { get; set; }

        #endregion parameters

        protected override ReturnRecord Process()
        {
            // All four values are always forwarded. Unbound ones keep their defaults: null,
            // Guid.Empty, 0 and false. The result record is returned without writing a ProvWarning
            // to the pipeline.
            return Proxy.SetProvisioningSchemeWarning(ProvisioningSchemeName, ProvisioningSchemeUid, WarningId, All);
        }
    }
}
