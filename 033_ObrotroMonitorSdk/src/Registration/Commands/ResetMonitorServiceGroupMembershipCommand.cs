/*
 * Exposes Reset-MonitorServiceGroupMembership, declared to output ServiceInstance, with all
 * behaviour inherited from the base command given Constants.Instance.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;

namespace Obrotro.Monitor.Sdk.Registration.Commands
{
    [Cmdlet(VerbsCommon.Reset, "MonitorServiceGroupMembership", DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof(ServiceInstance))]
    public class ResetMonitorServiceGroupMembershipCommand : ResetServiceGroupMembershipCommand
    {
        public ResetMonitorServiceGroupMembershipCommand() : base(Constants.Instance)
        {
        }
    }
}
