using System;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Provider;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    /// <summary>
    ///     <para type="synopsis">
    ///         Renames a provisioning scheme.
    ///     </para>
    /// </summary>
    /// <example>
    ///     <para>
    ///         Rename a specified provisioning scheme.
    ///     </para>
    ///     <para>
    ///         This example renames a specified provisioning scheme.
    ///     </para>
    /// </example>
    [Cmdlet(VerbsCommon.Rename, "ProvScheme")]
    [OutputType(typeof(ProvisioningScheme))]
    public class RenameProvSchemeCommand : LoggingCmdletBase
    {
        /// <summary>
        ///     <para type="description">
        ///         Specifies the name of the provisioning scheme for an existing provisioning scheme.
        ///     </para>
        /// </summary>
        [Parameter(ParameterSetName = "ParameterSetByName",
            Mandatory = true,
            Position = 1)]
        public string ProvisioningSchemeName { get; set; }

        /// <summary>
        ///     <para type="description">
        ///         Specifies the Uid of the provisioning scheme for an existing provisioning scheme.
        ///     </para>
        /// </summary>
        [Parameter(ParameterSetName = "ParameterSetByUid",
            Mandatory = true)]
        [StringToGuidConverter]
        public Guid ProvisioningSchemeUid { get; set; }

        /// <summary>
        ///     <para type="description">
        ///         Specifies the name of the provisioning scheme.
        ///     </para>
        /// </summary>
        [ValidateLength(1, 64)]
        [ValidateCharacters("\\/;:#.*?=<>|[]()\"'")]
        [Parameter(
            Mandatory = true,
            Position = 2)]
        public string NewProvisioningSchemeName { get; set; }

        /// <summary>
        ///     <para type="description">
        ///         Return changed provscheme in pipeline.
        ///     </para>
        /// </summary>
        [Parameter(Mandatory = false)]
        public SwitchParameter PassThru { get; set; }

        /// <summary>
        /// The proxy returns the renamed scheme through outProvScheme; it is used only after a
        /// Success result.
        /// </summary>
        protected override ReturnRecord Process()
        {
            ProvisioningScheme outProvScheme;
            var ret = Proxy.RenameProvisioningScheme(out outProvScheme, ProvisioningSchemeName, ProvisioningSchemeUid,
                NewProvisioningSchemeName, PassThru.IsPresent, LoggingId);

            // Success is checked first because outProvScheme may not be filled on failure.
            if (ret.Matches(MachineCreationStatus.Success))
            {
                // The master image path is rewritten only for PassThru. For example, "folder/vm"
                // under hosting unit "hu1" becomes "XDHyp:\HostingUnits\hu1\folder\vm".
                if (PassThru)
                {
                    var hostingUnitsPrefix = ConstructHostingUnitsPrefix();

                    // Forward slashes become backslashes and leading backslashes are trimmed, so
                    // the joined path never holds a doubled separator.
                    if (!string.IsNullOrEmpty(outProvScheme.MasterImageVM))
                        outProvScheme.MasterImageVM = string.Concat(hostingUnitsPrefix, outProvScheme.HostingUnitName,
                            @"\",
                            outProvScheme.MasterImageVM.Replace("/", @"\").TrimStart(@"\".ToCharArray()));
                }


                // The scheme is written even without PassThru, but then its path is not rewritten.
                WriteObject(outProvScheme);
            }

            return ret;
        }

        /// <summary>
        /// Builds the provider path prefix from the first drive of the hypervisor provider, or
        /// falls back to the default XDHyp root.
        /// </summary>
        private string ConstructHostingUnitsPrefix()
        {
            var xdHypPrefix = @"XDHyp:\";
            // if in testing environment
            if (SessionState != null)
                try
                {
                    // Only the first drive is used, even when the provider has several.
                    var drives = SessionState.Drive.GetAllForProvider("Obrotro.Hypervisor");
                    if (drives != null && drives.Count > 0)
                        xdHypPrefix = drives[0].Root;
                }
                catch (ProviderNotFoundException)
                {
                    // if with citool or anything else where the  CustomProvider is not present
                    xdHypPrefix = @"XDHyp:\";
                }

            // The drive root is expected to end with a separator, as the default does.
            return xdHypPrefix + "HostingUnits\\";
        }
    }
}
