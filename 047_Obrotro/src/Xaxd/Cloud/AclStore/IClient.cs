#pragma warning disable 108 // Disable "CS0108 '{derivedDto}.ToJson()' hides inherited member '{dtoBase}.ToJson()'. Use the new keyword if hiding was intended." when an extension property name is the same as a generated type name in the service model
#pragma warning disable 114 // Disable "CS0114 '{derivedDto}.RaisePropertyChanged(String)' hides inherited member 'dtoBase.RaisePropertyChanged(String)'. To make the current member override that implementation, add the override keyword. Otherwise add the new keyword." when an extension property name is the same as a generated type name in the service model
#pragma warning disable 472 // Disable "CS0472 The result of the expression is always 'false' since a value of type 'Int32' is never equal to 'null' of type 'Int32?' for when c# generator generates
#pragma warning disable 1573 // Disable "CS1573: Parameter '...' has no matching param tag in the XML comment for ...
#pragma warning disable 1591 // Disable "CS1591: Missing XML comment for publicly visible type or member ..."

namespace Obrotro.Xaxd.Cloud.AclStore
{
    using System = global::System;
    using Microsoft.Extensions.Logging;
    using Obrotro.Xaxd.Rest.Client.Interfaces;
    using Obrotro.Xaxd.Signer.Client;


    [System.CodeDom.Compiler.GeneratedCode("NSwag", "1.0.0.0")]
    public interface IClient : Obrotro.Xaxd.Rest.Client.Interfaces.IClientBase
    {
        /// <summary>
        /// Gets a non-existent ACL.
        /// </summary>
        Acl NonExistentAcl { get; } 

        /// <summary>
        /// Gets an ACL that this client does not have access to.
        /// </summary>
        Acl NonAccessibleAcl { get; } 

        /// <summary>
        /// Gets the ACL model given the store, provider and identities if it is present in the cache.
        /// If the ACL is not present in the cache then it returns the NonExistentAcl object.
        /// </summary>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.RestClientDisposedException">A rest client exception occurred.</exception>
        System.Threading.Tasks.Task<Acl> GetCachedAclAsync(string store, string provider, string identity, string correlationId = null);

        /// <returns>A successful invocation that contains a collection of all acl stores accessible to the caller.</returns>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        System.Collections.Generic.ICollection<Store> GetAclStoresAll(string obrotro_TransactionId = null);

        /// <returns>A successful invocation that contains a collection of all acl stores accessible to the caller.</returns>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<Store>> GetAclStoresAllAsync(string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Lists all the top level ACL stores available.</summary>
        /// <returns>A successful invocation that contains a collection of acl stores accessible to the caller.</returns>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        System.Collections.Generic.ICollection<Store> GetAclStores(string obrotro_TransactionId = null);

        /// <summary>Lists all the top level ACL stores available.</summary>
        /// <returns>A successful invocation that contains a collection of acl stores accessible to the caller.</returns>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<Store>> GetAclStoresAsync(string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Gets a list of all supported Identity Providers</summary>
        /// <returns>Identity Provider List</returns>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        System.Collections.Generic.ICollection<string> GetIdentityProviders(string obrotro_TransactionId = null);

        /// <summary>Gets a list of all supported Identity Providers</summary>
        /// <returns>Identity Provider List</returns>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<string>> GetIdentityProvidersAsync(string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Execute an RPC method to perform bulk operations.</summary>
        /// <returns>A successful invocation containing the method result.</returns>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        RpcResponse ExecuteRpc(RpcRequest request, string obrotro_TransactionId = null);

        /// <summary>Execute an RPC method to perform bulk operations.</summary>
        /// <returns>A successful invocation containing the method result.</returns>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RpcResponse> ExecuteRpcAsync(RpcRequest request, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Gets ACLs from the desired ACL store.</summary>
        /// <returns>A successful invocation containing a collection of queryable Acls.</returns>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        System.Collections.Generic.ICollection<Acl> GetAclsFromStore(string store, string provider, System.Nullable<int> limit = default, string sinceIdentity = null, System.Collections.Generic.IEnumerable<string> identities = null, System.Nullable<bool> skipCache = default, string obrotro_TransactionId = null);

        /// <summary>Gets ACLs from the desired ACL store.</summary>
        /// <returns>A successful invocation containing a collection of queryable Acls.</returns>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<Acl>> GetAclsFromStoreAsync(string store, string provider, System.Nullable<int> limit = default, string sinceIdentity = null, System.Collections.Generic.IEnumerable<string> identities = null, System.Nullable<bool> skipCache = default, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Gets an ACL from the desired ACL store.</summary>
        /// <returns>A successful invocation containing the acl information</returns>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        Acl GetAcl(string store, string provider, string identity, System.Nullable<bool> skipCache = default, string obrotro_TransactionId = null);

        /// <summary>Gets an ACL from the desired ACL store.</summary>
        /// <returns>A successful invocation containing the acl information</returns>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Acl> GetAclAsync(string store, string provider, string identity, System.Nullable<bool> skipCache = default, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Update Acl by apply patch operation</summary>
        /// <returns>A successful invocation containing the modified ACL.</returns>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        Acl UpdateAcl(string store, string provider, string identity, AclStorePatchParams patchParams, string obrotro_TransactionId = null);

        /// <summary>Update Acl by apply patch operation</summary>
        /// <returns>A successful invocation containing the modified ACL.</returns>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Acl> UpdateAclAsync(string store, string provider, string identity, AclStorePatchParams patchParams, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Deletes an ACL from the desired ACL store.</summary>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        void DeleteAcl(string store, string provider, string identity, string obrotro_TransactionId = null);

        /// <summary>Deletes an ACL from the desired ACL store.</summary>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task DeleteAclAsync(string store, string provider, string identity, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Creates an ACL from the desired ACL store.</summary>
        /// <returns>A successful invocation containing the ACL that was created.</returns>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        Acl NewAcl(string store, AclBase acl, string obrotro_TransactionId = null);

        /// <summary>Creates an ACL from the desired ACL store.</summary>
        /// <returns>A successful invocation containing the ACL that was created.</returns>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Acl> NewAclAsync(string store, AclBase acl, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Disables a query of an ACL from the desired ACL store.</summary>
        /// <returns>A successful invocation containing the ACL that was disabled.</returns>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        Acl DisableAcl(string store, string provider, string identity, string obrotro_TransactionId = null);

        /// <summary>Disables a query of an ACL from the desired ACL store.</summary>
        /// <returns>A successful invocation containing the ACL that was disabled.</returns>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Acl> DisableAclAsync(string store, string provider, string identity, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Enables a query of an ACL from the desired ACL store.</summary>
        /// <returns>A successful invocation containing the ACL that was enabled.</returns>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        Acl EnableAcl(string store, string provider, string identity, string obrotro_TransactionId = null);

        /// <summary>Enables a query of an ACL from the desired ACL store.</summary>
        /// <returns>A successful invocation containing the ACL that was enabled.</returns>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Acl> EnableAclAsync(string store, string provider, string identity, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Get acl audit history</summary>
        /// <returns>A successful invocation that contains audit information related to the ACL.</returns>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        System.Collections.Generic.ICollection<AuditEntry> GetAclAudit(string store, string provider, string identity, System.Nullable<int> limit = default, System.Nullable<long> sinceEpoch = default, string obrotro_TransactionId = null);

        /// <summary>Get acl audit history</summary>
        /// <returns>A successful invocation that contains audit information related to the ACL.</returns>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<AuditEntry>> GetAclAuditAsync(string store, string provider, string identity, System.Nullable<int> limit = default, System.Nullable<long> sinceEpoch = default, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Gets ACL aliases from the desired ACL store.</summary>
        /// <returns>A successful invocation containing the acl alias.</returns>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        Acl GetAclAlias(string store, string provider, string identity, string alias, System.Nullable<bool> skipCache = default, string obrotro_TransactionId = null);

        /// <summary>Gets ACL aliases from the desired ACL store.</summary>
        /// <returns>A successful invocation containing the acl alias.</returns>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Acl> GetAclAliasAsync(string store, string provider, string identity, string alias, System.Nullable<bool> skipCache = default, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Creates ACL aliases from the desired ACL store.</summary>
        /// <returns>A successful invocation containing the acl alias.</returns>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        Acl NewAclAliases(string store, string provider, string identity, string alias, string obrotro_TransactionId = null);

        /// <summary>Creates ACL aliases from the desired ACL store.</summary>
        /// <returns>A successful invocation containing the acl alias.</returns>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Acl> NewAclAliasesAsync(string store, string provider, string identity, string alias, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Deletes ACL aliases from the desired ACL store.</summary>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        void DeleteAclAlias(string store, string provider, string identity, string alias, string obrotro_TransactionId = null);

        /// <summary>Deletes ACL aliases from the desired ACL store.</summary>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task DeleteAclAliasAsync(string store, string provider, string identity, string alias, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Gets ACL aliases from the desired ACL store.</summary>
        /// <returns>A successful invocation containing a collection of queryable Acls.</returns>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        System.Collections.Generic.ICollection<Acl> GetAclAliases(string store, string provider, string identity, System.Nullable<int> limit = default, string sinceIdentity = null, System.Nullable<bool> skipCache = default, string obrotro_TransactionId = null);

        /// <summary>Gets ACL aliases from the desired ACL store.</summary>
        /// <returns>A successful invocation containing a collection of queryable Acls.</returns>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<Acl>> GetAclAliasesAsync(string store, string provider, string identity, System.Nullable<int> limit = default, string sinceIdentity = null, System.Nullable<bool> skipCache = default, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Deletes all ACLs from the desired ACL store.</summary>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        void DeleteAclAliases(string store, string provider, string identity, string obrotro_TransactionId = null);

        /// <summary>Deletes all ACLs from the desired ACL store.</summary>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task DeleteAclAliasesAsync(string store, string provider, string identity, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Lists policy associations for an ACL</summary>
        /// <returns>A successful invocation that contains a collection of policy association(s) related to the ACL.</returns>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        System.Collections.Generic.ICollection<AclPolicyAssociation> GetAclPolicyAssociations(string store, string provider, string identity, System.Nullable<bool> skipCache = default, string obrotro_TransactionId = null);

        /// <summary>Lists policy associations for an ACL</summary>
        /// <returns>A successful invocation that contains a collection of policy association(s) related to the ACL.</returns>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<AclPolicyAssociation>> GetAclPolicyAssociationsAsync(string store, string provider, string identity, System.Nullable<bool> skipCache = default, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Attaches a policy to Acl.</summary>
        /// <returns>A successful invocation that contains an association between the corresponding ACL and policy.</returns>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        AclPolicyAssociation AttachPolicyToAcl(string store, string provider, string identity, AclPolicyAssociationBase policyAssociation, string obrotro_TransactionId = null);

        /// <summary>Attaches a policy to Acl.</summary>
        /// <returns>A successful invocation that contains an association between the corresponding ACL and policy.</returns>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<AclPolicyAssociation> AttachPolicyToAclAsync(string store, string provider, string identity, AclPolicyAssociationBase policyAssociation, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Gets the policy association associated with an ACL give a query identifier</summary>
        /// <returns>A successful invocation that contains an association of a Policy with an ACL.</returns>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        AclPolicyAssociation GetAclPolicyAssociation(string store, string provider, string identity, string associationId, System.Nullable<bool> skipCache = default, string obrotro_TransactionId = null);

        /// <summary>Gets the policy association associated with an ACL give a query identifier</summary>
        /// <returns>A successful invocation that contains an association of a Policy with an ACL.</returns>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<AclPolicyAssociation> GetAclPolicyAssociationAsync(string store, string provider, string identity, string associationId, System.Nullable<bool> skipCache = default, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>Deletes a policy to Acl association based on a query identifier</summary>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        void DetachPolicyFromAcl(string store, string provider, string identity, string associationId, string obrotro_TransactionId = null);

        /// <summary>Deletes a policy to Acl association based on a query identifier</summary>
        /// <exception cref="Obrotro.Xaxd.Rest.Client.Interfaces.SwaggerException">A server side error occurred.</exception>
        System.Threading.Tasks.Task DetachPolicyFromAclAsync(string store, string provider, string identity, string associationId, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default);
    }
}

#pragma warning restore 1591
#pragma warning restore 1573
#pragma warning restore 472
#pragma warning restore 114
#pragma warning restore 108
