using System.Management.Automation;

using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.ConfigurationLogging.Sdk.DataStore.Commands
{
    /// <summary>
    /// This command gets the database version change script for the specified service instance.
    /// </summary>
    /// <remarks>Session parameters are inherited from the parent class.</remarks>
    [Cmdlet(VerbsCommon.Get, "LogDBVersionChangeScript")]
    [OutputType(typeof(PSObject))]
    public class GetLogDBVersionChangeScriptCommand : GetDBVersionChangeScriptMultipleCommand
    {
        /// <summary>
        /// C'tor.
        /// </summary>
        public GetLogDBVersionChangeScriptCommand()
            : base(Constants.Instance)
        {
        }
    }
}
