using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.VdaUpdateService.Sdk.Registration.Commands
{
    /// <summary>Cmdlet class, used to get all VusServiceInstance or ones by name or Id.</summary>
    [Cmdlet(VerbsCommon.Get, "VusServiceInstance", DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof(ServiceInstance))]
    public class GetVusServiceInstanceCommand : GetServiceInstanceCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Obrotro.VdaUpdateService.Sdk.Registration.Commands.GetVusServiceInstanceCommand" /> class.
        /// </summary>
        public GetVusServiceInstanceCommand() : base(Constants.Instance)
        {
        }
    }
}
