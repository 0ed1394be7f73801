/*
 * Removes one named metadata entry from service groups given by a uid or by piped ServiceGroup
 * objects. It uses a single RemoveConfigServiceGroupMetadata call whose record is returned.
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

    [Cmdlet(VerbsCommon.Remove, "ConfigServiceGroupMetadata", DefaultParameterSetName = "ById")]
    public class RemoveConfigServiceGroupMetadataCommand : LoggingCmdletBase
    {
        [Parameter(Mandatory = true, ParameterSetName = "ById", Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public Guid ServiceGroupUid { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject", Position = 1, ValueFromPipeline = true)]
        public ServiceGroup[] InputObject { get; set; }

        /// <summary>
        /// Name is mandatory in both sets and limited to 1 to MetadataKeyMaxLength characters, with
        /// no ValidateCharacters check as the Add commands have.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById")]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject")]
        [ValidateLength(1, ConfigConstants.MetadataKeyMaxLength)]
        public String Name { get; set; }

        protected override ReturnRecord Process()
        {
            // Piped groups add their uids in order, so three groups mean three uids in one
            // request. Otherwise only ServiceGroupUid is sent.
            var uidCol = new List<Guid>();
            if (InputObject != null)
            {
                uidCol.AddRange(InputObject.Select(x => x.ServiceGroupUid));
            }
            else
            {
                uidCol.Add(ServiceGroupUid);
            }

            return Proxy.RemoveConfigServiceGroupMetadata(uidCol.ToArray(), Name, LoggingId);
        }
    }
}
