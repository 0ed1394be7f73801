/*
 * Exposes the shared service-group membership reset cmdlet under this module's name and default
 * parameter set. Its only code passes Constants.Instance to the ResetServiceGroupMembershipCommand
 * constructor, and all processing comes from that base.
 */
using System.Management.Automation;

using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Configuration.Sdk.Registration.Commands
{
    /// <summary>
    /// This variant implements the defaults for the on-prem environment
    /// </summary>
    [Cmdlet(VerbsCommon.Reset, "ConfigServiceGroupMembership",
        DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof(ServiceInstance))]
    public class ResetConfigServiceGroupMembershipCommand : ResetServiceGroupMembershipCommand
    {
        public ResetConfigServiceGroupMembershipCommand()
            : base(Constants.Instance)
        {
        }

    }
}
