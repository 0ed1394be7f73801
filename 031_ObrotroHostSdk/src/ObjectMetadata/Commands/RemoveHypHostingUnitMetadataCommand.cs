using System.Management.Automation;
using System;
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Collections.Generic;
using System.Linq;

namespace Obrotro.Host.Sdk.ObjectMetadata.Commands
{
    /// <summary>
    /// Removes one or more metadata key-value pairs that are set on the hosting unit(s).
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "HypHostingUnitMetadata", DefaultParameterSetName = "ById")]
    public class RemoveHypHostingUnitMetadataCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Gets or sets the UID of the hosting unit to remove metadata from.
        /// </summary>
        [Parameter(Position = 1, Mandatory = true, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true, ParameterSetName = Parameters.Where.ById)]
        [Parameter(Position = 1, Mandatory = true, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true, ParameterSetName = Parameters.Where.ByIdMap)]
        public Guid HostingUnitUid { get; set; }

        /// <summary>
        /// Gets or sets the name of the hosting unit to remove metadata from.
        /// </summary>
        [Parameter(Position = 1, Mandatory = true, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true, ParameterSetName = Parameters.Where.ByName)]
        [Parameter(Position = 1, Mandatory = true, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true, ParameterSetName = Parameters.Where.ByNameMap)]
        public string HostingUnitName { get; set; }

        /// <summary>
        /// Gets or sets an array of hosting units to remove metadata from.
        /// </summary>
        [Parameter(Position = 1, Mandatory = true, ValueFromPipeline = true, ParameterSetName = Parameters.Where.ByInputObject)]
        [Parameter(Position = 1, Mandatory = true, ValueFromPipeline = true, ParameterSetName = Parameters.Where.ByInputObjectMap)]
        public HostingUnit[] InputObject { get; set; }

        /// <summary>
        /// Gets or sets the name of the metadata key to remove.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = Parameters.Where.ById)]
        [Parameter(Mandatory = true, ParameterSetName = Parameters.Where.ByName)]
        [Parameter(Mandatory = true, ParameterSetName = Parameters.Where.ByInputObject)]
        [AliasAttribute("Property")]
        [ValidateCharacters("\\/;:#.*?=<>|[]()\"\'")]
        [ValidateLength(1, 64)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the name/value metadata key pairs to remove from the hosting unit.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = Parameters.Where.ByIdMap, ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = Parameters.Where.ByNameMap, ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = Parameters.Where.ByInputObjectMap, ValueFromPipeline = true)]
        public PSObject Map { get; set; }

        /// <summary>
        /// Processes this command.
        /// </summary>
        /// <returns>Returns an object indicating the command processed as expected or an error was returned.</returns>
        protected override ReturnRecord Process()
        {
            // One list serves both cases: every object piped or passed as InputObject, or the
            // single bound UID.
            var uids = new List<Guid>();
            if (InputObject != null)
            {
                // Each input object adds its UID, so metadata is removed from all of them in one
                // proxy call.
                uids.AddRange(InputObject.Select(x => x.HostingUnitUid));
            }
            else
            {
                // In the by-name sets this UID stays Guid.Empty, so the service must pick the
                // target from the hosting unit name.
                uids.Add(this.HostingUnitUid);
            }
            Dictionary<string, string> metadataDict;
            // With a Map, its keys name the entries to remove; its values are passed along
            // unchanged.
            if (Map != null)
            {
                // A null result means the object could not be read as string pairs, which ends the
                // whole pipeline.
                metadataDict = PSObjectToStringDictionaryConverter.Convert(Map);
                if (metadataDict == null)
                {
                    // Can not convert the PSObject to string dictionary
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new ParameterBindingException("Cannot bind parameter 'Map'. Cannot convert value to type \"Dictionary<string, string>\"."), ReturnCode.ArgumentBadValue, ErrorCategory.InvalidArgument, null));
                }
            }
            else
            {
                metadataDict = new Dictionary<string, string>();
                // Only the key matters for removal, so the single key is sent with a null value.
                metadataDict[Name] = null;
            }

            // Nothing is written to the pipeline; the return record alone reports the outcome.
            return this.Proxy.RemoveHypHostingUnitMetadata(uids.ToArray(), HostingUnitName, metadataDict, this.LoggingId);
        }
    }
}
