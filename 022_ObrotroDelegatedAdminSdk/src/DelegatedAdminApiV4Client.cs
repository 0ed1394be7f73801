namespace Obrotro.DelegatedAdmin.Sdk
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.ServiceModel.Security;
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Fma.Sdk.Utilities.Logging;
    using System.Collections.Generic;
    using Obrotro.Xaxd.Wcf.Client.Models;
    using Obrotro.Xaxd.Authentication.Interfaces;
    using System.ServiceModel.Description;
    using System.ServiceModel.Channels;

	[GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough]
    public class DelegatedAdminApiV4Client : IDelegatedAdminApiV4
    {
        private AdminConnection<IDelegatedAdminApiV4> conn;
        private IDictionary<string, string> customHeaders;
        public void SetCustomHeaders(IDictionary<string, string> customHeaders)
        {
            this.customHeaders = customHeaders;
            conn.SetCustomerHeaders(customHeaders);
        }
        private IFmaLog log;

        /// <summary>
        /// Constructor to create the client based on the admin configuration.
        /// </summary>
        /// <param name="adminAddress"></param>
        /// <param name="endpointAddress"></param>
        /// <param name="adminBinding"></param>
        public DelegatedAdminApiV4Client(
            string adminAddress,
            string endpointAddress,
            SdkBinding? adminBinding,
            CmdletAuthType authType,
            string bearerToken,
            string adminClientIP,
            string traceParent,
            string traceState,
            IFmaLog log,
            string virtualSiteId,
             IAuthenticationProfile authenticationProfile,
            SecurityMode? securityMode
        )
        {
            conn = AdminConnection<IDelegatedAdminApiV4>.GetAdminConnection(adminAddress, endpointAddress, adminBinding, authType, bearerToken,
                                    adminClientIP, traceParent, traceState, log, virtualSiteId, authenticationProfile, securityMode);
            this.log = log;
            
        }

        private TResult CallAndRetry<TResult>(Func<TResult> operation)
        {
            try
            {
                return conn.CallAndRetry(operation);
            }
            catch
            {
                conn = AdminConnection<IDelegatedAdminApiV4>.RefreshWcf(conn, log);
                conn.SetCustomerHeaders(customHeaders);
                return conn.Call(operation);
            }
        }

        /// <summary>
        /// Dummy DelegatedAdminApiV4 Operation. Act as Wrapper.
        /// </summary>
        /// <returns></returns>
        public bool DummyOperation()
        {
             return this.CallAndRetry(() => { return conn.Proxy.DummyOperation(); });
        }

        /// <summary>
        /// This SDK API will return whether the supplied groups have access to the service/operation
        /// combination that is passed in. 
        /// </summary>
        /// <param name="sids">An array of user group SIDs to be checked.</param>
        /// <param name="serviceType">The service to be checked.</param>
        /// <param name="operation">The operation on the service to be checked.</param>
        /// <param name="accessGranted">Returns true if the specified user has the required roles,
        ///     specified by the serviceType and operation.</param>
        /// <returns></returns>
        public bool CheckGlobalAccess(
            out bool accessGranted,
            System.String[] sids,
            System.String serviceType,
            System.String operation
        )
        {
            var accessGrantedTemp = false;
            var g = this.CallAndRetry(() => { return conn.Proxy.CheckGlobalAccess(out accessGrantedTemp, sids, serviceType, operation); });
            accessGranted = accessGrantedTemp;
            return g;
        }

        /// <summary>
        /// This SDK API will return whether the supplied user groups have access to the service/operation
        /// combination that is passed in, as well as the scope identifiers that the user groups are allowed
        /// to access in respect to the service/operation combination.
        /// </summary>
        /// <param name="unrestrictedAccessGranted">Returns true if the supplied user group has unrestricted
        ///     access to the service/operation combination.</param>
        /// <param name="sids">An array of user group SIDs to be checked.</param>
        /// <param name="serviceType">The service to be checked.</param>
        /// <param name="operation">The operation on the service to be checked.</param>
        /// <param name="scopes">Returns an array of scope identifiers that the user may have some access to.</param>
        /// <returns></returns>
        public bool CheckScopeAccess(
            out bool unrestrictedAccessGranted,
            out System.Guid[] scopes,
            System.String[] sids,
            System.String serviceType,
            System.String operation
        )
        {
            var unrestrictedAccessGrantedTemp = false;
            System.Guid[] scopesTemp = null;
            var g = this.CallAndRetry(() => { return conn.Proxy.CheckScopeAccess(out unrestrictedAccessGrantedTemp, out scopesTemp, sids, serviceType, operation); });
            unrestrictedAccessGranted = unrestrictedAccessGrantedTemp;
            scopes = scopesTemp;
            return g;
        }

        /// <summary>
        /// This SDK API will return whether the supplied groups have access to the multiple service/operation
        /// combinations, as well as the scope identifiers that the user groups can access.
        /// </summary>
        /// <param name="sids">An array of user group SIDs to be checked.</param>
        /// <param name="serviceType">The service to be checked.</param>
        /// <param name="operations">The operations on the service to be checked.</param>
        /// <param name="scopes">Returns an array of scope identifiers that the user may have some access to.</param>
        /// <returns></returns>
        public bool CheckScopeAccessMultiple(
            out System.Guid[][] scopes,
            System.String[] sids,
            System.String serviceType,
            System.String[] operations
        )
        {
            System.Guid[][] scopesTemp = null;
            var g = this.CallAndRetry(() => { return conn.Proxy.CheckScopeAccessMultiple(out scopesTemp, sids, serviceType, operations); });
            scopes = scopesTemp;
            return g;
        }

        /// <summary>
        /// This SDK API will lookup the scope ID's for the specified scope names.
        /// </summary>
        /// <param name="names">An array of names to lookup scope identifiers.</param>
        /// <param name="scopes">Returns an array of scope references.</param>
        /// <returns></returns>
        public bool LookupScope(
            out Obrotro.DelegatedAdmin.Sdk.ScopeReference[] scopes,
            System.String[] names
        )
        {
            Obrotro.DelegatedAdmin.Sdk.ScopeReference[] scopesTemp = null;
            var g = this.CallAndRetry(() => { return conn.Proxy.LookupScope(out scopesTemp, names); });
            scopes = scopesTemp;
            return g;
        }

        /// <summary>
        /// This SDK API will return all defined scopes.
        /// </summary>
        /// <param name="scopes">Returns an array of scope references.</param>
        /// <returns></returns>
        public bool RetrieveScopes(
            out Obrotro.DelegatedAdmin.Sdk.ScopeReference[] scopes
        )
        {
            Obrotro.DelegatedAdmin.Sdk.ScopeReference[] scopesTemp = null;
            var g = this.CallAndRetry(() => { return conn.Proxy.RetrieveScopes(out scopesTemp); });
            scopes = scopesTemp;
            return g;
        }

        /// <summary>
        ///  This SDK API will return whether user has access to the service/operation
        ///  combination that is passed in.
        ///  Provide Bearer token to determine the respective user permissions.
        /// </summary>
        /// <param name="accessGranted"></param>
        /// <param name="bearerToken"></param>
        /// <param name="serviceType"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        public bool CheckGlobalAccessUsingBearerToken(
            out bool accessGranted,
            string bearerToken,
            string serviceType,
            string operation
        )
        {
            var accessGrantedTemp = false;
            var g = this.CallAndRetry(() => { return conn.Proxy.CheckGlobalAccessUsingBearerToken(out accessGrantedTemp, bearerToken, serviceType, operation); });
            accessGranted = accessGrantedTemp;
            return g;
        }

        /// <summary>
        ///  This SDK API will return whether user has access to the service/operation
        ///  combination that is passed in, as well as the scope identifiers that the user groups are allowed
        ///  to access in respect to the service/operation combination.
        ///  Provide Bearer token to determine the respective user permissions.
        /// </summary>
        /// <param name="unrestrictedAccessGranted"></param>
        /// <param name="scopes"></param>
        /// <param name="bearerToken"></param>
        /// <param name="serviceType"></param>
        /// <param name="operation"></param>
        /// <returns></returns>
        public bool CheckScopeAccessUsingBearerToken(
            out bool unrestrictedAccessGranted,
            out System.Guid[] scopes,
            string bearerToken,
            string serviceType,
            string operation
        )
        {
            var unrestrictedAccessGrantedTemp = false;
            System.Guid[] scopesTemp = null;
            var g = this.CallAndRetry(() => { return conn.Proxy.CheckScopeAccessUsingBearerToken(out unrestrictedAccessGrantedTemp, out scopesTemp, bearerToken, serviceType, operation); });
            unrestrictedAccessGranted = unrestrictedAccessGrantedTemp;
            scopes = scopesTemp;
            return g;
        }

        /// <summary>
        ///  This SDK API will return whether user has access to the multiple service/operation
        ///  combinations, as well as the scope identifiers that the user can access.
        ///  Provide Bearer token to determine the respective user permissions.
        /// </summary>
        /// <param name="scopes"></param>
        /// <param name="bearerToken"></param>
        /// <param name="serviceType"></param>
        /// <param name="operations"></param>
        /// <returns></returns>
        public bool CheckScopeAccessMultipleUsingBearerToken(
            out System.Guid[][] scopes,
            string bearerToken,
            string serviceType,
            string[] operations
        )
        {
            System.Guid[][] scopesTemp = null;
            var g = this.CallAndRetry(() => { return conn.Proxy.CheckScopeAccessMultipleUsingBearerToken(out scopesTemp, bearerToken, serviceType, operations); });
            scopes = scopesTemp;
            return g;
        }

        /// <summary>
        /// This SDK API will return whether user is cloud admin or on-premises admin
        /// </summary>
        /// <param name="sids">An array of user group SIDs.</param>
        /// <returns></returns>
        public int GetUserAdminType(string[] sids)
        {
            return this.CallAndRetry(() => { return conn.Proxy.GetUserAdminType(sids); });
        }

        /// <summary>
        /// This SDK API will return whether user is cloud admin or on-premises admin
        ///  Provide Bearer token to determine the respective user details.
        /// </summary>
        /// <param name="bearerToken"></param>
        /// <returns></returns>
        public int GetUserAdminTypeWithBearerToken(string bearerToken)
        {
            return this.CallAndRetry(() => { return conn.Proxy.GetUserAdminTypeWithBearerToken(bearerToken); });
        }

        /// <summary>
        ///     Gets cloud administrator details in the form of the dictionary- as a serialized dictionary.
        /// </summary>
        /// <param name="id">Cloud Administrator identifier.</param>
        /// <returns>Returns serialized cloud administrator details as a dictionary.</returns>
        public System.Collections.Generic.Dictionary<string, string> GetCloudAdminDetailsAsDictionary(
            string id
        )
        {
            return this.CallAndRetry(() => { return conn.Proxy.GetCloudAdminDetailsAsDictionary(id); });
        }

        /// <summary>
        /// This SDK API will return the scope identifiers that the user groups
        ///  are allowed to access in respect to the service/operation combination, 
        ///  which can be excluded from specific scopes.
        ///  Provide Bearer token to determine the respective user permissions.
        /// </summary>
        /// <param name="unrestrictedAccessGranted"></param>
        /// <param name="bearerToken"></param>
        /// <param name="serviceType"></param>
        /// <param name="operation"></param>
        /// <param name="operationScopes"></param>
        /// <returns></returns>
        public bool CheckScopeAccessUsingBearerTokenWithExcluded(
            out bool unrestrictedAccessGranted,
            out OperationScopesModel operationScopes,
            string bearerToken,
            string serviceType,
            string operation
        )
        {
            var unrestrictedAccessGrantedTemp = false;
            OperationScopesModel operationScopesTemp = null;
            var g = this.CallAndRetry(() => { return conn.Proxy.CheckScopeAccessUsingBearerTokenWithExcluded(out unrestrictedAccessGrantedTemp, out operationScopesTemp, bearerToken, serviceType, operation); });
            unrestrictedAccessGranted = unrestrictedAccessGrantedTemp;
            operationScopes = operationScopesTemp;
            return g;
        }

        /// <summary>
        /// This SDK API will return the scope identifiers that the user groups
        ///  are allowed to access in respect to the service/operation combination(s), 
        /// which can be excluded from specific scopes.
        ///  Provide Bearer token to determine the respective user permissions.
        /// </summary>
        /// <param name="bearerToken"></param>
        /// <param name="serviceType"></param>
        /// <param name="operations"></param>
        /// <param name="operationScopes"></param>
        /// <returns></returns>
        public bool CheckScopeAccessMultipleUsingBearerTokenWithExcluded(
            out OperationScopesModel[] operationScopes,
            string bearerToken,
            string serviceType,
            string[] operations
        )
        {
            var operationScopesTemp = default(OperationScopesModel[]);
            var g = this.CallAndRetry(() => { return conn.Proxy.CheckScopeAccessMultipleUsingBearerTokenWithExcluded(out operationScopesTemp, bearerToken, serviceType, operations); });
            operationScopes = operationScopesTemp;
            return g;
        }

        /// <summary>
        /// This SDK API will return the scope identifiers that the user groups
        ///  are allowed to access in respect to the service/operation combination, 
        ///  which can be excluded from specific scopes.
        /// </summary>
        /// <param name="unrestrictedAccessGranted"></param>
        /// <param name="sids"></param>
        /// <param name="serviceType"></param>
        /// <param name="operation"></param>
        /// <param name="operationScopes"></param>
        /// <returns></returns>
        public bool CheckScopeAccessWithExcluded(
            out bool unrestrictedAccessGranted,
            out OperationScopesModel operationScopes,
            string[] sids,
            string serviceType,
            string operation
        )
        {
            var unrestrictedAccessGrantedTemp = false;
            var operationScopesTemp = default(OperationScopesModel);
            var g = this.CallAndRetry(() => { return conn.Proxy.CheckScopeAccessWithExcluded(out unrestrictedAccessGrantedTemp, out operationScopesTemp, sids, serviceType, operation); });
            unrestrictedAccessGranted = unrestrictedAccessGrantedTemp;
            operationScopes = operationScopesTemp;
            return g;
        }

        /// <summary>
        /// This SDK API will return the scope identifiers that the user groups
        ///  are allowed to access in respect to the service/operation combination(s), 
        ///  which can be excluded from specific scopes.
        /// </summary>
        /// <param name="operationScopes"></param>
        /// <param name="sids"></param>
        /// <param name="serviceType"></param>
        /// <param name="operations"></param>
        /// <returns></returns>
        public bool CheckScopeAccessMultipleWithExcluded(
            out OperationScopesModel[] operationScopes,
            string[] sids,
            string serviceType,
            string[] operations
        )
        {
            var operationScopesTemp = default(OperationScopesModel[]);
            var g = this.CallAndRetry(() => { return conn.Proxy.CheckScopeAccessMultipleWithExcluded(out operationScopesTemp, sids, serviceType, operations); });
            operationScopes = operationScopesTemp;
            return g;
        }
    }
}
