namespace Obrotro.MachineCreation.Sdk
{
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// Represents a full version of a master image.
    /// </summary>
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name="VMImage", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public class VMImage : Obrotro.Fma.Sdk.CommonCmdlets.ITimeConvertible
    {
        
        private System.DateTime DateField;
        
        private string MasterImageVMField;
        
        private string ProvisioningSchemeNameField;
        
        private System.Guid ProvisioningSchemeUidField;

        private System.Guid VMImageHistoryUidField;
        
        private string DataImageIdField;
        
        private string FunctionalLevelField;
        
        private string ImageStatusField;
        
        private string MasterImageIdField;
        
        private string MasterImageNoteField;

        public Boolean ToLocalTime()
        {
            this.Date = this.Date.ToLocalTime();
            return true;
        }

        #region Properties
        /// <summary>
        /// Date of the image.
        /// </summary>
        [DataMemberAttribute()]
        public System.DateTime Date
        {
            get
            {
                return this.DateField;
            }
            set
            {
                this.DateField = value;
            }
        }
        
        /// <summary>
        /// The VM containing the image.
        /// </summary>
        [DataMemberAttribute()]
        public string MasterImageVM
        {
            get
            {
                return this.MasterImageVMField;
            }
            set
            {
                this.MasterImageVMField = value;
            }
        }
        
        /// <summary>
        /// Name of provisioning scheme containing the image.
        /// </summary>
        [DataMemberAttribute()]
        public string ProvisioningSchemeName
        {
            get
            {
                return this.ProvisioningSchemeNameField;
            }
            set
            {
                this.ProvisioningSchemeNameField = value;
            }
        }
        
        /// <summary>
        /// UID of provisioning scheme containing the image.
        /// </summary>
        [DataMemberAttribute()]
        public System.Guid ProvisioningSchemeUid
        {
            get
            {
                return this.ProvisioningSchemeUidField;
            }
            set
            {
                this.ProvisioningSchemeUidField = value;
            }
        }
        
        /// <summary>
        /// UID of history of this image.
        /// </summary>
        [DataMemberAttribute()]
        public System.Guid VMImageHistoryUid
        {
            get
            {
                return this.VMImageHistoryUidField;
            }
            set
            {
                this.VMImageHistoryUidField = value;
            }
        }
        
        /// <summary>
        /// Data image disk storage resource object global id.
        /// </summary>
        [DataMemberAttribute(Order=5)]
        public string DataImageId
        {
            get
            {
                return this.DataImageIdField;
            }
            set
            {
                this.DataImageIdField = value;
            }
        }
        
        /// <summary>
        /// Functional level of the provisioning scheme containing the image.
        /// </summary>
        [DataMemberAttribute(Order=6)]
        public string FunctionalLevel
        {
            get
            {
                return this.FunctionalLevelField;
            }
            set
            {
                this.FunctionalLevelField = value;
            }
        }
        
        /// <summary>
        /// Current status of the image.
        /// </summary>
        [DataMemberAttribute(Order=7)]
        public string ImageStatus
        {
            get
            {
                return this.ImageStatusField;
            }
            set
            {
                this.ImageStatusField = value;
            }
        }
        
        /// <summary>
        /// Master image storage resource global id.
        /// </summary>
        [DataMemberAttribute(Order=8)]
        public string MasterImageId
        {
            get
            {
                return this.MasterImageIdField;
            }
            set
            {
                this.MasterImageIdField = value;
            }
        }
        
        /// <summary>
        /// Master image Note
        /// </summary>
        [DataMemberAttribute(Order=9)]
        public string MasterImageNote
        {
            get
            {
                return this.MasterImageNoteField;
            }
            set
            {
                this.MasterImageNoteField = value;
            }
        }
        #endregion
    }
}
