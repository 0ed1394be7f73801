namespace Obrotro.MachineCreation.Sdk
{
    using System;
    using System.Collections.Generic;
    using Obrotro.Fma.Sdk.CommonCmdlets;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ImageDefinition", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public class ImageDefinition : Obrotro.Fma.Sdk.CommonCmdlets.ITimeConvertible
    {
        private System.DateTime CreationTimeField;
        
        private string DescriptionField;
        
        private string ImageDefinitionNameField;
        
        private System.Guid ImageDefinitionUidField;
        
        private int LatestVersionField;
        
        private System.Collections.Generic.Dictionary<string, string> MetadataField;
        
        private string OsTypeField;
        
        private string VDASessionSupportField;
        
        private int VersionsCountField;
        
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
        public int LatestVersion
        {
            get
            {
                return this.LatestVersionField;
            }
            set
            {
                this.LatestVersionField = value;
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
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OsType
        {
            get
            {
                return this.OsTypeField;
            }
            set
            {
                this.OsTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VDASessionSupport
        {
            get
            {
                return this.VDASessionSupportField;
            }
            set
            {
                this.VDASessionSupportField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int VersionsCount
        {
            get
            {
                return this.VersionsCountField;
            }
            set
            {
                this.VersionsCountField = value;
            }
        }

    }
}
