/*
 * Remove-HypServiceMetadata cmdlet, defaulting to the ById parameter set. It adds nothing to the
 * shared RemoveServiceMetadataCommand beyond passing Constants.Instance to its constructor.
 */
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Service;

namespace Obrotro.Host.Sdk.Management.Commands
{
    /// <summary>
    /// Removes metadata from the HPD service.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "HypServiceMetadata", DefaultParameterSetName = "ById")]
    public class RemoveHypServiceMetadataCommand : Obrotro.Fma.Sdk.CommonCmdlets.RemoveServiceMetadataCommand
    {
        public RemoveHypServiceMetadataCommand() : base(Constants.Instance)
        {
        }
    }
}
