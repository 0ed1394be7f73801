using System.Management.Automation;
using System.ServiceModel;

using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Service;

namespace Obrotro.ConfigurationLogging.Sdk.Management.Commands
{
    /// <summary>
    /// This command gets the status of a specified service or all the installed services.
    /// </summary>
    /// <remarks>Session parameters are inherited from the parent class.</remarks>
    [Cmdlet(VerbsCommon.Get, "LogServiceStatus")]
    [OutputType(typeof(ServiceStatusInfo))]
    public class GetLogServiceStatusCommand : GetServiceStatusCommand
    {
        /// <summary>
        /// C'tor.
        /// </summary>
        public GetLogServiceStatusCommand()
            : base(Constants.Instance)
        {
        }
    }
}
