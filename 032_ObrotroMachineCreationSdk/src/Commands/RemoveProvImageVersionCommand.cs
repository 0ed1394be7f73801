/*
 * Deletes one image version, named either by its definition name plus version number or by its
 * uid. The name set is the default, and all three parameters can bind from pipeline properties.
 */
using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Remove, "ProvImageVersion", DefaultParameterSetName = ParameterSetByName)]
    [OutputType(typeof(void))]
    public class RemoveProvImageVersionCommand : LoggingCmdletBase
    {
        private const string ParameterSetByName = "ByName";
        private const string ParameterSetByUid = "ByUid";

        [Parameter(ParameterSetName = ParameterSetByName, Mandatory = true, Position = 1, ValueFromPipelineByPropertyName = true)]
        public string ImageDefinitionName { get; set; }

        [Parameter(ParameterSetName = ParameterSetByName, Mandatory = true, Position = 2, ValueFromPipelineByPropertyName = true)]
        public int ImageVersionNumber { get; set; }

        [Parameter(ParameterSetName = ParameterSetByUid, Mandatory = true, Position = 1, ValueFromPipelineByPropertyName = true)]
        [StringToGuidConverter]
        public Guid ImageVersionUid { get; set; }

        protected override ReturnRecord Process()
        {
            // All three identifiers are passed together, and those outside the active set stay at
            // null, 0 or Guid.Empty.
            return Proxy.RemoveProvImageVersion(ImageDefinitionName, ImageVersionNumber, ImageVersionUid, LoggingId);
        }
    }
}
