/*
 * Exposes Get-MonitorServiceAddedCapability through the shared base command and extends the
 * capabilities the base reports with three names used by this service.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;
using System.Collections.Generic;

namespace Obrotro.Monitor.Sdk.DataStore.Commands
{
    [Cmdlet(VerbsCommon.Get, "MonitorServiceAddedCapability", DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof(string))]
    public class GetMonitorServiceAddedCapabilityCommand : GetServiceAddedCapabilityMultipleCommand
    {
        public GetMonitorServiceAddedCapabilityCommand() : base(Constants.Instance) { }

		protected override IList<string> PlugInSupportedCapabilities()
		{
			// The base list is copied first and the three names are appended after it, with no
			// duplicate check.
			var result = new List<string>(base.PlugInSupportedCapabilities())
			{
				"FeatureToggle",
				"LhcCssAlertsMonitorNotifier",
				"LhcCssAuditMonitorNotifier"
			};
			return result.AsReadOnly();
		}
	}
}
