/*
 * Adds a new version under an existing image definition, which is chosen by name or by uid through
 * two parameter sets. An optional description and metadata can be given. The new version is
 * written out only on success, and the service's record is returned to the logging base.
 */
using System;
using System.Linq;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    [Cmdlet(VerbsCommon.New, "ProvImageVersion")]
    [OutputType(typeof(ImageVersion))]
    public class NewProvImageVersionCommand : LoggingCmdletBase
    {
        [Parameter(ParameterSetName = "ByName", Mandatory = true)]
        [ValidateLength(1, 64)]
        [ValidateCharacters("\\/;:#.*?=<>|[]()\"'")]
        public string ImageDefinitionName { get; set; }

        [Parameter(ParameterSetName = "ByUid", Mandatory = true)]
        [StringToGuidConverter]
        public Guid ImageDefinitionUid { get; set; }
        
        [Parameter(Mandatory = false)]
        public string Description { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNull()]
        [ValidateNameCharacters("\\/;:#.*?=<>|[]()\"'")]
        public System.Collections.Hashtable Metadata { get; set; }

        protected override ReturnRecord Process()
        {
            // An absent -Metadata turns into an empty dictionary, so the indexer lambda never runs
            // against null. Each key and value is stored as its string text.
            var metadata = (Metadata ?? new System.Collections.Hashtable()).Keys.Cast<object>().ToDictionary(x => x.ToString(), x => Metadata[x].ToString());

            var parameters = new NewImageVersionParameters
            {
                ImageDefinitionName = ImageDefinitionName,
                ImageDefinitionUid = ImageDefinitionUid,
                Description = Description,
                Metadata = metadata
            };

            ImageVersion newImageVersion;

            var record = Proxy.NewProvImageVersionParameterized(out newImageVersion, parameters, LoggingId);
            if (record.IsSuccess)
                WriteObject(newImageVersion);
            return record;
        }
    }
}
