namespace Obrotro.VdaUpdateService.Sdk
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Catalog", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.VdaUpdateService.DataModel")]
    public class Catalog  {
        
        private int? CancelledUpgradesField;
        
        private int? DurationInHoursField;
        
        private int? FailedUpgradesField;
        
        private int? FailureThresholdField;
        
        private int? InProgressUpgradesField;
        
        private System.DateTime? LastStateChangeInUtcField;
        
        private int? MaxConcurrentUpgradesField;
        
        private string NameField;
        
        private ProvisioningType? ProvisioningTypeField;
        
        private System.DateTime? ScheduledTimeInUtcField;
        
        private int? SecurityCheckFailedUpgradesField;

        private SessionSupport? SessionSupportField;
        
        private ScheduleState? StateIdField;
        
        private int? SuccessfulUpgradesField;
        
        private int? TotalMachinesField;
        
        private int UidField;
        
        private UpgradeState UpgradeStateField;
        
        private UpgradeType UpgradeTypeField;
        
        private string UpgradeVersionField;
        
        private System.Guid UuidField;
        
        private string VdaServerPackageUriField;
        
        private string VdaWorkstationPackageUriField;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int? CancelledUpgrades {
            get {
                return this.CancelledUpgradesField;
            }
            set {
                this.CancelledUpgradesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int? DurationInHours {
            get {
                return this.DurationInHoursField;
            }
            set {
                this.DurationInHoursField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int? FailedUpgrades {
            get {
                return this.FailedUpgradesField;
            }
            set {
                this.FailedUpgradesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int? FailureThreshold {
            get {
                return this.FailureThresholdField;
            }
            set {
                this.FailureThresholdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int? InProgressUpgrades {
            get {
                return this.InProgressUpgradesField;
            }
            set {
                this.InProgressUpgradesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.DateTime? LastStateChangeInUtc {
            get {
                return this.LastStateChangeInUtcField;
            }
            set {
                this.LastStateChangeInUtcField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int? MaxConcurrentUpgrades {
            get {
                return this.MaxConcurrentUpgradesField;
            }
            set {
                this.MaxConcurrentUpgradesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public ProvisioningType? ProvisioningType {
            get {
                return this.ProvisioningTypeField;
            }
            set {
                this.ProvisioningTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.DateTime? ScheduledTimeInUtc {
            get {
                return this.ScheduledTimeInUtcField;
            }
            set {
                this.ScheduledTimeInUtcField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int? SecurityCheckFailedUpgrades {
            get {
                return this.SecurityCheckFailedUpgradesField;
            }
            set {
                this.SecurityCheckFailedUpgradesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public SessionSupport? SessionSupport {
            get {
                return this.SessionSupportField;
            }
            set {
                this.SessionSupportField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public ScheduleState? StateId {
            get {
                return this.StateIdField;
            }
            set {
                this.StateIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int? SuccessfulUpgrades {
            get {
                return this.SuccessfulUpgradesField;
            }
            set {
                this.SuccessfulUpgradesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int? TotalMachines {
            get {
                return this.TotalMachinesField;
            }
            set {
                this.TotalMachinesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int Uid {
            get {
                return this.UidField;
            }
            set {
                this.UidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public UpgradeState UpgradeState {
            get {
                return this.UpgradeStateField;
            }
            set {
                this.UpgradeStateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public UpgradeType UpgradeType {
            get {
                return this.UpgradeTypeField;
            }
            set {
                this.UpgradeTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string UpgradeVersion {
            get {
                return this.UpgradeVersionField;
            }
            set {
                this.UpgradeVersionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Guid Uuid {
            get {
                return this.UuidField;
            }
            set {
                this.UuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string VdaServerPackageUri {
            get {
                return this.VdaServerPackageUriField;
            }
            set {
                this.VdaServerPackageUriField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string VdaWorkstationPackageUri {
            get {
                return this.VdaWorkstationPackageUriField;
            }
            set {
                this.VdaWorkstationPackageUriField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ComponentVersion", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.VdaUpdateService.DataModel" +
        "")]
    public class ComponentVersion : IReferenceableSdkObject {

        private ComponentType ComponentTypeField;

        private System.Guid MachineIdField;

        private System.Guid UidField;

        private string VersionField;
        
        
        public ComponentVersion(System.Guid id)
        {
            Uid = id;
        }

        SdkObjectReference IReferenceableSdkObject.GenerateSdkObjectReference()
        {
            return new SdkObjectReference() { UniqueId = Uid };
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public ComponentType ComponentType {
            get {
                return this.ComponentTypeField;
            }
            set {
                this.ComponentTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Guid MachineId {
            get {
                return this.MachineIdField;
            }
            set {
                this.MachineIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Guid Uid {
            get {
                return this.UidField;
            }
            set {
                this.UidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Version {
            get {
                return this.VersionField;
            }
            set {
                this.VersionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityUnit", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.VdaUpdateService.DataModel")]
    public class EntityUnit : IReferenceableSdkObject {
        
        private string DNSNameField;
        
        private string EntityNameField;
        
        private string EntitySIDField;
        
        private EntityType EntityTypeField;
        
        private System.Guid EntityUUIDField;
        
        private int EntityUidField;
        
        private string InstalledComponentsTypesField;
        
        private System.DateTime? LastUpgradeCheckField;
        
        private System.Guid? ParentUUIDField;
        
        private ProvisioningType? ProvisioningTypeField;
        
        private System.Guid? RecentScheduleField;
        
        private SessionSupport? SessionSupportField;
        
        private System.Guid UidField;
        
        private UpgradeState UpgradeStateField;
        
        private UpgradeType UpgradeTypeField;

        public EntityUnit(System.Guid id)
        {
            Uid = id;
        }

        SdkObjectReference IReferenceableSdkObject.GenerateSdkObjectReference()
        {
            return new SdkObjectReference() { UniqueId = Uid };
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string DNSName {
            get {
                return this.DNSNameField;
            }
            set {
                this.DNSNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string EntityName {
            get {
                return this.EntityNameField;
            }
            set {
                this.EntityNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string EntitySID {
            get {
                return this.EntitySIDField;
            }
            set {
                this.EntitySIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public EntityType EntityType {
            get {
                return this.EntityTypeField;
            }
            set {
                this.EntityTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Guid EntityUUID {
            get {
                return this.EntityUUIDField;
            }
            set {
                this.EntityUUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int EntityUid {
            get {
                return this.EntityUidField;
            }
            set {
                this.EntityUidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string InstalledComponentsTypes {
            get {
                return this.InstalledComponentsTypesField;
            }
            set {
                this.InstalledComponentsTypesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.DateTime? LastUpgradeCheck {
            get {
                return this.LastUpgradeCheckField;
            }
            set {
                this.LastUpgradeCheckField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Guid? ParentUUID {
            get {
                return this.ParentUUIDField;
            }
            set {
                this.ParentUUIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public ProvisioningType? ProvisioningType {
            get {
                return this.ProvisioningTypeField;
            }
            set {
                this.ProvisioningTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Guid? RecentSchedule {
            get {
                return this.RecentScheduleField;
            }
            set {
                this.RecentScheduleField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public SessionSupport? SessionSupport {
            get {
                return this.SessionSupportField;
            }
            set {
                this.SessionSupportField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Guid Uid {
            get {
                return this.UidField;
            }
            set {
                this.UidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public UpgradeState UpgradeState {
            get {
                return this.UpgradeStateField;
            }
            set {
                this.UpgradeStateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public UpgradeType UpgradeType {
            get {
                return this.UpgradeTypeField;
            }
            set {
                this.UpgradeTypeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Machine", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.VdaUpdateService.DataModel")]
    public class Machine  {
        
        private string CatalogNameField;
        
        private string DNSNameField;
        
        private int? DurationInHoursField;
        
        private string EntitySIDField;
        
        private System.DateTime? LastStateChangeField;
        
        private System.DateTime? LastUpgradeCheckField;
        
        private string MachineNameField;
        
        private int MachineUidField;
        
        private System.Guid MachineUuidField;
        
        private ProvisioningType? ProvisioningTypeField;
        
        private System.DateTime? ScheduledTimeField;
        
        private SessionSupport? SessionSupportField;
        
        private MachineScheduleState? StateIdField;
        
        private string StatusMessageField;
        
        private UpgradeState UpgradeStateField;
        
        private UpgradeType UpgradeTypeField;
        
        private string UpgradeVersionField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string CatalogName {
            get {
                return this.CatalogNameField;
            }
            set {
                this.CatalogNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string DNSName {
            get {
                return this.DNSNameField;
            }
            set {
                this.DNSNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int? DurationInHours {
            get {
                return this.DurationInHoursField;
            }
            set {
                this.DurationInHoursField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string EntitySID {
            get {
                return this.EntitySIDField;
            }
            set {
                this.EntitySIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.DateTime? LastStateChange {
            get {
                return this.LastStateChangeField;
            }
            set {
                this.LastStateChangeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.DateTime? LastUpgradeCheck {
            get {
                return this.LastUpgradeCheckField;
            }
            set {
                this.LastUpgradeCheckField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string MachineName {
            get {
                return this.MachineNameField;
            }
            set {
                this.MachineNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int MachineUid {
            get {
                return this.MachineUidField;
            }
            set {
                this.MachineUidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Guid MachineUuid {
            get {
                return this.MachineUuidField;
            }
            set {
                this.MachineUuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public ProvisioningType? ProvisioningType {
            get {
                return this.ProvisioningTypeField;
            }
            set {
                this.ProvisioningTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.DateTime? ScheduledTime {
            get {
                return this.ScheduledTimeField;
            }
            set {
                this.ScheduledTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public SessionSupport? SessionSupport {
            get {
                return this.SessionSupportField;
            }
            set {
                this.SessionSupportField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public MachineScheduleState? StateId {
            get {
                return this.StateIdField;
            }
            set {
                this.StateIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string StatusMessage {
            get {
                return this.StatusMessageField;
            }
            set {
                this.StatusMessageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public UpgradeState UpgradeState {
            get {
                return this.UpgradeStateField;
            }
            set {
                this.UpgradeStateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public UpgradeType UpgradeType {
            get {
                return this.UpgradeTypeField;
            }
            set {
                this.UpgradeTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string UpgradeVersion {
            get {
                return this.UpgradeVersionField;
            }
            set {
                this.UpgradeVersionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="MachineSchedule", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.VdaUpdateService.DataModel")]
    public class MachineSchedule : IReferenceableSdkObject {
        
        private string CommandField;
        
        private ComponentType ComponentTypeField;
        
        private int DownloadTimeField;
        
        private int DurationInHoursField;
        
        private System.Guid EntityIdField;
        
        private System.DateTime LastStateChangeField;
        
        private System.Guid ScheduleIdField;
        
        private System.DateTime ScheduledTimeField;
        
        private MachineScheduleState StateIdField;
        
        private string StatusMessageField;
        
        private System.Guid UidField;
        
        private int UpgradeCompletionTimeField;
        
        private string UpgradeVersionField;


        public MachineSchedule(System.Guid id)
        {
            Uid = id;
        }

        SdkObjectReference IReferenceableSdkObject.GenerateSdkObjectReference()
        {
            return new SdkObjectReference() { UniqueId = Uid };
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Command {
            get {
                return this.CommandField;
            }
            set {
                this.CommandField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public ComponentType ComponentType {
            get {
                return this.ComponentTypeField;
            }
            set {
                this.ComponentTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int DownloadTime {
            get {
                return this.DownloadTimeField;
            }
            set {
                this.DownloadTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int DurationInHours {
            get {
                return this.DurationInHoursField;
            }
            set {
                this.DurationInHoursField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Guid EntityId {
            get {
                return this.EntityIdField;
            }
            set {
                this.EntityIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.DateTime LastStateChange {
            get {
                return this.LastStateChangeField;
            }
            set {
                this.LastStateChangeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Guid ScheduleId {
            get {
                return this.ScheduleIdField;
            }
            set {
                this.ScheduleIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.DateTime ScheduledTime {
            get {
                return this.ScheduledTimeField;
            }
            set {
                this.ScheduledTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public MachineScheduleState StateId {
            get {
                return this.StateIdField;
            }
            set {
                this.StateIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string StatusMessage {
            get {
                return this.StatusMessageField;
            }
            set {
                this.StatusMessageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Guid Uid {
            get {
                return this.UidField;
            }
            set {
                this.UidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int UpgradeCompletionTime {
            get {
                return this.UpgradeCompletionTimeField;
            }
            set {
                this.UpgradeCompletionTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string UpgradeVersion {
            get {
                return this.UpgradeVersionField;
            }
            set {
                this.UpgradeVersionField = value;
            }
        }
    }
}
