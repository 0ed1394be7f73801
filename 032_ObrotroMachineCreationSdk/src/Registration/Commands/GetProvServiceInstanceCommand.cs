/*
 * Exposes Get-ProvServiceInstance, with AllScripts as its default parameter set and
 * ServiceInstance as its declared output, by deriving from a shared service-instance command.
 */
namespace Obrotro.MachineCreation.Sdk.Registration.Commands
{
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;

    /// <summary>
    /// Get detailed information about service instances.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ProvServiceInstance", DefaultParameterSetName = "AllScripts")]
    [OutputType(new[] { typeof(ServiceInstance) })]
    public class GetProvServiceInstanceCommand : GetServiceInstanceCommand
    {
        // Its only change to the base is handing it Constants.Instance.
        public GetProvServiceInstanceCommand()
            : base(Constants.Instance)
        { }
    }
}
