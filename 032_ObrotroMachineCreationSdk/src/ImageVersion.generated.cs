namespace Obrotro.MachineCreation.Sdk
{
    using System;
    using System.Collections.Generic;
    using Obrotro.Fma.Sdk.CommonCmdlets;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ImageVersion", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public class ImageVersion : Obrotro.Fma.Sdk.CommonCmdlets.ITimeConvertible
    {
        private System.DateTime CreationTimeField;
        
        private string DescriptionField;
        
        private string ImageDefinitionNameField;
        
        private System.Guid ImageDefinitionUidField;
        
        private int ImageVersionNumberField;
        
        private int ImageVersionSpecsCountField;
        
        private System.Guid ImageVersionUidField;
        
        private System.Collections.Generic.Dictionary<string, string> MetadataField;
        
        /// <remarks/>
        public bool ToLocalTime()
        {
            CreationTime = CreationTime.ToLocalTime();
            return true;
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreationTime
        {
            get
            {
                return this.CreationTimeField;
            }
            set
            {
                this.CreationTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ImageDefinitionName
        {
            get
            {
                return this.ImageDefinitionNameField;
            }
            set
            {
                this.ImageDefinitionNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ImageDefinitionUid
        {
            get
            {
                return this.ImageDefinitionUidField;
            }
            set
            {
                this.ImageDefinitionUidField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ImageVersionNumber
        {
            get
            {
                return this.ImageVersionNumberField;
            }
            set
            {
                this.ImageVersionNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ImageVersionSpecsCount
        {
            get
            {
                return this.ImageVersionSpecsCountField;
            }
            set
            {
                this.ImageVersionSpecsCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ImageVersionUid
        {
            get
            {
                return this.ImageVersionUidField;
            }
            set
            {
                this.ImageVersionUidField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, string> Metadata
        {
            get
            {
                return this.MetadataField;
            }
            set
            {
                this.MetadataField = value;
            }
        }
    }
}
