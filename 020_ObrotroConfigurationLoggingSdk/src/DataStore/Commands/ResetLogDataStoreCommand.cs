using System.Management.Automation;

using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.ConfigurationLogging.Sdk.DataStore.Commands
{
    /// <summary>
    /// This command upgrades the database used by the Configuration Logging Service.
    /// </summary>
    /// <remarks>Session parameters are inherited from the parent class.</remarks>
    [Cmdlet(VerbsCommon.Reset, "LogDataStore")]
    [OutputType(typeof(ServiceStatus))]
    public class ResetLogDataStoreCommand : ResetDataStoreCommand
    {
        /// <summary>
        /// C'tor.
        /// </summary>
        public ResetLogDataStoreCommand()
            : base(Constants.Instance)
        {
        }
    }
}
