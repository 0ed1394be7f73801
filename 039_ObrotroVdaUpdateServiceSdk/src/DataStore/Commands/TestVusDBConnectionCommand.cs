using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Service;

namespace Obrotro.VdaUpdateService.Sdk.DataStore.Commands
{
    /// <summary>Cmdlet class, used to tests the current connection to the DB.</summary>
    [Cmdlet(VerbsDiagnostic.Test, "VusDBConnection", DefaultParameterSetName = "DB Connections")]
    [OutputType(typeof(ServiceStatusInfo))]
    public class TestVusDBConnectionCommand : TestDBConnectionCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Obrotro.VdaUpdateService.Sdk.DataStore.Commands.TestVusDBConnectionCommand" /> class.
        /// </summary>
        public TestVusDBConnectionCommand() : base(Constants.Instance)
        {
        }
    }
}
