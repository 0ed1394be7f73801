/*
 * Exposes Set-MonitorDBConnection with the "DB Connections" default parameter set, inheriting the
 * work from the base command given Constants.Instance.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Service;
using System.Management.Automation;

namespace Obrotro.Monitor.Sdk.DataStore.Commands
{
    [Cmdlet(VerbsCommon.Set, "MonitorDBConnection", DefaultParameterSetName = "DB Connections")]
    [OutputType(typeof(ServiceStatusInfo))]
    public class SetMonitorDBConnectionCommand : SetDBConnectionMultipleCommand
    {
        public SetMonitorDBConnectionCommand() : base(Constants.Instance) {}
    }
}
