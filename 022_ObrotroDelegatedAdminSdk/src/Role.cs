using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Obrotro.DelegatedAdmin.Sdk
{
    /// <summary>Represents a set of privileges that can do administrative things.</summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="Role", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.DelegatedAdmin.DataModel")]
    public class Role : IReferenceableSdkObject
    {
        private bool constructedByName;
        private bool BuiltInField;
        private bool CanLaunchManageField;
        private bool CanLaunchMonitorField;
        private string DescriptionField;
        private string[] ExclusiveAccessPermissionsField;
        private System.Guid IdField;
        private bool IsHiddenField;
        private System.Collections.Generic.Dictionary<string, string> MetadataMapField;
        private string NameField;
        private string[] PermissionsField;

        /// <summary>Constructs an empty role (the form a service builds before filling it in).</summary>
        public Role()
        {
        }

        /// <summary>Constructor.</summary>
        /// <param name="id">The id of the role.</param>
        public Role(Guid id)
        {
            Id = id;
        }

        /// <summary>Constructor.</summary>
        /// <param name="name">The name of the role.</param>
        public Role(string name)
        {
            Name = name;
            constructedByName = true;
        }

        SdkObjectReference IReferenceableSdkObject.GenerateSdkObjectReference()
        {
            return constructedByName ? new SdkObjectReference { Name = Name } : new SdkObjectReference { UniqueId = Id };
        }

        /// <summary>Indicates whether the role is a built-in role or not.</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public bool BuiltIn {
            get {
                return BuiltInField;
            }
            set {
                BuiltInField = value;
            }
        }
        
        /// <summary>Indicates if the Role can have the launch manage privilege</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public bool CanLaunchManage {
            get {
                return CanLaunchManageField;
            }
            set {
                CanLaunchManageField = value;
            }
        }
        
        /// <summary>Indicates if the Role can have the launch monitor privilege</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public bool CanLaunchMonitor {
            get {
                return CanLaunchMonitorField;
            }
            set {
                CanLaunchMonitorField = value;
            }
        }
        
        /// <summary>The description of this Role object</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public string Description {
            get {
                return DescriptionField;
            }
            set {
                DescriptionField = value;
            }
        }
        
        /// <summary>Exclusive access right operations logically comprising part of this role.</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public string[] ExclusiveAccessPermissions {
            get {
                return ExclusiveAccessPermissionsField;
            }
            set {
                ExclusiveAccessPermissionsField = value;
            }
        }
        
        /// <summary>An unique identifier of the role.</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public System.Guid Id {
            get {
                return IdField;
            }
            set {
                IdField = value;
            }
        }
        
        /// <summary>Indicates whether the object is in the 'hidden' state.  Hidden data will not be returned by queries unless a switch is set to indicate that queries should search the hidden database.</summary>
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
        
        /// <summary>The name of the role.</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public string Name {
            get {
                return NameField;
            }
            set {
                NameField = value;
            }
        }
        
        /// <summary>The permissions logically comprising part of this role.</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public string[] Permissions {
            get {
                return PermissionsField;
            }
            set {
                PermissionsField = value;
            }
        }
    }
}
