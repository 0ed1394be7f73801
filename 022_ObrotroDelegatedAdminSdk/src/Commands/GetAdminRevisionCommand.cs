/*
 * Fetches the current admin revision number from the service and writes it as one integer, but
 * only on success. The ReturnRecord is returned either way.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;

namespace Obrotro.DelegatedAdmin.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Get, "AdminRevision")]
    [OutputType(typeof(int))]
    public class GetAdminRevisionCommand : WcfCmdletBase
    {
        protected override ReturnRecord Process()
        {
            var ret = Proxy.GetAdminRevision(out int revision);
            if (ret.IsSuccess)
            {
                WriteObject(revision);
            }
            return ret;
        }
    }
}
