using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Host.Sdk.DataStore.Commands
{
   /// <summary> 
   /// Returns the database connection information, if the database is configured.
   /// </summary> 
   [Cmdlet(VerbsCommon.Get, "HypDBConnection", DefaultParameterSetName = "AllScripts")]
   [OutputType(typeof(string))]
   public class GetHypDBConnectionCommand : Obrotro.Fma.Sdk.CommonCmdlets.GetDBConnectionCommand
    {
        /// <summary>
        /// Binds the shared connection query cmdlet to this service's constants.
        /// </summary>
        public GetHypDBConnectionCommand() : base(Constants.Instance)
        { 
        }
    }
}
