/*
 * Exposes Get-MonitorInstalledDBVersion, declared to output System.Version, with all logic
 * inherited from the base command bound to Constants.Instance.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System;
using System.Management.Automation;

namespace Obrotro.Monitor.Sdk.DataStore.Commands
{
    [Cmdlet(VerbsCommon.Get, "MonitorInstalledDBVersion")]
    [OutputType(typeof(Version))]
    public class GetMonitorInstalledDBVersionCommand : GetInstalledDBVersionMultipleCommand
    {
        public GetMonitorInstalledDBVersionCommand() : base(Constants.Instance) {}
    }
}
