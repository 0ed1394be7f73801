using System.Runtime.Serialization;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ImageVersionSpec", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public class ImageVersionSpec : ITimeConvertible
    {
        private string ContextField;
        private System.DateTime CreationTimeField;
        private int DiskSizeField;
        private TaskTerminatingError ErrorField;
        private string HostingUnitNameField;
        private System.Guid HostingUnitUidField;
        private string ImageDefinitionNameField;
        private System.Guid ImageDefinitionUidField;
        private ImageInstance[] ImageInstancesField;
        private ImageRuntimeEnvironment ImageRuntimeEnvironmentField;
        private int ImageVersionNumberField;
        private string ImageVersionSpecStatusField;
        private System.Guid ImageVersionSpecUidField;
        private System.Guid ImageVersionUidField;
        private string ImportTypeField;
        private bool IsObrotroManagedField;
        private bool IsPreparedField;
        private string MasterImagePathField;
        private System.Collections.Generic.Dictionary<string, string> MetadataField;
        private string PreparationTypeField;
        private int ProvisioningSchemeCountField;
        private System.Nullable<System.Guid> SourceImageVersionSpecUidField;
        private ProvSchemeWarning[] WarningsField;
        private System.Guid ZoneUidField;
        [DataMember]public string Context {get{return this.ContextField;}set{this.ContextField = value;}}
        [DataMember]public System.DateTime CreationTime {
            get {
                return this.CreationTimeField;
            }
            set {
                this.CreationTimeField = value;
            }
        }
        [DataMember]public int DiskSize {get{return this.DiskSizeField;}set{this.DiskSizeField = value;}}
        [DataMember]public TaskTerminatingError Error {get{return this.ErrorField;}set{this.ErrorField = value;}}
        [DataMember]public string HostingUnitName {
            get {
                return this.HostingUnitNameField;
            }
            set {
                this.HostingUnitNameField = value;
            }
        }
        [DataMember]public System.Guid HostingUnitUid {
            get {
                return this.HostingUnitUidField;
            }
            set {
                this.HostingUnitUidField = value;
            }
        }
        [DataMember]public string ImageDefinitionName {
            get {
                return this.ImageDefinitionNameField;
            }
            set {
                this.ImageDefinitionNameField = value;
            }
        }
        [DataMember]public System.Guid ImageDefinitionUid {
            get {
                return this.ImageDefinitionUidField;
            }
            set {
                this.ImageDefinitionUidField = value;
            }
        }
        [DataMember]public ImageInstance[] ImageInstances {
            get {
                return this.ImageInstancesField;
            }
            set {
                this.ImageInstancesField = value;
            }
        }
        [DataMember]public ImageRuntimeEnvironment ImageRuntimeEnvironment {
            get {
                return this.ImageRuntimeEnvironmentField;
            }
            set {
                this.ImageRuntimeEnvironmentField = value;
            }
        }
        [DataMember]public int ImageVersionNumber {
            get {
                return this.ImageVersionNumberField;
            }
            set {
                this.ImageVersionNumberField = value;
            }
        }
        [DataMember]public string ImageVersionSpecStatus {
            get {
                return this.ImageVersionSpecStatusField;
            }
            set {
                this.ImageVersionSpecStatusField = value;
            }
        }
        [DataMember]public System.Guid ImageVersionSpecUid {
            get {
                return this.ImageVersionSpecUidField;
            }
            set {
                this.ImageVersionSpecUidField = value;
            }
        }
        [DataMember]public System.Guid ImageVersionUid {
            get {
                return this.ImageVersionUidField;
            }
            set {
                this.ImageVersionUidField = value;
            }
        }
        [DataMember]public string ImportType {
            get {
                return this.ImportTypeField;
            }
            set {
                this.ImportTypeField = value;
            }
        }
        [DataMember]public bool IsObrotroManaged {
            get {
                return this.IsObrotroManagedField;
            }
            set {
                this.IsObrotroManagedField = value;
            }
        }
        [DataMember]public bool IsPrepared {
            get {
                return this.IsPreparedField;
            }
            set {
                this.IsPreparedField = value;
            }
        }
        [DataMember]public string MasterImagePath {
            get {
                return this.MasterImagePathField;
            }
            set {
                this.MasterImagePathField = value;
            }
        }
        [DataMember]public System.Collections.Generic.Dictionary<string, string> Metadata {
            get {
                return this.MetadataField;
            }
            set {
                this.MetadataField = value;
            }
        }
        [DataMember]public string PreparationType {
            get {
                return this.PreparationTypeField;
            }
            set {
                this.PreparationTypeField = value;
            }
        }
        [DataMember]public int ProvisioningSchemeCount {
            get {
                return this.ProvisioningSchemeCountField;
            }
            set {
                this.ProvisioningSchemeCountField = value;
            }
        }
        [DataMember]public System.Nullable<System.Guid> SourceImageVersionSpecUid {
            get {
                return this.SourceImageVersionSpecUidField;
            }
            set {
                this.SourceImageVersionSpecUidField = value;
            }
        }
        [DataMember]public ProvSchemeWarning[] Warnings {
            get {
                return this.WarningsField;
            }
            set {
                this.WarningsField = value;
            }
        }
        [DataMember]public System.Guid ZoneUid {
            get {
                return this.ZoneUidField;
            }
            set {
                this.ZoneUidField = value;
            }
        }
        public bool ToLocalTime() {
            this.CreationTime = this.CreationTime.ToLocalTime();
            return true;
        }
    }
}
