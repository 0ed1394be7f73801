/*
 * Get-HypDBSchema cmdlet with all behavior inherited from the shared GetDBSchemaCommand; its
 * constructor passes Constants.Instance.
 */
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Host.Sdk.DataStore.Commands
{
   /// <summary> 
   /// Returns the database schema.
   /// </summary> 
   [Cmdlet(VerbsCommon.Get, "HypDBSchema")]
   [OutputType(typeof(string))]
   public class GetHypDBSchemaCommand : Obrotro.Fma.Sdk.CommonCmdlets.GetDBSchemaCommand
    {
        public GetHypDBSchemaCommand() : base(Constants.Instance)
        { 
        }
    }
}
