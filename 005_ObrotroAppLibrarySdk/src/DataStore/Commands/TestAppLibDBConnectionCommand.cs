/*
 * Exposes the shared test-database-connection command under the AppLib name. All behaviour comes
 * from the base, which receives Constants.Instance through the constructor.
 */
namespace Obrotro.AppLibrary.Sdk.DataStore.Commands
{
    using Obrotro.Fma.Sdk.CommonCmdlets;

    using System.Management.Automation;

    [Cmdlet(VerbsDiagnostic.Test, "AppLibDBConnection", DefaultParameterSetName = "DB Connections")]
    [OutputType(typeof(Obrotro.Fma.Sdk.Utilities.Service.ServiceStatusInfo))]
    public class TestAppLibDBConnectionCommand : TestDBConnectionCommand
    {
        public TestAppLibDBConnectionCommand()
            : base(Constants.Instance)
        {
        }
    }
}
