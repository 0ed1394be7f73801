using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.ADIdentity.Sdk.Commands
{
    /// <summary>
    /// Returns the proxy's result and writes no output.
    /// </summary>
    [Cmdlet(VerbsCommon.Unlock, "AcctIdentityPool")]
    [OutputType(typeof(void))]
    public class UnlockAcctIdentityPoolCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Mandatory in the ByName set; 1 to 64 characters.
        /// </summary>
        [Parameter(Mandatory = true,
         Position = 1,
         ParameterSetName = "ByName",
         ValueFromPipelineByPropertyName = true)]
        [ValidateLength(1, 64)]
        public string IdentityPoolName { get; set; }

        [Parameter(Mandatory = true,
            ParameterSetName = "ByID")]
        public Guid IdentityPoolUid { get; set; }

        protected override ReturnRecord Process()
        {
            // The pool is picked by name or UID, and InvocationName passes the command name as the
            // user called it, which may be an alias.
            return this.Proxy.UnlockIdentityPool(
                IdentityPoolName,
                IdentityPoolUid,
                MyInvocation.InvocationName,
                LoggingId);
        }
    }
}
