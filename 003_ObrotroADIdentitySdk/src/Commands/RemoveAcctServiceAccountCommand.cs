using System;
using System.Management.Automation;

using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Diagnostics.CodeAnalysis;

namespace Obrotro.ADIdentity.Sdk.Commands
{
    /// <summary>
    /// Remove the local service account.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "AcctServiceAccount")]
    [OutputType(typeof(void))]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
    public class RemoveAcctServiceAccountCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Unique identifier of the local service account.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByID", ValueFromPipelineByPropertyName = true)]
        public Guid ServiceAccountUid { get; set; }

        /// <summary>
        /// Implementation of process
        /// </summary>
        /// <returns>Record of status details from server</returns>
        protected override ReturnRecord Process()
        {
            // The server's status record is returned as it is; this command writes no object of
            // its own to the pipeline.
            return Proxy.RemoveServiceAccount(ServiceAccountUid, LoggingId);
        }
    }
}
