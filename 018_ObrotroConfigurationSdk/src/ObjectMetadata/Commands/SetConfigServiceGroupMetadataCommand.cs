/*
 * Sets metadata on service groups given by a uid or by piped ServiceGroup objects. The metadata is
 * one Name/Value pair or a Map object converted to a string dictionary. Both go in one
 * SetConfigServiceGroupMetadata call, with null in the name argument, and that call's record is
 * returned.
 */
namespace Obrotro.Configuration.Sdk.ObjectMetadata.Commands
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Fma.Sdk.Utilities;

    [Cmdlet(VerbsCommon.Set, "ConfigServiceGroupMetadata", DefaultParameterSetName = "ById")]
    [OutputType(typeof(Dictionary<string, string>))]
    public class SetConfigServiceGroupMetadataCommand : LoggingCmdletBase
    {
        /// <summary>
        /// This is in both the pair and map sets and can bind by property name from piped objects
        /// with a ServiceGroupUid.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById", Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByIdMap", Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public Guid ServiceGroupUid { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject", Position = 1, ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObjectMap", Position = 1, ValueFromPipeline = true)]
        public ServiceGroup[] InputObject { get; set; }

        /// <summary>
        /// The limits and the character list are inline literals, not ConfigConstants or
        /// Utils.ReservedChars, so editing those constants leaves this command unchanged.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById")]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject")]
        [ValidateLength(1, 64)]
        [ValidateCharacters("\\/;:#.*?=<>|[]()\"'")]
        public String Name { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "ById")]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject")]
        [AllowEmptyString]
        [ValidateLength(1, 1000)]
        public String Value { get; set; }

        /// <summary>
        /// Having no position, Map is bound by name or from the pipeline while the target keeps
        /// position 1.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByIdMap", ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObjectMap", ValueFromPipeline = true)]
        public PSObject Map { get; set; }

        protected override ReturnRecord Process()
        {
            // Two piped groups give two uids in order; otherwise the array holds only
            // ServiceGroupUid.
            var uidCol = new List<Guid>();
            if (InputObject != null)
            {
                uidCol.AddRange(InputObject.Select(x => x.ServiceGroupUid));
            }
            else
            {
                uidCol.Add(ServiceGroupUid);
            }

            Dictionary<string, string> mapRequestValue;
            if (Map != null)
            {
                // ThrowTerminatingError throws on a null result, so an unconvertible Map ends the
                // command before the request.
                mapRequestValue = PSObjectToStringDictionaryConverter.Convert(Map);
                if (mapRequestValue == null)
                {
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new ParameterBindingException("Cannot bind parameter 'Map'. Cannot convert value to type \"Dictionary<string, string>\"."), ReturnCode.InvalidInputParameter, ErrorCategory.InvalidArgument, null));
                }
            }
            else
            {
                // Name and Value become a one-entry dictionary, the shape the map path produces.
                mapRequestValue = new Dictionary<string, string> { { Name, Value } };
            }

            Dictionary<string, string> mapReturnValue;
            return Proxy.SetConfigServiceGroupMetadata(out mapReturnValue, uidCol.ToArray(), null, mapRequestValue, true, LoggingId);
        }
    }
}
