/*
 * Removes one named metadata entry from service instances given by a uid or by piped
 * ServiceInstance objects. All of them go in one RemoveConfigServiceInstanceMetadata call whose
 * record is returned.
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

    [Cmdlet(VerbsCommon.Remove, "ConfigRegisteredServiceInstanceMetadata", DefaultParameterSetName = "ById")]
    public class RemoveConfigRegisteredServiceInstanceMetadataCommand : LoggingCmdletBase
    {
        [Parameter(Mandatory = true, ParameterSetName = "ById", Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public Guid ServiceInstanceUid { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject", Position = 1, ValueFromPipeline = true)]
        public ServiceInstance[] InputObject { get; set; }

        /// <summary>
        /// Name is required in both sets and limited to 1 to MetadataKeyMaxLength characters.
        /// Unlike the Add commands, no ValidateCharacters check applies here.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById")]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject")]
        [ValidateLength(1, ConfigConstants.MetadataKeyMaxLength)]
        public String Name { get; set; }

        protected override ReturnRecord Process()
        {
            // Piped instances contribute their uids in order, so two instances put two uids into
            // one request. Without InputObject only ServiceInstanceUid is sent.
            var uidCol = new List<Guid>();
            if (InputObject != null)
            {
                uidCol.AddRange(InputObject.Select(x => x.ServiceInstanceUid));
            }
            else
            {
                uidCol.Add(ServiceInstanceUid);
            }

            return Proxy.RemoveConfigServiceInstanceMetadata(uidCol.ToArray(), Name, LoggingId);
        }
    }
}
