/*
 * Provides the cmdlet that reports which extra Configuration Database capabilities the service
 * supports. It returns the base plug-in capability names followed by a fixed set of names for this
 * service.
 */
namespace Obrotro.Configuration.Sdk.DataStore.Commands
{
    using System.Collections.Generic;
    using System.Management.Automation;
    using Obrotro.Fma.Sdk.CommonCmdlets;

    /// <summary>
    ///      Returns the additional configuration database capabilities supported by SDK Configuration service.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ConfigServiceAddedCapability", DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof (string))]
    public class GetConfigServiceAddedCapabilityCommand : GetServiceAddedCapabilityCommand
    {
        public GetConfigServiceAddedCapabilityCommand()
            : base(Constants.Instance)
        {
        }

        protected override IList<string> PlugInSupportedCapabilities()
        {
            // The base list is copied first and nine names are added after it. Duplicates with the
            // base list are not removed.
            List<string> output = new List<string>(base.PlugInSupportedCapabilities()) { 
                "ControllerVersioning",
                "ExportFeatureTable",
                "LicenseServerUri", 
                "BurnInDateAsString",
                "ZonesSupport",
                "ZoneExternalUidSupport",
                "FeatureToggle",
                "ZoneInformationRefresh",
                "MultiTenantSupport"
            };
            // The list is wrapped read-only so callers cannot change the reported capabilities.
            return output.AsReadOnly();
        }
    }
}
