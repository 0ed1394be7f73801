/*
 * Creates an image definition on the service from a validated name, an optional description, a
 * required OS type and session support, and optional metadata. The created definition is written
 * to the pipeline only when the call succeeds. The service's record is returned to the logging
 * base either way.
 */
using System.Linq;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    [Cmdlet(VerbsCommon.New, "ProvImageDefinition")]
    [OutputType(typeof(ImageDefinition))]
    public class NewProvImageDefinitionCommand : LoggingCmdletBase
    {
        [Parameter(Mandatory = true, Position = 1)]
        [ValidateLength(1, 64)]
        [ValidateCharacters("\\/;:#.*?=<>|[]()\"'")]
        public string ImageDefinitionName { get; set; }

        [Parameter(Mandatory = false)]
        public string Description { get; set; }

        [Parameter(Mandatory = true)]
        public OsType OsType { get; set; }

        [Parameter(Mandatory = true)]
        public VDASessionSupport VDASessionSupport { get; set; }

        [Parameter(Mandatory=false)]
        [ValidateNotNull()]
        [ValidateNameCharacters("\\/;:#.*?=<>|[]()\"'")]
        public System.Collections.Hashtable Metadata { get; set; }

        protected override ReturnRecord Process()
        {
            // Flattens the hashtable into string keys and values. With no -Metadata the empty
            // table has no keys, so the lambdas never read the null property. A key 1 with value 2
            // becomes the entry ("1", "2").
            var metadata = (Metadata ?? new System.Collections.Hashtable()).Keys.Cast<object>().ToDictionary(x => x.ToString(), x => Metadata[x].ToString());
            var parameters = new NewImageDefinitionParameters
            {
                ImageDefinitionName = ImageDefinitionName,
                Description = Description,
                OsType = OsType.ToString(),
                VDASessionSupport = VDASessionSupport.ToString(),
                Metadata = metadata
            };
            ImageDefinition newImageDefinition;
            var record = Proxy.NewProvImageDefinitionParameterized(out newImageDefinition, parameters, LoggingId);
            if (record.IsSuccess)
                WriteObject(newImageDefinition);
            return record;
        }
    }
}
