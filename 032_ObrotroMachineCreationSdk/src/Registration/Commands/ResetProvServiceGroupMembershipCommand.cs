namespace Obrotro.MachineCreation.Sdk.Registration.Commands
{
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;

    /// <summary>
    /// Reset the service group(s) that the service instance(s) belong to.
    /// </summary>
    [Cmdlet(VerbsCommon.Reset, "ProvServiceGroupMembership", DefaultParameterSetName = "AllScripts")]
    [OutputType(new[] { typeof(ServiceInstance) })]
    public class ResetProvServiceGroupMembershipCommand : ResetServiceGroupMembershipCommand
    {
        // All reset logic is inherited from ResetServiceGroupMembershipCommand; this constructor
        // only supplies Constants.Instance for this service.
        public ResetProvServiceGroupMembershipCommand()
            : base(Constants.Instance)
        { }
    }
}
