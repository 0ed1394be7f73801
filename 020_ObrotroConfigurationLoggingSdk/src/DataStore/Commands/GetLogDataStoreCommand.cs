using System.Management.Automation;

using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.ConfigurationLogging.Sdk.DataStore.Commands
{
    /// <summary>
    /// This command gets the configuration of the Configuration Logging database (configured for the specified service instance).
    /// </summary>
    /// <remarks>Session parameters are inherited from the parent class.</remarks>
    [Cmdlet(VerbsCommon.Get, "LogDataStore")]
    [OutputType(typeof(DataStoreConfiguration))]
    public class GetLogDataStoreCommand : GetDataStoreCommand
    {
        /// <summary>
        /// C'tor.
        /// </summary>
        public GetLogDataStoreCommand()
            : base(Constants.Instance)
        {
        }
    }
}
