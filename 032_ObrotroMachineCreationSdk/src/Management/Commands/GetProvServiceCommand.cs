namespace Obrotro.MachineCreation.Sdk.Management.Commands
{
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;

    /// <summary>
    /// Gets information about one or many provisioning services.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ProvService", DefaultParameterSetName = "AllScripts")]
    [OutputType(new[] { typeof(Service) })]
    public class GetProvServiceCommand : GetServiceCommand
    {
        // Everything is inherited from GetServiceCommand; Constants.Instance selects the
        // provisioning service.
        public GetProvServiceCommand()
            : base(Constants.Instance)
        { }
    }
}
