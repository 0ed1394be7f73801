/*
 * Exposes Get-MonitorDataStore, which returns DataStoreConfiguration objects through the inherited
 * base command configured with Constants.Instance.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;

namespace Obrotro.Monitor.Sdk.DataStore.Commands
{
    [Cmdlet(VerbsCommon.Get, "MonitorDataStore")]
    [OutputType(typeof(DataStoreConfiguration))]
    public class GetMonitorDataStoreCommand : GetDataStoreCommand
    {
        public GetMonitorDataStoreCommand() : base(Constants.Instance)
        {
        }
    }
}
