using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Host.Sdk.ObjectMetadata.Commands
{
    /// <summary>
    /// Sets metadata for an existing, saved hypervisor connection on a HPD host. 
    /// </summary> 
    [Cmdlet(VerbsCommon.Set, "HypHypervisorConnectionMetadata", DefaultParameterSetName = "ById")]
    [OutputType(new[] { typeof(Dictionary<string, string>) })]
    public class SetHypHypervisorConnectionMetadataCommand : LoggingCmdletBase
    {
        /// <summary>
        /// The Uid of the connection for which to set the metadata 
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, Position = 1, ParameterSetName = "ById")]
        [Parameter(Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, Position = 1, ParameterSetName = "ByIdMap")]
        public Guid HypervisorConnectionUid { get; set; }

        /// <summary>
        /// The name of the connection for which to set the metadata 
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, Position = 1, ParameterSetName = "ByName")]
        [Parameter(Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, Position = 1, ParameterSetName = "ByNameMap")]
        public string HypervisorConnectionName { get; set; }

        /// <summary>
        /// The input object(s) for which to set the metadata 
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true, Position = 1, ParameterSetName = "ByInputObject")]
        [Parameter(Mandatory = true, ValueFromPipeline = true, Position = 1, ParameterSetName = "ByInputObjectMap")]
        public HypervisorConnection[] InputObject { get; set; }

        /// <summary>
        /// Specifies the metadata key. The key name must:
        /// <list type="bullet">
        /// <item>
        /// <description>Contain from 1 to 64 characters inclusive</description>
        /// </item>
        /// <item>
        /// <description>Contain only alphanumeric characters, hyphens and underscores</description>
        /// </item>
        /// </list>
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById")]
        [Parameter(Mandatory = true, ParameterSetName = "ByName")]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject")]
        [ValidateLength(1, 64)]
        [ValidateCharactersAttribute(@"\/;:#.*?=<>|[]()""'")]
        public string Name { get; set; }

        /// <summary>
        /// Specifies the metadata value. The value must:
        /// <list type="bullet">
        /// <item>
        /// <description>Contain from 1 to 1000 characters inclusive</description>
        /// </item>
        /// </list>
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById")]
        [Parameter(Mandatory = true, ParameterSetName = "ByName")]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject")]
        [AllowEmptyString]
        [ValidateLength(1, 1000)]
        public string Value { get; set; }

        /// <summary> 
        /// Specifies metadata using key/value pairs. The metadata keys and the corresponding values are obtained by iterating through the Map. The key name must:
        /// <list type="bullet">
        /// <item>
        /// <description>Contain from 1 to 64 characters inclusive</description>
        /// </item>
        /// <item>
        /// <description>Contain only alphanumeric characters, hyphens and underscores</description>
        /// </item>
        /// </list>
        /// The metadata value must:
        /// <list type="bullet">
        /// <item>
        /// <description>Contain from 1 to 1000 characters inclusive</description>
        /// </item>
        /// </list>
        /// For example:
        /// $myMap = @\{"key1" = "value1"; "key2"="value2"\}
        /// PS D:\> Set-HypHypervisorConnectionMetadata $id -Map $myMap
        /// </summary> 
        [Parameter(Mandatory = true, ParameterSetName = "ByIdMap", ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByNameMap", ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObjectMap", ValueFromPipeline = true)]
        public PSObject Map { get; set; }

        // Builds the target list and the metadata from whichever parameter set was bound, then
        // sends one request for all targets.
        protected override ReturnRecord Process()
        {
            var connectionUids = new List<Guid>();
            // Piped connection objects take precedence; otherwise the single Uid is used, which
            // stays Guid.Empty in the name sets and the name is passed on instead.
            if (this.InputObject != null)
            {
                connectionUids.AddRange(this.InputObject.Select(x => x.HypervisorConnectionUid));
            }
            else
            {
                connectionUids.Add(this.HypervisorConnectionUid);
            }

            Dictionary<string, string> metadata;
            if (this.Map != null)
            {
                // A map whose entries cannot be turned into string pairs yields null rather than
                // throwing, so null is checked here.
                metadata = PSObjectToStringDictionaryConverter.Convert(this.Map);
                if (metadata == null)
                {
                    // Terminates the pipeline, so the null metadata below is never sent.
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new ParameterBindingException("Cannot bind parameter 'Map'. Cannot convert value to type \"Dictionary<string, string>\"."), ReturnCode.ParameterError, ErrorCategory.InvalidArgument, null));
                }

            }
            else
            {
                // Single Name/Value sets become a one-entry dictionary so both forms share the
                // same service call.
                metadata = new Dictionary<string, string> { [this.Name] = this.Value };
            }

            Dictionary<string, string> affectedMetadata;
            // Both the Uid list and the name are passed; the service receives whichever identifies
            // the target. Errors come back in the record because exceptions are suppressed, and
            // the affected metadata is not written out.
            return this.Proxy.SetHypHypervisorConnectionMetadata(out affectedMetadata, connectionUids.ToArray(), this.HypervisorConnectionName, metadata, allowUpdate: true, loggingId: this.LoggingId);
        }
    }
}
