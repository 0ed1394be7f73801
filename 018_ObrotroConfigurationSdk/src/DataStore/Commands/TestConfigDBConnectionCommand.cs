namespace Obrotro.Configuration.Sdk.DataStore.Commands
{
    using System.Management.Automation;
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Fma.Sdk.Utilities.Service;
    using Obrotro.Configuration.Sdk;

    /// <summary>
    ///     Tests the connection information for the Configuration Database.
    /// </summary>
    [Cmdlet(VerbsDiagnostic.Test, "ConfigDBConnection", DefaultParameterSetName = "DB Connections")]
    [OutputType(typeof (ServiceStatusInfo))]
    public class TestConfigDBConnectionCommand : TestDBConnectionCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestConfigDBConnectionCommand"/> class.
        /// </summary>
        public TestConfigDBConnectionCommand()
            : base(Constants.Instance)
        {
        }
    }
}
