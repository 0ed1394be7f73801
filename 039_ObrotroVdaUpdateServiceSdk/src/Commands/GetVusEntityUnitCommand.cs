/*
 * Declares the Get-VusEntityUnit cmdlet, advertising EntityUnit output, as fifteen optional
 * FilterParameter properties on PropertyFilteringGetCmdletBase; since the class declares no
 * methods, all behaviour is inherited. Its parameters mix nullable and non-nullable types, which
 * decides whether an unset one reads null or a default value.
 */
using System;
using System.Management.Automation;
using System.ServiceModel;
using Obrotro.Fma.Sdk.Filtering;


namespace Obrotro.VdaUpdateService.Sdk.Commands
{
    [OutputType(typeof(EntityUnit))]
    [Cmdlet(VerbsCommon.Get, "VusEntityUnit", DefaultParameterSetName = "Filter")]
    public class GetVusEntityUnitCommand : PropertyFilteringGetCmdletBase
    {        
        /// <summary>
        /// Uid is the only parameter that binds by position or from the pipeline, taking either a
        /// piped Guid-convertible value or a piped object's Uid property.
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
        public String DNSName
        {
            get;
            set;
        }        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public String EntityName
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
        /// EntityType is not nullable, so when it is omitted it reads EntityType.Machine, the
        /// enum's 0 member, exactly as if machines had been asked for.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public EntityType EntityType
        {
            get;
            set;
        }        
        /// <summary>
        /// EntityUid is an int while Uid and EntityUUID are Guids; when omitted, it reads 0 and
        /// EntityUUID reads Guid.Empty.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public int EntityUid
        {
            get;
            set;
        }        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public Guid EntityUUID
        {
            get;
            set;
        }        
        /// <summary>
        /// InstalledComponentsTypes is a plain string, not the ComponentType enum, so no enum
        /// conversion or validation applies to it during binding.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public String InstalledComponentsTypes
        {
            get;
            set;
        }        
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public DateTime? LastUpgradeCheck
        {
            get;
            set;
        }        
        /// <summary>
        /// ParentUUID and RecentSchedule are Guid?, so unlike EntityUUID they stay null when
        /// omitted.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameter]
        public Guid? ParentUUID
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
        public Guid? RecentSchedule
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
