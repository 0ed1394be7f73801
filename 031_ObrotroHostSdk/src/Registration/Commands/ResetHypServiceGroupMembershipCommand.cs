/*
 * Registers the Reset-HypServiceGroupMembership cmdlet; it declares no members of its own, so all
 * behavior comes from ResetServiceGroupMembershipCommand.
 */
using System.Management.Automation;

using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Host.Sdk.Registration.Commands
{
    [Cmdlet(VerbsCommon.Reset, "HypServiceGroupMembership", DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof(ServiceInstance))]
    public class ResetHypServiceGroupMembershipCommand : ResetServiceGroupMembershipCommand
    {
        /// <summary>
        /// The base command receives Constants.Instance here, its only input from this class.
        /// </summary>
        public ResetHypServiceGroupMembershipCommand()
            : base(Constants.Instance)
        {
        }
    }
}
