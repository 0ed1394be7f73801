/*
 * Set-HypDBCredentials cmdlet with no logic of its own: everything comes from the shared
 * SetDBCredentialsCommand, configured through this module's Constants.Instance.
 */
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Host.Sdk.DataStore.Commands
{
   /// <summary> 
   /// Configures the HPD database credentials.
   /// </summary> 
   [Cmdlet(VerbsCommon.Set, "HypDBCredentials", DefaultParameterSetName = "Credentials")]
   public class SetHypDBCredentialsCommand : Obrotro.Fma.Sdk.CommonCmdlets.SetDBCredentialsCommand
    {
        public SetHypDBCredentialsCommand() : base(Constants.Instance)
        { 
        }
    }
}
