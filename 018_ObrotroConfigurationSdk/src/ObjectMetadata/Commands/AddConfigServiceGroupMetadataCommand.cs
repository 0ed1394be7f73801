/*
 * Add-ConfigServiceGroupMetadata is a PowerShell cmdlet that attaches one or more name/value
 * metadata pairs to one or more service groups through the shared Proxy, then writes back the
 * metadata the proxy reports. Each parameter set pairs a way of naming the groups with a way of
 * giving the pairs. The groups come from a single ServiceGroupUid or from ServiceGroup objects
 * returned by Get-ConfigServiceGroup. The pairs come from Name and Value or from a Map hashtable.
 * Process first gathers the target GUIDs and then builds a string dictionary of pairs. It passes
 * both to one proxy call and writes a Metadata object for each returned pair only when that call
 * succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Configuration.Sdk.ObjectMetadata.Commands
{
    /// <summary>
    /// Associates metadata with an existing service group.
    /// </summary>
    /// <para type="link">Get-ConfigServiceGroupMetadata</para>
    /// <para type="link">Remove-ConfigServiceGroupMetadata</para>
    /// <para type="link">Set-ConfigServiceGroupMetadata</para>
    [Cmdlet(VerbsCommon.Add, "ConfigServiceGroupMetadata", DefaultParameterSetName = "ById")]
    [OutputType(typeof(Metadata))]
    public class AddConfigServiceGroupMetadataCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Service group identifier.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById", Position = 1,
            ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByIdMap", Position = 1,
            ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public Guid ServiceGroupUid { get; set; }

        /// <summary>
        /// Service group returned by a call to Get-ConfigServiceGroup.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject", Position = 1,
            ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObjectMap", Position = 1,
            ValueFromPipeline = true)]
        public ServiceGroup[] InputObject { get; set; }

        /// <summary>
        /// Metadata property name.
        /// Example property names:
        /// Obrotro_DesktopStudio_LongDescription
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById")]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject")]
        [ValidateCharacters("\\/;:#.*?=<>|[]()\"'")]
        [ValidateLength(1, 64)]
        [Alias("Property")]
        public string Name { get; set; }

        /// <summary>
        /// Metadata property value.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById")]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject")]
        [ValidateLength(1, 1000)]
        [AllowEmptyString]
        public string Value { get; set; }

        /// <summary>
        /// Hashtable to hold one or more pairs of a metadata property name and its associated value.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByIdMap", ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObjectMap", ValueFromPipeline = true)]
        public PSObject Map { get; set; }

        #region Command Logic

        /// <summary>
        /// Runs the whole command and hands the proxy's ReturnRecord back to LoggingCmdletBase as
        /// its result; pipeline output is produced here only on success.
        /// </summary>
        protected override ReturnRecord Process()
        {
            List<Guid> serviceGroupUidList = new List<Guid>();
            // InputObject is bound only in the ByInputObject and ByInputObjectMap sets, so a
            // non-null value selects object targets; in the ById sets the else branch uses
            // ServiceGroupUid.
            if (InputObject != null)
            {
                // Each object adds its ServiceGroupUid in array order, and duplicates are kept, so
                // the same group can appear twice in the call.
                serviceGroupUidList.AddRange(InputObject.Select(x => x.ServiceGroupUid));
            }
            else
            {
                serviceGroupUidList.Add(ServiceGroupUid);
            }

            Dictionary<string, string> assignDictionary;
            ReturnRecord retVal;
            // Map is null in the ById and ByInputObject sets, where Name and Value are mandatory
            // instead.
            if (Map == null)
            {
                // A single-pair dictionary is built: Name "Color" with Value "Red" gives { Color:
                // Red }.
                assignDictionary = new Dictionary<string, string> { { Name, Value } };
            }
            else
            {
                // In the map sets the hashtable is turned into a string dictionary, and a null
                // result means the conversion could not be done.
                assignDictionary = PSObjectToStringDictionaryConverter.Convert(Map);
                // ThrowTerminatingError stops the command here, so the proxy is never called with
                // a null dictionary.
                if (assignDictionary == null)
                {
                    // convert Map failed
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new ParameterBindingException(
                            "Cannot bind parameter 'Map'. Cannot convert value to type \"Dictionary<string, string>\"."),
                        ReturnCode.DataStructureConversionFailed, ErrorCategory.InvalidArgument, null));
                }
            }
            Dictionary<string, string> metadataMap;
            // One call carries every gathered GUID and every pair, and metadataMap receives the
            // metadata the proxy hands back.
            retVal = Proxy.SetConfigServiceGroupMetadata(out metadataMap, serviceGroupUidList.ToArray(), null, assignDictionary, false, LoggingId);
            // On failure nothing is written to the pipeline, but the failing record is still
            // returned below.
            if (retVal.IsSuccess)
            {
                // Each returned key/value pair becomes a Metadata object whose Property and Value
                // match the declared OutputType. The objects are written in the dictionary's
                // enumeration order.
                metadataMap.ToList().ForEach(x =>
                {
                    WriteObject(new Metadata
                    {
                        Property = x.Key,
                        Value = x.Value
                    });
                });
            }
            // The record is returned whether or not IsSuccess is set.
            return retVal;
        }
        #endregion
    }
}
