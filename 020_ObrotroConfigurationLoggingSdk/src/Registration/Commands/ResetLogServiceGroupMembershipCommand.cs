using System.Management.Automation;
using System.Security.Principal;
using System.ServiceModel;

using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Service;

namespace Obrotro.ConfigurationLogging.Sdk.Registration.Commands
{
    /// <summary>
    /// This command resets or repairs the group membership of a service instance.
    /// </summary>
    /// <remarks>Session parameters are inherited from the parent class.</remarks>
    [Cmdlet(VerbsCommon.Reset, "LogServiceGroupMembership", DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof(ServiceInstance))]
    public class ResetLogServiceGroupMembershipCommand : ResetServiceGroupMembershipCommand
    {
        /// <summary>
        /// C'tor.
        /// </summary>
        public ResetLogServiceGroupMembershipCommand()
            : base(Constants.Instance)
        {
        }
    }
}
