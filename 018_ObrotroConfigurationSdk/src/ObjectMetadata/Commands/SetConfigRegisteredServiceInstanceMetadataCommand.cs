/*
 * Sets metadata on service instances given by a uid or by piped ServiceInstance objects. The
 * metadata is one Name/Value pair or a Map object converted to a string dictionary. Process builds
 * the uid array and the dictionary and sends both in one SetConfigServiceInstanceMetadata call,
 * with null for the name argument, and returns the call's record.
 */
namespace Obrotro.Configuration.Sdk.ObjectMetadata.Commands
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Fma.Sdk.Utilities;

    [Cmdlet(VerbsCommon.Set, "ConfigRegisteredServiceInstanceMetadata", DefaultParameterSetName = "ById")]
    [OutputType(typeof(Dictionary<string, string>))]
    public class SetConfigRegisteredServiceInstanceMetadataCommand : LoggingCmdletBase
    {
        /// <summary>
        /// This is shared by the pair and map sets and can bind by property name from piped objects
        /// with a ServiceInstanceUid.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById", Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByIdMap", Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public Guid ServiceInstanceUid { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject", Position = 1, ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObjectMap", Position = 1, ValueFromPipeline = true)]
        public ServiceInstance[] InputObject { get; set; }

        /// <summary>
        /// The length limit and character list are written inline here rather than taken from
        /// ConfigConstants and Utils.ReservedChars, so changing those constants does not affect
        /// this command.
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
        /// Map has no position and binds by name or from the pipeline, next to a positional target.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByIdMap", ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObjectMap", ValueFromPipeline = true)]
        public PSObject Map { get; set; }

        protected override ReturnRecord Process()
        {
            // Three piped instances give three uids in order; otherwise just ServiceInstanceUid is
            // used.
            var uidCol = new List<Guid>();
            if (InputObject != null)
            {
                uidCol.AddRange(InputObject.Select(x => x.ServiceInstanceUid));
            }
            else
            {
                uidCol.Add(ServiceInstanceUid);
            }

            Dictionary<string, string> mapRequestValue;
            if (Map != null)
            {
                // A null result stops the command through ThrowTerminatingError, which throws
                // before any request is sent.
                mapRequestValue = PSObjectToStringDictionaryConverter.Convert(Map);
                if (mapRequestValue == null)
                {
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new ParameterBindingException("Cannot bind parameter 'Map'. Cannot convert value to type \"Dictionary<string, string>\"."), ReturnCode.InvalidInputParameter, ErrorCategory.InvalidArgument, null));
                }
            }
            else
            {
                // A one-entry dictionary makes the pair path match the map path.
                mapRequestValue = new Dictionary<string, string> { { Name, Value } };
            }

            Dictionary<string, string> mapReturnValue;
            return Proxy.SetConfigServiceInstanceMetadata(out mapReturnValue, uidCol.ToArray(), null, mapRequestValue, true, LoggingId);
        }
    }
}
