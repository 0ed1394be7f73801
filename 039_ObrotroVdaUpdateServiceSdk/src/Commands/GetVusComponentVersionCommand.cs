/*
 * Declares the Get-VusComponentVersion cmdlet, advertising ComponentVersion output, as four
 * optional FilterParameter properties on PropertyFilteringGetCmdletBase, with no logic of its own.
 */
using System;
using System.Management.Automation;
using System.ServiceModel;
using Obrotro.Fma.Sdk.Filtering;


namespace Obrotro.VdaUpdateService.Sdk.Commands
{
    [OutputType(typeof(ComponentVersion))]
    [Cmdlet(VerbsCommon.Get, "VusComponentVersion", DefaultParameterSetName = "Filter")]
    public class GetVusComponentVersionCommand : PropertyFilteringGetCmdletBase
    {        
        /// <summary>
        /// Uid binds by position, from a piped value convertible to Guid, or from a piped object's
        /// Uid property, so lookups can be chained from another cmdlet's output.
        /// </summary>
        [Parameter(Mandatory = false, Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [FilterParameter]
        public Guid Uid
        {
            get;
            set;
        }        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public ComponentType ComponentType
        {
            get;
            set;
        }        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public Guid MachineId
        {
            get;
            set;
        }        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public String Version
        {
            get;
            set;
        }
    }
}
