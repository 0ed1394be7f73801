using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Service;
using System.Management.Automation;

namespace Obrotro.DelegatedAdmin.Sdk.DataStore.Commands
{
    /// <summary>
    /// A Test-AdminDBConnection Command.
    /// </summary>
    [Cmdlet(VerbsDiagnostic.Test, "AdminDBConnection", DefaultParameterSetName = "DB Connections")]
    [OutputType(typeof(ServiceStatusInfo))]
    public class TestAdminDBConnectionCommand : TestDBConnectionCommand
    {
        /// <summary>
        /// Default constructor for DAS cmdlets.
        /// </summary>
        public TestAdminDBConnectionCommand() : base(Constants.Instance)
        {
        }
    }
}
