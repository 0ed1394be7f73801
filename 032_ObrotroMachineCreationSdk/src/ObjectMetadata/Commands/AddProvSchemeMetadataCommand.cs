using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.ObjectMetadata.Commands
{
    /// <summary>
    /// Add property/value pairs of Metadata for the specified provisioning scheme.
    /// </summary>
    [Cmdlet(VerbsCommon.Add, "ProvSchemeMetadata", DefaultParameterSetName = "ById")]
    [OutputType(new[] { typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata) })]
    public class AddProvSchemeMetadataCommand : LoggingCmdletBase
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
        [Alias("Property")]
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
            // In the name sets, this list still holds one Guid, the unbound default of
            // ProvisioningSchemeUid, which is sent alongside the scheme name.
            var pids = new List<Guid>();

            // Piped scheme objects contribute one Uid each, so several schemes can be updated in a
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
            // The Map parameter sets carry several pairs at once; the other sets build a one-entry
            // map from Name and Value.
            if (Map != null)
            {
                // If the PSObject cannot be converted to string pairs, the command ends with a
                // terminating parameter-binding error.
                if ((map = PSObjectToStringDictionaryConverter.Convert(this.Map)) == null)
                {
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new ParameterBindingException("Cannot bind parameter 'Map'. Cannot convert value to type \"Dictionary<string, string>\"."), ReturnCode.IACArgumentCannotBeParsed, ErrorCategory.InvalidArgument, null));
                }
            }
            else
            {
                map = new Dictionary<string, string>();
                // An empty Value is allowed by AllowEmptyString and stored as an empty string in
                // the map.
                map[this.Name] = this.Value;
            }

            Dictionary<string, string> successfulOperations;
            // The false flag sets Add apart from SetProvSchemeMetadataCommand, which passes true
            // to the same proxy call.
            var r = this.Proxy.SetProvSchemeMetadata(out successfulOperations, pids.ToArray(), this.ProvisioningSchemeName, map, false, LoggingId);

            // Only on success is each applied pair written out as a Metadata record; after a
            // failure nothing is output and only the return record is given back.
            if (r.IsSuccess)
            {
                successfulOperations.ToList().ForEach(x => this.WriteObject(new Metadata { Property = x.Key, Value = x.Value }));
            }

            return r;
        }
    }
}
