/*
 * Set-HypServiceMetadata cmdlet, declared to output a string dictionary and defaulting to the ById
 * set. All of its logic is inherited from the shared SetServiceMetadataCommand, configured through
 * Constants.Instance.
 */
using System.Collections.Generic;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Service;

namespace Obrotro.Host.Sdk.Management.Commands
{
    /// <summary>
    /// Sets metadata for the HPD service
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "HypServiceMetadata", DefaultParameterSetName = "ById")]
    [OutputType(typeof(Dictionary<string, string>))]
    public class SetHypServiceMetadataCommand : Obrotro.Fma.Sdk.CommonCmdlets.SetServiceMetadataCommand
    {
        public SetHypServiceMetadataCommand() : base(Constants.Instance)
        {
        }
    }
}
