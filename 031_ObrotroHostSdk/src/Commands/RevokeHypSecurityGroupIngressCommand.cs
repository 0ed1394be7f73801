/*
 * Removes an ingress rule from a hypervisor security group. The base class supplies the
 * connection, group id and rule, and PerformWork passes them with LoggingId to the proxy and
 * returns its status unchanged.
 */
namespace Obrotro.Host.Sdk.Commands
{
    using System.Management.Automation;
    using System.Security;

    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Xaxd.Utils.Strings;


    [Cmdlet(VerbsSecurity.Revoke, "HypSecurityGroupIngress")]
    public class RevokeHypSecurityGroupIngressCommand : SecurityGroupRuleCmdletBase
    {
        protected override ReturnRecord PerformWork(HypervisorConnection connection, string groupId, HypervisorSecurityGroupRule rule)
        {
            return Proxy.RevokeSecurityGroupIngress(connection, groupId, rule, LoggingId);
        }
    }
}
