namespace Obrotro.Configuration.Sdk {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EdgeServer", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Configuration.DataMode" +
        "l")]
    public partial class EdgeServer : IReferenceableSdkObject {
        
        private bool constructedByName;
        
        private System.Nullable<int> CpuCoresField;
        
        private System.Nullable<int> CpuLogicalProcessorsField;
        
        private System.Nullable<int> CpuSocketsField;
        
        private System.Nullable<System.DateTime> DataLastReceivedTimeField;
        
        private string DescriptionField;
        
        private System.Nullable<bool> IsHealthyField;
        
        private System.Nullable<System.DateTime> LastCbpTrafficTimeField;
        
        private System.Nullable<System.DateTime> LastCtxStaTrafficTimeField;
        
        private System.Nullable<System.DateTime> LastNFuseTrafficTimeField;
        
        private System.Nullable<System.DateTime> LastStateChangeTimeInUtcField;
        
        private System.Nullable<int> LhcConsecutiveImportFailuresField;
        
        private string MachineAddressField;
        
        private System.Collections.Generic.Dictionary<string, string> MetadataMapField;
        
        private string NameField;
        
        private System.Nullable<double> RamInGBField;
        
        private System.Nullable<bool> SfAdvHealthCheckConfiguredField;
        
        private string SidField;
        
        private System.Nullable<System.Guid> TenantIdField;
        
        private System.Guid UidField;
        
        private System.Guid UuidField;
        
        private string ZoneNameField;
        
        private System.Guid ZoneUidField;
        
        /// <summary>An empty instance, as a serializer makes it (the service side creates its out values so).</summary>
        public EdgeServer()
        {
        }
        
        public EdgeServer(System.Guid id)
        {
            Uid = id;
        }
        
        public EdgeServer(string name)
        {
            Name = name;
            constructedByName = true;
        }
    
        /// <summary>
        ///     Generate the SdkObjectReference that uniquely identifies this instance.
        /// </summary>
        SdkObjectReference IReferenceableSdkObject.GenerateSdkObjectReference()
        {
            if (constructedByName)
            {
                return new SdkObjectReference {Name = Name};
            } else {
                return new SdkObjectReference {UniqueId = Uid};
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<int> CpuCores {
            get {
                return this.CpuCoresField;
            }
            set {
                this.CpuCoresField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<int> CpuLogicalProcessors {
            get {
                return this.CpuLogicalProcessorsField;
            }
            set {
                this.CpuLogicalProcessorsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<int> CpuSockets {
            get {
                return this.CpuSocketsField;
            }
            set {
                this.CpuSocketsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<System.DateTime> DataLastReceivedTime {
            get {
                return this.DataLastReceivedTimeField;
            }
            set {
                this.DataLastReceivedTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<bool> IsHealthy {
            get {
                return this.IsHealthyField;
            }
            set {
                this.IsHealthyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<System.DateTime> LastCbpTrafficTime {
            get {
                return this.LastCbpTrafficTimeField;
            }
            set {
                this.LastCbpTrafficTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<System.DateTime> LastCtxStaTrafficTime {
            get {
                return this.LastCtxStaTrafficTimeField;
            }
            set {
                this.LastCtxStaTrafficTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<System.DateTime> LastNFuseTrafficTime {
            get {
                return this.LastNFuseTrafficTimeField;
            }
            set {
                this.LastNFuseTrafficTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<System.DateTime> LastStateChangeTimeInUtc {
            get {
                return this.LastStateChangeTimeInUtcField;
            }
            set {
                this.LastStateChangeTimeInUtcField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<int> LhcConsecutiveImportFailures {
            get {
                return this.LhcConsecutiveImportFailuresField;
            }
            set {
                this.LhcConsecutiveImportFailuresField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string MachineAddress {
            get {
                return this.MachineAddressField;
            }
            set {
                this.MachineAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Collections.Generic.Dictionary<string, string> MetadataMap {
            get {
                return this.MetadataMapField;
            }
            set {
                this.MetadataMapField = value;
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
        public System.Nullable<double> RamInGB {
            get {
                return this.RamInGBField;
            }
            set {
                this.RamInGBField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<bool> SfAdvHealthCheckConfigured {
            get {
                return this.SfAdvHealthCheckConfiguredField;
            }
            set {
                this.SfAdvHealthCheckConfiguredField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Sid {
            get {
                return this.SidField;
            }
            set {
                this.SidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<System.Guid> TenantId {
            get {
                return this.TenantIdField;
            }
            set {
                this.TenantIdField = value;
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
        public System.Guid Uuid {
            get {
                return this.UuidField;
            }
            set {
                this.UuidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ZoneName {
            get {
                return this.ZoneNameField;
            }
            set {
                this.ZoneNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Guid ZoneUid {
            get {
                return this.ZoneUidField;
            }
            set {
                this.ZoneUidField = value;
            }
        }
    }
}
