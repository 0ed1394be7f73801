/*
 * Cmdlet base that removes named metadata entries from one or more service hosts in a single proxy
 * call. The hosts come either from ServiceHostId or from the ServiceHostId of each Service in
 * InputObject. The entries come either from Name or from a Map holding a hashtable or dictionary,
 * which gives four parameter sets in total. A Map that cannot be converted to a string dictionary
 * ends the command with a terminating error before the service is contacted.
 */
namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    using System;
    using System.Collections.Generic;
    using System.Management.Automation;
    using System.Linq;
    using Obrotro.Fma.Sdk.Utilities.Logging;

    /// <summary>
    /// Removes metadata from service configuration.
    /// </summary>
    public abstract class RemoveServiceMetadataCommand : LoggingCommonCmdletBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RemoveServiceMetadataCommand"/> class.
        /// </summary>
        /// <param name="constants">The info constants</param>
        protected RemoveServiceMetadataCommand(IConstants constants)
            : base(constants)
        {
        }

        /// <summary>
        /// Gets or sets the Service Host Id
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById", Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByIdMap", Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public Guid ServiceHostId { get; set; }

        /// <summary>
        /// Gets or sets the Services whose metadata is to be removed
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject", Position = 1, ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObjectMap", Position = 1, ValueFromPipeline = true)]
        public Service[] InputObject { get; set; }

        /// <summary>
        /// Gets or sets the Name
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById")]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject")]
        [ValidateLength(1, 64)]
        [ValidateCharacters("\\/;:#.*?=<>|[]()\"\'")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the metadata to remove.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByIdMap", ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObjectMap", ValueFromPipeline = true)]
        public PSObject Map { get; set; }

        /// <inheritdoc/>
        protected override ReturnRecord Process()
        {
            // Both input forms end up in this list, so the proxy always receives a single id
            // array.
            var serviceHostIds = new List<Guid>();

            if (this.InputObject != null)
            {
                // Each Service contributes its ServiceHostId in input order, and duplicates are
                // kept. Three services on the same host therefore give three equal ids.
                serviceHostIds.AddRange(this.InputObject.Select(x => x.ServiceHostId));
            }
            else
            {
                // In the ById and ByIdMap sets InputObject stays null, so the single bound
                // ServiceHostId is the only target.
                serviceHostIds.Add(this.ServiceHostId);
            }

            Dictionary<string, string> metadata;
            if (this.Map != null)
            {
                // If Map already wraps a Dictionary<string, string>, that same instance is
                // returned. Other string dictionaries and Hashtables are copied into a new one,
                // and any other type yields null.
                metadata = PSObjectToStringDictionaryConverter.Convert(this.Map);
                if (metadata == null)
                {
                    // ThrowTerminatingError does not return, so a null metadata dictionary never
                    // reaches the proxy call.
                    this.ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new ParameterBindingException("Cannot bind parameter 'Map'. Cannot convert value to type \"Dictionary<string, string>\"."), ReturnCode.InvalidParameterCombination, ErrorCategory.InvalidArgument, null));
                }
            }
            else
            {
                // Builds one entry keyed by Name with a null value, so only the key says what to
                // remove. Name has already passed the 1 to 64 length check and the character
                // check.
                metadata = new Dictionary<string, string>
                {
                    [this.Name] = null
                };
            }

            // The second argument is always null here. The ReturnRecord goes back to the base
            // class, and nothing is written to the output.
            return this.Proxy.RemoveServiceMetadata(serviceHostIds.ToArray(), null, metadata, this.LoggingId);
        }
    }
}
