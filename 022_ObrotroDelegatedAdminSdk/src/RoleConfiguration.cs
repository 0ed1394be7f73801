using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Obrotro.DelegatedAdmin.Sdk
{
    /// <summary>Defines a Role Configuration that consists of a Role, a Scope and two other identifiers (Name and Locale), in order to help admin constructing the policies, by searching a particular Role from a particular Scope during the creation of a new policy.</summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="RoleConfiguration", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.DelegatedAdmin.DataModel")]
    public class RoleConfiguration : IReferenceableSdkObject
    {
        private bool constructedByName;
        private System.Guid IdField;
        private string LocaleField;
        private string NameField;
        private int PriorityField;
        private string VersionField;

        /// <summary>Constructor.</summary>
        /// <param name="id">The id of the role configuration.</param>
        public RoleConfiguration(Guid id)
        {
            Id = id;
        }

        /// <summary>Constructor.</summary>
        /// <param name="name">The name of the role configuration.</param>
        public RoleConfiguration(string name)
        {
            Name = name;
            constructedByName = true;
        }

        SdkObjectReference IReferenceableSdkObject.GenerateSdkObjectReference()
        {
            return constructedByName ? new SdkObjectReference { Name = Name } : new SdkObjectReference { UniqueId = Id };
        }

        /// <summary>Gets the unique identifier</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public System.Guid Id {
            get {
                return IdField;
            }
            set {
                IdField = value;
            }
        }
        
        /// <summary>Gets the indentifier of the Locale</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public string Locale {
            get {
                return LocaleField;
            }
            set {
                LocaleField = value;
            }
        }
        
        /// <summary>Gets the Name of the Role Configuration. This is isusually used to help admin constructing the policies</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public string Name {
            get {
                return NameField;
            }
            set {
                NameField = value;
            }
        }
        
        /// <summary>Gets the priority of the Role Configuration.</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public int Priority {
            get {
                return PriorityField;
            }
            set {
                PriorityField = value;
            }
        }
        
        /// <summary>Gets the version of the Role Configuration</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public string Version {
            get {
                return VersionField;
            }
            set {
                VersionField = value;
            }
        }
    }
}
