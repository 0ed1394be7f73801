/*
 * Exposes Get-MonitorDBConnection, with all behaviour inherited from the shared base command and
 * bound to this SDK through Constants.Instance.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;

namespace Obrotro.Monitor.Sdk.DataStore.Commands
{
    [Cmdlet(VerbsCommon.Get, "MonitorDBConnection", DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof(string))]
    public class GetMonitorDBConnectionCommand: GetDBConnectionMultipleCommand
    {
        public GetMonitorDBConnectionCommand() : base(Constants.Instance) {}
    }
}
