namespace Obrotro.AppLibrary.Sdk
{
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PackageDiscovery", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.AppLibrary.DataModel")]
    public class PackageDiscovery : object
    {
        private string BrokerMachineSIDField;
        
        private int BrokerMachineUidField;
        
        private int DesktopGroupUidField;
        
        private bool DiscoverAppAttachField;
        
        private bool DiscoverAppVField;
        
        private bool DiscoverFlexAppField;
        
        private bool DiscoverMsixField;
        
        private int DiscoveredPackagesField;
        
        private System.Nullable<int> DiscoveryProfileUidField;
        
        private int DiscoveryProgressField;
        
        private System.DateTime DiscoverySessionTimeField;
        
        private int ExpectedPackagesField;
        
        private System.Guid IdField;
        
        private int ImportProgressField;
        
        private int ImportedPackagesField;
        
        private string ManagementServerField;
        
        private int NewPackagesField;
        
        private string PathField;
        
        private string PublishingServerField;
        
        private bool RecurseField;
        
        private int RemovedPackagesField;
        
        private int ReportedPackagesField;
        
        private int ReportingProgressField;
        
        private DiscoveryStatus StatusField;
        
        private string StatusMessageField;
        
        private int UidField;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string BrokerMachineSID {
            get {
                return this.BrokerMachineSIDField;
            }
            set {
                this.BrokerMachineSIDField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int BrokerMachineUid {
            get {
                return this.BrokerMachineUidField;
            }
            set {
                this.BrokerMachineUidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int DesktopGroupUid {
            get {
                return this.DesktopGroupUidField;
            }
            set {
                this.DesktopGroupUidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool DiscoverAppAttach {
            get {
                return this.DiscoverAppAttachField;
            }
            set {
                this.DiscoverAppAttachField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool DiscoverAppV {
            get {
                return this.DiscoverAppVField;
            }
            set {
                this.DiscoverAppVField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool DiscoverFlexApp {
            get {
                return this.DiscoverFlexAppField;
            }
            set {
                this.DiscoverFlexAppField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool DiscoverMsix {
            get {
                return this.DiscoverMsixField;
            }
            set {
                this.DiscoverMsixField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int DiscoveredPackages {
            get {
                return this.DiscoveredPackagesField;
            }
            set {
                this.DiscoveredPackagesField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<int> DiscoveryProfileUid {
            get {
                return this.DiscoveryProfileUidField;
            }
            set {
                this.DiscoveryProfileUidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int DiscoveryProgress {
            get {
                return this.DiscoveryProgressField;
            }
            set {
                this.DiscoveryProgressField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.DateTime DiscoverySessionTime {
            get {
                return this.DiscoverySessionTimeField;
            }
            set {
                this.DiscoverySessionTimeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int ExpectedPackages {
            get {
                return this.ExpectedPackagesField;
            }
            set {
                this.ExpectedPackagesField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int ImportProgress {
            get {
                return this.ImportProgressField;
            }
            set {
                this.ImportProgressField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int ImportedPackages {
            get {
                return this.ImportedPackagesField;
            }
            set {
                this.ImportedPackagesField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ManagementServer {
            get {
                return this.ManagementServerField;
            }
            set {
                this.ManagementServerField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int NewPackages {
            get {
                return this.NewPackagesField;
            }
            set {
                this.NewPackagesField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Path {
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string PublishingServer {
            get {
                return this.PublishingServerField;
            }
            set {
                this.PublishingServerField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool Recurse {
            get {
                return this.RecurseField;
            }
            set {
                this.RecurseField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int RemovedPackages {
            get {
                return this.RemovedPackagesField;
            }
            set {
                this.RemovedPackagesField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int ReportedPackages {
            get {
                return this.ReportedPackagesField;
            }
            set {
                this.ReportedPackagesField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int ReportingProgress {
            get {
                return this.ReportingProgressField;
            }
            set {
                this.ReportingProgressField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public DiscoveryStatus Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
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
        public int Uid {
            get {
                return this.UidField;
            }
            set {
                this.UidField = value;
            }
        }
    }
}
