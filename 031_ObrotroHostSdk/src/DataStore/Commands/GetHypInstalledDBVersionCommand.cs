using System.Management.Automation;
using System;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Host.Sdk.DataStore.Commands
{
   /// <summary> 
   /// Returns installed database version. If database is not yet created, 0.0.0.0 is returned
   /// </summary> 
   [Cmdlet(VerbsCommon.Get, "HypInstalledDBVersion")]
   [OutputType(typeof(Version))]
   public class GetHypInstalledDBVersionCommand : Obrotro.Fma.Sdk.CommonCmdlets.GetInstalledDBVersionCommand
    {
        /// <summary>
        /// Binds the shared installed version cmdlet to this service's constants.
        /// </summary>
        public GetHypInstalledDBVersionCommand() : base(Constants.Instance)
        { 
        }
    }
}
