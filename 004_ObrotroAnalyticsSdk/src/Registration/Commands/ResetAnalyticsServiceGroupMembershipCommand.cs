/*
 * Exposes Reset-AnalyticsServiceGroupMembership on the shared ResetServiceGroupMembershipCommand,
 * configured only through the Analytics constants passed to its base.
 */
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Analytics.Sdk.Registration.Commands
{
    [Cmdlet("Reset", "AnalyticsServiceGroupMembership", DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof(ServiceInstance))]
    public class ResetAnalyticsServiceGroupMembershipCommand : ResetServiceGroupMembershipCommand
    {
        public ResetAnalyticsServiceGroupMembershipCommand() : base(Constants.Instance) { }
    }
}
