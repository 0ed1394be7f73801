using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Collections.Generic;
using System.Management.Automation;

namespace Obrotro.DelegatedAdmin.Sdk.DataStore.Commands
{
    /// <summary>
    /// Get list of Admin supported capibility as extra to common FMA service capibilities.
    /// These always return true.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "AdminServiceAddedCapability", DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof(string))]
    public class GetAdminServiceAddedCapabilityCommand : GetServiceAddedCapabilityCommand
    {
        /// <summary>
        /// A default constructor for the DAS cmdlet.
        /// </summary>
        public GetAdminServiceAddedCapabilityCommand() : base(Constants.Instance) { }

        /// <summary>
        /// Get the list of supported capabilities.
        /// </summary>
        /// <returns>supported capabilites.</returns>
        protected override IList<string> PlugInSupportedCapabilities()
        {
            // Extends the common capability list rather than replacing it, and the result is
            // read-only so callers cannot change it. Adding a name here advertises that capability
            // for this service.
            return new List<string>(base.PlugInSupportedCapabilities())
            {
                "TestAdminAccessMultipleExclusiveAccess",
                "TestAdminAccessMultiple",
                "FeatureToggle",
                "HiddenPermissionsAndRoles",
                "Obrotro Cloud Identity Support",
                "HiddenRolesSettable",
                "TenantSpecificScope",
                "TenantSpecificScopeForNonCsp",
                "ExclusiveAccessPermissions",
                "BuiltInAdmin",
                "SetManageAndMonitor",
                "GetAdminsWithScopeInUse",
                "FeatureTelemetrySiteService"
            }.AsReadOnly();
        }
    }
}
