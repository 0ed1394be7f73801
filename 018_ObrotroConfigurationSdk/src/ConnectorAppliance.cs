namespace Obrotro.Configuration.Sdk {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConnectorAppliance", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Configuration.DataModel")]
    public partial class ConnectorAppliance : IReferenceableSdkObject {
        
        private bool constructedByName;
        
        private string ConnectorTypeField;
        
        private string DescriptionField;
        
        private System.Nullable<bool> IsHealthyField;
        
        private string MachineAddressField;
        
        private string NameField;
        
        private System.Nullable<System.Guid> TenantIdField;
        
        private System.Guid UidField;
        
        private System.Guid UuidField;
        
        private string ZoneNameField;
        
        private System.Guid ZoneUidField;
        
        /// <summary>An empty instance, as a serializer makes it (the service side creates its out values so).</summary>
        public ConnectorAppliance()
        {
        }
        
        public ConnectorAppliance(System.Guid id)
        {
            Uid = id;
        }
        
        public ConnectorAppliance(string name)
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
        public string ConnectorType {
            get {
                return this.ConnectorTypeField;
            }
            set {
                this.ConnectorTypeField = value;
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
        public string MachineAddress {
            get {
                return this.MachineAddressField;
            }
            set {
                this.MachineAddressField = value;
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
