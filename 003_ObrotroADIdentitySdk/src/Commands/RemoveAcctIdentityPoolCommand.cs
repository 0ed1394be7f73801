/*
 * A PowerShell cmdlet that removes an identity pool by passing its name or unique identifier, plus
 * an optional Azure AD access token, to the proxy and returning the server's status record.
 */
using System;
using System.Management.Automation;

using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Diagnostics.CodeAnalysis;

namespace Obrotro.ADIdentity.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Remove, "AcctIdentityPool")]
    [OutputType(typeof(void))]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
    public class RemoveAcctIdentityPoolCommand : LoggingCmdletBase
    {
        /// <summary>
        /// PowerShell rejects names outside 1 to 64 characters before Process runs.
        /// </summary>
        [Parameter(Mandatory = true, Position = 1, ParameterSetName = "ByName", ValueFromPipelineByPropertyName = true)]
        [ValidateLength(1, 64)]
        public string IdentityPoolName { get; set; }

        /// <summary>
        /// Parameter sets exclude each other, so an unbound identifier keeps its default, null or
        /// Guid.Empty.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByID")]
        public Guid IdentityPoolUid { get; set; }

        [Parameter(Mandatory = false)]
        public string AzureADAccessToken { get; set; }

        /// <summary>
        /// Implementation of process
        /// </summary>
        /// <returns>Record of status details from server</returns>
        protected override ReturnRecord Process()
        {
            // Both identifiers are sent whichever set was used.
            return Proxy.RemoveIdentityPool(IdentityPoolName, IdentityPoolUid, AzureADAccessToken, LoggingId);
        }
    }
}
