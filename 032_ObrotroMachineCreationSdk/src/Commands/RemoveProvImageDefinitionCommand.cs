/*
 * Deletes an image definition identified either by name, the default and pipeline-bindable set, or
 * by uid. Both values go to the service in one call, and the one outside the chosen set keeps its
 * default, null or Guid.Empty. The service's record is returned to the logging base and nothing is
 * written to the pipeline.
 */
using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Remove, "ProvImageDefinition", DefaultParameterSetName = ParameterSetByName)]
    [OutputType(typeof(void))]
    public class RemoveProvImageDefinitionCommand : LoggingCmdletBase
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

        protected override ReturnRecord Process()
        {
            return Proxy.RemoveProvImageDefinition(ImageDefinitionName, ImageDefinitionUid, LoggingId);
        }
    }
}
