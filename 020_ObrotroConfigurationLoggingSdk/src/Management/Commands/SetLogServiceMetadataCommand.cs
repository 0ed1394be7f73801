using System.Collections.Generic;
using System.Management.Automation;
using System.ServiceModel;

using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.ConfigurationLogging.Sdk.Management.Commands
{
    /// <summary>
    /// This command sets the custom metadata to be associated with a Configuration Logging service.
    /// </summary>
    /// <remarks>Session parameters are inherited from the parent class.</remarks>
    [Cmdlet(VerbsCommon.Set, "LogServiceMetadata", DefaultParameterSetName = "ById")]
    [OutputType(typeof(Dictionary<string, string>))]
    public class SetLogServiceMetadataCommand : SetServiceMetadataCommand
    {
        /// <summary>
        /// C'tor.
        /// </summary>
        public SetLogServiceMetadataCommand()
            : base(Constants.Instance)
        {
        }
    }
}
