/*
 * Adds metadata to one or more service groups. Targets come from one ServiceGroupUid or from the
 * uids of piped ServiceGroup objects. The entries come from a Name/Value pair or from a Map object
 * converted to a string dictionary, so there are four parameter sets. Both are sent together in
 * one AddConfigServiceGroupMetadata call whose record is returned.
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

    [Cmdlet(VerbsCommon.Add, "ConfigServiceGroupMetadata", DefaultParameterSetName = "ById")]
    [OutputType(typeof(Dictionary<string, string>))]
    public class AddConfigServiceGroupMetadataCommand : LoggingCmdletBase
    {
        /// <summary>
        /// This belongs to both the pair and the map sets and can bind by property name from piped
        /// objects that have a ServiceGroupUid.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById", Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByIdMap", Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public Guid ServiceGroupUid { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject", Position = 1, ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObjectMap", Position = 1, ValueFromPipeline = true)]
        public ServiceGroup[] InputObject { get; set; }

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
        /// Without a position, Map is given by name or from the pipeline, while the target holds
        /// position 1.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByIdMap", ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObjectMap", ValueFromPipeline = true)]
        public PSObject Map { get; set; }

        protected override ReturnRecord Process()
        {
            // Two piped groups yield two uids in order; with no InputObject the single
            // ServiceGroupUid is used.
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
                // Null means the object could not be converted. ThrowTerminatingError throws, so a
                // null map is never sent.
                mapRequestValue = PSObjectToStringDictionaryConverter.Convert(Map);
                if (mapRequestValue == null)
                {
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new ParameterBindingException("Cannot bind parameter 'Map'. Cannot convert value to type \"Dictionary<string, string>\"."), ReturnCode.InvalidInputParameter, ErrorCategory.InvalidArgument, null));
                }
            }
            else
            {
                // The pair becomes a one-entry dictionary, matching the shape of the map path.
                mapRequestValue = new Dictionary<string, string> { { Name, Value } };
            }

            Dictionary<string, string> mapReturnValue;
            return Proxy.AddConfigServiceGroupMetadata(out mapReturnValue, uidCol.ToArray(), mapRequestValue, true, LoggingId);
        }
    }
}
