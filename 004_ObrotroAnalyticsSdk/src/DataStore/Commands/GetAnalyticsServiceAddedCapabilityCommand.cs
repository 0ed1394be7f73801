/*
 * Lists service capabilities for Analytics through the base cmdlet, adding FeatureToggle to what
 * the plug-in supports.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Collections.Generic;
using System.Management.Automation;

namespace Obrotro.Analytics.Sdk.DataStore.Commands
{
    [OutputType(typeof(string))]
    [Cmdlet(VerbsCommon.Get, "AnalyticsServiceAddedCapability", DefaultParameterSetName = "AllScripts")]
    public class GetAnalyticsServiceAddedCapabilityCommand : GetServiceAddedCapabilityCommand
    {
        public GetAnalyticsServiceAddedCapabilityCommand() : base(Constants.Instance)
        {
        }

        protected override IList<string> PlugInSupportedCapabilities()
        {
            // Copies the base list, appends FeatureToggle after the base entries and returns a
            // read-only wrapper, so callers cannot change it.
            return new List<string>(base.PlugInSupportedCapabilities()){"FeatureToggle"}.AsReadOnly();
        }
    }
}
