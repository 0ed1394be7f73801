/*
 * Renames an image definition, picked by name or by uid, to a new name that must pass the same
 * length and character rules as the current one. The service returns the renamed definition, which
 * is written out only on success. Its record goes back to the logging base.
 */
using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Rename, "ProvImageDefinition")]
    [OutputType(typeof(ImageDefinition))]
    public class RenameProvImageDefinitionCommand : LoggingCmdletBase
    {
        private const string ParameterSetByName = "ByName";
        private const string ParameterSetByUid = "ByUid";

        [Parameter(ParameterSetName = ParameterSetByName, Mandatory = true, Position = 1, ValueFromPipelineByPropertyName = true)]
        [ValidateLength(1, 64)]
        [ValidateCharacters("\\/;:#.*?=<>|[]()\"'")]
        public string ImageDefinitionName { get; set; }

        [Parameter(ParameterSetName = ParameterSetByUid, Mandatory = true)]
        [StringToGuidConverter]
        public Guid ImageDefinitionUid { get; set; }

        [Parameter(Mandatory = true)]
        [ValidateLength(1, 64)]
        [ValidateCharacters("\\/;:#.*?=<>|[]()\"'")]
        public string NewImageDefinitionName { get; set; }
        
        protected override ReturnRecord Process()
        {
            ImageDefinition newImageDefinition;
            // The identifier from the unused parameter set stays at null or Guid.Empty, while the
            // new name is always required.
            var record = Proxy.RenameProvImageDefinition(out newImageDefinition, ImageDefinitionName, ImageDefinitionUid, NewImageDefinitionName, LoggingId);
            if (record.IsSuccess)
                WriteObject(newImageDefinition);
            return record;
        }
    }
}
