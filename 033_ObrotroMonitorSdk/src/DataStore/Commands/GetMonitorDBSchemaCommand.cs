/*
 * Exposes Get-MonitorDBSchema, a thin subclass whose only input to the shared base command is
 * Constants.Instance.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;

namespace Obrotro.Monitor.Sdk.DataStore.Commands
{
    [Cmdlet(VerbsCommon.Get, "MonitorDBSchema")]
    [OutputType(typeof(string))]
    public class GetMonitorDBSchemaCommand : GetDBSchemaMultipleCommand
    {
        public GetMonitorDBSchemaCommand() : base(Constants.Instance) {}
    }
}
