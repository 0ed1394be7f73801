/*
 * Exposes Test-MonitorDBConnection with the "DB Connections" default parameter set and
 * ServiceStatusInfo output, delegating to the base command with Constants.Instance.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Service;
using System.Management.Automation;

namespace Obrotro.Monitor.Sdk.DataStore.Commands
{
    [Cmdlet(VerbsDiagnostic.Test, "MonitorDBConnection", DefaultParameterSetName = "DB Connections")]
    [OutputType(typeof(ServiceStatusInfo))]
    public class TestMonitorDBConnectionCommand : TestDBConnectionMultipleCommand
    {
        public TestMonitorDBConnectionCommand() : base(Constants.Instance) {}
    }
}
