/*
 * Updates the description of one image version, found either by definition name and version number
 * or by uid. The updated version is written back when the service call succeeds. The name set's
 * two parameters can bind by position and from pipeline properties.
 */
using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Set, "ProvImageVersion")]
    [OutputType(typeof(ImageVersion))]
    public class SetProvImageVersionCommand : LoggingCmdletBase
    {
        private const string ParameterSetByName = "ByName";
        private const string ParameterSetByUid = "ByUid";

        [Parameter(ParameterSetName = ParameterSetByName, Mandatory = true, Position = 1, ValueFromPipelineByPropertyName = true)]
        public string ImageDefinitionName { get; set; }

        [Parameter(ParameterSetName = ParameterSetByName, Mandatory = true, Position = 2, ValueFromPipelineByPropertyName = true)]
        public int ImageVersionNumber { get; set; }
        
        [Parameter(ParameterSetName = ParameterSetByUid, Mandatory = true)]
        [StringToGuidConverter]
        public Guid ImageVersionUid { get; set; }

        [Parameter(Mandatory = false)]
        public string Description { get; set; }
        
        protected override ReturnRecord Process()
        {
            ImageVersion imageVersion;
            // Name, number and uid are all passed, and the ones outside the active set remain
            // null, 0 or Guid.Empty.
            var record = Proxy.SetProvImageVersion(out imageVersion, ImageDefinitionName, ImageVersionNumber, ImageVersionUid, Description, LoggingId);
            if (record.IsSuccess)
                WriteObject(imageVersion);
            return record;
        }
    }
}
