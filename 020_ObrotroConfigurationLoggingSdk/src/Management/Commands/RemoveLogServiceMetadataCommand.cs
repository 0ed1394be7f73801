using System.Management.Automation;
using System.ServiceModel;

using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.ConfigurationLogging.Sdk.Management.Commands
{
    /// <summary>
    /// This command removes the custom metadata associated with a Configuration Logging service.
    /// </summary>
    /// <remarks>Session parameters are inherited from the parent class.</remarks>
    [Cmdlet(VerbsCommon.Remove, "LogServiceMetadata", DefaultParameterSetName = "ById")]
    public class RemoveLogServiceMetadataCommand : RemoveServiceMetadataCommand
    {
        /// <summary>
        /// C'tor.
        /// </summary>
        public RemoveLogServiceMetadataCommand()
            : base(Constants.Instance)
        {
        }
    }
}
