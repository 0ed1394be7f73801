namespace Obrotro.MachineCreation.Sdk
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// Encapsulates information about objects referenced by a snapshot (or any 'source' object) in
    /// a snapshot reference tree.
    /// </summary>
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="ObjectReferenceCount", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Fma.Sdk.ServiceCore")]
    public class ObjectReferenceCount
    {
        
        private int CountField;
        
        private string ObjectIdField;
        
        private string SourceField;
        
        private string TargetField;
        
        /// <summary>
        /// The count of references to the object.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public int Count
        {
            get
            {
                return this.CountField;
            }
            set
            {
                this.CountField = value;
            }
        }
        
        /// <summary>
        /// Returns the global id of the object.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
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
        /// Returns the declared type of the referencing object.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public string Source
        {
            get
            {
                return this.SourceField;
            }
            set
            {
                this.SourceField = value;
            }
        }
        
        /// <summary>
        /// Returns the declared type of the referenced object.
        /// </summary>
        [DataMemberAttribute(EmitDefaultValue=false)]
        public string Target
        {
            get
            {
                return this.TargetField;
            }
            set
            {
                this.TargetField = value;
            }
        }
    }
}
