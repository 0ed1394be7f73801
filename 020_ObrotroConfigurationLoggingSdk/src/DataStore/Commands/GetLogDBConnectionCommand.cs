using System.Management.Automation;

using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.ConfigurationLogging.Sdk.DataStore.Commands
{
    /// <summary>
    /// This command gets the database connection string for the database instance that the specified service instance uses.
    /// </summary>
    /// <remarks>Session parameters are inherited from the parent class.</remarks>
    [Cmdlet(VerbsCommon.Get, "LogDBConnection", DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof(string))]
    public class GetLogDBConnectionCommand : GetDBConnectionMultipleCommand
    {
        /// <summary>
        /// C'tor.
        /// </summary>
        public GetLogDBConnectionCommand()
            : base(Constants.Instance)
        {
        }
    }
}
