using System;
using System.Management.Automation;

namespace Obrotro.ADIdentity.Sdk.Commands
{
    /// <summary>
    /// Exports identity pool data in JSON format
    /// </summary>
    [Cmdlet(VerbsData.Export, "AcctIdentityPool")]
    [OutputType(typeof(string))]
    public class ExportAcctIdentityPoolCommand : WcfCmdletBase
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
        /// Exports identity pool data in JSON format
        /// </summary>
        protected override Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord Process()
        {
            string identityPoolData;
            // As with copy, the unbound name or uid arrives as null or Guid.Empty and the service
            // resolves the pool from the other.
            Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord result = Proxy.ExportIdentityPool(out identityPoolData, IdentityPoolName, IdentityPoolUid);
            if (result.IsSuccess)
            {
                // The JSON is written as a single string, so it can be saved and later passed to
                // Import-AcctIdentityPool as IdentityPoolData.
                WriteObject(identityPoolData);
            }
            
            return result;
        }
    }
}
