/*
 * Reads service group metadata in one GetConfigServiceGroupMetadata call. The target is one uid
 * with a name, or the uids of piped ServiceGroup objects. On success the returned map is written
 * as a single object.
 */
namespace Obrotro.Configuration.Sdk.ObjectMetadata.Commands
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;

    [Cmdlet(VerbsCommon.Get, "ConfigServiceGroupMetadata", DefaultParameterSetName = "All")]
    [OutputType(typeof(Dictionary<string, string>))]
    public class GetConfigServiceGroupMetadataCommand : LoggingCmdletBase
    {
        [Parameter(Mandatory = true, ParameterSetName = "ById", Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public Guid ServiceGroupUid { get; set; }

        /// <summary>
        /// Name is bound only in ById, so requests built from piped groups carry a null Name.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById")]
        [ValidateLength(1, ConfigConstants.MetadataKeyMaxLength)]
        public String Name { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject", Position = 1, ValueFromPipeline = true)]
        public ServiceGroup[] InputObject { get; set; }

        protected override ReturnRecord Process()
        {
            // The default All set declares no parameters, so a bare call sends the default uid
            // with a null Name.
            var uidCol = new List<Guid>();
            if (InputObject != null)
            {
                // Four piped groups give four uids, all sent in the same request.
                uidCol.AddRange(InputObject.Select(x => x.ServiceGroupUid));
            }
            else
            {
                uidCol.Add(ServiceGroupUid);
            }

            // The metadata is written on success; a failed record is returned for the base class.
            var rec = Proxy.GetConfigServiceGroupMetadata(out var mapReturnValue, uidCol.ToArray(), Name, LoggingId);
            if (rec.IsSuccess)
            {
                WriteObject(mapReturnValue);
            }

            return rec;
        }
    }
}
