/*
 * Updates the description of an image definition picked by uid or by name, where the name can also
 * come by position or from a pipeline property. On success the updated definition from the service
 * is written out. The record is returned either way.
 */
using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Set, "ProvImageDefinition")]
    [OutputType(typeof(ImageDefinition))]
    public class SetProvImageDefinitionCommand : LoggingCmdletBase
    {
        private const string ParameterSetByName = "ByName";
        private const string ParameterSetByUid = "ByUid";

        [Parameter(ParameterSetName = ParameterSetByUid, Mandatory = true)]
        [StringToGuidConverter]
        public Guid ImageDefinitionUid { get; set; }

        [Parameter(ParameterSetName = ParameterSetByName, Mandatory = true, Position = 1, ValueFromPipelineByPropertyName = true)]
        [ValidateLength(1, 64)]
        [ValidateCharacters("\\/;:#.*?=<>|[]()\"'")]
        public string ImageDefinitionName { get; set; }

        [Parameter(Mandatory = false, Position = 2)]
        public string Description { get; set; }
        
        protected override ReturnRecord Process()
        {
            ImageDefinition newImageDefinition;
            // Description is optional, so leaving it out sends null alongside whichever identifier
            // the active set filled.
            var record = Proxy.SetProvImageDefinition(out newImageDefinition, ImageDefinitionName, ImageDefinitionUid, Description, LoggingId);
            if (record.IsSuccess)
                WriteObject(newImageDefinition);
            return record;
        }
    }
}
