/*
 * Exposes Get-AnalyticsServiceInstance by handing the Analytics constants to the shared
 * GetServiceInstanceCommand, which supplies the parameters and behaviour.
 */
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Analytics.Sdk.Registration.Commands
{
    /// <summary>
    /// Gets a Name and Service Instance
    /// </summary>
    [Cmdlet("Get", "AnalyticsServiceInstance", DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof(ServiceInstance))]
    public class GetAnalyticsServiceInstanceCommand : GetServiceInstanceCommand
    {
        public GetAnalyticsServiceInstanceCommand() : base(Constants.Instance) { }
    }
}
