using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Obrotro.ADIdentity.Sdk
{
    #region Parameter DTOs
    // Parameter DTOs - these are what the consumer of the API will be aware of and need to construct

    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "NewServiceAccountParameters", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public class NewServiceAccountParameters
    {

        private string AccountIdField;

        private char[] AccountSecretField;

        private string[] CapabilitiesField;

        private string DescriptionField;

        private string DisplayNameField;

        private string IdentityProviderIdentifierField;

        private string IdentityProviderTypeField;

        private Nullable<System.Guid> LoggingIdField;

        private string[] ScopeField;

        private System.DateTime SecretExpiryTimeField;

        private Nullable<System.Guid> TenantIdField;

        [DataMember]
        public string AccountId
        {
            get
            {
                return AccountIdField;
            }
            set
            {
                AccountIdField = value;
            }
        }

        [DataMember]
        public char[] AccountSecret
        {
            get
            {
                return AccountSecretField;
            }
            set
            {
                AccountSecretField = value;
            }
        }

        [DataMember]
        public string[] Capabilities
        {
            get
            {
                return CapabilitiesField;
            }
            set
            {
                CapabilitiesField = value;
            }
        }

        [DataMember]
        public string Description
        {
            get
            {
                return DescriptionField;
            }
            set
            {
                DescriptionField = value;
            }
        }

        [DataMember]
        public string DisplayName
        {
            get
            {
                return DisplayNameField;
            }
            set
            {
                DisplayNameField = value;
            }
        }

        [DataMember]
        public string IdentityProviderIdentifier
        {
            get
            {
                return IdentityProviderIdentifierField;
            }
            set
            {
                IdentityProviderIdentifierField = value;
            }
        }

        [DataMember]
        public string IdentityProviderType
        {
            get
            {
                return IdentityProviderTypeField;
            }
            set
            {
                IdentityProviderTypeField = value;
            }
        }

        [DataMember]
        public Nullable<System.Guid> LoggingId
        {
            get
            {
                return LoggingIdField;
            }
            set
            {
                LoggingIdField = value;
            }
        }

        [DataMember]
        public string[] Scope
        {
            get
            {
                return ScopeField;
            }
            set
            {
                ScopeField = value;
            }
        }

        [DataMember]
        public System.DateTime SecretExpiryTime
        {
            get
            {
                return SecretExpiryTimeField;
            }
            set
            {
                SecretExpiryTimeField = value;
            }
        }

        [DataMember]
        public Nullable<System.Guid> TenantId
        {
            get
            {
                return TenantIdField;
            }
            set
            {
                TenantIdField = value;
            }
        }
    }

    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "SetServiceAccountParameters", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public class SetServiceAccountParameters
    {

        private string AccountIdField;

        private char[] AccountSecretField;

        private string[] CapabilitiesField;

        private string DescriptionField;

        private string DisplayNameField;

        private Nullable<System.Guid> LoggingIdField;

        private Nullable<System.DateTime> SecretExpiryTimeField;

        private System.Guid ServiceAccountUidField;

        [DataMember]
        public string AccountId
        {
            get
            {
                return AccountIdField;
            }
            set
            {
                AccountIdField = value;
            }
        }

        [DataMember]
        public char[] AccountSecret
        {
            get
            {
                return AccountSecretField;
            }
            set
            {
                AccountSecretField = value;
            }
        }

        [DataMember]
        public string[] Capabilities
        {
            get
            {
                return CapabilitiesField;
            }
            set
            {
                CapabilitiesField = value;
            }
        }

        [DataMember]
        public string Description
        {
            get
            {
                return DescriptionField;
            }
            set
            {
                DescriptionField = value;
            }
        }

        [DataMember]
        public string DisplayName
        {
            get
            {
                return DisplayNameField;
            }
            set
            {
                DisplayNameField = value;
            }
        }

        [DataMember]
        public Nullable<System.Guid> LoggingId
        {
            get
            {
                return LoggingIdField;
            }
            set
            {
                LoggingIdField = value;
            }
        }

        [DataMember]
        public Nullable<System.DateTime> SecretExpiryTime
        {
            get
            {
                return SecretExpiryTimeField;
            }
            set
            {
                SecretExpiryTimeField = value;
            }
        }

        [DataMember]
        public System.Guid ServiceAccountUid
        {
            get
            {
                return ServiceAccountUidField;
            }
            set
            {
                ServiceAccountUidField = value;
            }
        }
    }

    #endregion
}
