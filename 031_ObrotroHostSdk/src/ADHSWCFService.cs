namespace Obrotro.Host.Sdk {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="HypervisorSecurityGroupRule", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    public class HypervisorSecurityGroupRule {
        
        private decimal FromPortField;
        
        private string[] GroupIdsField;
        
        private string[] IPRangesField;
        
        private string ProtocolField;
        
        private decimal ToPortField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal FromPort {
            get {
                return this.FromPortField;
            }
            set {
                this.FromPortField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] GroupIds {
            get {
                return this.GroupIdsField;
            }
            set {
                this.GroupIdsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] IPRanges {
            get {
                return this.IPRangesField;
            }
            set {
                this.IPRangesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Protocol {
            get {
                return this.ProtocolField;
            }
            set {
                this.ProtocolField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ToPort {
            get {
                return this.ToPortField;
            }
            set {
                this.ToPortField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="HypervisorHostDetails", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    public class HypervisorHostDetails {
        
        private string AddressField;
        
        private string PEMCertificateField;
        
        private string ThumbprintField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Address {
            get {
                return this.AddressField;
            }
            set {
                this.AddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PEMCertificate {
            get {
                return this.PEMCertificateField;
            }
            set {
                this.PEMCertificateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Thumbprint {
            get {
                return this.ThumbprintField;
            }
            set {
                this.ThumbprintField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="HypervisorVMObject", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    public class HypervisorVMObject {
        
        private string MacAddressField;
        
        private string VMIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MacAddress {
            get {
                return this.MacAddressField;
            }
            set {
                this.MacAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VMId {
            get {
                return this.VMIdField;
            }
            set {
                this.VMIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ScopedObject", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ScopedObject {
        
        private string DescriptionField;
        
        private string ObjectIdField;
        
        private string ObjectNameField;
        
        private ScopedObjectType ObjectTypeField;
        
        private System.Nullable<System.Guid> ScopeIdField;
        
        private string ScopeNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ObjectId {
            get {
                return this.ObjectIdField;
            }
            set {
                this.ObjectIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ObjectName {
            get {
                return this.ObjectNameField;
            }
            set {
                this.ObjectNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ScopedObjectType ObjectType {
            get {
                return this.ObjectTypeField;
            }
            set {
                this.ObjectTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> ScopeId {
            get {
                return this.ScopeIdField;
            }
            set {
                this.ScopeIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ScopeName {
            get {
                return this.ScopeNameField;
            }
            set {
                this.ScopeNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="VmSnapshotConfigurationObject", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(VmSnapshotDisksConfigurationObject))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class VmSnapshotConfigurationObject : ItemConfigurationObject {
        
        private int CpuCountField;
        
        private int HardDiskSizeGBField;
        
        private bool HibernationConfiguredField;
        
        private int MemoryMBField;
        
        private int MinMemoryMBField;
        
        private NetworkMapping[] NetworkMappingsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CpuCount {
            get {
                return this.CpuCountField;
            }
            set {
                this.CpuCountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int HardDiskSizeGB {
            get {
                return this.HardDiskSizeGBField;
            }
            set {
                this.HardDiskSizeGBField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HibernationConfigured {
            get {
                return this.HibernationConfiguredField;
            }
            set {
                this.HibernationConfiguredField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MemoryMB {
            get {
                return this.MemoryMBField;
            }
            set {
                this.MemoryMBField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MinMemoryMB {
            get {
                return this.MinMemoryMBField;
            }
            set {
                this.MinMemoryMBField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public NetworkMapping[] NetworkMappings {
            get {
                return this.NetworkMappingsField;
            }
            set {
                this.NetworkMappingsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NetworkMapping", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class NetworkMapping {
        
        private string DeviceIdField;
        
        private string DeviceNameField;
        
        private Network NetworkField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DeviceId {
            get {
                return this.DeviceIdField;
            }
            set {
                this.DeviceIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DeviceName {
            get {
                return this.DeviceNameField;
            }
            set {
                this.DeviceNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Network Network {
            get {
                return this.NetworkField;
            }
            set {
                this.NetworkField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AttachedDisk", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class AttachedDisk {
        
        private string InfrastructureUidField;
        
        private bool IsBootDiskField;
        
        private string NameField;
        
        private int SizeGigabytesField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InfrastructureUid {
            get {
                return this.InfrastructureUidField;
            }
            set {
                this.InfrastructureUidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsBootDisk {
            get {
                return this.IsBootDiskField;
            }
            set {
                this.IsBootDiskField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int SizeGigabytes {
            get {
                return this.SizeGigabytesField;
            }
            set {
                this.SizeGigabytesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthorizingEntity", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class AuthorizingEntity {
        
        private System.Collections.Generic.Dictionary<string, string> AuthEntitiesField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, string> AuthEntities {
            get {
                return this.AuthEntitiesField;
            }
            set {
                this.AuthEntitiesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HypervisorConnectionTestResult", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class HypervisorConnectionTestResult {
        
        private string CategoryField;
        
        private string CorrectiveActionField;
        
        private string MissingPermissionsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Category {
            get {
                return this.CategoryField;
            }
            set {
                this.CategoryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CorrectiveAction {
            get {
                return this.CorrectiveActionField;
            }
            set {
                this.CorrectiveActionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MissingPermissions {
            get {
                return this.MissingPermissionsField;
            }
            set {
                this.MissingPermissionsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PvsDiskInfo", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PvsDiskInfo {
        
        private bool ADPasswordEnabledField;
        
        private System.Guid DiskLocatorIdField;
        
        private string DiskLocatorNameField;
        
        private System.Guid SiteIdField;
        
        private string SiteNameField;
        
        private System.Guid StoreIdField;
        
        private string StoreNameField;
        
        private bool StreamingEnabledField;
        
        private int WriteCacheSizeField;
        
        private int WriteCacheTypeField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool ADPasswordEnabled {
            get {
                return this.ADPasswordEnabledField;
            }
            set {
                this.ADPasswordEnabledField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Guid DiskLocatorId {
            get {
                return this.DiskLocatorIdField;
            }
            set {
                this.DiskLocatorIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string DiskLocatorName {
            get {
                return this.DiskLocatorNameField;
            }
            set {
                this.DiskLocatorNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Guid SiteId {
            get {
                return this.SiteIdField;
            }
            set {
                this.SiteIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string SiteName {
            get {
                return this.SiteNameField;
            }
            set {
                this.SiteNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Guid StoreId {
            get {
                return this.StoreIdField;
            }
            set {
                this.StoreIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string StoreName {
            get {
                return this.StoreNameField;
            }
            set {
                this.StoreNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool StreamingEnabled {
            get {
                return this.StreamingEnabledField;
            }
            set {
                this.StreamingEnabledField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int WriteCacheSize {
            get {
                return this.WriteCacheSizeField;
            }
            set {
                this.WriteCacheSizeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int WriteCacheType {
            get {
                return this.WriteCacheTypeField;
            }
            set {
                this.WriteCacheTypeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PvsStore", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PvsStore {
        
        private System.Nullable<System.Guid> SiteIdField;
        
        private System.Nullable<System.Guid> StoreIdField;
        
        private string StoreNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<System.Guid> SiteId {
            get {
                return this.SiteIdField;
            }
            set {
                this.SiteIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<System.Guid> StoreId {
            get {
                return this.StoreIdField;
            }
            set {
                this.StoreIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string StoreName {
            get {
                return this.StoreNameField;
            }
            set {
                this.StoreNameField = value;
            }
        }
    }
}
