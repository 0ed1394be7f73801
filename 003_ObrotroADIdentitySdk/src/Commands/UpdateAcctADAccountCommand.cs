/*
 * A cmdlet that asks the proxy to update the AD accounts of one identity pool, chosen by name (the
 * default set) or by UID, and returns the proxy's result without writing output.
 */
using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.ADIdentity.Sdk.Commands
{
    [Cmdlet(VerbsData.Update, "AcctADAccount", DefaultParameterSetName = "ByName")]
    [OutputType(typeof(void))]
    public class UpdateAcctADAccountCommand : LoggingCmdletBase
    {
        [Parameter(Mandatory = true,
            Position = 1,
            ParameterSetName = "ByName",
            ValueFromPipelineByPropertyName = true)]
        [ValidateLength(1, 64)]
        public string IdentityPoolName { get; set; }

        [Parameter(Mandatory = true,
            ParameterSetName = "ByID")]
        public Guid IdentityPoolUid { get; set; }

        /// <summary>
        /// Passed on as a plain boolean, false when the switch is absent.
        /// </summary>
        [Parameter(Mandatory = false)]
        public SwitchParameter AllAccounts { get; set; }

        protected override ReturnRecord Process()
        {
            // Both identifiers are logged whatever set was used, so the one from the unused set
            // shows its default; invariant culture keeps the message the same on every locale.
            VerboseWriter(String.Format(System.Globalization.CultureInfo.InvariantCulture, "Updating AD Account for Pool {0} UID {1}", IdentityPoolName, IdentityPoolUid));

            return this.Proxy.UpdateADAccount(
                IdentityPoolName,
                IdentityPoolUid,
                AllAccounts.IsPresent,
                LoggingId);
        }
    }		
}
