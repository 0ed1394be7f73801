using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Collections.Generic;
using System.Management.Automation;

namespace Obrotro.DelegatedAdmin.Sdk.Management.Commands
{
    /// <summary>
    /// DAS-specific service set meta-data command.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "AdminServiceMetadata", DefaultParameterSetName = "ById")]
    [OutputType(typeof(Dictionary<string, string>))]
    public class SetAdminServiceMetadataCommand : SetServiceMetadataCommand
    {
        /// <summary>
        /// Default constructor for DAS service.
        /// </summary>
        public SetAdminServiceMetadataCommand() : base(Constants.Instance) { }
    }
}
