using System.Management.Automation;
using System.ServiceModel;

using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.ConfigurationLogging.Sdk.DataStore.Commands
{
    /// <summary>
    /// This command sets the database connection credentials for the specified database in the current site.
    /// </summary>
    /// <remarks>Session parameters are inherited from the parent class.</remarks>
    [Cmdlet(VerbsCommon.Set, "LogDBCredentials", DefaultParameterSetName = "Credentials")]
    public class SetLogDBCredentialsCommand : SetDBCredentialsMultipleCommand
    {
        /// <summary>
        /// C'tor.
        /// </summary>
        public SetLogDBCredentialsCommand()
            : base(Constants.Instance)
        {
        }
    }
}
