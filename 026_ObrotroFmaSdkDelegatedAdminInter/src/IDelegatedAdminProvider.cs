using System;
using System.Collections.Generic;
using Obrotro.Fma.Sdk.Utilities.Service;

namespace Obrotro.Fma.Sdk.DelegatedAdminInterfaces
{
    /// <summary>
    /// Delegated admin interface
    /// </summary>
    public interface IDelegatedAdminProvider
    {
        /// <summary>
        /// Demand permission for given operation.
        /// </summary>
        /// <param name="operation">Operation requested.</param>
        void DemandPermission(string operation);
 
        /// <summary>
        /// Demand permission for given operation with service state.
        /// </summary>
        /// <param name="operation">Operation requested.</param>
        /// <param name="localAdminStates">Status code.</param>
        void DemandPermission(string operation, ServiceRegistrationStates localAdminStates);

        /// <summary>
        /// Gets user admin type for the requests
        /// </summary>
        /// <returns>Admin type</returns>
        int GetUserAdminType();

        /// <summary>
        /// Gets user role for the request with bearer token provided
        /// </summary>
        /// <param name="bearerToken">Bearer token</param>
        /// <returns>Admin type</returns>
        int GetUserAdminTypeWithBearerToken(string bearerToken);

        /// <summary>
        /// Demand permission to the operation on all scopes as per provider.
        /// </summary>
        /// <param name="operation">Operation requested.</param>
        /// <returns>Scopes to apply operation</returns>
        Guid[] DemandScopePermissions(string operation);

        /// <summary>
        /// Demand permission to the operation on all scopes as per provider.
        /// </summary>
        /// <param name="operation">Operation requested.</param>
        /// <returns>All scopes as per operation</returns>
        OperationScopes DemandScopePermissionsOperationScopes(string operation);

        /// <summary>
        /// Check permission for the operation on all scopes as per provider.
        /// </summary>
        /// <param name="operation">Operation requested.</param>
        /// <returns>Scope for  the requested operation.</returns>
        Guid[] CheckScopePermissions(string operation);

        /// <summary>
        /// Check permission for the operation on all scopes as per provider.
        /// </summary>
        /// <param name="operation">Operation requested.</param>
        /// <returns>All scopes for  the requested operation.</returns>
        OperationScopes CheckScopePermissionsOperationScopes(string operation);

        /// <summary>
        /// Check the permissions for multiple operations from the provider.
        /// </summary>
        /// <param name="operation">The operation specifier</param>
        /// <param name="sids">Array of SIDs in string format.</param>
        /// <returns>The operation scopes instance</returns>
        OperationScopes CheckScopePermissionsOperationScopes(string operation, string[] sids);

        /// <summary>
        /// Check permission for the operation on all scopes as per provider.
        /// </summary>
        /// <param name="operations">Operation requested collection</param>
        /// <returns>Scope for  the requested operation.</returns>
        Guid[][] CheckScopePermissions(string[] operations);

        /// <summary>
        /// Check permission for the operation on all scopes as per provider.
        /// </summary>
        /// <param name="operations">Operation requested collection.</param>
        /// <returns>All scopes for  the requested operation.</returns>
        OperationScopes[] CheckScopePermissionsOperationScopes(string[] operations);

        /// <summary>
        /// Check the permissions for multiple operations from the provider.
        /// </summary>
        /// <param name="operations">The operation specifier collection</param>
        /// <param name="sids">Array of SIDs in string format.</param>
        /// <returns>The operation scopes instance collection</returns>
        OperationScopes[] CheckScopePermissionsOperationScopes(string[] operations, string[] sids);

        /// <summary>
        /// Lookup scopes on collection of names.
        /// </summary>
        /// <param name="names">Scope names</param>
        /// <param name="scopes">Scope info for names</param>
        /// <returns>True is successfully looked up.</returns>
        bool LookupScope(string[] names, out ScopeReference[] scopes);

        /// <summary>
        /// Retrieve all scopes.
        /// </summary>
        /// <param name="scopes">Resulting scope references</param>
        /// <returns>True in successful</returns>
        bool RetrieveScopes(out ScopeReference[] scopes);

        /// <summary>
        /// Run action as provider admin with provided permissions.
        /// </summary>
        /// <param name="sids">Array of SIDs.</param>
        /// <param name="action">Action.</param>
        void RunAs(string[] sids,  Action action);

        /// <summary>
        /// Run action as admin with provided scope and <typeparamref name="TResult"/> return type.
        /// </summary>
        /// <typeparam name="TResult">Return type.</typeparam>
        /// <param name="sids">Scopes allowed for admin operation.</param>
        /// <param name="action">Actions returning a value.</param>
        /// <returns>Value <typeparamref name="TResult"/> returned by the action.</returns>
        TResult RunAs<TResult>(string[] sids,  Func<TResult> action);

        /// <summary>
        /// Checks if the caller is a local admin
        /// </summary>
        /// <returns>True if the caller is a local admin.</returns>
        bool CallerIsLocalAdmin();

        /// <summary>
        /// Get cloud admin details 
        /// </summary>
        /// <param name="id">Cloud admin sid</param>
        /// <returns>Specific cloud admin details</returns>
        IDictionary<string, string> GetCloudAdminDetailsAsDictionary(string id);
    }
}
