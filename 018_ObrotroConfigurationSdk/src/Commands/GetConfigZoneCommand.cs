/*
 * Declares the Get-ConfigZone cmdlet, which outputs Zone objects and has no method of its own, so
 * retrieval is inherited from PropertyFilteringGetCmdletBase. Each parameter is optional and
 * tagged FilterParameter, and the Filter set is the default.
 */
using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.Configuration.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Get, "ConfigZone", DefaultParameterSetName = PowerShellConstants.ParameterSetNames.Filter)]
    [OutputType(typeof(Zone))]
    public class GetConfigZoneCommand : PropertyFilteringGetCmdletBase
    {
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public Guid Uid { get; set; }
        
        /// <summary>
        /// The only positional parameter. It takes a piped string directly, or the Name property of
        /// a piped object.
        /// </summary>
        [Parameter(Mandatory = false, Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public String Name { get; set; }
        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public string ControllerName { get; set; }
        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public string ControllerSid { get; set; }
        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public string Description { get; set; }
        
        /// <summary>
        /// Nullable, so it reads null when omitted.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public Guid? ExternalUid { get; set; }
        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public bool? HasValidEdgeServers { get; set; }
        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public bool? IsHealthy { get; set; }
        
        /// <summary>
        /// Unlike IsHealthy and HasValidEdgeServers, this is a plain bool: when omitted it reads
        /// false, so its value alone cannot show whether it was supplied.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public bool IsPrimary { get; set; }
        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public string Metadata { get; set; }
        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public Guid? TenantId { get; set; }
    }
}
