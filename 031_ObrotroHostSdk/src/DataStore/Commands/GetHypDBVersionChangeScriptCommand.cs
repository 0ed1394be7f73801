using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Host.Sdk.DataStore.Commands
{
   /// <summary> 
   /// Returns the database version change script, if the database is configured.
   /// </summary> 
   [Cmdlet(VerbsCommon.Get, "HypDBVersionChangeScript")]
   [OutputType(typeof(PSObject))]
   public class GetHypDBVersionChangeScriptCommand : Obrotro.Fma.Sdk.CommonCmdlets.GetDBVersionChangeScriptCommand
    {
        /// <summary>
        /// Binds the shared change script cmdlet to this service's constants.
        /// </summary>
        public GetHypDBVersionChangeScriptCommand() : base(Constants.Instance)
        { 
        }
    }
}
