using System;
using System.Diagnostics.CodeAnalysis;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Obrotro.DelegatedAdmin.Sdk
{
    /// <summary>Represents an Administrator's right to perform a type of operations on a set of objects.</summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name = "Right", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.DelegatedAdmin.DataModel")]
    public class Right
    {
        private System.Guid RoleIdField;
        private string RoleNameField;
        private System.Guid ScopeIdField;
        private string ScopeNameField;

        /// <summary>Constructor.</summary>
        /// <param name="scope">The scope.</param>
        /// <param name="role">The role.</param>
        /// <exception cref="ArgumentNullException">If any parameter is null.</exception>
        public Right(string scope, string role)
        {
            if (role == null)
            {
                throw new ArgumentNullException("role");
            }

            if (scope == null)
            {
                throw new ArgumentNullException("scope");
            }

            // Parse scope string (could be Guid or name).
            try
            {
                ScopeId = new Guid(scope);
            }
            catch (Exception)
            {
                ScopeName = scope;
            }

            // Parse role string (could be Guid or name).
            try
            {
                RoleId = new Guid(role);
            }
            catch (Exception)
            {
                RoleName = role;
            }
        }

        /// <summary>Returns a string which represents the object instance.</summary>
        /// <returns>A string that represents this right, includes the name of the role and the scope.</returns>
        public override string ToString()
        {
            return (RoleName ?? RoleId.ToString()) + ":" + (ScopeName ?? ScopeId.ToString());
        }

        /// <summary>Gets the Role of this binding.</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public System.Guid RoleId {
            get {
                return RoleIdField;
            }
            set {
                RoleIdField = value;
            }
        }

        /// <summary>Gets role name</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public string RoleName {
            get {
                return RoleNameField;
            }
            set {
                RoleNameField = value;
            }
        }


        /// <summary>Gets the scope of this binding.</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public System.Guid ScopeId {
            get {
                return ScopeIdField;
            }
            set {
                ScopeIdField = value;
            }
        }

        /// <summary>Gets scope name</summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public string ScopeName {
            get {
                return ScopeNameField;
            }
            set {
                ScopeNameField = value;
            }
        }
    }
}
