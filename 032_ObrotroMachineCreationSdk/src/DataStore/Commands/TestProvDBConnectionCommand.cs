/*
 * Tests this service's database connection through the shared TestDBConnectionCommand, configured
 * by Constants.Instance, and writes ServiceStatusInfo output.
 */
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Service;
using System.Management.Automation;

namespace Obrotro.MachineCreation.Sdk.DataStore.Commands
{
    [Cmdlet(VerbsDiagnostic.Test, "ProvDBConnection", DefaultParameterSetName = "DB Connections")]
    [OutputType(typeof(ServiceStatusInfo))]
    public class TestProvDBConnectionCommand : Obrotro.Fma.Sdk.CommonCmdlets.TestDBConnectionCommand
    {
        public TestProvDBConnectionCommand() : base(Constants.Instance)    {    }
    }
}
