/*
 * Declares the Get-ConfigConnectorAppliance cmdlet, which outputs ConnectorAppliance objects and
 * has no method of its own, so all retrieval comes from PropertyFilteringGetCmdletBase. Every
 * parameter is optional and tagged FilterParameter, and the Filter set is the default.
 */
using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.Configuration.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Get, "ConfigConnectorAppliance", DefaultParameterSetName = PowerShellConstants.ParameterSetNames.Filter)]
    [OutputType(typeof(ConnectorAppliance))]
    public class GetConfigConnectorApplianceCommand : PropertyFilteringGetCmdletBase
    {
        /// <summary>
        /// Binds from the Uid property of a piped object. As a non-nullable Guid it reads
        /// Guid.Empty when not supplied.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public Guid Uid { get; set; }
        
        /// <summary>
        /// A piped string binds here. As the only positional parameter, a bare first argument binds
        /// here too.
        /// </summary>
        [Parameter(Mandatory = false, Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public String Name { get; set; }
        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public string ConnectorType { get; set; }
        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public string Description { get; set; }
        
        /// <summary>
        /// Nullable, so it reads null rather than false when not supplied.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public bool? IsHealthy { get; set; }
        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public string MachineAddress { get; set; }
        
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
