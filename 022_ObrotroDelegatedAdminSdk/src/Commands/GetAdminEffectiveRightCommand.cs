/*
 * Asks the service for the current caller's effective rights. On success it writes each Right as a
 * separate pipeline object; on failure it returns the record unchanged.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;

namespace Obrotro.DelegatedAdmin.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Get, "AdminEffectiveRight")]
    [OutputType(typeof(Right))]
    public class GetAdminEffectiveRightCommand : WcfCmdletBase
    {
        protected override ReturnRecord Process()
        {
            var ret = Proxy.GetAdminEffectiveRight(out var rights);
            if (ret.IsSuccess)
            {
                WriteObject(rights, true);
            }

            return ret;
        }
    }
}
