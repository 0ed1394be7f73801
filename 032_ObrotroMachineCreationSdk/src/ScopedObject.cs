namespace Obrotro.MachineCreation.Sdk
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// Represents a scoped object.
    /// </summary>
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="ScopedObject", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.DataModel")]
    public class ScopedObject
    {
        
        private string DescriptionField;
        
        private string ObjectIdField;

        private string ObjectNameField;
        
        private ScopedObjectType ObjectTypeField;
        
        private System.Nullable<System.Guid> ScopeIdField;
        
        private string ScopeNameField;
        
        #region Properties
        /// <summary>
        /// Description of the object.
        /// </summary>
        [DataMemberAttribute()]
        public string Description
        {
            get
            {
                return this.DescriptionField;
            }
            set
            {
                this.DescriptionField = value;
            }
        }
        
        /// <summary>
        /// External identifier of the object.
        /// </summary>
        [DataMemberAttribute()]
        public string ObjectId
        {
            get
            {
                return this.ObjectIdField;
            }
            set
            {
                this.ObjectIdField = value;
            }
        }
        
        /// <summary>
        /// Name of the object.
        /// </summary>
        [DataMemberAttribute()]
        public string ObjectName
        {
            get
            {
                return this.ObjectNameField;
            }
            set
            {
                this.ObjectNameField = value;
            }
        }
        
        /// <summary>
        /// Type of the object.
        /// </summary>
        [DataMemberAttribute()]
        public ScopedObjectType ObjectType
        {
            get
            {
                return this.ObjectTypeField;
            }
            set
            {
                this.ObjectTypeField = value;
            }
        }
        
        /// <summary>
        /// Id of the scope of the object.
        /// </summary>
        [DataMemberAttribute()]
        public System.Nullable<System.Guid> ScopeId
        {
            get
            {
                return this.ScopeIdField;
            }
            set
            {
                this.ScopeIdField = value;
            }
        }

        /// <summary>
        /// Name of the scope of the object.
        /// </summary>
        [DataMemberAttribute()]
        public string ScopeName
        {
            get
            {
                return this.ScopeNameField;
            }
            set
            {
                this.ScopeNameField = value;
            }
        }
        #endregion
    }
}
