namespace Obrotro.AppLibrary.Sdk {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Library", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.AppLibrary.DataModel")]
    public partial class Library {
        
        private string DescriptionField;

        private System.Collections.Generic.Dictionary<string, string> MetadataMapField;

        private string NameField;

        private string RootField;

        private int UidField;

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
        public string Root {
            get {
                return this.RootField;
            }
            set {
                this.RootField = value;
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AppVApplication", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.AppLibrary.DataModel")]
    public partial class AppVApplication {
        
        private int AppVPackageUidField;

        private string IconDataField;

        private System.Guid IdentifierField;

        private System.Collections.Generic.Dictionary<string, string> MetadataMapField;

        private string NameField;

        private byte[] PolicyField;

        private string TargetField;

        private int UidField;

        private string[] UsersField;

        private string VersionField;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int AppVPackageUid {
            get {
                return this.AppVPackageUidField;
            }
            set {
                this.AppVPackageUidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string IconData {
            get {
                return this.IconDataField;
            }
            set {
                this.IconDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Guid Identifier {
            get {
                return this.IdentifierField;
            }
            set {
                this.IdentifierField = value;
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
        public byte[] Policy {
            get {
                return this.PolicyField;
            }
            set {
                this.PolicyField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Target {
            get {
                return this.TargetField;
            }
            set {
                this.TargetField = value;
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
        public string[] Users {
            get {
                return this.UsersField;
            }
            set {
                this.UsersField = value;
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IsolationGroupPackage", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.AppLibrary.DataModel")]
    public partial class IsolationGroupPackage {
        
        private int AppVPackageUidField;

        private bool ExplicitInclusionField;

        private int IsolationGroupUidField;

        private int OrderNumberField;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int AppVPackageUid {
            get {
                return this.AppVPackageUidField;
            }
            set {
                this.AppVPackageUidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool ExplicitInclusion {
            get {
                return this.ExplicitInclusionField;
            }
            set {
                this.ExplicitInclusionField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int IsolationGroupUid {
            get {
                return this.IsolationGroupUidField;
            }
            set {
                this.IsolationGroupUidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int OrderNumber {
            get {
                return this.OrderNumberField;
            }
            set {
                this.OrderNumberField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AppVPackage", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.AppLibrary.DataModel")]
    public partial class AppVPackage {
        
        private AppVApplication[] AppVApplicationsField;

        private string DescriptionField;

        private bool ExistsField;

        private string IconDataField;

        private int LibraryUidField;

        private System.Collections.Generic.Dictionary<string, string> MetadataMapField;

        private string NameField;

        private System.Guid PackageGuidField;

        private string PathField;

        private int UidField;

        private string VersionField;

        private System.Guid VersionGuidField;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public AppVApplication[] AppVApplications {
            get {
                return this.AppVApplicationsField;
            }
            set {
                this.AppVApplicationsField = value;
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
        public bool Exists {
            get {
                return this.ExistsField;
            }
            set {
                this.ExistsField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string IconData {
            get {
                return this.IconDataField;
            }
            set {
                this.IconDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int LibraryUid {
            get {
                return this.LibraryUidField;
            }
            set {
                this.LibraryUidField = value;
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
        public System.Guid PackageGuid {
            get {
                return this.PackageGuidField;
            }
            set {
                this.PackageGuidField = value;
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
        public int Uid {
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

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Guid VersionGuid {
            get {
                return this.VersionGuidField;
            }
            set {
                this.VersionGuidField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IsolationGroup", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.AppLibrary.DataModel")]
    public partial class IsolationGroup {
        
        private string DescriptionField;

        private System.Guid IdentifierField;

        private int IsolationGroupUidField;

        private int LibraryUidField;

        private System.Collections.Generic.Dictionary<string, string> MetadataMapField;

        private string NameField;

        private byte[] PolicyField;

        private string VersionField;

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
        public System.Guid Identifier {
            get {
                return this.IdentifierField;
            }
            set {
                this.IdentifierField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int IsolationGroupUid {
            get {
                return this.IsolationGroupUidField;
            }
            set {
                this.IsolationGroupUidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int LibraryUid {
            get {
                return this.LibraryUidField;
            }
            set {
                this.LibraryUidField = value;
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
        public byte[] Policy {
            get {
                return this.PolicyField;
            }
            set {
                this.PolicyField = value;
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AppVServer", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.AppLibrary.DataModel")]
    public partial class AppVServer {
        
        private int[] AppVPackageIdsField;

        private string ManagementServerField;

        private byte[] PolicyField;

        private string PublishingServerField;

        private int UidField;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int[] AppVPackageIds {
            get {
                return this.AppVPackageIdsField;
            }
            set {
                this.AppVPackageIdsField = value;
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
        public byte[] Policy {
            get {
                return this.PolicyField;
            }
            set {
                this.PolicyField = value;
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
        public int Uid {
            get {
                return this.UidField;
            }
            set {
                this.UidField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PackageDiscoveryProfile", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.AppLibrary.DataModel")]
    public partial class PackageDiscoveryProfile {
        
        private int AutoDiscoveryCadenceField;

        private string AutoDiscoveryPeriodField;

        private bool AutomateDiscoveryField;

        private bool CleanupAbsentPackagesField;

        private int DesktopGroupUidField;

        private bool DiscoverAppAttachField;

        private bool DiscoverAppVField;

        private bool DiscoverFlexAppField;

        private bool DiscoverMsixField;

        private string ManagementServerField;

        private string NameField;

        private string PathField;

        private string PublishingServerField;

        private bool RecurseField;

        private System.Nullable<int> UidField;

        private string UsernameField;

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int AutoDiscoveryCadence {
            get {
                return this.AutoDiscoveryCadenceField;
            }
            set {
                this.AutoDiscoveryCadenceField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string AutoDiscoveryPeriod {
            get {
                return this.AutoDiscoveryPeriodField;
            }
            set {
                this.AutoDiscoveryPeriodField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool AutomateDiscovery {
            get {
                return this.AutomateDiscoveryField;
            }
            set {
                this.AutomateDiscoveryField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool CleanupAbsentPackages {
            get {
                return this.CleanupAbsentPackagesField;
            }
            set {
                this.CleanupAbsentPackagesField = value;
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
        public string ManagementServer {
            get {
                return this.ManagementServerField;
            }
            set {
                this.ManagementServerField = value;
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
        public System.Nullable<int> Uid {
            get {
                return this.UidField;
            }
            set {
                this.UidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Username {
            get {
                return this.UsernameField;
            }
            set {
                this.UsernameField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AppVTelemetry", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.AppLibrary.DataModel")]
    public partial class AppVTelemetry {
        
        private AppVPackageRepositoryEvent[] AppVPackageRepositoryEventsField;

        private AppVAppPublishedEvent[] AppVPublishedApplicationEventsField;

        private bool UsingAppVField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public AppVPackageRepositoryEvent[] AppVPackageRepositoryEvents {
            get {
                return this.AppVPackageRepositoryEventsField;
            }
            set {
                this.AppVPackageRepositoryEventsField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public AppVAppPublishedEvent[] AppVPublishedApplicationEvents {
            get {
                return this.AppVPublishedApplicationEventsField;
            }
            set {
                this.AppVPublishedApplicationEventsField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UsingAppV {
            get {
                return this.UsingAppVField;
            }
            set {
                this.UsingAppVField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AppVPackageRepositoryEvent", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.AppLibrary.DataModel")]
    public partial class AppVPackageRepositoryEvent {
        
        private string LocationField;

        private int PackageCountField;

        private string RepositoryTypeStringField;

        private System.Guid UidField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Location {
            get {
                return this.LocationField;
            }
            set {
                this.LocationField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PackageCount {
            get {
                return this.PackageCountField;
            }
            set {
                this.PackageCountField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RepositoryTypeString {
            get {
                return this.RepositoryTypeStringField;
            }
            set {
                this.RepositoryTypeStringField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Uid {
            get {
                return this.UidField;
            }
            set {
                this.UidField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AppVAppPublishedEvent", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.AppLibrary.DataModel")]
    public partial class AppVAppPublishedEvent {
        
        private string ApplicationNameField;

        private int BrokerApplicationUidField;

        private string RepositoryTypeStringField;

        private System.Guid UidField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ApplicationName {
            get {
                return this.ApplicationNameField;
            }
            set {
                this.ApplicationNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int BrokerApplicationUid {
            get {
                return this.BrokerApplicationUidField;
            }
            set {
                this.BrokerApplicationUidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RepositoryTypeString {
            get {
                return this.RepositoryTypeStringField;
            }
            set {
                this.RepositoryTypeStringField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Uid {
            get {
                return this.UidField;
            }
            set {
                this.UidField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AppVApplicationInformation", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.AppLibrary.DataModel")]
    public partial class AppVApplicationInformation {
        
        private FileTypeAssociation[] FileTypeAssociationsField;

        private bool TargetInPackageField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public FileTypeAssociation[] FileTypeAssociations {
            get {
                return this.FileTypeAssociationsField;
            }
            set {
                this.FileTypeAssociationsField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool TargetInPackage {
            get {
                return this.TargetInPackageField;
            }
            set {
                this.TargetInPackageField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FileTypeAssociation", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.VirtApp.Studio.PowerShellManager")]
    public partial class FileTypeAssociation {
        
        private string DescriptionField;

        private string ExtensionField;

        private string MimeTypeField;

        private string NameField;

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
        public string Extension {
            get {
                return this.ExtensionField;
            }
            set {
                this.ExtensionField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MimeType {
            get {
                return this.MimeTypeField;
            }
            set {
                this.MimeTypeField = value;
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
    }
}
