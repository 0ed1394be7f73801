/*
 * Exposes Get-MonitorServiceInstance, which outputs ServiceInstance objects through the shared
 * base command configured with Constants.Instance.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;

namespace Obrotro.Monitor.Sdk.Registration.Commands
{
    [Cmdlet(VerbsCommon.Get, "MonitorServiceInstance", DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof(ServiceInstance))]
    public class GetMonitorServiceInstanceCommand : GetServiceInstanceCommand
    {
        public GetMonitorServiceInstanceCommand() : base(Constants.Instance)
        {
        }
    }
}
