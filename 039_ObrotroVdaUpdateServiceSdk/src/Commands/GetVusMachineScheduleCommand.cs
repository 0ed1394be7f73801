/*
 * Declares the Get-VusMachineSchedule cmdlet, advertising MachineSchedule output, as six optional
 * FilterParameter properties on PropertyFilteringGetCmdletBase; it adds no methods.
 */
using System;
using System.Management.Automation;
using System.ServiceModel;
using Obrotro.Fma.Sdk.Filtering;


namespace Obrotro.VdaUpdateService.Sdk.Commands
{
    [OutputType(typeof(MachineSchedule))]
    [Cmdlet(VerbsCommon.Get, "VusMachineSchedule", DefaultParameterSetName = "Filter")]
    public class GetVusMachineScheduleCommand : PropertyFilteringGetCmdletBase
    {        
        /// <summary>
        /// Uid is the only parameter bound by position or from the pipeline, from either a piped
        /// Guid-convertible value or a piped object's Uid property.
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
        public Guid EntityId
        {
            get;
            set;
        }        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public Guid ScheduleId
        {
            get;
            set;
        }        
        /// <summary>
        /// StateId is a non-nullable MachineScheduleState, so unlike the nullable StateId on
        /// Get-VusMachine, it reads the enum's default when omitted. EntityId and ScheduleId
        /// likewise read Guid.Empty.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public MachineScheduleState StateId
        {
            get;
            set;
        }        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public String UpgradeVersion
        {
            get;
            set;
        }
    }
}
