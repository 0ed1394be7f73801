/*
 * Removes one named metadata entry from zones given by a uid or by piped Zone objects. It uses one
 * RemoveConfigZoneMetadata call and returns its record.
 */
namespace Obrotro.Configuration.Sdk.ObjectMetadata.Commands
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Management.Automation;

    using Obrotro.ApplicationMgmt.MultiTenantMngCommon;
    using Obrotro.Fma.PSCommon.BaseCommands;
    using Obrotro.Fma.Sdk.CommonCmdlets;

    [Cmdlet(VerbsCommon.Remove, "ConfigZoneMetadata", DefaultParameterSetName = "ById")]
    public class RemoveConfigZoneMetadataCommand : LoggingCmdletBase
    {
        [Parameter(Mandatory = true, ParameterSetName = "ById", Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public Guid ZoneUid { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject", Position = 1, ValueFromPipeline = true)]
        public Zone[] InputObject { get; set; }

        /// <summary>
        /// Name is required in both sets with a length of 1 to MetadataKeyMaxLength, and has no
        /// ValidateCharacters check.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById")]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject")]
        [ValidateLength(1, ConfigConstants.MetadataKeyMaxLength)]
        public String Name { get; set; }

        protected override ReturnRecord Process()
        {
            // Piped zones give their Uid values in order; otherwise the single ZoneUid is used.
            // Either way, all uids travel in one request.
            var uidCol = new List<Guid>();
            if (InputObject != null)
            {
                uidCol.AddRange(InputObject.Select(x => x.Uid));
            }
            else
            {
                uidCol.Add(ZoneUid);
            }

            return Proxy.RemoveConfigZoneMetadata(uidCol.ToArray(), Name, LoggingId);
        }
    }
}
