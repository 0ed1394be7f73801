using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;

namespace Obrotro.DelegatedAdmin.Sdk.Management.Commands
{
    /// <summary>
    /// DAS-specific service remove meta-data command.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "AdminServiceMetadata", DefaultParameterSetName = "ById")]
    public class RemoveAdminServiceMetadataCommand : RemoveServiceMetadataCommand
    {
        /// <summary>
        /// Default constructor for DAS service.
        /// </summary>
        public RemoveAdminServiceMetadataCommand() : base(Constants.Instance) { }
    }
}
