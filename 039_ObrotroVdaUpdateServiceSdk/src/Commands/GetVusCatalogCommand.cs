/*
 * Declares the Get-VusCatalog cmdlet, advertising Catalog output, as a set of optional
 * FilterParameter properties on PropertyFilteringGetCmdletBase. The class declares no methods, so
 * all behaviour is inherited. None of its parameters names a parameter set, so each one joins
 * every set, including the default Filter set.
 */
using System;
using System.Management.Automation;
using System.ServiceModel;
using Obrotro.Fma.Sdk.Filtering;


namespace Obrotro.VdaUpdateService.Sdk.Commands
{
    [OutputType(typeof(Catalog))]
    [Cmdlet(VerbsCommon.Get, "VusCatalog", DefaultParameterSetName = "Filter")]
    public class GetVusCatalogCommand : PropertyFilteringGetCmdletBase
    {        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public String Name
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
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public ScheduleState? StateId
        {
            get;
            set;
        }        
        /// <summary>
        /// Uid is a plain int, so when it is omitted it reads 0. By value alone that cannot be told
        /// apart from an explicit 0, whereas the nullable parameters above read null.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public int Uid
        {
            get;
            set;
        }        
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
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public String UpgradeVersion
        {
            get;
            set;
        }        
        /// <summary>
        /// Uuid likewise reads Guid.Empty when not supplied, and UpgradeState and UpgradeType read
        /// their enum's 0 value.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public Guid Uuid
        {
            get;
            set;
        }
    }
}
