/*
 * Adds metadata to one or more service instances. The target is a single uid or the uids of piped
 * ServiceInstance objects. The metadata is one Name/Value pair or a Map object converted to a
 * string dictionary, which gives four parameter sets. Process builds both pieces and sends them in
 * one AddConfigServiceInstanceMetadata call, returning its record.
 */
namespace Obrotro.Configuration.Sdk.ObjectMetadata.Commands
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Management.Automation;

    using Obrotro.ApplicationMgmt.MultiTenantMngCommon;
    using Obrotro.Fma.Patterns.Obrotro.Configuration.Sdk.CommonHelper;
    using Obrotro.Fma.PSCommon.BaseCommands;
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Fma.Sdk.Utilities;

    [Cmdlet(VerbsCommon.Add, "ConfigRegisteredServiceInstanceMetadata", DefaultParameterSetName = "ById")]
    [OutputType(typeof(Dictionary<string, string>))]
    public class AddConfigRegisteredServiceInstanceMetadataCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Listed in both the pair and map sets, this can also bind by property name from piped
        /// objects that carry a ServiceInstanceUid.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById", Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByIdMap", Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public Guid ServiceInstanceUid { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject", Position = 1, ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObjectMap", Position = 1, ValueFromPipeline = true)]
        public ServiceInstance[] InputObject { get; set; }

        /// <summary>
        /// The key must be 1 to MetadataKeyMaxLength characters and pass the ValidateCharacters
        /// check built from Utils.ReservedChars.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById")]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject")]
        [ValidateLength(1, ConfigConstants.MetadataKeyMaxLength)]
        [ValidateCharacters(Utils.ReservedChars)]
        public String Name { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "ById")]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject")]
        [AllowEmptyString]
        [ValidateLength(1, ConfigConstants.MetadataValueMaxLength)]
        public String Value { get; set; }

        /// <summary>
        /// Map has no position, so it is named or piped while the target keeps position 1.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByIdMap", ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObjectMap", ValueFromPipeline = true)]
        public PSObject Map { get; set; }

        protected override ReturnRecord Process()
        {
            // Three piped instances yield three uids in their order; otherwise the lone
            // ServiceInstanceUid is used.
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
                // A null result marks an object that could not be converted. ThrowTerminatingError
                // throws, so no null map reaches the request.
                mapRequestValue = PSObjectToStringDictionaryConverter.Convert(Map);
                if (mapRequestValue == null)
                {
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new ParameterBindingException("Cannot bind parameter 'Map'. Cannot convert value to type \"Dictionary<string, string>\"."), ReturnCode.InvalidInputParameter, ErrorCategory.InvalidArgument, null));
                }
            }
            else
            {
                // A one-entry dictionary gives the pair path the same shape as the map path.
                mapRequestValue = new Dictionary<string, string> { { Name, Value } };
            }

            Dictionary<string, string> mapReturnValue;
            return Proxy.AddConfigServiceInstanceMetadata(out mapReturnValue, uidCol.ToArray(), mapRequestValue, true, LoggingId);
        }
    }
}
