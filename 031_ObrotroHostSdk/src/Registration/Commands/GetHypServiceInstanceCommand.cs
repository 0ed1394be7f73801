/*
 * Exposes the Get-HypServiceInstance cmdlet by reusing the service-instance query logic of its
 * base class, passing Constants.Instance to the base constructor.
 */
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Host.Sdk;

namespace Obrotro.Host.Sdk.Registration.Commands
{
    [Cmdlet(
        VerbsCommon.Get,
        "HypServiceInstance",
        DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof(ServiceInstance))]
    public class GetHypServiceInstanceCommand : GetServiceInstanceCommand
    {
        public GetHypServiceInstanceCommand()
            : base(Constants.Instance)
        {
        }
    }
}
