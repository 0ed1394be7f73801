namespace Obrotro.DelegatedAdmin.Sdk {
    using System.Runtime.Serialization;
    using System;
    using System.Collections.Generic;
    using Obrotro.Fma.Sdk.CommonCmdlets;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Scope", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.DelegatedAdmin.DataModel")]
    public class Scope : IReferenceableSdkObject {
        
        private bool constructedByName;
        
        private bool BuiltInField;
        
        private string DescriptionField;
        
        private System.Guid IdField;
        
        private System.Collections.Generic.Dictionary<string, string> MetadataMapField;
        
        private string NameField;
        
        private string TenantIdField;
        
        private string TenantNameField;
        
        public Scope() {
        }

        public Scope(System.Guid id) {
            Id = id; 
        }

        public Scope(string name) {
            Name = name;
            constructedByName = true;
        }

        SdkObjectReference IReferenceableSdkObject.GenerateSdkObjectReference() {
            if (constructedByName) {
                return new SdkObjectReference(){Name = Name};
            }
            return new SdkObjectReference(){UniqueId = Id};
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public bool BuiltIn {
            get {
                return this.BuiltInField;
            }
            set {
                this.BuiltInField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Collections.Generic.Dictionary<string, string> MetadataMap {
            get {
                return this.MetadataMapField;
            }
            set {
                this.MetadataMapField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string TenantId {
            get {
                return this.TenantIdField;
            }
            set {
                this.TenantIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string TenantName {
            get {
                return this.TenantNameField;
            }
            set {
                this.TenantNameField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Site", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.DelegatedAdmin.DataModel")]
    public class Site {
        
        private int ConfigRevisionField;
        
        private System.Nullable<System.DateTime> LastAdminSyncTimeField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public int ConfigRevision {
            get {
                return this.ConfigRevisionField;
            }
            set {
                this.ConfigRevisionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<System.DateTime> LastAdminSyncTime {
            get {
                return this.LastAdminSyncTimeField;
            }
            set {
                this.LastAdminSyncTimeField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ScopeReference", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Fma.Sdk.ServiceCore")]
    public class ScopeReference {
        
        private System.Guid ScopeIdField;
        
        private string ScopeNameField;

        public ScopeReference()
        {
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid ScopeId {
            get {
                return this.ScopeIdField;
            }
            set {
                this.ScopeIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ScopeName {
            get {
                return this.ScopeNameField;
            }
            set {
                this.ScopeNameField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OperationScopesModel", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.DelegatedAdmin.Logic")]
    public class OperationScopesModel {
        
        private System.Guid[] AllowedScopesField;
        
        private string OperationField;
        
        private System.Guid[] RejectedScopesField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid[] AllowedScopes {
            get {
                return this.AllowedScopesField;
            }
            set {
                this.AllowedScopesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Operation {
            get {
                return this.OperationField;
            }
            set {
                this.OperationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid[] RejectedScopes {
            get {
                return this.RejectedScopesField;
            }
            set {
                this.RejectedScopesField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SdkObjectReference", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.DelegatedAdmin.DataModel")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.DelegatedAdmin.Sdk.Scope))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.DelegatedAdmin.Sdk.Role))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.DelegatedAdmin.Sdk.Administrator))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.DelegatedAdmin.Sdk.Right[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.DelegatedAdmin.Sdk.Right))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.DelegatedAdmin.Sdk.Permission))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.DelegatedAdmin.Sdk.PermissionGroup))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.DelegatedAdmin.Sdk.RoleConfiguration))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.DelegatedAdmin.Sdk.DelegatedAdminStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.DelegatedAdmin.Sdk.Site))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.DelegatedAdmin.Sdk.SdkObjectReference[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.DelegatedAdmin.Sdk.Administrator[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.DelegatedAdmin.Sdk.Role[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.DelegatedAdmin.Sdk.Scope[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.DelegatedAdmin.Sdk.OperationScopesModel))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.DelegatedAdmin.Sdk.OperationScopesModel[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(UserIdentityType))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.DelegatedAdmin.Sdk.OperationScopeReferences[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.DelegatedAdmin.Sdk.OperationScopeReferences))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.DelegatedAdmin.Sdk.ScopeReference[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.DelegatedAdmin.Sdk.ScopeReference))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Service))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceState))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.SchemaConfiguration))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ScopeReference[][]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.ServiceInstance))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Obrotro.Fma.Sdk.CommonCmdlets.Metadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(string[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Guid[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Guid[][]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string,string>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string,object>))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(object[]))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Version))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Version[]))]
    public class SdkObjectReference {
        
        private string NameField;
        
        private object UniqueIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public object UniqueId {
            get {
                return this.UniqueIdField;
            }
            set {
                this.UniqueIdField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OperationScopeReferences", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.DelegatedAdmin.Logic")]
    public class OperationScopeReferences {
        
        private ScopeReference[] AllowedScopesField;
        
        private string OperationField;
        
        private ScopeReference[] RejectedScopesField;

        public OperationScopeReferences()
        {
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ScopeReference[] AllowedScopes {
            get {
                return this.AllowedScopesField;
            }
            set {
                this.AllowedScopesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Operation {
            get {
                return this.OperationField;
            }
            set {
                this.OperationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ScopeReference[] RejectedScopes {
            get {
                return this.RejectedScopesField;
            }
            set {
                this.RejectedScopesField = value;
            }
        }
    }


    #pragma warning disable 1591

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class DelegatedAdminApiV1Client : IDelegatedAdminApiV1 {
        
        private AdminConnection<IDelegatedAdminApiV1> conn;
        
        private Fma.Sdk.Utilities.Logging.IFmaLog log;

        private IDictionary<string, string> customHeaders;

        public void SetCustomHeaders(IDictionary<string, string> customHeaders) {
            this.customHeaders = customHeaders;
            conn.SetCustomerHeaders(customHeaders);
        }

        public DelegatedAdminApiV1Client(string adminAddress, string endpointAddress, Xaxd.Wcf.Client.Models.SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, Fma.Sdk.Utilities.Logging.IFmaLog log, string virtualSiteId, Xaxd.Authentication.Interfaces.IAuthenticationProfile authenticationProfile, global::System.ServiceModel.SecurityMode? securityMode) {
            conn = AdminConnection<IDelegatedAdminApiV1>.GetAdminConnection(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
            this.log = log;
        }

        private TResult CallAndRetry<TResult>(Func<TResult> operation) {
            try { 
                return conn.CallAndRetry(operation);
            } catch {
                conn = AdminConnection<IDelegatedAdminApiV1>.RefreshWcf(conn, log);
                conn.SetCustomerHeaders(customHeaders);
                return conn.Call(operation);
            }            
        }

        public bool DummyOperation() {
            return CallAndRetry(() => conn.Proxy.DummyOperation());
        }
        
        public bool CheckGlobalAccess(out bool accessGranted, string[] sids, string serviceType, string operation) {
            var accessGrantedTemp = default(bool);
            var g = CallAndRetry(() => conn.Proxy.CheckGlobalAccess(out accessGrantedTemp, sids, serviceType, operation));
            accessGranted = accessGrantedTemp;
            return g;
        }
        
        public bool CheckScopeAccess(out bool unrestrictedAccessGranted, out System.Guid[] scopes, string[] sids, string serviceType, string operation) {
            var unrestrictedAccessGrantedTemp = default(bool);
            var scopesTemp = default(System.Guid[]);
            var g = CallAndRetry(() => conn.Proxy.CheckScopeAccess(out unrestrictedAccessGrantedTemp, out scopesTemp, sids, serviceType, operation));
            unrestrictedAccessGranted = unrestrictedAccessGrantedTemp;
            scopes = scopesTemp;
            return g;
        }
        
        public bool CheckScopeAccessMultiple(out System.Guid[][] scopes, string[] sids, string serviceType, string[] operations) {
            var scopesTemp = default(System.Guid[][]);
            var g = CallAndRetry(() => conn.Proxy.CheckScopeAccessMultiple(out scopesTemp, sids, serviceType, operations));
            scopes = scopesTemp;
            return g;
        }
        
        public bool LookupScope(out ScopeReference[] scopes, string[] names) {
            var scopesTemp = default(ScopeReference[]);
            var g = CallAndRetry(() => conn.Proxy.LookupScope(out scopesTemp, names));
            scopes = scopesTemp;
            return g;
        }

        public bool RetrieveScopes(out ScopeReference[] scopes) {
            var scopesTemp = default(ScopeReference[]);
            var g = CallAndRetry(() => conn.Proxy.RetrieveScopes(out scopesTemp));
            scopes = scopesTemp;
            return g;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class DelegatedAdminApiV2Client : IDelegatedAdminApiV2 {
        
        private AdminConnection<IDelegatedAdminApiV2> conn;
        
        private Fma.Sdk.Utilities.Logging.IFmaLog log;

        private IDictionary<string, string> customHeaders;

        public void SetCustomHeaders(IDictionary<string, string> customHeaders) {
            this.customHeaders = customHeaders;
            conn.SetCustomerHeaders(customHeaders);
        }

        public DelegatedAdminApiV2Client(string adminAddress, string endpointAddress, Xaxd.Wcf.Client.Models.SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, Fma.Sdk.Utilities.Logging.IFmaLog log, string virtualSiteId, Xaxd.Authentication.Interfaces.IAuthenticationProfile authenticationProfile, global::System.ServiceModel.SecurityMode? securityMode) {
            conn = AdminConnection<IDelegatedAdminApiV2>.GetAdminConnection(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
            this.log = log;
        }

        private TResult CallAndRetry<TResult>(Func<TResult> operation) {
            try { 
                return conn.CallAndRetry(operation);
            } catch {
                conn = AdminConnection<IDelegatedAdminApiV2>.RefreshWcf(conn, log);
                conn.SetCustomerHeaders(customHeaders);
                return conn.Call(operation);
            }            
        }

        public bool DummyOperation() {
            return CallAndRetry(() => conn.Proxy.DummyOperation());
        }
        
        public bool CheckGlobalAccess(out bool accessGranted, string[] sids, string serviceType, string operation) {
            var accessGrantedTemp = default(bool);
            var g = CallAndRetry(() => conn.Proxy.CheckGlobalAccess(out accessGrantedTemp, sids, serviceType, operation));
            accessGranted = accessGrantedTemp;
            return g;
        }
        
        public bool CheckScopeAccess(out bool unrestrictedAccessGranted, out System.Guid[] scopes, string[] sids, string serviceType, string operation) {
            var unrestrictedAccessGrantedTemp = default(bool);
            var scopesTemp = default(System.Guid[]);
            var g = CallAndRetry(() => conn.Proxy.CheckScopeAccess(out unrestrictedAccessGrantedTemp, out scopesTemp, sids, serviceType, operation));
            unrestrictedAccessGranted = unrestrictedAccessGrantedTemp;
            scopes = scopesTemp;
            return g;
        }
        
        public bool CheckScopeAccessMultiple(out System.Guid[][] scopes, string[] sids, string serviceType, string[] operations) {
            var scopesTemp = default(System.Guid[][]);
            var g = CallAndRetry(() => conn.Proxy.CheckScopeAccessMultiple(out scopesTemp, sids, serviceType, operations));
            scopes = scopesTemp;
            return g;
        }
        
        public bool LookupScope(out ScopeReference[] scopes, string[] names) {
            var scopesTemp = default(ScopeReference[]);
            var g = CallAndRetry(() => conn.Proxy.LookupScope(out scopesTemp, names));
            scopes = scopesTemp;
            return g;
        }

        public bool RetrieveScopes(out ScopeReference[] scopes) {
            var scopesTemp = default(ScopeReference[]);
            var g = CallAndRetry(() => conn.Proxy.RetrieveScopes(out scopesTemp));
            scopes = scopesTemp;
            return g;
        }
        
        public bool CheckGlobalAccessUsingBearerToken(out bool accessGranted, string bearerToken, string serviceType, string operation) {
            var accessGrantedTemp = default(bool);
            var g = CallAndRetry(() => conn.Proxy.CheckGlobalAccessUsingBearerToken(out accessGrantedTemp, bearerToken, serviceType, operation));
            accessGranted = accessGrantedTemp;
            return g;
        }
        
        public bool CheckScopeAccessUsingBearerToken(out bool unrestrictedAccessGranted, out System.Guid[] scopes, string bearerToken, string serviceType, string operation) {
            var unrestrictedAccessGrantedTemp = default(bool);
            var scopesTemp = default(System.Guid[]);
            var g = CallAndRetry(() => conn.Proxy.CheckScopeAccessUsingBearerToken(out unrestrictedAccessGrantedTemp, out scopesTemp, bearerToken, serviceType, operation));
            unrestrictedAccessGranted = unrestrictedAccessGrantedTemp;
            scopes = scopesTemp;
            return g;
        }
        
        public bool CheckScopeAccessMultipleUsingBearerToken(out System.Guid[][] scopes, string bearerToken, string serviceType, string[] operations) {
            var scopesTemp = default(System.Guid[][]);
            var g = CallAndRetry(() => conn.Proxy.CheckScopeAccessMultipleUsingBearerToken(out scopesTemp, bearerToken, serviceType, operations));
            scopes = scopesTemp;
            return g;
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class DelegatedAdminApiV3Client : IDelegatedAdminApiV3 {
        
        private AdminConnection<IDelegatedAdminApiV3> conn;
        
        private Fma.Sdk.Utilities.Logging.IFmaLog log;

        private IDictionary<string, string> customHeaders;

        public void SetCustomHeaders(IDictionary<string, string> customHeaders) {
            this.customHeaders = customHeaders;
            conn.SetCustomerHeaders(customHeaders);
        }

        public DelegatedAdminApiV3Client(string adminAddress, string endpointAddress, Xaxd.Wcf.Client.Models.SdkBinding? adminBinding, CmdletAuthType authType, string bearerToken, string adminClientIP, string traceParent, string traceState, Fma.Sdk.Utilities.Logging.IFmaLog log, string virtualSiteId, Xaxd.Authentication.Interfaces.IAuthenticationProfile authenticationProfile, global::System.ServiceModel.SecurityMode? securityMode) {
            conn = AdminConnection<IDelegatedAdminApiV3>.GetAdminConnection(adminAddress, endpointAddress, adminBinding, authType, bearerToken, adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
            this.log = log;
        }

        private TResult CallAndRetry<TResult>(Func<TResult> operation) {
            try { 
                return conn.CallAndRetry(operation);
            } catch {
                conn = AdminConnection<IDelegatedAdminApiV3>.RefreshWcf(conn, log);
                conn.SetCustomerHeaders(customHeaders);
                return conn.Call(operation);
            }            
        }

        public bool DummyOperation() {
            return CallAndRetry(() => conn.Proxy.DummyOperation());
        }
        
        public bool CheckGlobalAccess(out bool accessGranted, string[] sids, string serviceType, string operation) {
            var accessGrantedTemp = default(bool);
            var g = CallAndRetry(() => conn.Proxy.CheckGlobalAccess(out accessGrantedTemp, sids, serviceType, operation));
            accessGranted = accessGrantedTemp;
            return g;
        }
        
        public bool CheckScopeAccess(out bool unrestrictedAccessGranted, out System.Guid[] scopes, string[] sids, string serviceType, string operation) {
            var unrestrictedAccessGrantedTemp = default(bool);
            var scopesTemp = default(System.Guid[]);
            var g = CallAndRetry(() => conn.Proxy.CheckScopeAccess(out unrestrictedAccessGrantedTemp, out scopesTemp, sids, serviceType, operation));
            unrestrictedAccessGranted = unrestrictedAccessGrantedTemp;
            scopes = scopesTemp;
            return g;
        }
        
        public bool CheckScopeAccessMultiple(out System.Guid[][] scopes, string[] sids, string serviceType, string[] operations) {
            var scopesTemp = default(System.Guid[][]);
            var g = CallAndRetry(() => conn.Proxy.CheckScopeAccessMultiple(out scopesTemp, sids, serviceType, operations));
            scopes = scopesTemp;
            return g;
        }
        
        public bool LookupScope(out ScopeReference[] scopes, string[] names) {
            var scopesTemp = default(ScopeReference[]);
            var g = CallAndRetry(() => conn.Proxy.LookupScope(out scopesTemp, names));
            scopes = scopesTemp;
            return g;
        }

        public bool RetrieveScopes(out ScopeReference[] scopes) {
            var scopesTemp = default(ScopeReference[]);
            var g = CallAndRetry(() => conn.Proxy.RetrieveScopes(out scopesTemp));
            scopes = scopesTemp;
            return g;
        }
        
        public bool CheckGlobalAccessUsingBearerToken(out bool accessGranted, string bearerToken, string serviceType, string operation) {
            var accessGrantedTemp = default(bool);
            var g = CallAndRetry(() => conn.Proxy.CheckGlobalAccessUsingBearerToken(out accessGrantedTemp, bearerToken, serviceType, operation));
            accessGranted = accessGrantedTemp;
            return g;
        }
        
        public bool CheckScopeAccessUsingBearerToken(out bool unrestrictedAccessGranted, out System.Guid[] scopes, string bearerToken, string serviceType, string operation) {
            var unrestrictedAccessGrantedTemp = default(bool);
            var scopesTemp = default(System.Guid[]);
            var g = CallAndRetry(() => conn.Proxy.CheckScopeAccessUsingBearerToken(out unrestrictedAccessGrantedTemp, out scopesTemp, bearerToken, serviceType, operation));
            unrestrictedAccessGranted = unrestrictedAccessGrantedTemp;
            scopes = scopesTemp;
            return g;
        }
        
        public bool CheckScopeAccessMultipleUsingBearerToken(out System.Guid[][] scopes, string bearerToken, string serviceType, string[] operations) {
            var scopesTemp = default(System.Guid[][]);
            var g = CallAndRetry(() => conn.Proxy.CheckScopeAccessMultipleUsingBearerToken(out scopesTemp, bearerToken, serviceType, operations));
            scopes = scopesTemp;
            return g;
        }
        
        public int GetUserAdminType(string[] sids) {
            return CallAndRetry(() => conn.Proxy.GetUserAdminType(sids));
        }
        
        public int GetUserAdminTypeWithBearerToken(string bearerToken) {
            return CallAndRetry(() => conn.Proxy.GetUserAdminTypeWithBearerToken(bearerToken));
        }

        public System.Collections.Generic.Dictionary<string, string> GetCloudAdminDetailsAsDictionary(string id) {
            return CallAndRetry(() => conn.Proxy.GetCloudAdminDetailsAsDictionary(id));
        }
    }
}
