namespace Obrotro.MachineCreation.Sdk {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProvVMInfo", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public partial class ProvVMInfo {
        
        private string ADAccountSidField;
        
        private string DataDiskIdField;
        
        private string DiskIdField;
        
        private string DomainField;
        
        private string PrimaryDiskControllerIdField;
        
        private string StatusAdditionalInformationField;
        
        private string StorageIdField;
        
        private string VMIdField;
        
        private string VMNameField;
        
        private VMStatus VMStatusField;
        
        private ExceptionSurrogate[] DiagnosticInformationField;
        
        private string PersonalVDiskStorageIdField;
        
        private NetworkMap[] NetworkMapsField;
        
        private System.Collections.Generic.Dictionary<string, AdditionalStorageDiskImage> AdditionalStorageField;
        
        private char WriteBackCacheDriveLetterField;
        
        private int WriteBackCacheMemorySizeField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ADAccountSid {
            get {
                return this.ADAccountSidField;
            }
            set {
                this.ADAccountSidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DataDiskId {
            get {
                return this.DataDiskIdField;
            }
            set {
                this.DataDiskIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DiskId {
            get {
                return this.DiskIdField;
            }
            set {
                this.DiskIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Domain {
            get {
                return this.DomainField;
            }
            set {
                this.DomainField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PrimaryDiskControllerId {
            get {
                return this.PrimaryDiskControllerIdField;
            }
            set {
                this.PrimaryDiskControllerIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StatusAdditionalInformation {
            get {
                return this.StatusAdditionalInformationField;
            }
            set {
                this.StatusAdditionalInformationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StorageId {
            get {
                return this.StorageIdField;
            }
            set {
                this.StorageIdField = value;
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VMName {
            get {
                return this.VMNameField;
            }
            set {
                this.VMNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public VMStatus VMStatus {
            get {
                return this.VMStatusField;
            }
            set {
                this.VMStatusField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public ExceptionSurrogate[] DiagnosticInformation {
            get {
                return this.DiagnosticInformationField;
            }
            set {
                this.DiagnosticInformationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string PersonalVDiskStorageId {
            get {
                return this.PersonalVDiskStorageIdField;
            }
            set {
                this.PersonalVDiskStorageIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public NetworkMap[] NetworkMaps {
            get {
                return this.NetworkMapsField;
            }
            set {
                this.NetworkMapsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public System.Collections.Generic.Dictionary<string, AdditionalStorageDiskImage> AdditionalStorage {
            get {
                return this.AdditionalStorageField;
            }
            set {
                this.AdditionalStorageField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public char WriteBackCacheDriveLetter {
            get {
                return this.WriteBackCacheDriveLetterField;
            }
            set {
                this.WriteBackCacheDriveLetterField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public int WriteBackCacheMemorySize {
            get {
                return this.WriteBackCacheMemorySizeField;
            }
            set {
                this.WriteBackCacheMemorySizeField = value;
            }
        }
    }
}
