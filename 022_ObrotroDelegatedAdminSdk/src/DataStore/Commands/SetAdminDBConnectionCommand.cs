using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Service;
using System.Management.Automation;

namespace Obrotro.DelegatedAdmin.Sdk.DataStore.Commands
{
    /// <summary>
    ///  A Set-AdminDBConnection Command
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "AdminDBConnection", DefaultParameterSetName = "DB Connections")]
    [OutputType(typeof(ServiceStatusInfo))]
    public class SetAdminDBConnectionCommand : SetDBConnectionCommand
    {
        /// <summary>
        /// Default constructor for DAS cmdlet
        /// </summary>
        public SetAdminDBConnectionCommand() : base(Constants.Instance) { }
    }
}
