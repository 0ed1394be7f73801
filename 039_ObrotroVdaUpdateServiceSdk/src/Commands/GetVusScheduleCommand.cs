/*
 * Declares the Get-VusSchedule cmdlet, advertising Schedule output, as eight optional
 * FilterParameter properties on PropertyFilteringGetCmdletBase. Uid is the one parameter fed by
 * position or from the pipeline.
 */
using System;
using System.Management.Automation;
using System.ServiceModel;
using Obrotro.Fma.Sdk.Filtering;


namespace Obrotro.VdaUpdateService.Sdk.Commands
{
    [OutputType(typeof(Schedule))]
    [Cmdlet(VerbsCommon.Get, "VusSchedule", DefaultParameterSetName = "Filter")]
    public class GetVusScheduleCommand : PropertyFilteringGetCmdletBase
    {        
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
        /// <summary>
        /// DurationInHours is a plain int, so omitting it leaves 0, the same value as an explicit
        /// zero-hour duration.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public int DurationInHours
        {
            get;
            set;
        }        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public String EntityList
        {
            get;
            set;
        }        
        /// <summary>
        /// When unset, EntityType reads EntityType.Machine, its 0 member, not a value meaning no
        /// type.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public EntityType EntityType
        {
            get;
            set;
        }        
        /// <summary>
        /// ScheduledTime is a non-nullable DateTime, so when omitted it holds DateTime.MinValue,
        /// unlike the nullable LastUpgradeCheck filters on the machine and entity cmdlets.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public DateTime ScheduledTime
        {
            get;
            set;
        }        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public ScheduleState StateId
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
