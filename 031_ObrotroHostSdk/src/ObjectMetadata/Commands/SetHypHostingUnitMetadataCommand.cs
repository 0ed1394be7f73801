using System.Management.Automation;
using System;

using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Collections.Generic;
using System.Linq;

namespace Obrotro.Host.Sdk.ObjectMetadata.Commands
{
    /// <summary>
    /// Sets or modifies one or more metadata key-value pairs on the hosting unit(s).
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "HypHostingUnitMetadata", DefaultParameterSetName = "ById")]
    [OutputType(typeof(Dictionary<string, string>))]
    public class SetHypHostingUnitMetadataCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Gets or sets the UID of the hosting unit to set the metadata on.
        /// </summary>
        [Parameter(Position = 1, Mandatory = true, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true, ParameterSetName = Parameters.Where.ById)]
        [Parameter(Position = 1, Mandatory = true, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true, ParameterSetName = Parameters.Where.ByIdMap)]
        public Guid HostingUnitUid { get; set; }

        /// <summary>
        /// Gets or sets the name of the hosting unit to set the metadata on.
        /// </summary>
        [Parameter(Position = 1, Mandatory = true, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true, ParameterSetName = Parameters.Where.ByName)]
        [Parameter(Position = 1, Mandatory = true, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true, ParameterSetName = Parameters.Where.ByNameMap)]
        public string HostingUnitName { get; set; }

        /// <summary>
        /// Gets or sets an array of hosting units to set the metadata on.
        /// </summary>
        [Parameter(Position = 1, Mandatory = true, ValueFromPipeline = true, ParameterSetName = Parameters.Where.ByInputObject)]
        [Parameter(Position = 1, Mandatory = true, ValueFromPipeline = true, ParameterSetName = Parameters.Where.ByInputObjectMap)]
        public HostingUnit[] InputObject { get; set; }

        /// <summary>
        /// Gets or sets the name of the metadata key to set.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = Parameters.Where.ById)]
        [Parameter(Mandatory = true, ParameterSetName = Parameters.Where.ByName)]
        [Parameter(Mandatory = true, ParameterSetName = Parameters.Where.ByInputObject)]
        [ValidateLength(1, 64)]
        [ValidateCharacters("\\/;:#.*?=<>|[]()\"\'")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the value to use for the metadata key.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = Parameters.Where.ById)]
        [Parameter(Mandatory = true, ParameterSetName = Parameters.Where.ByName)]
        [Parameter(Mandatory = true, ParameterSetName = Parameters.Where.ByInputObject)]
        [ValidateLength(1, 1000)]
        [AllowEmptyString]
        public string Value { get; set; }

        /// <summary>
        /// Gets or sets the name/value metadata key pairs to set on the hosting unit.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = Parameters.Where.ByIdMap, ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = Parameters.Where.ByNameMap, ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = Parameters.Where.ByInputObjectMap, ValueFromPipeline = true)]
        public PSObject Map { get; set; }

        /// <summary>
        /// Processes the command.
        /// </summary>
        /// <returns>Returns an object indicating the command processed as expected or an error was returned.</returns>
        protected override ReturnRecord Process()
        {
            // One list serves both cases: every object piped or passed as InputObject, or the
            // single bound UID.
            var uids = new List<Guid>();
            if (InputObject != null)
            {
                // Each input object adds its UID, so three hosting units give three UIDs in one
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
            // Map only binds in the *Map parameter sets, so a non-null Map means the single Name
            // and Value pair was not supplied.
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
                // AllowEmptyString lets an empty value through the length check, so a key can be
                // set to an empty string.
                metadataDict[Name] = Value;
            }

            // The pairs the service reports back are received here but never written, so this
            // command emits no output objects.
            Dictionary<string, string> setMetadata;
            // Passing true here marks this as a set call, while the Add command passes false for
            // the same proxy method.
            return this.Proxy.SetHypHostingUnitMetadata(out setMetadata, uids.ToArray(), HostingUnitName, metadataDict, true, this.LoggingId);
        }
    }
}
