namespace Obrotro.DelegatedAdmin.Sdk {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Obrotro.DelegatedAdmin.Sdk.IDelegatedAdminApiV2")]
    public interface IDelegatedAdminApiV2 {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDelegatedAdminApi/DummyOperation", ReplyAction="http://tempuri.org/IDelegatedAdminApi/DummyOperationResponse")]
        bool DummyOperation();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDelegatedAdminApiV1/CheckGlobalAccess", ReplyAction="http://tempuri.org/IDelegatedAdminApiV1/CheckGlobalAccessResponse")]
        bool CheckGlobalAccess(out bool accessGranted, string[] sids, string serviceType, string operation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDelegatedAdminApiV1/CheckScopeAccess", ReplyAction="http://tempuri.org/IDelegatedAdminApiV1/CheckScopeAccessResponse")]
        bool CheckScopeAccess(out bool unrestrictedAccessGranted, out System.Guid[] scopes, string[] sids, string serviceType, string operation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDelegatedAdminApiV1/CheckScopeAccessMultiple", ReplyAction="http://tempuri.org/IDelegatedAdminApiV1/CheckScopeAccessMultipleResponse")]
        bool CheckScopeAccessMultiple(out System.Guid[][] scopes, string[] sids, string serviceType, string[] operations);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDelegatedAdminApiV1/LookupScope", ReplyAction="http://tempuri.org/IDelegatedAdminApiV1/LookupScopeResponse")]
        bool LookupScope(out ScopeReference[] scopes, string[] names);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDelegatedAdminApiV1/RetrieveScopes", ReplyAction="http://tempuri.org/IDelegatedAdminApiV1/RetrieveScopesResponse")]
        bool RetrieveScopes(out ScopeReference[] scopes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDelegatedAdminApiV2/CheckGlobalAccessUsingBearerToken", ReplyAction="http://tempuri.org/IDelegatedAdminApiV2/CheckGlobalAccessUsingBearerTokenResponse")]
        bool CheckGlobalAccessUsingBearerToken(out bool accessGranted, string bearerToken, string serviceType, string operation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDelegatedAdminApiV2/CheckScopeAccessUsingBearerToken", ReplyAction="http://tempuri.org/IDelegatedAdminApiV2/CheckScopeAccessUsingBearerTokenResponse")]
        bool CheckScopeAccessUsingBearerToken(out bool unrestrictedAccessGranted, out System.Guid[] scopes, string bearerToken, string serviceType, string operation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDelegatedAdminApiV2/CheckScopeAccessMultipleUsingBearerToken", ReplyAction="http://tempuri.org/IDelegatedAdminApiV2/CheckScopeAccessMultipleUsingBearerTokenRespons" +
            "e")]
        bool CheckScopeAccessMultipleUsingBearerToken(out System.Guid[][] scopes, string bearerToken, string serviceType, string[] operations);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Obrotro.DelegatedAdmin.Sdk.IDelegatedAdminApiV3")]
    public interface IDelegatedAdminApiV3 {

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDelegatedAdminApi/DummyOperation", ReplyAction="http://tempuri.org/IDelegatedAdminApi/DummyOperationResponse")]
        bool DummyOperation();

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDelegatedAdminApiV1/CheckGlobalAccess", ReplyAction="http://tempuri.org/IDelegatedAdminApiV1/CheckGlobalAccessResponse")]
        bool CheckGlobalAccess(out bool accessGranted, string[] sids, string serviceType, string operation);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDelegatedAdminApiV1/CheckScopeAccess", ReplyAction="http://tempuri.org/IDelegatedAdminApiV1/CheckScopeAccessResponse")]
        bool CheckScopeAccess(out bool unrestrictedAccessGranted, out System.Guid[] scopes, string[] sids, string serviceType, string operation);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDelegatedAdminApiV1/CheckScopeAccessMultiple", ReplyAction="http://tempuri.org/IDelegatedAdminApiV1/CheckScopeAccessMultipleResponse")]
        bool CheckScopeAccessMultiple(out System.Guid[][] scopes, string[] sids, string serviceType, string[] operations);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDelegatedAdminApiV1/LookupScope", ReplyAction="http://tempuri.org/IDelegatedAdminApiV1/LookupScopeResponse")]
        bool LookupScope(out ScopeReference[] scopes, string[] names);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDelegatedAdminApiV1/RetrieveScopes", ReplyAction="http://tempuri.org/IDelegatedAdminApiV1/RetrieveScopesResponse")]
        bool RetrieveScopes(out ScopeReference[] scopes);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDelegatedAdminApiV2/CheckGlobalAccessUsingBearerToken", ReplyAction="http://tempuri.org/IDelegatedAdminApiV2/CheckGlobalAccessUsingBearerTokenResponse")]
        bool CheckGlobalAccessUsingBearerToken(out bool accessGranted, string bearerToken, string serviceType, string operation);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDelegatedAdminApiV2/CheckScopeAccessUsingBearerToken", ReplyAction="http://tempuri.org/IDelegatedAdminApiV2/CheckScopeAccessUsingBearerTokenResponse")]
        bool CheckScopeAccessUsingBearerToken(out bool unrestrictedAccessGranted, out System.Guid[] scopes, string bearerToken, string serviceType, string operation);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDelegatedAdminApiV2/CheckScopeAccessMultipleUsingBearerToken", ReplyAction="http://tempuri.org/IDelegatedAdminApiV2/CheckScopeAccessMultipleUsingBearerTokenRespons" +
            "e")]
        bool CheckScopeAccessMultipleUsingBearerToken(out System.Guid[][] scopes, string bearerToken, string serviceType, string[] operations);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDelegatedAdminApiV3/GetUserAdminType", ReplyAction="http://tempuri.org/IDelegatedAdminApiV3/GetUserAdminTypeResponse")]
        int GetUserAdminType(string[] sids);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDelegatedAdminApiV3/GetUserAdminTypeWithBearerToken", ReplyAction="http://tempuri.org/IDelegatedAdminApiV3/GetUserAdminTypeWithBearerTokenResponse")]
        int GetUserAdminTypeWithBearerToken(string bearerToken);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDelegatedAdminApiV3/GetCloudAdminDetailsAsDictionary", ReplyAction="http://tempuri.org/IDelegatedAdminApiV3/GetCloudAdminDetailsAsDictionaryResponse")]
        System.Collections.Generic.Dictionary<string, string> GetCloudAdminDetailsAsDictionary(string id);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Obrotro.DelegatedAdmin.Sdk.IDelegatedAdminApiV4")]
    public interface IDelegatedAdminApiV4 {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDelegatedAdminApi/DummyOperation", ReplyAction="http://tempuri.org/IDelegatedAdminApi/DummyOperationResponse")]
        bool DummyOperation();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDelegatedAdminApiV1/CheckGlobalAccess", ReplyAction="http://tempuri.org/IDelegatedAdminApiV1/CheckGlobalAccessResponse")]
        bool CheckGlobalAccess(out bool accessGranted, string[] sids, string serviceType, string operation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDelegatedAdminApiV1/CheckScopeAccess", ReplyAction="http://tempuri.org/IDelegatedAdminApiV1/CheckScopeAccessResponse")]
        bool CheckScopeAccess(out bool unrestrictedAccessGranted, out System.Guid[] scopes, string[] sids, string serviceType, string operation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDelegatedAdminApiV1/CheckScopeAccessMultiple", ReplyAction="http://tempuri.org/IDelegatedAdminApiV1/CheckScopeAccessMultipleResponse")]
        bool CheckScopeAccessMultiple(out System.Guid[][] scopes, string[] sids, string serviceType, string[] operations);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDelegatedAdminApiV1/LookupScope", ReplyAction="http://tempuri.org/IDelegatedAdminApiV1/LookupScopeResponse")]
        bool LookupScope(out ScopeReference[] scopes, string[] names);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDelegatedAdminApiV1/RetrieveScopes", ReplyAction="http://tempuri.org/IDelegatedAdminApiV1/RetrieveScopesResponse")]
        bool RetrieveScopes(out ScopeReference[] scopes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDelegatedAdminApiV2/CheckGlobalAccessUsingBearerToken", ReplyAction="http://tempuri.org/IDelegatedAdminApiV2/CheckGlobalAccessUsingBearerTokenResponse")]
        bool CheckGlobalAccessUsingBearerToken(out bool accessGranted, string bearerToken, string serviceType, string operation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDelegatedAdminApiV2/CheckScopeAccessUsingBearerToken", ReplyAction="http://tempuri.org/IDelegatedAdminApiV2/CheckScopeAccessUsingBearerTokenResponse")]
        bool CheckScopeAccessUsingBearerToken(out bool unrestrictedAccessGranted, out System.Guid[] scopes, string bearerToken, string serviceType, string operation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDelegatedAdminApiV2/CheckScopeAccessMultipleUsingBearerToken", ReplyAction="http://tempuri.org/IDelegatedAdminApiV2/CheckScopeAccessMultipleUsingBearerTokenRespons" +
            "e")]
        bool CheckScopeAccessMultipleUsingBearerToken(out System.Guid[][] scopes, string bearerToken, string serviceType, string[] operations);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDelegatedAdminApiV3/GetUserAdminType", ReplyAction="http://tempuri.org/IDelegatedAdminApiV3/GetUserAdminTypeResponse")]
        int GetUserAdminType(string[] sids);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDelegatedAdminApiV3/GetUserAdminTypeWithBearerToken", ReplyAction="http://tempuri.org/IDelegatedAdminApiV3/GetUserAdminTypeWithBearerTokenResponse")]
        int GetUserAdminTypeWithBearerToken(string bearerToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDelegatedAdminApiV3/GetCloudAdminDetailsAsDictionary", ReplyAction="http://tempuri.org/IDelegatedAdminApiV3/GetCloudAdminDetailsAsDictionaryResponse")]
        System.Collections.Generic.Dictionary<string, string> GetCloudAdminDetailsAsDictionary(string id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDelegatedAdminApiV4/CheckScopeAccessUsingBearerTokenWithExcluded", ReplyAction="http://tempuri.org/IDelegatedAdminApiV4/CheckScopeAccessUsingBearerTokenWithExcludedRespo" +
            "nse")]
        bool CheckScopeAccessUsingBearerTokenWithExcluded(out bool unrestrictedAccessGranted, out OperationScopesModel operationScopes, string bearerToken, string serviceType, string operation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDelegatedAdminApiV4/CheckScopeAccessMultipleUsingBearerTokenWithEx" +
            "cluded", ReplyAction="http://tempuri.org/IDelegatedAdminApiV4/CheckScopeAccessMultipleUsingBearerTokenWithExclude" +
            "dResponse")]
        bool CheckScopeAccessMultipleUsingBearerTokenWithExcluded(out OperationScopesModel[] operationScopes, string bearerToken, string serviceType, string[] operations);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDelegatedAdminApiV4/CheckScopeAccessWithExcluded", ReplyAction="http://tempuri.org/IDelegatedAdminApiV4/CheckScopeAccessWithExcludedResponse")]
        bool CheckScopeAccessWithExcluded(out bool unrestrictedAccessGranted, out OperationScopesModel operationScopes, string[] sids, string serviceType, string operation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDelegatedAdminApiV4/CheckScopeAccessMultipleWithExcluded", ReplyAction="http://tempuri.org/IDelegatedAdminApiV4/CheckScopeAccessMultipleWithExcludedResponse")]
        bool CheckScopeAccessMultipleWithExcluded(out OperationScopesModel[] operationScopes, string[] sids, string serviceType, string[] operations);
    }
}
