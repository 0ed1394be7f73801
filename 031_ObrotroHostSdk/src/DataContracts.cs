namespace Obrotro.Host.Sdk
{
    #region DataContracts

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "SetHostingUnitParameters", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Host.Logic")]
    public partial class SetHostingUnitParameters
    {

        private string CustomPropertiesField;

        private bool IsCustomPropertiesSpecifiedField;

        private bool IsNetworkPathsSpecifiedField;

        private bool IsUseLocalStorageCachingSpecifiedField;

        private bool IsVmTaggingSpecifiedField;

        private string[] NetworkPathsField;

        private bool UseLocalStorageCachingField;

        private bool VMTaggingField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomProperties
        {
            get
            {
                return this.CustomPropertiesField;
            }
            set
            {
                this.CustomPropertiesField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsCustomPropertiesSpecified
        {
            get
            {
                return this.IsCustomPropertiesSpecifiedField;
            }
            set
            {
                this.IsCustomPropertiesSpecifiedField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsNetworkPathsSpecified
        {
            get
            {
                return this.IsNetworkPathsSpecifiedField;
            }
            set
            {
                this.IsNetworkPathsSpecifiedField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsUseLocalStorageCachingSpecified
        {
            get
            {
                return this.IsUseLocalStorageCachingSpecifiedField;
            }
            set
            {
                this.IsUseLocalStorageCachingSpecifiedField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsVmTaggingSpecified
        {
            get
            {
                return this.IsVmTaggingSpecifiedField;
            }
            set
            {
                this.IsVmTaggingSpecifiedField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] NetworkPaths
        {
            get
            {
                return this.NetworkPathsField;
            }
            set
            {
                this.NetworkPathsField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UseLocalStorageCaching
        {
            get
            {
                return this.UseLocalStorageCachingField;
            }
            set
            {
                this.UseLocalStorageCachingField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool VMTagging
        {
            get
            {
                return this.VMTaggingField;
            }
            set
            {
                this.VMTaggingField = value;
            }
        }

        /// <summary>
        /// Create a shallow copy of this instance.
        /// </summary>
        public SetHostingUnitParameters ShallowCopy() { return (SetHostingUnitParameters)MemberwiseClone(); }
    }


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "SetHypervisorConnectionParameters", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Host.Logic")]
    public partial class SetHypervisorConnectionParameters
    {

        private string[] AddressesField;

        private string CustomPropertiesField;

        private bool ForceField;

        private bool IsCustomPropertiesSpecifiedField;

        private bool IsHypervisorAddressSpecifiedField;

        private bool IsMaintenanceModeSpecifiedField;

        private bool IsPasswordSpecifiedField;

        private bool IsSslThumbprintsSpecifiedField;

        private bool IsUserNameSpecifiedField;

        private bool IsZoneUidSpecifiedField;

        private bool MaintenanceModeField;

        private char[] PasswordField;

        private string[] SslThumbprintsField;

        private string UserNameField;

        private System.Guid ZoneUidField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] Addresses
        {
            get
            {
                return this.AddressesField;
            }
            set
            {
                this.AddressesField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomProperties
        {
            get
            {
                return this.CustomPropertiesField;
            }
            set
            {
                this.CustomPropertiesField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Force
        {
            get
            {
                return this.ForceField;
            }
            set
            {
                this.ForceField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsCustomPropertiesSpecified
        {
            get
            {
                return this.IsCustomPropertiesSpecifiedField;
            }
            set
            {
                this.IsCustomPropertiesSpecifiedField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsHypervisorAddressSpecified
        {
            get
            {
                return this.IsHypervisorAddressSpecifiedField;
            }
            set
            {
                this.IsHypervisorAddressSpecifiedField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsMaintenanceModeSpecified
        {
            get
            {
                return this.IsMaintenanceModeSpecifiedField;
            }
            set
            {
                this.IsMaintenanceModeSpecifiedField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsPasswordSpecified
        {
            get
            {
                return this.IsPasswordSpecifiedField;
            }
            set
            {
                this.IsPasswordSpecifiedField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSslThumbprintsSpecified
        {
            get
            {
                return this.IsSslThumbprintsSpecifiedField;
            }
            set
            {
                this.IsSslThumbprintsSpecifiedField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsUserNameSpecified
        {
            get
            {
                return this.IsUserNameSpecifiedField;
            }
            set
            {
                this.IsUserNameSpecifiedField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsZoneUidSpecified
        {
            get
            {
                return this.IsZoneUidSpecifiedField;
            }
            set
            {
                this.IsZoneUidSpecifiedField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool MaintenanceMode
        {
            get
            {
                return this.MaintenanceModeField;
            }
            set
            {
                this.MaintenanceModeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public char[] Password
        {
            get
            {
                return this.PasswordField;
            }
            set
            {
                this.PasswordField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] SslThumbprints
        {
            get
            {
                return this.SslThumbprintsField;
            }
            set
            {
                this.SslThumbprintsField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName
        {
            get
            {
                return this.UserNameField;
            }
            set
            {
                this.UserNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ZoneUid
        {
            get
            {
                return this.ZoneUidField;
            }
            set
            {
                this.ZoneUidField = value;
            }
        }

        /// <summary>
        /// Create a shallow copy of this instance.
        /// </summary>
        public SetHypervisorConnectionParameters ShallowCopy() { return (SetHypervisorConnectionParameters)MemberwiseClone(); }
    }


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "Storage", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    public partial class Storage
    {

        private string StorageIdField;

        private string StoragePathField;

        private bool SupersededField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StorageId
        {
            get
            {
                return this.StorageIdField;
            }
            set
            {
                this.StorageIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string StoragePath
        {
            get
            {
                return this.StoragePathField;
            }
            set
            {
                this.StoragePathField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Superseded
        {
            get
            {
                return this.SupersededField;
            }
            set
            {
                this.SupersededField = value;
            }
        }

        public Storage()
        {
        }

        public Storage(Storage other)
        {
            StoragePath = other.StoragePath;
            Superseded = other.Superseded;
            StorageId = other.StorageId;
        }

        public override System.String ToString()
        {
            return StoragePath;
        }
    }

    #endregion
}
