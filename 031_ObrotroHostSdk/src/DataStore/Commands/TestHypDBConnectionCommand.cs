/*
 * Test-HypDBConnection cmdlet that inherits all behavior from the shared TestDBConnectionCommand.
 * The constructor only supplies Constants.Instance, and the attribute turns off ShouldProcess
 * support.
 */
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Host.Sdk.DataStore.Commands
{
   /// <summary> 
   /// Tests the HPD database connection.
   /// </summary> 
   [Cmdlet(VerbsDiagnostic.Test, "HypDBConnection", SupportsShouldProcess = false, DefaultParameterSetName = "DB Connections")]
   [OutputType(typeof(Obrotro.Fma.Sdk.Utilities.Service.ServiceStatusInfo))]
   public class TestHypDBConnectionCommand : Obrotro.Fma.Sdk.CommonCmdlets.TestDBConnectionCommand
    {
        public TestHypDBConnectionCommand() : base(Constants.Instance)
        { 
        }
    }
}
