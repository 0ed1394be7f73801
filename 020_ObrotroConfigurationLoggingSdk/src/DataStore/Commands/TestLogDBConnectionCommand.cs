using System.Management.Automation;
using System.ServiceModel;

using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Service;

namespace Obrotro.ConfigurationLogging.Sdk.DataStore.Commands
{
    /// <summary>
    /// This command tests one or more database connections. The command takes the same parameter set as Set-LogDBConnection,
    /// but it does not save or use the connections.
    /// <para/>
    /// <para>You can use this command to test whether the database connections you are specifying are valid.</para>
    /// </summary>
    /// <remarks>Session parameters are inherited from the parent class.</remarks>
    [Cmdlet(VerbsDiagnostic.Test, "LogDBConnection", DefaultParameterSetName = "DB Connections")]
    [OutputType(typeof(ServiceStatusInfo))]
    public class TestLogDBConnectionCommand : TestDBConnectionMultipleCommand
    {
        /// <summary>
        /// C'tor.
        /// </summary>
        public TestLogDBConnectionCommand()
            : base(Constants.Instance)
        {
        }
    }
}
