/*
 * Exposes Reset-MonitorDataStore, which reports ServiceStatus and inherits all behaviour from the
 * base command bound to Constants.Instance.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;

namespace Obrotro.Monitor.Sdk.DataStore.Commands
{
    [Cmdlet(VerbsCommon.Reset, "MonitorDataStore")]
    [OutputType(typeof(ServiceStatus))]
    public class ResetMonitorDataStoreCommand : ResetDataStoreCommand
    {
        public ResetMonitorDataStoreCommand() : base(Constants.Instance)
        {
        }
    }
}
