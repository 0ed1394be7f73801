using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

using ArthurConstants = Obrotro.Storefront.Sdk.Constants;

namespace Obrotro.Storefront.Sdk.Management.Commands
{
    /// <summary>
    /// Add new metadata or update existing metadata for Services.
    /// Represent a StoreFront PowerShell Commandlet of the same name.
    /// This commandlet implements the corresponding web service API: SetSfServiceMetadata, and
    /// is associated with the Management service.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "SfServiceMetadata", DefaultParameterSetName = Sdk.ParameterSetName.ById)]
    [OutputType(typeof(System.Collections.Generic.Dictionary<string, string>))]
    public class SetSfServiceMetadataCommand : SetServiceMetadataCommand
    {
        /// <summary>
        /// The default constructor.
        /// </summary>
        public SetSfServiceMetadataCommand()
            : base(ArthurConstants.Instance)
        {
        }
    }
}
