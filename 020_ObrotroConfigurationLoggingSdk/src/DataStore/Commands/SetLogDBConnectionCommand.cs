using System.Management.Automation;
using System.Security.Principal;
using System.ServiceModel;

using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Service;

namespace Obrotro.ConfigurationLogging.Sdk.DataStore.Commands
{
    /// <summary>
    /// This command sets one or more database connections for the specified database in the current site, and updates
    /// the report data source.
    /// </summary>
    /// <remarks>Session parameters are inherited from the parent class.</remarks>
    [Cmdlet(VerbsCommon.Set, "LogDBConnection", DefaultParameterSetName = "DB Connections")]
    [OutputType(typeof(ServiceStatusInfo))]
    public class SetLogDBConnectionCommand : SetDBConnectionMultipleCommand
    {
        /// <summary>
        /// C'tor.
        /// </summary>
        public SetLogDBConnectionCommand()
            : base(Constants.Instance)
        {
        }
    }
}
