using System.Collections.Generic;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

using ArthurConstants = Obrotro.Storefront.Sdk.Constants;

namespace Obrotro.Storefront.Sdk.Management.Commands
{
    /// <summary>
    /// Delete metadata for Services.
    /// Represent a StoreFront PowerShell Commandlet of the same name.
    /// This commandlet implements the corresponding web service API: RemoveSfServiceMetadata, and
    /// is associated with the Management application.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "SfServiceMetadata", DefaultParameterSetName = Sdk.ParameterSetName.ById)]
    public class RemoveSfServiceMetadataCommand : RemoveServiceMetadataCommand
    {
        /// <summary>
        /// The default constructor.
        /// </summary>
        public RemoveSfServiceMetadataCommand()
            : base(ArthurConstants.Instance)
        {
        
        }
    }
}
