/*
 * Declares the Get-VusMachine cmdlet, advertising Machine output, as twelve optional
 * FilterParameter properties on PropertyFilteringGetCmdletBase, with no methods of its own. None
 * of its parameters is positional or bound from the pipeline, so each value must be passed by
 * name.
 */
using System;
using System.Management.Automation;
using System.ServiceModel;
using Obrotro.Fma.Sdk.Filtering;


namespace Obrotro.VdaUpdateService.Sdk.Commands
{
    [OutputType(typeof(Machine))]
    [Cmdlet(VerbsCommon.Get, "VusMachine", DefaultParameterSetName = "Filter")]
    public class GetVusMachineCommand : PropertyFilteringGetCmdletBase
    {        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public String CatalogName
        {
            get;
            set;
        }        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public String DNSName
        {
            get;
            set;
        }        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public String EntitySID
        {
            get;
            set;
        }        
        /// <summary>
        /// LastUpgradeCheck is nullable, so an unset value reads null rather than
        /// DateTime.MinValue.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public DateTime? LastUpgradeCheck
        {
            get;
            set;
        }        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public String MachineName
        {
            get;
            set;
        }        
        /// <summary>
        /// MachineUid and MachineUuid are non-nullable, so when omitted they read 0 and Guid.Empty,
        /// the same values as an explicit 0 or empty Guid.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public int MachineUid
        {
            get;
            set;
        }        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public Guid MachineUuid
        {
            get;
            set;
        }        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public ProvisioningType? ProvisioningType
        {
            get;
            set;
        }        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public SessionSupport? SessionSupport
        {
            get;
            set;
        }        
        /// <summary>
        /// StateId here is typed MachineScheduleState?, not the ScheduleState? used by
        /// Get-VusCatalog, so the two cmdlets accept values of different enum types under the same
        /// parameter name.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public MachineScheduleState? StateId
        {
            get;
            set;
        }        
        /// <summary>
        /// UpgradeState and UpgradeType are not nullable and read their enum's 0 value when not
        /// supplied.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public UpgradeState UpgradeState
        {
            get;
            set;
        }        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public UpgradeType UpgradeType
        {
            get;
            set;
        }
    }
}
