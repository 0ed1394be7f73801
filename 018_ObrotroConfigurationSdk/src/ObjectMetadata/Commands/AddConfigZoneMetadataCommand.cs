/*
 * Adds metadata to zones chosen by uid, by name or by piped Zone objects. The entries come from
 * one Name/Value pair or from a Map object converted to a string dictionary, giving six parameter
 * sets. Process gathers the uids, builds the dictionary and hands both, plus ZoneName, to
 * SetConfigZoneMetadata, then returns the record of that call.
 */
namespace Obrotro.Configuration.Sdk.ObjectMetadata.Commands
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Fma.Sdk.Utilities;

    [Cmdlet(VerbsCommon.Add, "ConfigZoneMetadata", DefaultParameterSetName = "ById")]
    [OutputType(typeof(Dictionary<string, string>))]
    public class AddConfigZoneMetadataCommand : LoggingCmdletBase
    {
        /// <summary>
        /// This is in both the ById and ByIdMap sets and can bind by property name from piped
        /// objects with a ZoneUid property.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById", Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByIdMap", Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public Guid ZoneUid { get; set; }

        /// <summary>
        /// This can also bind by property name. In the name sets ZoneUid stays unbound, yet it
        /// still enters the uid array below.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByName", Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByNameMap", Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public String ZoneName { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject", Position = 1, ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObjectMap", Position = 1, ValueFromPipeline = true)]
        public Zone[] InputObject { get; set; }

        /// <summary>
        /// These key rules apply in the three pair sets: 1 to MetadataKeyMaxLength characters, plus
        /// the ValidateCharacters check from Utils.ReservedChars.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById")]
        [Parameter(Mandatory = true, ParameterSetName = "ByName")]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject")]
        [ValidateLength(1, ConfigConstants.MetadataKeyMaxLength)]
        [ValidateCharacters(Utils.ReservedChars)]
        public String Name { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "ById")]
        [Parameter(Mandatory = true, ParameterSetName = "ByName")]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject")]
        [AllowEmptyString]
        [ValidateLength(1, ConfigConstants.MetadataValueMaxLength)]
        public String Value { get; set; }

        /// <summary>
        /// Map has no position, so it comes by name or from the pipeline beside a positional
        /// target.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByIdMap", ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByNameMap", ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObjectMap", ValueFromPipeline = true)]
        public PSObject Map { get; set; }

        protected override ReturnRecord Process()
        {
            // Piped zones give their Uid values. In the id and name sets the array holds just
            // ZoneUid, which is its default value when a name set is used.
            var uidCol = new List<Guid>();
            if (InputObject != null)
            {
                uidCol.AddRange(InputObject.Select(x => x.Uid));
            }
            else
            {
                uidCol.Add(ZoneUid);
            }

            Dictionary<string, string> mapRequestValue;
            if (Map != null)
            {
                // ThrowTerminatingError throws on a null result, so an unconvertible Map stops the
                // command before the request.
                mapRequestValue = PSObjectToStringDictionaryConverter.Convert(Map);
                if (mapRequestValue == null)
                {
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new ParameterBindingException("Cannot bind parameter 'Map'. Cannot convert value to type \"Dictionary<string, string>\"."), ReturnCode.InvalidInputParameter, ErrorCategory.InvalidArgument, null));
                }
            }
            else
            {
                // One Name/Value pair becomes a one-entry dictionary, matching the Map path.
                mapRequestValue = new Dictionary<string, string> { { Name, Value } };
            }

            Dictionary<string, string> mapReturnValue;
            // Both the uid array and ZoneName are passed, and either one may be the actual
            // selector. Adding is setting without leave to update a name that already exists.
            return Proxy.SetConfigZoneMetadata(out mapReturnValue, uidCol.ToArray(), ZoneName, mapRequestValue, false, LoggingId);
        }
    }
}
