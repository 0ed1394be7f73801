using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Obrotro.DelegatedAdmin.Sdk
{
    /// <summary>Represents a group of Permission objects. A PermissionGroup is for hierarchical organization only, so it does not grant the user any right.</summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="PermissionGroup", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.DelegatedAdmin.DataModel")]
    public class PermissionGroup : IReferenceableSdkObject
    {
        private string IdField;
        private System.Collections.Generic.Dictionary<string, string> MetadataMapField;
        private string NameField;

        SdkObjectReference IReferenceableSdkObject.GenerateSdkObjectReference()
        {
            return new SdkObjectReference { UniqueId = Id };
        }

        /// <summary>Gets an unique identifier of the PermissionGroup.</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public string Id {
            get {
                return IdField;
            }
            set {
                IdField = value;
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

        /// <summary>Gets the name of the PermissionGroup</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public string Name {
            get {
                return NameField;
            }
            set {
                NameField = value;
            }
        }
    }
}
