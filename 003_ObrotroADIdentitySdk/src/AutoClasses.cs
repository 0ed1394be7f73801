namespace Obrotro.ADIdentity.Sdk {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IdentityPool", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.AdIdentity.Definitions")]
    public class IdentityPool : object
    {
        
        private int AvailableAccountsField;
        
        private string DeviceManagementTypeField;
        
        private string DomainField;
        
        private int ErrorAccountsField;
        
        private string IdentityContentField;
        
        private string IdentityPoolNameField;
        
        private System.Guid IdentityPoolUidField;
        
        private string IdentityTypeField;
        
        private int InUseAccountsField;
        
        private bool LockField;
        
        private System.Collections.Generic.Dictionary<string, string> MetadataMapField;
        
        private string NamingSchemeField;
        
        private ADIdentityNamingScheme NamingSchemeTypeField;
        
        private string OUField;

        private System.Nullable<System.Guid> ResourceLocationIdField;

        private string[] ServiceAccountUidField;

        private int StartCountField;

        private int TaintedAccountsField;

        private bool WorkgroupMachineField;

        private System.Nullable<System.Guid> ZoneUidField;

        private ScopeReference[] ScopesField;

        private System.Nullable<System.Guid> TenantIdField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AvailableAccounts
        {
            get
            {
                return this.AvailableAccountsField;
            }
            set
            {
                this.AvailableAccountsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DeviceManagementType
        {
            get
            {
                return this.DeviceManagementTypeField;
            }
            set
            {
                this.DeviceManagementTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Domain
        {
            get
            {
                return this.DomainField;
            }
            set
            {
                this.DomainField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ErrorAccounts
        {
            get
            {
                return this.ErrorAccountsField;
            }
            set
            {
                this.ErrorAccountsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdentityContent
        {
            get
            {
                return this.IdentityContentField;
            }
            set
            {
                this.IdentityContentField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdentityPoolName
        {
            get
            {
                return this.IdentityPoolNameField;
            }
            set
            {
                this.IdentityPoolNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid IdentityPoolUid
        {
            get
            {
                return this.IdentityPoolUidField;
            }
            set
            {
                this.IdentityPoolUidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdentityType
        {
            get
            {
                return this.IdentityTypeField;
            }
            set
            {
                this.IdentityTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int InUseAccounts
        {
            get
            {
                return this.InUseAccountsField;
            }
            set
            {
                this.InUseAccountsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Lock
        {
            get
            {
                return this.LockField;
            }
            set
            {
                this.LockField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, string> MetadataMap
        {
            get
            {
                return this.MetadataMapField;
            }
            set
            {
                this.MetadataMapField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NamingScheme
        {
            get
            {
                return this.NamingSchemeField;
            }
            set
            {
                this.NamingSchemeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ADIdentityNamingScheme NamingSchemeType
        {
            get
            {
                return this.NamingSchemeTypeField;
            }
            set
            {
                this.NamingSchemeTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OU
        {
            get
            {
                return this.OUField;
            }
            set
            {
                this.OUField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> ResourceLocationId
        {
            get
            {
                return this.ResourceLocationIdField;
            }
            set
            {
                this.ResourceLocationIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] ServiceAccountUid
        {
            get
            {
                return this.ServiceAccountUidField;
            }
            set
            {
                this.ServiceAccountUidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int StartCount
        {
            get
            {
                return this.StartCountField;
            }
            set
            {
                this.StartCountField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TaintedAccounts
        {
            get
            {
                return this.TaintedAccountsField;
            }
            set
            {
                this.TaintedAccountsField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool WorkgroupMachine
        {
            get
            {
                return this.WorkgroupMachineField;
            }
            set
            {
                this.WorkgroupMachineField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> ZoneUid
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public ScopeReference[] Scopes
        {
            get
            {
                return this.ScopesField;
            }
            set
            {
                this.ScopesField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public System.Nullable<System.Guid> TenantId
        {
            get
            {
                return this.TenantIdField;
            }
            set
            {
                this.TenantIdField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ScopeReference", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Fma.Sdk.ServiceCore")]
    public class ScopeReference : object
    {
        
        private System.Guid ScopeIdField;
        
        private string ScopeNameField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ScopeId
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

        [System.Runtime.Serialization.DataMemberAttribute()]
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
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IdentityInPool", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.AdIdentity.Definitions")]
    public class IdentityInPool : Identity {
        
        private string IdentityPoolNameField;
        
        private System.Guid IdentityPoolUidField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdentityPoolName {
            get {
                return this.IdentityPoolNameField;
            }
            set {
                this.IdentityPoolNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid IdentityPoolUid {
            get {
                return this.IdentityPoolUidField;
            }
            set {
                this.IdentityPoolUidField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AccountError", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.AdIdentity.Definitions" +
        "")]
    public class AccountError : object
    {
        
        private string ADAccountNameField;
        
        private string ADAccountSidField;
        
        private System.Exception DiagnosticInformationField;
        
        private AdIdentityStatus ErrorReasonField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ADAccountName
        {
            get
            {
                return this.ADAccountNameField;
            }
            set
            {
                this.ADAccountNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ADAccountSid
        {
            get
            {
                return this.ADAccountSidField;
            }
            set
            {
                this.ADAccountSidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Exception DiagnosticInformation
        {
            get
            {
                return this.DiagnosticInformationField;
            }
            set
            {
                this.DiagnosticInformationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AdIdentityStatus ErrorReason
        {
            get
            {
                return this.ErrorReasonField;
            }
            set
            {
                this.ErrorReasonField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServiceAccount", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.AdIdentity.Definitions" +
        "")]
    public class ServiceAccount : object
    {
        
        private System.Guid ServiceAccountUidField;
        
        private string AccountIdField;
        
        private string IdentityProviderIdentifierField;
        
        private string IdentityProviderTypeField;

        private System.DateTime SecretExpiryTimeField;

        private ServiceAccountCapabilityReference[] CapabilitiesField;
        
        private string DescriptionField;
        
        private string DisplayNameField;
        
        private string FailureReasonField;
        
        private bool IsHealthyField;

        private ScopeReference[] ScopesField;

        private System.Nullable<System.Guid> TenantIdField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ServiceAccountUid
        {
            get
            {
                return this.ServiceAccountUidField;
            }
            set
            {
                this.ServiceAccountUidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string AccountId
        {
            get
            {
                return this.AccountIdField;
            }
            set
            {
                this.AccountIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string IdentityProviderIdentifier
        {
            get
            {
                return this.IdentityProviderIdentifierField;
            }
            set
            {
                this.IdentityProviderIdentifierField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string IdentityProviderType
        {
            get
            {
                return this.IdentityProviderTypeField;
            }
            set
            {
                this.IdentityProviderTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.DateTime SecretExpiryTime
        {
            get
            {
                return this.SecretExpiryTimeField;
            }
            set
            {
                this.SecretExpiryTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public ServiceAccountCapabilityReference[] Capabilities
        {
            get
            {
                return this.CapabilitiesField;
            }
            set
            {
                this.CapabilitiesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string DisplayName
        {
            get
            {
                return this.DisplayNameField;
            }
            set
            {
                this.DisplayNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string FailureReason
        {
            get
            {
                return this.FailureReasonField;
            }
            set
            {
                this.FailureReasonField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public bool IsHealthy
        {
            get
            {
                return this.IsHealthyField;
            }
            set
            {
                this.IsHealthyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public ScopeReference[] Scopes
        {
            get
            {
                return this.ScopesField;
            }
            set
            {
                this.ScopesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public System.Nullable<System.Guid> TenantId
        {
            get
            {
                return this.TenantIdField;
            }
            set
            {
                this.TenantIdField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServiceAccountCapabilityReference", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.AdIdentity.Definitions" +
        "")]
    public class ServiceAccountCapabilityReference : object
    {
        
        private string NameField;
        
        private string EffectiveScopeField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string EffectiveScope
        {
            get
            {
                return this.EffectiveScopeField;
            }
            set
            {
                this.EffectiveScopeField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FaultReport", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.AdIdentity.Definitions" +
        "")]
    public class FaultReport : object
    {
        
        private System.Exception FaultField;

        private AdIdentityStatus StatusField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Exception Fault
        {
            get
            {
                return this.FaultField;
            }
            set
            {
                this.FaultField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AdIdentityStatus Status
        {
            get
            {
                return this.StatusField;
            }
            set
            {
                this.StatusField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NewAccountDetails", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.AdIdentity.Definitions" +
        "")]
    public class NewAccountDetails : object
    {
        
        private System.Guid AccountGuidField;
        
        private string AccountNameField;
        
        private System.Exception DiagnosticInformationField;
        
        private string DomainControllerField;
        
        private string NetBiosDomainNameField;
        
        private string SidField;

        private AdIdentityStatus StatusField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid AccountGuid
        {
            get
            {
                return this.AccountGuidField;
            }
            set
            {
                this.AccountGuidField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AccountName
        {
            get
            {
                return this.AccountNameField;
            }
            set
            {
                this.AccountNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Exception DiagnosticInformation
        {
            get
            {
                return this.DiagnosticInformationField;
            }
            set
            {
                this.DiagnosticInformationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DomainController
        {
            get
            {
                return this.DomainControllerField;
            }
            set
            {
                this.DomainControllerField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NetBiosDomainName
        {
            get
            {
                return this.NetBiosDomainNameField;
            }
            set
            {
                this.NetBiosDomainNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Sid
        {
            get
            {
                return this.SidField;
            }
            set
            {
                this.SidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AdIdentityStatus Status
        {
            get
            {
                return this.StatusField;
            }
            set
            {
                this.StatusField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AzureADSecurityGroup", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.AdIdentity.Definitions" +
        "")]
    public class AzureADSecurityGroup : ADGroup {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ADGroup", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.AdIdentity.Definitions" +
        "")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AzureADSecurityGroup))]
    public class ADGroup : object
    {
        
        private string MembershipRuleField;
        
        private string NameField;
        
        private string ObjectIdField;
        
        private bool SecurityEnabledField;

        private string TypeField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MembershipRule
        {
            get
            {
                return this.MembershipRuleField;
            }
            set
            {
                this.MembershipRuleField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SecurityEnabled
        {
            get
            {
                return this.SecurityEnabledField;
            }
            set
            {
                this.SecurityEnabledField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Type
        {
            get
            {
                return this.TypeField;
            }
            set
            {
                this.TypeField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NewIdentityPoolParameters", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions" +
        "")]
    public class NewIdentityPoolParameters : object
    {
        
        private bool AllowUnicodeField;
        
        private string AzureADAccessTokenField;
        
        private string AzureADSecurityGroupNameField;
        
        private System.Nullable<System.Guid> AzureADTenantIdField;
        
        private string DeviceManagementTypeField;
        
        private string DomainField;
        
        private string IdentityPoolNameField;
        
        private string IdentityTypeField;
        
        private System.Nullable<System.Guid> LoggingIdField;
        
        private string NamingSchemeField;
        
        private ADIdentityNamingScheme NamingSchemeTypeField;
        
        private string OUField;
        
        private string[] ScopeField;
        
        private System.Guid[] ServiceAccountUidField;
        
        private int StartCountField;
        
        private System.Nullable<System.Guid> TenantIdField;
        
        private bool WorkgroupMachineField;

        private System.Nullable<System.Guid> ZoneUidField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllowUnicode
        {
            get
            {
                return this.AllowUnicodeField;
            }
            set
            {
                this.AllowUnicodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AzureADAccessToken
        {
            get
            {
                return this.AzureADAccessTokenField;
            }
            set
            {
                this.AzureADAccessTokenField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AzureADSecurityGroupName
        {
            get
            {
                return this.AzureADSecurityGroupNameField;
            }
            set
            {
                this.AzureADSecurityGroupNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> AzureADTenantId
        {
            get
            {
                return this.AzureADTenantIdField;
            }
            set
            {
                this.AzureADTenantIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DeviceManagementType
        {
            get
            {
                return this.DeviceManagementTypeField;
            }
            set
            {
                this.DeviceManagementTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Domain
        {
            get
            {
                return this.DomainField;
            }
            set
            {
                this.DomainField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdentityPoolName
        {
            get
            {
                return this.IdentityPoolNameField;
            }
            set
            {
                this.IdentityPoolNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdentityType
        {
            get
            {
                return this.IdentityTypeField;
            }
            set
            {
                this.IdentityTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> LoggingId
        {
            get
            {
                return this.LoggingIdField;
            }
            set
            {
                this.LoggingIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NamingScheme
        {
            get
            {
                return this.NamingSchemeField;
            }
            set
            {
                this.NamingSchemeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ADIdentityNamingScheme NamingSchemeType
        {
            get
            {
                return this.NamingSchemeTypeField;
            }
            set
            {
                this.NamingSchemeTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OU
        {
            get
            {
                return this.OUField;
            }
            set
            {
                this.OUField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] Scope
        {
            get
            {
                return this.ScopeField;
            }
            set
            {
                this.ScopeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid[] ServiceAccountUid
        {
            get
            {
                return this.ServiceAccountUidField;
            }
            set
            {
                this.ServiceAccountUidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int StartCount
        {
            get
            {
                return this.StartCountField;
            }
            set
            {
                this.StartCountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> TenantId
        {
            get
            {
                return this.TenantIdField;
            }
            set
            {
                this.TenantIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool WorkgroupMachine
        {
            get
            {
                return this.WorkgroupMachineField;
            }
            set
            {
                this.WorkgroupMachineField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> ZoneUid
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
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SetIdentityPoolParameters", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions" +
        "")]
    public class SetIdentityPoolParameters : object
    {
        
        private bool AllowUnicodeField;
        
        private string AzureADAccessTokenField;
        
        private string AzureADSecurityGroupNameField;
        
        private System.Nullable<System.Guid> AzureADTenantIdField;
        
        private string DomainField;
        
        private string IdentityPoolNameField;
        
        private System.Guid IdentityPoolUidField;
        
        private System.Nullable<System.Guid> LoggingIdField;
        
        private string NamingSchemeField;
        
        private ADIdentityNamingScheme NamingSchemeTypeField;
        
        private string OUField;
        
        private bool PassThruField;
        
        private System.Guid[] ServiceAccountUidField;
        
        private bool SetDomainField;
        
        private bool SetNamingSchemeField;
        
        private bool SetNamingSchemeTypeField;
        
        private bool SetOUField;
        
        private bool SetServiceAccountUidField;
        
        private bool SetStartCountField;
        
        private bool SetZoneUidField;
        
        private int StartCountField;
        
        private System.Nullable<System.Guid> ZoneUidField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllowUnicode
        {
            get
            {
                return this.AllowUnicodeField;
            }
            set
            {
                this.AllowUnicodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AzureADAccessToken
        {
            get
            {
                return this.AzureADAccessTokenField;
            }
            set
            {
                this.AzureADAccessTokenField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AzureADSecurityGroupName
        {
            get
            {
                return this.AzureADSecurityGroupNameField;
            }
            set
            {
                this.AzureADSecurityGroupNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> AzureADTenantId
        {
            get
            {
                return this.AzureADTenantIdField;
            }
            set
            {
                this.AzureADTenantIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Domain
        {
            get
            {
                return this.DomainField;
            }
            set
            {
                this.DomainField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdentityPoolName
        {
            get
            {
                return this.IdentityPoolNameField;
            }
            set
            {
                this.IdentityPoolNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid IdentityPoolUid
        {
            get
            {
                return this.IdentityPoolUidField;
            }
            set
            {
                this.IdentityPoolUidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> LoggingId
        {
            get
            {
                return this.LoggingIdField;
            }
            set
            {
                this.LoggingIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NamingScheme
        {
            get
            {
                return this.NamingSchemeField;
            }
            set
            {
                this.NamingSchemeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ADIdentityNamingScheme NamingSchemeType
        {
            get
            {
                return this.NamingSchemeTypeField;
            }
            set
            {
                this.NamingSchemeTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OU
        {
            get
            {
                return this.OUField;
            }
            set
            {
                this.OUField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PassThru
        {
            get
            {
                return this.PassThruField;
            }
            set
            {
                this.PassThruField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid[] ServiceAccountUid
        {
            get
            {
                return this.ServiceAccountUidField;
            }
            set
            {
                this.ServiceAccountUidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SetDomain
        {
            get
            {
                return this.SetDomainField;
            }
            set
            {
                this.SetDomainField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SetNamingScheme
        {
            get
            {
                return this.SetNamingSchemeField;
            }
            set
            {
                this.SetNamingSchemeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SetNamingSchemeType
        {
            get
            {
                return this.SetNamingSchemeTypeField;
            }
            set
            {
                this.SetNamingSchemeTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SetOU
        {
            get
            {
                return this.SetOUField;
            }
            set
            {
                this.SetOUField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SetServiceAccountUid
        {
            get
            {
                return this.SetServiceAccountUidField;
            }
            set
            {
                this.SetServiceAccountUidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SetStartCount
        {
            get
            {
                return this.SetStartCountField;
            }
            set
            {
                this.SetStartCountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SetZoneUid
        {
            get
            {
                return this.SetZoneUidField;
            }
            set
            {
                this.SetZoneUidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int StartCount
        {
            get
            {
                return this.StartCountField;
            }
            set
            {
                this.StartCountField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> ZoneUid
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
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ImportIdentityPoolParameters", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions" +
        "")]
    public class ImportIdentityPoolParameters : object
    {
        
        private string ImportDataField;
        
        private System.Nullable<System.Guid> LoggingIdField;
        
        private string[] ScopeField;
        
        private System.Nullable<System.Guid> ZoneUidField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ImportData
        {
            get
            {
                return this.ImportDataField;
            }
            set
            {
                this.ImportDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> LoggingId
        {
            get
            {
                return this.LoggingIdField;
            }
            set
            {
                this.LoggingIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] Scope
        {
            get
            {
                return this.ScopeField;
            }
            set
            {
                this.ScopeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> ZoneUid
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
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ValidateAccountsParameters", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions" +
        "")]
    public class ValidateAccountsParameters : object
    {
        
        private string[] AccountsField;
        
        private bool ForceField;
        
        private System.Nullable<System.Guid> LoggingIdField;
        
        private bool RepairBySidField;

        private bool ResetOnlyField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] Accounts
        {
            get
            {
                return this.AccountsField;
            }
            set
            {
                this.AccountsField = value;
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
        public System.Nullable<System.Guid> LoggingId
        {
            get
            {
                return this.LoggingIdField;
            }
            set
            {
                this.LoggingIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool RepairBySid
        {
            get
            {
                return this.RepairBySidField;
            }
            set
            {
                this.RepairBySidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ResetOnly
        {
            get
            {
                return this.ResetOnlyField;
            }
            set
            {
                this.ResetOnlyField = value;
            }
        }
    }
}
