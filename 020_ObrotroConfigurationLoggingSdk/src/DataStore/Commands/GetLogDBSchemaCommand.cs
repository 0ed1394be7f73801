using System.Management.Automation;

using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.ConfigurationLogging.Sdk.DataStore.Commands
{
    /// <summary>
    /// This command gets the database schema as text.
    /// </summary>
    /// <remarks>Session parameters are inherited from the parent class.</remarks>
    [Cmdlet(VerbsCommon.Get, "LogDBSchema")]
    [OutputType(typeof(string))]
    public class GetLogDBSchemaCommand : GetDBSchemaMultipleCommand
    {
        /// <summary>
        /// C'tor.
        /// </summary>
        public GetLogDBSchemaCommand()
            : base(Constants.Instance)
        {
        }
    }
}
