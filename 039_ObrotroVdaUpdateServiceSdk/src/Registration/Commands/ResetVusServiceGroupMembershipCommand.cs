using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.VdaUpdateService.Sdk.Registration.Commands
{
    /// <summary>Cmdlet class, used to reset a VusServiceInstance into the default group.</summary>
    [Cmdlet(VerbsCommon.Reset, "VusServiceGroupMembership", DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof(ServiceInstance))]
    public class ResetVusServiceGroupMembershipCommand : ResetServiceGroupMembershipCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Obrotro.VdaUpdateService.Sdk.Registration.Commands.ResetVusServiceGroupMembershipCommand" /> class.
        /// </summary>
        public ResetVusServiceGroupMembershipCommand() : base(Constants.Instance)
        {
        }
    }
}
