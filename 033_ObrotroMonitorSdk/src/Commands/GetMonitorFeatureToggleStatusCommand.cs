/*
 * Asks the proxy whether the named feature toggle is enabled and writes the flag.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;

namespace Obrotro.Monitor.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Get, "MonitorFeatureToggleStatus", DefaultParameterSetName = "NoDefinitions")]
    [OutputType(typeof(bool))]
    public class GetMonitorFeatureToggleStatusCommand : LoggingCmdletBase
    {
        [Parameter(Mandatory = true)]
        public string FeatureToggleName { get; set; }

        protected override ReturnRecord Process()
        {
            string featureToggleName = this.FeatureToggleName;
            bool isFeatureToggleEnabled;
            ReturnRecord returnRecord = this.Proxy.GetMonitorFeatureToggleStatus(out isFeatureToggleEnabled, featureToggleName);
            // Written before the return record is looked at, so a flag is output even when the
            // call failed.
            this.WriteObject(isFeatureToggleEnabled);
            return returnRecord;
        }
    }
}
