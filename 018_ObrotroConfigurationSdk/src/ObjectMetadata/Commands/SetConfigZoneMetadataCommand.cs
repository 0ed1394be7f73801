/*
 * Sets metadata on zones chosen by uid, by name or by piped Zone objects, across six parameter
 * sets. The metadata is one Name/Value pair or a Map object converted to a string dictionary.
 * Process collects the uids, builds the dictionary and sends them with ZoneName in one
 * SetConfigZoneMetadata call, passing true where the zone Add command passes false, and returns
 * the call's record.
 */
namespace Obrotro.Configuration.Sdk.ObjectMetadata.Commands
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Fma.Sdk.Utilities;

    [Cmdlet(VerbsCommon.Set, "ConfigZoneMetadata", DefaultParameterSetName = "ById")]
    [OutputType(typeof(Dictionary<string, string>))]
    public class SetConfigZoneMetadataCommand : LoggingCmdletBase
    {
        /// <summary>
        /// This is shared by ById and ByIdMap and can bind by property name from piped objects with
        /// a ZoneUid.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById", Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByIdMap", Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public Guid ZoneUid { get; set; }

        /// <summary>
        /// In the name sets ZoneUid is unbound, but its default value still goes into the uid array
        /// beside ZoneName.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByName", Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByNameMap", Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public String ZoneName { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject", Position = 1, ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObjectMap", Position = 1, ValueFromPipeline = true)]
        public Zone[] InputObject { get; set; }

        /// <summary>
        /// These are inline limits, not ConfigConstants or Utils.ReservedChars, so those constants
        /// do not change what is accepted here.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById")]
        [Parameter(Mandatory = true, ParameterSetName = "ByName")]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject")]
        [ValidateLength(1, 64)]
        [ValidateCharacters("\\/;:#.*?=<>|[]()\"'")]
        public String Name { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "ById")]
        [Parameter(Mandatory = true, ParameterSetName = "ByName")]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject")]
        [AllowEmptyString]
        [ValidateLength(1, 1000)]
        public String Value { get; set; }

        /// <summary>
        /// Map has no position, so it is named or piped while the target holds position 1.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByIdMap", ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByNameMap", ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObjectMap", ValueFromPipeline = true)]
        public PSObject Map { get; set; }

        protected override ReturnRecord Process()
        {
            // Two piped zones give two Uid values; otherwise the array holds only ZoneUid.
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
                // ThrowTerminatingError throws on a null result, so an unconvertible Map never
                // reaches the request.
                mapRequestValue = PSObjectToStringDictionaryConverter.Convert(Map);
                if (mapRequestValue == null)
                {
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new ParameterBindingException("Cannot bind parameter 'Map'. Cannot convert value to type \"Dictionary<string, string>\"."), ReturnCode.InvalidInputParameter, ErrorCategory.InvalidArgument, null));
                }
            }
            else
            {
                // A one-entry dictionary lets both paths send the same shape.
                mapRequestValue = new Dictionary<string, string> { { Name, Value } };
            }

            Dictionary<string, string> mapReturnValue;
            return Proxy.SetConfigZoneMetadata(out mapReturnValue, uidCol.ToArray(), ZoneName, mapRequestValue, true, LoggingId);
        }
    }
}
