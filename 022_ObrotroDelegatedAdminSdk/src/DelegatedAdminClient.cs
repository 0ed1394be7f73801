namespace Obrotro.DelegatedAdmin.Sdk
{
    using System;
    using System.CodeDom.Compiler;
    using System.Management.Automation;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using Obrotro.Fma.Sdk.Filtering;
    using Obrotro.Fma.Sdk;

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="DelegatedAdminStatus", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.DelegatedAdmin.DataModel")]
    public enum DelegatedAdminStatus
    {
        
        [EnumMember()]
        Success = 0,
        
        [EnumMember()]
        Failure = 1,
        
        [EnumMember()]
        SingleFileRequired = 2,
        
        [EnumMember()]
        AdminNotFound = 3,
        
        [EnumMember()]
        OperationNotFound = 4,
        
        [EnumMember()]
        PermissionNotFound = 5,
        
        [EnumMember()]
        RoleNotFound = 6,
        
        [EnumMember()]
        LastFullAdmin = 7,
        
        [EnumMember()]
        AdminAlreadyExists = 8,
        
        [EnumMember()]
        RoleAlreadyExists = 9,
        
        [EnumMember()]
        ScopeAlreadyExists = 10,
        
        [EnumMember()]
        ObjectInUse = 11,
        
        [EnumMember()]
        InvalidPath = 12,
        
        [EnumMember()]
        FullAdminMustUseAllScope = 13,
        
        [EnumMember()]
        CannotModifyBuiltInRole = 14,
        
        [EnumMember()]
        CannotModifyBuiltInScope = 15,
        
        [EnumMember()]
        CannotModifyNonTenantScope = 16,
        
        [EnumMember()]
        CannotModifyBuiltInAdministrator = 17,
        
        [EnumMember()]
        CloudUserIdentityUnknown = 18,
        
        [EnumMember()]
        InvalidRoleConfigFileVersion = 19,
        
        [EnumMember()]
        MinIntervalNotReached = 20,
        
        [EnumMember()]
        SyncAlreadyInProgress = 21,
    }
    
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(ConfigurationName="Obrotro.DelegatedAdmin.Sdk.IDelegatedAdminApiV1")]
    public interface IDelegatedAdminApiV1
    {

        [OperationContract(Action="http://tempuri.org/IDelegatedAdminApi/DummyOperation", ReplyAction="http://tempuri.org/IDelegatedAdminApi/DummyOperationResponse")]
        bool DummyOperation();

        [OperationContract(Action="http://tempuri.org/IDelegatedAdminApiV1/CheckGlobalAccess", ReplyAction="http://tempuri.org/IDelegatedAdminApiV1/CheckGlobalAccessResponse")]
        bool CheckGlobalAccess(out bool accessGranted, string[] sids, string serviceType, string operation);

        [OperationContract(Action="http://tempuri.org/IDelegatedAdminApiV1/CheckScopeAccess", ReplyAction="http://tempuri.org/IDelegatedAdminApiV1/CheckScopeAccessResponse")]
        bool CheckScopeAccess(out bool unrestrictedAccessGranted, out System.Guid[] scopes, string[] sids, string serviceType, string operation);

        [OperationContract(Action="http://tempuri.org/IDelegatedAdminApiV1/CheckScopeAccessMultiple", ReplyAction="http://tempuri.org/IDelegatedAdminApiV1/CheckScopeAccessMultipleResponse")]
        bool CheckScopeAccessMultiple(out System.Guid[][] scopes, string[] sids, string serviceType, string[] operations);

        [OperationContract(Action="http://tempuri.org/IDelegatedAdminApiV1/LookupScope", ReplyAction="http://tempuri.org/IDelegatedAdminApiV1/LookupScopeResponse")]
        bool LookupScope(out Obrotro.DelegatedAdmin.Sdk.ScopeReference[] scopes, string[] names);

        [OperationContract(Action="http://tempuri.org/IDelegatedAdminApiV1/RetrieveScopes", ReplyAction="http://tempuri.org/IDelegatedAdminApiV1/RetrieveScopesResponse")]
        bool RetrieveScopes(out Obrotro.DelegatedAdmin.Sdk.ScopeReference[] scopes);
    }
}
