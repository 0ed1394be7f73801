using System.Collections.Generic;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.VdaUpdateService.Sdk.DataStore.Commands
{
    /// <summary>
    /// Gets the capability level of the Virtual Apps and Desktops Update database.<para /> Use the Get-VusServiceAddedCapability to determine
    /// the supported capability levers added to the Virtual Apps and Desktops Update service database.
    /// Higher capability levels indicate that new features are available.<para />
    /// </summary>
    /// <example>
    ///   <code>PS C:\&gt; Get-VusServiceAddedCapability</code>
    ///   <para>Gets the capability levels of the database.</para>
    /// </example>
    [Cmdlet(VerbsCommon.Get, "VusServiceAddedCapability", DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof(string))]
    public class GetVusServiceAddedCapabilityCommand : GetServiceAddedCapabilityCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Obrotro.VdaUpdateService.Sdk.DataStore.Commands.GetVusServiceAddedCapabilityCommand" /> class.
        /// </summary>
        public GetVusServiceAddedCapabilityCommand() : base(Constants.Instance)
        {
        }

        /// <summary>Plugs the supported capabilities.</summary>
        /// <returns>A read-only list that specifies the plug in supported capabilities.</returns>
        protected override IList<string> PlugInSupportedCapabilities()
        {
            // Copies the base list into a fresh one before appending, so the base result is never
            // mutated; the result is read-only so callers cannot add entries. Duplicates with the
            // base list are not removed.
            return new List<string>(base.PlugInSupportedCapabilities())
            {
                "TestAdminAccessMultipleExclusiveAccess",
                "TestAdminAccessMultiple",
                "FeatureToggle",
                "HiddenPermissionsAndRoles",
                "Obrotro Cloud Identity Support",
                "HiddenRolesSettable",
                "TenantSpecificScope"
            }.AsReadOnly();
        }
    }
}
