/*
 * Reads zone metadata for zones picked by uid, by name or by piped Zone objects. It sends uids,
 * ZoneName and Name together in one GetConfigZoneMetadata call and writes the returned map on
 * success.
 */
namespace Obrotro.Configuration.Sdk.ObjectMetadata.Commands
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;

    [Cmdlet(VerbsCommon.Get, "ConfigZoneMetadata", DefaultParameterSetName = "All")]
    [OutputType(typeof(Dictionary<string, string>))]
    public class GetConfigZoneMetadataCommand : LoggingCmdletBase
    {
        [Parameter(Mandatory = true, ParameterSetName = "ById", Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public Guid ZoneUid { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "ByName", Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public String ZoneName { get; set; }

        /// <summary>
        /// Name is required with a uid or a zone name; with piped zones or no arguments it stays
        /// null.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById")]
        [Parameter(Mandatory = true, ParameterSetName = "ByName")]
        [ValidateLength(1, ConfigConstants.MetadataKeyMaxLength)]
        public String Name { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject", Position = 1, ValueFromPipeline = true)]
        public Zone[] InputObject { get; set; }

        protected override ReturnRecord Process()
        {
            // Piped zones give their Uid values. Otherwise the array holds ZoneUid, which is never
            // bound in the ByName and All sets.
            var uidCol = new List<Guid>();
            if (InputObject != null)
            {
                uidCol.AddRange(InputObject.Select(x => x.Uid));
            }
            else
            {
                uidCol.Add(ZoneUid);
            }

            // ZoneName is null unless the ByName set was used.
            var rec = Proxy.GetConfigZoneMetadata(out var mapReturnValue, uidCol.ToArray(), ZoneName, Name, LoggingId);
            if (rec.IsSuccess)
            {
                WriteObject(mapReturnValue);
            }

            return rec;
        }
    }
}
