using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Obrotro.DelegatedAdmin.Sdk
{
    /// <summary>Object representing an administrator and the rights assigned to it.</summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="Administrator", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.DelegatedAdmin.DataModel")]
    public class Administrator : IReferenceableSdkObject
    {
        private bool BuiltInField;
        private bool EnabledField;
        private System.Nullable<bool> IsCloudGroupField;
        private bool IsHiddenField;
        private System.Collections.Generic.Dictionary<string, string> MetadataMapField;
        private string NameField;
        private Right[] RightsField;
        private string SidField;
        private string UserIdentityField;
        private UserIdentityType UserIdentityTypeField;

        /// <summary>Constructs an empty administrator (the form a service builds before filling it in).</summary>
        public Administrator()
        {
        }

        /// <summary>Construct an administrator instance from a string containing either its SID or Name string</summary>
        /// <param name="name">The string representing the administrator's identity (a SID or name)</param>
        public Administrator(string name)
        {
            UserIdentityType type;
            Sid = IdentityHelper.ConvertNameToIdentity(name, out type);
        }

        /// <summary>Returns a string which represents the object instance.</summary>
        /// <returns>
        /// A string that represents the current administrator object.
        /// </returns>
        public override string ToString()
        {
            return UserIdentityType == UserIdentityType.Sid
                ? Sid
                : UserIdentity;
        }

        SdkObjectReference IReferenceableSdkObject.GenerateSdkObjectReference()
        {
            return new SdkObjectReference { UniqueId = Sid ?? UserIdentity };
        }

        /// <summary>Indicates whether the adenistrator is a built-in administrator or not.</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public bool BuiltIn
        {
            get { return BuiltInField; }
            set { BuiltInField = value; }
        }

        /// <summary>Indicates whether the administrator is enabled.</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public bool Enabled
        {
            get { return EnabledField; }
            set { EnabledField = value; }
        }

        /// <summary>Indicates whether the administrator is a Cloud group or not.</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<bool> IsCloudGroup
        {
            get { return IsCloudGroupField; }
            set { IsCloudGroupField = value; }
        }

        /// <summary>Indicates whether the object is in the 'hidden' state.  Hidden admins will not be returned by queries unless a switch is set to indicate that queries should search the hidden database.</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public bool IsHidden
        {
            get { return IsHiddenField; }
            set { IsHiddenField = value; }
        }

        /// <summary>Stores opaque additional metadata that allows users of the API to store and index additional information about this instance.</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public System.Collections.Generic.Dictionary<string, string> MetadataMap
        {
            get { return MetadataMapField; }
            set { MetadataMapField = value; }
        }

        /// <summary>The administrator's name as a string.</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public string Name
        {
            get { return NameField; }
            set { NameField = value; }
        }

        /// <summary>The various roles the administrator has.</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public Right[] Rights
        {
            get { return RightsField; }
            set { RightsField = value; }
        }

        /// <summary>The administrator's SID (security identifier).</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public string Sid
        {
            get { return SidField; }
            set { SidField = value; }
        }

        /// <summary>The administrator's user identity string (a UPN or SID, dependent on <see cref="UserIdentityType" />).</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public string UserIdentity
        {
            get { return UserIdentityField; }
            set { UserIdentityField = value; }
        }

        /// <summary>The type of the administrator's user identity string (see <see cref="UserIdentity" />).</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public UserIdentityType UserIdentityType
        {
            get { return UserIdentityTypeField; }
            set { UserIdentityTypeField = value; }
        }
    }
}
