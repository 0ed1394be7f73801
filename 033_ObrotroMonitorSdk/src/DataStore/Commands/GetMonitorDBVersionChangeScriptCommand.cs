/*
 * Exposes Get-MonitorDBVersionChangeScript, declared to emit PSObject, by handing
 * Constants.Instance to the shared multiple-database base command.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;

namespace Obrotro.Monitor.Sdk.DataStore.Commands
{
    [Cmdlet(VerbsCommon.Get, "MonitorDBVersionChangeScript")]
    [OutputType(typeof(PSObject))]
    public class GetMonitorDBVersionChangeScriptCommand : GetDBVersionChangeScriptMultipleCommand
    {
        public GetMonitorDBVersionChangeScriptCommand() : base(Constants.Instance) {}
    }
}
