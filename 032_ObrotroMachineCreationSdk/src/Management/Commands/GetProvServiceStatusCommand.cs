/*
 * Exposes the Get-ProvServiceStatus cmdlet by deriving from a shared service-status command, so
 * all of its behavior comes from the base class.
 */
namespace Obrotro.MachineCreation.Sdk.Management.Commands
{
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Fma.Sdk.Utilities.Service;

    /// <summary>
    /// Gets status information about the current provisioning service.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ProvServiceStatus")]
    [OutputType(typeof(ServiceStatusInfo))]
    public class GetProvServiceStatusCommand : GetServiceStatusCommand
    {
        /// <summary>
        /// Passing Constants.Instance to the base is the only customization here.
        /// </summary>
        public GetProvServiceStatusCommand()
            : base(Constants.Instance)
        { }
    }
}
