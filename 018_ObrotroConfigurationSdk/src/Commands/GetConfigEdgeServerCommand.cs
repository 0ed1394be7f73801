/*
 * Declares the Get-ConfigEdgeServer cmdlet, which outputs EdgeServer objects and declares no
 * method, so the work is inherited from PropertyFilteringGetCmdletBase. All parameters are
 * optional and tagged FilterParameter, and the Filter set is the default.
 */
using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.Configuration.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Get, "ConfigEdgeServer", DefaultParameterSetName = PowerShellConstants.ParameterSetNames.Filter)]
    [OutputType(typeof(EdgeServer))]
    public class GetConfigEdgeServerCommand : PropertyFilteringGetCmdletBase
    {
        /// <summary>
        /// Binds from a piped object's Uid property. Being a non-nullable Guid, it reads Guid.Empty
        /// when omitted.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public Guid Uid { get; set; }
        
        /// <summary>
        /// Takes a whole piped string as well as a piped object's Name property. It is the only
        /// positional parameter, so a bare first argument binds here.
        /// </summary>
        [Parameter(Mandatory = false, Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public String Name { get; set; }
        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public string Description { get; set; }
        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public bool? IsHealthy { get; set; }
        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public string MachineAddress { get; set; }
        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public string Metadata { get; set; }
        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public string Sid { get; set; }
        
        /// <summary>
        /// Nullable, so it reads null when omitted. Uuid below is non-nullable and reads
        /// Guid.Empty.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public Guid? TenantId { get; set; }
        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public Guid Uuid { get; set; }
        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public string ZoneName { get; set; }
        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public Guid ZoneUid { get; set; }
    }
}
