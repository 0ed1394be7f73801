using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    /// <summary>
    ///     <para type="synopsis">
    ///         Removes one or more provisioning scheme warning.
    ///     </para>
    /// </summary>
    /// <example>
    ///     <para>
    ///         Remove a warning associated with a provisioning scheme.
    ///     </para>
    ///     <para>
    ///         In this example, Remove-ProvSchemeWarning
    ///         removes a provisioning scheme warning with a specified provisioning scheme.
    ///     </para>
    /// </example>
    /// <example>
    ///     <para>
    ///         Remove all warning associated with a provisioning scheme.
    ///     </para>
    ///     <para>
    ///         This example removes all warning associated with a provisioning scheme.
    ///     </para>
    /// </example>
    [Cmdlet(VerbsCommon.Remove, "ProvSchemeWarning", DefaultParameterSetName = "byName")]
    [OutputType(typeof(void))]
    public class RemoveProvSchemeWarningCommand : LoggingCmdletBase
    {
        /// <summary>
        ///     <para type="description">
        ///         Specifies the name of the provisioning scheme.
        ///     </para>
        /// </summary>
        [Parameter(ParameterSetName = "byName", Mandatory = false)]
        [FilterParameter]
        public string ProvisioningSchemeName { get; set; }

        /// <summary>
        ///     <para type="description">
        ///         Specifies the Uid of the provisioning scheme.
        ///     </para>
        /// </summary>
        [Parameter(ParameterSetName = "byUid", Mandatory = false)]
        [FilterParameter]
        public Guid ProvisioningSchemeUid { get; set; }

        /// <summary>
        ///     <para type="description">
        ///         Specifies the Id of the provisioning scheme warning , If no value specified all the warning will be removed.
        ///     </para>
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        public int WarningId { get; set; }

        /// <summary>
        ///     <para type="description">
        ///         Delete all provisioning scheme warning.
        ///     </para>
        /// </summary>
        [Parameter(Mandatory = false)]
        public SwitchParameter All { get; set; }


        /// <summary>
        /// All four values are forwarded unchanged. Every parameter is optional; the scheme name and
        /// uid are separate sets and WarningId and All go with either, so the service gets defaults
        /// (null, Guid.Empty, 0, false) for the ones that were not bound. Deciding between one
        /// warning and all warnings is left to the service.
        /// </summary>
        protected override ReturnRecord Process()
        {
            return Proxy.RemoveProvisioningSchemeWarning(ProvisioningSchemeName, ProvisioningSchemeUid, WarningId, All);
        }
    }
}
