using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;

namespace Obrotro.VdaUpdateService.Sdk.Commands
{
    /// <summary>
    /// Get the VdaUpdateService revision
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "VusRevision")]
    [OutputType(typeof(int))]
    public class GetVusRevisionCommand : WcfCmdletBase
    {
        #region protected methods
        /// <summary>
        /// Performs processing a blocking call to the WCF proxy
        /// </summary>
        protected override ReturnRecord Process()
        {
            int revision;
            // The revision is written only when the call succeeds; on failure its value is ignored
            // and only the return record is passed back.
            var rc = Proxy.GetVusRevision(out revision);
            if (rc.IsSuccess)
            {
                WriteObject(revision);
            }
            return rc;
        }
        #endregion
    }
}
