using System.Management.Automation;

using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.ConfigurationLogging.Sdk.Registration.Commands
{
    /// <summary>
    /// This command gets a list of service instances of the Configuration Logging service from the current site.
    /// </summary>
    /// <remarks>Session parameters are inherited from the parent class.</remarks>
    [Cmdlet(VerbsCommon.Get, "LogServiceInstance", DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof(ServiceInstance))]
    public class GetLogServiceInstanceCommand : GetServiceInstanceCommand
    {
        /// <summary>
        /// C'tor.
        /// </summary>
        public GetLogServiceInstanceCommand()
            : base(Constants.Instance)
        {
        }
    }
}
