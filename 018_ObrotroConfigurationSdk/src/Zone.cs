namespace Obrotro.Configuration.Sdk {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Zone", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Configuration.DataModel")]
    public partial class Zone : IReferenceableSdkObject {
        
        private bool constructedByName;
        
        private string[] ControllerNamesField;
        
        private string[] ControllerSidsField;
        
        private string DescriptionField;
        
        private bool EnableHybridConnectivityForResourceLeasesField;
        
        private bool EnableVdaConnectivityForResourceLeasesField;
        
        private System.Nullable<System.Guid> ExternalUidField;
        
        private System.Nullable<bool> HasValidEdgeServersField;
        
        private System.Nullable<bool> IsHealthyField;
        
        private bool IsPrimaryField;
        
        private System.Nullable<System.DateTime> LastStateChangeTimeInUtcField;
        
        private System.Collections.Generic.Dictionary<string, string> MetadataMapField;
        
        private string NameField;
        
        private System.Nullable<System.Guid> TenantIdField;
        
        private System.Guid UidField;
        
        /// <summary>An empty instance, as a serializer makes it (the service side creates its out values so).</summary>
        public Zone()
        {
        }
        
        public Zone(System.Guid id)
        {
            Uid = id;
        }
        
        public Zone(string name)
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
        public string[] ControllerNames {
            get {
                return this.ControllerNamesField;
            }
            set {
                this.ControllerNamesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string[] ControllerSids {
            get {
                return this.ControllerSidsField;
            }
            set {
                this.ControllerSidsField = value;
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
        public bool EnableHybridConnectivityForResourceLeases {
            get {
                return this.EnableHybridConnectivityForResourceLeasesField;
            }
            set {
                this.EnableHybridConnectivityForResourceLeasesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool EnableVdaConnectivityForResourceLeases {
            get {
                return this.EnableVdaConnectivityForResourceLeasesField;
            }
            set {
                this.EnableVdaConnectivityForResourceLeasesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<System.Guid> ExternalUid {
            get {
                return this.ExternalUidField;
            }
            set {
                this.ExternalUidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<bool> HasValidEdgeServers {
            get {
                return this.HasValidEdgeServersField;
            }
            set {
                this.HasValidEdgeServersField = value;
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
        public bool IsPrimary {
            get {
                return this.IsPrimaryField;
            }
            set {
                this.IsPrimaryField = value;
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
    }
}
