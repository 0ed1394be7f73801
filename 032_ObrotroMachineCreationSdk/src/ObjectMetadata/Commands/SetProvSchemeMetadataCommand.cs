using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.ObjectMetadata.Commands
{
    /// <summary>
    /// Set property/value pairs of Metadata for the specified provisioning scheme.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "ProvSchemeMetadata", DefaultParameterSetName = "ById")]
    [OutputType(new[] { typeof(Dictionary<string, string>) })]
    public class SetProvSchemeMetadataCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Gets or sets the Globally Unique IDentifier of the target provisioning scheme.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById", Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByIdMap", Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public Guid ProvisioningSchemeUid { get; set; }

        /// <summary>
        /// Gets or sets the name of the target provisioning scheme.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByName", Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByNameMap", Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public string ProvisioningSchemeName { get; set; }

        /// <summary>
        /// Gets or sets the provisioning schemes that require Metadata.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject", Position = 1, ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObjectMap", Position = 1, ValueFromPipeline = true)]
        public ProvisioningScheme[] InputObject { get; set; }

        /// <summary>
        /// Gets or sets for 'Name' parameter for Metadata record.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById")]
        [Parameter(Mandatory = true, ParameterSetName = "ByName")]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject")]
        [ValidateCharacters("\\/;:#.*?=<>|[]()\"'")]
        [ValidateLength(1, 64)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets value for 'Value' parameter for Metadata record.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById")]
        [Parameter(Mandatory = true, ParameterSetName = "ByName")]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject")]
        [ValidateLength(1, 1000)]
        [AllowEmptyString]
        public string Value { get; set; }

        /// <summary>
        /// Gets or sets map of Metadata to add
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByIdMap", ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByNameMap", ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObjectMap", ValueFromPipeline = true)]
        public PSObject Map { get; set; }

        /// <summary>
        /// Command processing method
        /// </summary>
        protected override ReturnRecord Process()
        {
            // In the name sets this list still carries the default Guid of ProvisioningSchemeUid,
            // which is passed with the scheme name.
            var pids = new List<Guid>();

            // Piped scheme objects add one Uid each, so several schemes get the same metadata in a
            // single call.
            if (InputObject != null)
            {
                pids.AddRange(InputObject.Select(x => x.ProvisioningSchemeUid));
            }
            else
            {
                pids.Add(this.ProvisioningSchemeUid);
            }

            Dictionary<string, string> map;
            // Map carries many pairs at once; without it, a one-entry map is built from Name and
            // Value.
            if (Map != null)
            {
                // If the PSObject cannot be converted to a string dictionary, the command ends
                // with a terminating parameter-binding error.
                if ((map = PSObjectToStringDictionaryConverter.Convert(this.Map)) == null)
                {
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new ParameterBindingException("Cannot bind parameter 'Map'. Cannot convert value to type \"Dictionary<string, string>\"."), ReturnCode.IACArgumentCannotBeParsed, ErrorCategory.InvalidArgument, null));
                }
            }
            else
            {
                map = new Dictionary<string, string>();
                // AllowEmptyString lets an empty Value through, and it is stored as-is.
                map[this.Name] = this.Value;
            }

            Dictionary<string, string> ops;
            // The true flag is what sets Set apart from Add, which passes false; the successful
            // operations are written out, only on success as Add does.
            ReturnRecord result = this.Proxy.SetProvSchemeMetadata(out ops, pids.ToArray(), this.ProvisioningSchemeName, map, true, LoggingId);
            if (result.IsSuccess && ops != null)
            {
                WriteObject(ops);
            }
            return result;
        }
    }
}
