/*
 * Exposes Get-MonitorService, which outputs Service objects through the shared base command bound
 * to Constants.Instance.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;

namespace Obrotro.Monitor.Sdk.Management.Commands
{
    [Cmdlet(VerbsCommon.Get, "MonitorService", DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof(Service))]
    public class GetMonitorServiceCommand : GetServiceCommand
    {
        public GetMonitorServiceCommand() : base(Constants.Instance)
        {
        }
    }
}
