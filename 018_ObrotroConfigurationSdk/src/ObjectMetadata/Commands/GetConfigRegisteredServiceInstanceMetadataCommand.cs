/*
 * Reads service instance metadata in one GetConfigServiceInstanceMetadata call. The target is one
 * uid with a name, or the uids of piped ServiceInstance objects. On success the returned map is
 * written as one object.
 */
namespace Obrotro.Configuration.Sdk.ObjectMetadata.Commands
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;

    [Cmdlet(VerbsCommon.Get, "ConfigRegisteredServiceInstanceMetadata", DefaultParameterSetName = "All")]
    [OutputType(typeof(Dictionary<string, string>))]
    public class GetConfigRegisteredServiceInstanceMetadataCommand : LoggingCmdletBase
    {
        [Parameter(Mandatory = true, ParameterSetName = "ById", Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public Guid ServiceInstanceUid { get; set; }

        /// <summary>
        /// Name exists only in ById, so ByInputObject requests go out with a null Name.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById")]
        [ValidateLength(1, ConfigConstants.MetadataKeyMaxLength)]
        public String Name { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject", Position = 1, ValueFromPipeline = true)]
        public ServiceInstance[] InputObject { get; set; }

        protected override ReturnRecord Process()
        {
            // The default All set binds no parameter, so a call with no arguments sends the
            // default uid and a null Name.
            var uidCol = new List<Guid>();
            if (InputObject != null)
            {
                // Five piped instances become five uids in one request.
                uidCol.AddRange(InputObject.Select(x => x.ServiceInstanceUid));
            }
            else
            {
                uidCol.Add(ServiceInstanceUid);
            }

            // The metadata is written on success; a failed record is returned for the base class.
            var rec = Proxy.GetConfigServiceInstanceMetadata(out var mapReturnValue, uidCol.ToArray(), Name, LoggingId);
            if (rec.IsSuccess)
            {
                WriteObject(mapReturnValue);
            }

            return rec;
        }
    }
}
