using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    /// <summary>
    ///     <para type="synopsis">
    ///         Removes a specified provisioning scheme version.
    ///     </para>
    /// </summary>
    /// <example>
    ///     <para>
    ///         Remove a specific provisioning scheme version.
    ///     </para>
    /// </example>
    [Cmdlet(VerbsCommon.Remove, "ProvSchemeVersion",
        DefaultParameterSetName = "ParameterSetByName")]
    public class RemoveProvSchemeVersionCommand : LoggingCmdletBase
    {
        /// <summary>
        ///     <para type="description">
        ///         Specifies the name of the provisioning scheme for an existing provisioning scheme.
        ///     </para>
        /// </summary>
        [Parameter(ParameterSetName = "ParameterSetByName", Mandatory = true, ValueFromPipelineByPropertyName = true,
            Position = 1)]
        public string ProvisioningSchemeName { get; set; }

        /// <summary>
        ///     <para type="description">
        ///         Specifies the Uid of the provisioning scheme for an existing provisioning scheme.
        ///     </para>
        /// </summary>
        [Parameter(ParameterSetName = "ParameterSetByUid", Mandatory = true, ValueFromPipelineByPropertyName = true)]
        [StringToGuidConverter]
        public Guid ProvisioningSchemeUid { get; set; }

        /// <summary>
        ///     <para type="description">
        ///         Specifies the version of a provisioning scheme to remove.
        ///     </para>
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true)]
        public int Version { get; set; }

        /// <summary>
        /// Only one of name or Uid is bound by the parameter set. The other stays null or
        /// Guid.Empty and is still sent, so the service has to pick whichever one is set.
        /// </summary>
        protected override ReturnRecord Process()
        {
            var removeProvSchemeVersionParams = new RemoveProvSchemeVersionParameters
            {
                ProvSchemeName = ProvisioningSchemeName,
                ProvSchemeUid = ProvisioningSchemeUid,
                Version = Version
            };

            // Version comes from a mandatory parameter, so it is always sent; validating or
            // rejecting an unknown version is left to the service.
            var ret = Proxy.RemoveProvSchemeVersion(removeProvSchemeVersionParams, LoggingId);
            return ret;
        }
    }
}
