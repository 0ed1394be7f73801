using System.Management.Automation;

using Obrotro.Fma.Sdk.CommonCmdlets;


namespace Obrotro.ConfigurationLogging.Sdk.Management.Commands
{
    /// <summary>
    /// This command gets a list of Configuration Logging services.
    /// </summary>
    /// <remarks>Session parameters are inherited from the parent class.</remarks>
    [Cmdlet(VerbsCommon.Get, "LogService", DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof(Service))]
    public class GetLogServiceCommand : GetServiceCommand
    {
        /// <summary>
        /// C'tor.
        /// </summary>
        public GetLogServiceCommand()
            : base(Constants.Instance)
        {
        }
    }
}
