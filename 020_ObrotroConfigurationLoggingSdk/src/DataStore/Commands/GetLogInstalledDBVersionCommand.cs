using System;
using System.Management.Automation;

using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.ConfigurationLogging.Sdk.DataStore.Commands
{
    /// <summary>
    /// This command gets the version of the Configuration Logging database being used by the specified database instance.
    /// </summary>
    /// <remarks>Session parameters are inherited from the parent class.</remarks>
    [Cmdlet(VerbsCommon.Get, "LogInstalledDBVersion")]
    [OutputType(typeof(Version))]
    public class GetLogInstalledDBVersionCommand : GetInstalledDBVersionMultipleCommand
    {
        /// <summary>
        /// C'tor.
        /// </summary>
        public GetLogInstalledDBVersionCommand()
            : base(Constants.Instance)
        {
        }
    }
}
