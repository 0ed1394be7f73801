/*
 * A cmdlet that asks the proxy to unlock an Active Directory account, named in the ByName set or
 * given by SID in the ByID set. Both values are passed on, and the one from the unused set stays
 * null.
 */
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.ADIdentity.Sdk.Commands
{
     [Cmdlet(VerbsCommon.Unlock, "AcctADAccount")]
     [OutputType(typeof(void))]
     public class UnlockAcctADAccountCommand : LoggingCmdletBase
     {
         [Parameter(Mandatory = true,
          ParameterSetName = "ByName")]
         public string ADAccountName { get; set; }
         
         [Parameter(Mandatory = true,
          ParameterSetName = "ByID",
          ValueFromPipelineByPropertyName = true)]
         public string ADAccountSid { get; set; }

         protected override ReturnRecord Process()
         {
             return this.Proxy.UnlockADAccount(
                 ADAccountName, 
                 ADAccountSid, 
                 LoggingId);
         }
     }
}
