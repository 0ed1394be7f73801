using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.ObjectMetadata.Commands
{
    /// <summary>
    /// Delete Metadata for the specified provisioning scheme.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "ProvSchemeMetadata", DefaultParameterSetName = "ById")]
    public class RemoveProvSchemeMetadataCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Gets or sets the unique Guid of the target provisioning scheme.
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
        /// Gets or sets map of Metadata to remove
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
            // In the ByName and ByNameMap sets this list holds the default Guid of the unbound
            // ProvisioningSchemeUid next to the name.
            var pids = new List<Guid>();

            // Each piped scheme adds its Uid, so one call can remove metadata from many schemes.
            if (InputObject != null)
            {
                pids.AddRange(InputObject.Select(x => x.ProvisioningSchemeUid));
            }
            else
            {
                pids.Add(this.ProvisioningSchemeUid);
            }

            Dictionary<string, string> map;
            // With Map, every key in the converted map is removed; only the keys are meaningful
            // for removal.
            if (Map != null)
            {
                // If the conversion returns null, the command stops with a terminating
                // InvalidArgument error.
                if ((map = PSObjectToStringDictionaryConverter.Convert(this.Map)) == null)
                {
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new ParameterBindingException("Cannot bind parameter 'Map'. Cannot convert value to type \"Dictionary<string, string>\"."), ReturnCode.IACArgumentCannotBeParsed, ErrorCategory.InvalidArgument, null));
                }
            }
            else
            {
                map = new Dictionary<string, string>();
                // A null value marks the key for removal; only the property name is needed.
                map[this.Name] = null;
            }

            // Removal gives back only the return record, and no metadata objects are written to
            // the pipeline.
            return this.Proxy.RemoveProvSchemeMetadata(pids.ToArray(), this.ProvisioningSchemeName, map, LoggingId);
        }
    }
}
