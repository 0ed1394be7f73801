using System;
using System.Management.Automation;
using Obrotro.ADIdentity.Sdk;

namespace Obrotro.ADIdentity.Sdk.Commands
{
    /// <summary>
    /// Copies an IdentityPool
    /// </summary>
    [Cmdlet(VerbsCommon.Copy, "AcctIdentityPool")]
    [OutputType(typeof(IdentityPool))]
    public class CopyAcctIdentityPoolCommand : LoggingCmdletBase
    {
        /// <summary>
        /// <para type="description">
        /// IdentityPool name
        /// </para>
        /// </summary>
        [Parameter(Mandatory = true, Position = 1, ParameterSetName = "ByName", ValueFromPipelineByPropertyName = true)]
        [ValidateLength(1, 64)]
        public String IdentityPoolName { get; set; }

        /// <summary>
        /// <para type="description">
        /// identity pool UID
        /// </para>
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByID")]
        public Guid IdentityPoolUid { get; set; }

        /// <summary>
        /// <para type="description">
        /// new IdentityPool name
        /// </para>
        /// </summary>
        [Parameter(Mandatory = true, Position = 2)]
        [ValidateLength(1, 64)]
        public String NewIdentityPoolName { get; set; }

        /// <summary>
        /// Creates a new identity pool that is just a copy of an existing one.
        /// </summary>
        protected override Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord Process()
        {
            IdentityPool newIdentityPool;
            // Only one of IdentityPoolName and IdentityPoolUid is bound, chosen by parameter set;
            // the other stays null or Guid.Empty, and the service is expected to pick the source
            // pool by whichever one is set.
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord result = Proxy.CopyIdentityPool(out newIdentityPool, IdentityPoolName, IdentityPoolUid, NewIdentityPoolName, LoggingId);
            // The new pool is written only on success, because the out value is not meaningful
            // when the copy fails. The caller still gets the failure record.
            if (result.Matches(AdIdentityStatus.Success))
            {
                WriteObject(newIdentityPool);
            }
            return result;
        }
    }
}
