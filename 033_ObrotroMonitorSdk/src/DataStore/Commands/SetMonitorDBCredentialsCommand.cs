/*
 * Exposes Set-MonitorDBCredentials with the "Credentials" default parameter set, delegating to the
 * shared base command with Constants.Instance.
 */
using System.Management.Automation;

using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Monitor.Sdk.DataStore.Commands
{
    [Cmdlet(VerbsCommon.Set, "MonitorDBCredentials", DefaultParameterSetName = "Credentials")]
    public class SetMonitorDBCredentialsCommand : SetDBCredentialsMultipleCommand
    {
        public SetMonitorDBCredentialsCommand() : base(Constants.Instance) {}
    }

}
