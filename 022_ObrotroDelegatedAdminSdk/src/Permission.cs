using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Obrotro.DelegatedAdmin.Sdk
{
    /// <summary>Represents a set of operations on a particular type of objects.</summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="Permission", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.DelegatedAdmin.DataModel")]
    public class Permission : IReferenceableSdkObject
    {
        private string DescriptionField;
        private string GroupIdField;
        private string GroupNameField;
        private string IdField;
        private bool IsHiddenField;
        private System.Collections.Generic.Dictionary<string, string> MetadataMapField;
        private string NameField;
        private string[] OperationsField;
        private bool ReadOnlyField;

        SdkObjectReference IReferenceableSdkObject.GenerateSdkObjectReference()
        {
            return new SdkObjectReference { UniqueId = Id };
        }

        /// <summary>Gets the description of this Permission</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public string Description {
            get {
                return DescriptionField;
            }
            set {
                DescriptionField = value;
            }
        }
        
        /// <summary>Gets the Id of PermissionGroup to which this Permission belongs</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public string GroupId {
            get {
                return GroupIdField;
            }
            set {
                GroupIdField = value;
            }
        }
        
        /// <summary>Gets the Name of PermissionGroup to which this Permission belongs</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public string GroupName {
            get {
                return GroupNameField;
            }
            set {
                GroupNameField = value;
            }
        }
        
        /// <summary>Gets an unique identifier of the Permission.</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public string Id {
            get {
                return IdField;
            }
            set {
                IdField = value;
            }
        }
        
        /// <summary>Indicates if a Permission is hidden.</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public bool IsHidden {
            get {
                return IsHiddenField;
            }
            set {
                IsHiddenField = value;
            }
        }
        
        /// <summary>A varying set of metadata key-value pairs (strings like "cpu" to strings like "2").</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public System.Collections.Generic.Dictionary<string, string> MetadataMap {
            get {
                return MetadataMapField;
            }
            set {
                MetadataMapField = value;
            }
        }

        /// <summary>Gets the name of this Permission</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public string Name {
            get {
                return NameField;
            }
            set {
                NameField = value;
            }
        }
        
        /// <summary>Gets the right operations this Permission can perform.</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public string[] Operations {
            get {
                return OperationsField;
            }
            set {
                OperationsField = value;
            }
        }
        
        /// <summary>Indicates whether this Permission is read-only or not.</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public bool ReadOnly {
            get {
                return ReadOnlyField;
            }
            set {
                ReadOnlyField = value;
            }
        }
    }
}
