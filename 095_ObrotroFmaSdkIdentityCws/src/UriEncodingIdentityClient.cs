/*
 * Wraps another IIdentityClient and hands each of its methods on to it, running one identifier
 * argument through HttpUtility.UrlEncode first in many of them. The encoded argument is the
 * account, user, group, computer, container or site name or ID that the call acts on. Forest and
 * domain names, servers, credentials, keys, resource location IDs, request objects, query options
 * and cancellation tokens always go through unchanged. Calls with no such identifier are forwarded
 * untouched. The wrapper keeps no state beyond the wrapped client and a disposed flag, and the
 * Admin, Key and BaseAddress properties read straight from the wrapped client. Disposing the
 * wrapper disposes the wrapped client, so the wrapper owns that client once it has been
 * constructed.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Obrotro.CloudServices.Identity.Api;
using Obrotro.CloudServices.Identity.Api.Request;

namespace Obrotro.Fma.Sdk.Identity.Cws
{
    /// <summary>
    /// A wrapper or Decorator IdentityClient to provide URI encoding for string parameters
    /// </summary>
    /// <remarks>
    /// CWS client will Uri Encode the path segment automatically, us this wrapper around in case that's not desired
    /// </remarks>
    public class UriEncodingIdentityClient : IIdentityClient, IDisposable
    {
        /// <summary>
        /// The client that does the real work. Every method, property and Dispose goes through it,
        /// and because it is readonly the target cannot change after construction.
        /// </summary>
        private readonly IIdentityClient _nestedIdentityClient;

        #region IDisposable Support
        /// <summary>
        /// Only Dispose(bool) reads or writes this flag. The forwarding methods do not check it, so
        /// a call made after disposal still reaches the wrapped client and behaves however that
        /// client behaves once disposed.
        /// </summary>
        private bool disposedValue = false; // To detect redundant calls

        /// <summary>
        /// The given client is stored as is and disposed along with this wrapper, so the caller
        /// should not dispose it separately. Every member dereferences it, so a null client fails
        /// at the first call rather than here.
        /// </summary>
        public UriEncodingIdentityClient(IIdentityClient client)
        {
            _nestedIdentityClient = client;
        }

        /// <summary>
        /// Nothing here names an entity, so the call and its token go through unchanged.
        /// </summary>
        public Task<ApiGetForestsResult> GetForests(CancellationToken? cancellationToken = null)
        {
            return _nestedIdentityClient.GetForests(cancellationToken);
        }

        /// <summary>
        /// forestId is forwarded as given. The forest and domain arguments are never encoded
        /// anywhere in this class; only the entity identifier below them is.
        /// </summary>
        public Task<ApiGetForestResult> GetForest(string forestId, IdentityProvider provider, System.Threading.CancellationToken? cancellationToken = null)
        {
            return _nestedIdentityClient.GetForest(forestId, provider, cancellationToken);
        }

        /// <summary>
        /// A straight pass-through. forestId reaches the wrapped client exactly as the caller wrote
        /// it.
        /// </summary>
        public Task<ApiGetForestADPreferenceResult> GetForestPreferredAgentType(string forestId, System.Threading.CancellationToken? cancellationToken = null)
        {
            return _nestedIdentityClient.GetForestPreferredAgentType(forestId, cancellationToken);
        }

        /// <summary>
        /// The model is handed on as the same object reference. This wrapper neither reads nor
        /// changes it.
        /// </summary>
        public Task<ApiGetForestADPreferenceResult> UpdateForestPreferredAgentType(string forestId, ApiUpdateForestADPreferenceModel model, CancellationToken? cancellationToken = null)
        {
            return _nestedIdentityClient.UpdateForestPreferredAgentType(forestId, model, cancellationToken);
        }

        /// <summary>
        /// The filter object is passed through untouched. Any names inside it are not encoded by
        /// this wrapper.
        /// </summary>
        public Task<ApiGetAllForestAgentsResult> GetForestAgents(ApiGetForestAgentsFilter filter, System.Threading.CancellationToken? cancellationToken = null)
        {
            return _nestedIdentityClient.GetForestAgents(filter, cancellationToken);
        }

        /// <summary>
        /// C# takes default parameter values from the static type at the call site. A caller
        /// holding this object as IIdentityClient therefore gets the interface's defaults, and only
        /// a caller typed as this class gets the defaults written here. This holds for every
        /// optional parameter in the class.
        /// </summary>
        public Task<IEnumerable<ApiGetDomainsResult>> GetForestDomains(string forest, string admin, string key, IdentityProvider provider, string parentDomain = null, RequestQueryOptions queryOptions = null, System.Threading.CancellationToken? cancellationToken = null)
        {
            return _nestedIdentityClient.GetForestDomains(forest, admin, key, provider, parentDomain, queryOptions, cancellationToken);
        }

        /// <summary>
        /// nameOrId is forwarded without encoding here, unlike the nameOrId arguments of the
        /// dynamic group and user lookups and the site lookups further down.
        /// </summary>
        public Task<ApiGetDomainsResult> GetForestDomain(string forest, string nameOrId, string admin, string key, IdentityProvider provider, System.Threading.CancellationToken? cancellationToken = null)
        {
            return _nestedIdentityClient.GetForestDomain(forest, nameOrId, admin, key, provider, cancellationToken);
        }

        /// <summary>
        /// The two ForestDomainCertLogon overloads each forward to the nested overload with the
        /// same shape. A caller that passes no token therefore reaches the nested method that takes
        /// none.
        /// </summary>
        public Task<ApiLogonCertResult> ForestDomainCertLogon(string forest, string domain, CertLogonRequest request)
        {
            return _nestedIdentityClient.ForestDomainCertLogon(forest, domain, request);
        }

        /// <summary>
        /// forest, domain and the request object all go through as given, along with the caller's
        /// token.
        /// </summary>
        public Task<ApiLogonCertResult> ForestDomainCertLogon(string forest, string domain, CertLogonRequest request, CancellationToken cancellationToken)
        {
            return _nestedIdentityClient.ForestDomainCertLogon(forest, domain, request, cancellationToken);
        }

        /// <summary>
        /// Changes a computer account's password in a forest domain
        /// </summary>
        /// <param name="forest">Forest Fully Qualified Name or ID.</param>
        /// <param name="domain">Domain Fully Qualified Name or ID.</param>
        /// <param name="account">User Name or ID.</param>
        /// <param name="oldKey">User password Key of 128 size entered by user in clear text.</param>
        /// <param name="newKey">User password Key of 128 size entered by user in clear text.</param>
        /// <param name="server">Server Fully Qualified Name or ID.</param>
        /// <param name="admin">The admin user credentials, in base64.</param>
        /// <param name="key">The key used by an admin to access sensitive information, in base64. This parameter is optional.</param>
        /// <param name="resourceLocationId">The ID of resource location the domain controller in.</param>
        public Task<ApiResetPasswordResult> ForestDomainComputerChangePassword(IdentityProvider provider, string forest, string domain, string account, string oldKey, string newKey, string server = null, string admin = null, string key = null, string resourceLocationId = null)
        {
            // Only account is encoded. For example, "pc 01$" is sent on as "pc+01%24", with the
            // space turned into '+' and '$' percent-encoded. oldKey, newKey, admin and key pass
            // unchanged, so password characters reach the wrapped client exactly as typed. A null
            // account is passed on as null.
            return _nestedIdentityClient.ForestDomainComputerChangePassword(provider, forest, domain, HttpUtility.UrlEncode(account), oldKey, newKey, server, admin, key, resourceLocationId);
        }

        /// <summary>
        /// Same as the overload above, except for a required CancellationToken placed before the
        /// optional arguments. It maps onto the nested overload of the same shape, so argument
        /// positions line up one to one.
        /// </summary>
        public Task<ApiResetPasswordResult> ForestDomainComputerChangePassword(IdentityProvider provider, string forest, string domain, string account, string oldKey, string newKey, CancellationToken cancellationToken, string server = null, string admin = null, string key = null, string resourceLocationId = null)
        {
            // The token is inserted in the same position the nested overload expects. Only account
            // is encoded, as in the token-less version.
            return _nestedIdentityClient.ForestDomainComputerChangePassword(provider, forest, domain, HttpUtility.UrlEncode(account), oldKey, newKey, cancellationToken, server, admin, key, resourceLocationId);
        }

        /// <summary>
        /// user is encoded before forwarding. For example, "j.doe@corp" becomes "j.doe%40corp"
        /// because '.' is left alone and '@' is percent-encoded. Both keys go through untouched.
        /// </summary>
        public Task<ApiResetPasswordResult> ForestDomainChangePassword(IdentityProvider provider, string forest, string domain, string user, string oldKey, string newKey, string server = null, string admin = null, string key = null, string resourceLocationId = null)
        {
            // Encoding happens once per call here. A value the caller has already encoded would
            // have its '%' signs encoded again, so callers should pass the raw name.
            return _nestedIdentityClient.ForestDomainChangePassword(provider, forest, domain, HttpUtility.UrlEncode(user), oldKey, newKey, server, admin, key, resourceLocationId);
        }

        /// <summary>
        /// Token-taking variant of ForestDomainChangePassword. It encodes user the same way and
        /// forwards the token to the matching nested overload.
        /// </summary>
        public Task<ApiResetPasswordResult> ForestDomainChangePassword(IdentityProvider provider, string forest, string domain, string user, string oldKey, string newKey, CancellationToken cancellationToken, string server = null, string admin = null, string key = null, string resourceLocationId = null)
        {
            // The server, admin, key and resourceLocationId optionals keep their order after the
            // token, matching the nested signature.
            return _nestedIdentityClient.ForestDomainChangePassword(provider, forest, domain, HttpUtility.UrlEncode(user), oldKey, newKey, cancellationToken, server, admin, key, resourceLocationId);
        }

        /// <summary>
        /// Computer-account reset. As in the change-password methods, account is the only argument
        /// passed through UrlEncode.
        /// </summary>
        public Task<ApiResetPasswordResult> ForestDomainComputerResetPassword(IdentityProvider provider, string forest, string domain, string account, string oldKey, string newKey, string server = null, string admin = null, string key = null, string resourceLocationId = null)
        {
            // oldKey is forwarded even for a reset. The wrapper does not decide whether the
            // wrapped client uses it.
            return _nestedIdentityClient.ForestDomainComputerResetPassword(provider, forest, domain, HttpUtility.UrlEncode(account), oldKey, newKey, server, admin, key, resourceLocationId);
        }

        /// <summary>
        /// Token-taking variant of ForestDomainComputerResetPassword. It encodes account and passes
        /// everything else, including the token, straight through.
        /// </summary>
        public Task<ApiResetPasswordResult> ForestDomainComputerResetPassword(IdentityProvider provider, string forest, string domain, string account, string oldKey, string newKey, CancellationToken cancellationToken, string server = null, string admin = null, string key = null, string resourceLocationId = null)
        {
            // Mirrors the token-less call above, with cancellationToken inserted after newKey.
            return _nestedIdentityClient.ForestDomainComputerResetPassword(provider, forest, domain, HttpUtility.UrlEncode(account), oldKey, newKey, cancellationToken, server, admin, key, resourceLocationId);
        }

        /// <summary>
        /// Get Azure ADDS domain dynamic computers
        /// </summary>
        public Task<EntityComputersResult> GetForestDomainDynamicComputers(string forest, string domain, EntityRequest requestParams, CancellationToken? cancellationToken = null)
        {
            // The request object is passed as the same reference. Identifiers set inside it are
            // not encoded here, so they reach the wrapped client exactly as the caller set them.
            return _nestedIdentityClient.GetForestDomainDynamicComputers(forest, domain, requestParams, cancellationToken);
        }

        /// <summary>
        /// User password reset. user is encoded, and the old and new keys and the optional routing
        /// arguments are forwarded as given.
        /// </summary>
        public Task<ApiResetPasswordResult> ForestDomainResetPassword(IdentityProvider provider, string forest, string domain, string user, string oldKey, string newKey, string server = null, string admin = null, string key = null, string resourceLocationId = null)
        {
            // For example, a user of "a b" is sent as "a+b", since HttpUtility.UrlEncode writes
            // spaces as '+' rather than "%20".
            return _nestedIdentityClient.ForestDomainResetPassword(provider, forest, domain, HttpUtility.UrlEncode(user), oldKey, newKey, server, admin, key, resourceLocationId);
        }

        /// <summary>
        /// Token-taking variant of ForestDomainResetPassword. The encoding and the argument order
        /// are the same as in the overload above.
        /// </summary>
        public Task<ApiResetPasswordResult> ForestDomainResetPassword(IdentityProvider provider, string forest, string domain, string user, string oldKey, string newKey, CancellationToken cancellationToken, string server = null, string admin = null, string key = null, string resourceLocationId = null)
        {
            // cancellationToken sits between newKey and the optional arguments, in the position
            // the nested overload expects.
            return _nestedIdentityClient.ForestDomainResetPassword(provider, forest, domain, HttpUtility.UrlEncode(user), oldKey, newKey, cancellationToken, server, admin, key, resourceLocationId);
        }

        /// <summary>
        /// type defaults to default(CredentialType), the enum's zero value, when the caller omits
        /// it. user is encoded, while admin and key stay as given.
        /// </summary>
        public Task<ApiUnlockAccountResult> ForestDomainUnlockAccount(IdentityProvider provider, string forest, string domain, string user, string admin, string key, string server = null, CredentialType type = default(CredentialType), string resourceLocationId = null)
        {
            // Only user is rewritten. Here admin and key are required positional arguments rather
            // than optional ones, and they are passed through in the same order.
            return _nestedIdentityClient.ForestDomainUnlockAccount(provider, forest, domain, HttpUtility.UrlEncode(user), admin, key, server, type, resourceLocationId);
        }

        /// <summary>
        /// Token-taking variant of ForestDomainUnlockAccount. The token comes right after key,
        /// before the optional server, type and resourceLocationId.
        /// </summary>
        public Task<ApiUnlockAccountResult> ForestDomainUnlockAccount(IdentityProvider provider, string forest, string domain, string user, string admin, string key, CancellationToken cancellationToken, string server = null, CredentialType type = default(CredentialType), string resourceLocationId = null)
        {
            // Forwards to the nested overload with the same shape, keeping the caller's
            // CredentialType unchanged.
            return _nestedIdentityClient.ForestDomainUnlockAccount(provider, forest, domain, HttpUtility.UrlEncode(user), admin, key, cancellationToken, server, type, resourceLocationId);
        }

        /// <summary>
        /// A provider reachability check for one forest. Both the result and any fault come
        /// straight from the wrapped client's task.
        /// </summary>
        public Task<bool> GetForestProviderPing(string forest, IdentityProvider provider, System.Threading.CancellationToken? cancellationToken = null)
        {
            return _nestedIdentityClient.GetForestProviderPing(forest, provider, cancellationToken);
        }

        /// <summary>
        /// Returns the wrapped client's task as is. No await happens here, so exceptions surface to
        /// the caller through that task.
        /// </summary>
        public Task<ApiGetVersionResult> GetForestProviderVersion(string forest, IdentityProvider provider, System.Threading.CancellationToken? cancellationToken = null)
        {
            return _nestedIdentityClient.GetForestProviderVersion(forest, provider, cancellationToken);
        }

        /// <summary>
        /// Picks a preferred server using whatever credentials the wrapped client holds, since no
        /// admin or key is passed.
        /// </summary>
        public Task<ApiGetServerDetailResult> GetPreferredForestDomainServer(string forest, string domain, IdentityProvider provider, System.Threading.CancellationToken? cancellationToken = null)
        {
            return _nestedIdentityClient.GetPreferredForestDomainServer(forest, domain, provider, cancellationToken);
        }

        /// <summary>
        /// This overload carries explicit admin credentials. It forwards them unchanged alongside
        /// the forest and domain names.
        /// </summary>
        public Task<ApiGetServerDetailResult> GetPreferredForestDomainServer(string forest, string domain, string admin, string key, IdentityProvider provider, System.Threading.CancellationToken? cancellationToken = null)
        {
            return _nestedIdentityClient.GetPreferredForestDomainServer(forest, domain, admin, key, provider, cancellationToken);
        }

        /// <summary>
        /// Gets a list of servers in a domain
        /// </summary>
        /// <remarks>Requires explicitly setting admin and key to admin credentials; otherwise, it uses proxy impersonation and might not find what the Proxy does not have AD permissions for.</remarks>
        [Obsolete("Use GetForestDomainServersV2, which will replace this call in a future client.")]
        public Task<ApiGetForestDomainServersDetailResult> GetForestDomainServers(string forest, string domain, IdentityProvider provider, RequestQueryOptions queryOptions = null, System.Threading.CancellationToken? cancellationToken = null)
        {
            // The wrapper member keeps the same Obsolete attribute, so callers of the wrapper see
            // the same deprecation warning as callers of the wrapped client.
            return _nestedIdentityClient.GetForestDomainServers(forest, domain, provider, queryOptions, cancellationToken);
        }

        /// <summary>
        /// Gets a list of servers in a domain
        /// </summary>
        [Obsolete("Use GetForestDomainServersV2, which will replace this call in a future client.")]
        public Task<ApiGetForestDomainServersDetailResult> GetForestDomainServers(string forest, string domain, string admin, string key, IdentityProvider provider, RequestQueryOptions queryOptions = null, System.Threading.CancellationToken? cancellationToken = null)
        {
            // The explicit-credentials form of the obsolete server listing. It is forwarded
            // without encoding anything.
            return _nestedIdentityClient.GetForestDomainServers(forest, domain, admin, key, provider, queryOptions, cancellationToken);
        }

        /// <summary>
        /// Gets a list of servers in a domain, using queryOptions for pagination.
        /// </summary>
        /// <remarks>Requires explicitly setting Admin and Key to admin credentials; otherwise, it uses proxy impersonation and might not find what the Proxy does not have AD permissions for.</remarks>
        public Task<ApiGetForestDomainServersResult> GetForestDomainServersV2(string forest, string domain, IdentityProvider provider, RequestQueryOptions queryOptions = null, System.Threading.CancellationToken? cancellationToken = null)
        {
            // The paging settings in queryOptions are passed through as the same object. A null
            // queryOptions stays null.
            return _nestedIdentityClient.GetForestDomainServersV2(forest, domain, provider, queryOptions, cancellationToken);
        }

        /// <summary>
        /// Gets a list of servers in a domain, using queryOptions for pagination.
        /// </summary>
        public Task<ApiGetForestDomainServersResult> GetForestDomainServersV2(string forest, string domain, string admin, string key, IdentityProvider provider, RequestQueryOptions queryOptions = null, System.Threading.CancellationToken? cancellationToken = null)
        {
            // Explicit-credentials variant of GetForestDomainServersV2, forwarded argument for
            // argument.
            return _nestedIdentityClient.GetForestDomainServersV2(forest, domain, admin, key, provider, queryOptions, cancellationToken);
        }

        /// <summary>
        /// Gets an Azure ADDS domain dynamic group
        /// </summary>
        public Task<EntityGroup> GetForestDomainDynamicGroup(string forest, string domain, string nameOrId, EntityRequest requestParams, CancellationToken? cancellationToken = null)
        {
            // nameOrId is encoded, but the request parameters are not. For example, a group named
            // "Sales & Ops" is sent as "Sales+%26+Ops".
            return _nestedIdentityClient.GetForestDomainDynamicGroup(forest, domain, HttpUtility.UrlEncode(nameOrId), requestParams, cancellationToken);
        }

        /// <summary>
        /// Gets all Azure ADDS domain dynamic groups 
        /// </summary>
        public Task<EntityGroupsResult> GetForestDomainDynamicGroups(string forest, string domain, EntityEnumerationRequest requestParams, CancellationToken? cancellationToken = null)
        {
            // Listing call with no single entity name, so only the pass-through applies. Any
            // filter inside requestParams is left as the caller wrote it.
            return _nestedIdentityClient.GetForestDomainDynamicGroups(forest, domain, requestParams, cancellationToken);
        }

        /// <summary>
        /// Gets the direct members of a group in AD
        /// </summary>
        public Task<EntityGroupMembersResult> GetForestDomainDynamicGroupMembers(string forest, string domain, string nameOrId, EntityGroupMembersRequest requestParams, CancellationToken? cancellationToken = null)
        {
            // Encodes the group's nameOrId, so a name containing '/', '#' or '&' reaches the
            // wrapped client as one escaped value.
            return _nestedIdentityClient.GetForestDomainDynamicGroupMembers(forest, domain, HttpUtility.UrlEncode(nameOrId), requestParams, cancellationToken);
        }

        /// <summary>
        /// Creates a group from the request object. No argument is encoded, and the request goes on
        /// unchanged.
        /// </summary>
        public Task<ApiCreateGroupResult> ForestCreateDomainGroup(IdentityProvider provider, string forest, string domain, ApiCreateDomainGroupRequest request, string server = null, string resourceLocationId = null)
        {
            return _nestedIdentityClient.ForestCreateDomainGroup(provider, forest, domain, request, server, resourceLocationId);
        }

        /// <summary>
        /// Token-taking variant of ForestCreateDomainGroup. It forwards the token in the same
        /// position the nested overload uses.
        /// </summary>
        public Task<ApiCreateGroupResult> ForestCreateDomainGroup(IdentityProvider provider, string forest, string domain, ApiCreateDomainGroupRequest request, CancellationToken cancellationToken, string server = null, string resourceLocationId = null)
        {
            return _nestedIdentityClient.ForestCreateDomainGroup(provider, forest, domain, request, cancellationToken, server, resourceLocationId);
        }

        /// <summary>
        /// groupId is encoded before forwarding, so a group name with spaces or reserved characters
        /// is escaped in the same way as the lookups.
        /// </summary>
        public Task<ApiGenericResult> ForestDeleteDomainGroup(IdentityProvider provider, string forest, string domain, string groupId, string server = null, string resourceLocationId = null)
        {
            // server and resourceLocationId stay as given. They are not part of the encoded
            // identifier.
            return _nestedIdentityClient.ForestDeleteDomainGroup(provider, forest, domain, HttpUtility.UrlEncode(groupId), server, resourceLocationId);
        }

        /// <summary>
        /// This overload adds explicit adminUser and adminPasswordKey and a required token. Of all
        /// these arguments, only groupId is encoded.
        /// </summary>
        public Task<ApiGenericResult> ForestDeleteDomainGroup(IdentityProvider provider, string forest, string domain, string groupId, string adminUser, string adminPasswordKey, CancellationToken cancellationToken, string server = null, string resourceLocationId = null)
        {
            // The admin credentials go through untouched, so their characters are not altered by
            // the encoding applied to groupId.
            return _nestedIdentityClient.ForestDeleteDomainGroup(provider, forest, domain, HttpUtility.UrlEncode(groupId), adminUser, adminPasswordKey, cancellationToken, server, resourceLocationId);
        }

        /// <summary>
        /// userId is encoded. The groups sequence is handed on without being enumerated here, so a
        /// lazy sequence is evaluated only if and when the wrapped client reads it.
        /// </summary>
        public Task<ApiForestDomainUserGroupResult> ForestDomainUserGroupJoin(string forest, string domain, string userId, IdentityProvider provider, IEnumerable<EntityIdentifierModel> groups, string server = null, string resourceLocationId = null)
        {
            // The EntityIdentifierModel items inside groups are not encoded. Only the userId
            // argument changes.
            return _nestedIdentityClient.ForestDomainUserGroupJoin(forest, domain, HttpUtility.UrlEncode(userId), provider, groups, server, resourceLocationId);
        }

        /// <summary>
        /// Explicit-credentials, token-taking variant of the group join. It encodes only userId.
        /// </summary>
        public Task<ApiForestDomainUserGroupResult> ForestDomainUserGroupJoin(string forest, string domain, string userId, string admin, string key, IdentityProvider provider, IEnumerable<EntityIdentifierModel> groups, CancellationToken cancellationToken, string server = null, string resourceLocationId = null)
        {
            return _nestedIdentityClient.ForestDomainUserGroupJoin(forest, domain, HttpUtility.UrlEncode(userId), admin, key, provider, groups, cancellationToken, server, resourceLocationId);
        }

        /// <summary>
        /// Removes the user from the given groups. The encoding and the handling of the sequence
        /// are the same as for ForestDomainUserGroupJoin.
        /// </summary>
        public Task<ApiForestDomainUserGroupResult> ForestDomainUserGroupLeave(string forest, string domain, string userId, IdentityProvider provider, IEnumerable<EntityIdentifierModel> groups, string server = null, string resourceLocationId = null)
        {
            // userId is escaped here while groups, server and resourceLocationId go through
            // unchanged.
            return _nestedIdentityClient.ForestDomainUserGroupLeave(forest, domain, HttpUtility.UrlEncode(userId), provider, groups, server, resourceLocationId);
        }

        /// <summary>
        /// Explicit-credentials, token-taking variant of the group leave, forwarded in the nested
        /// overload's argument order.
        /// </summary>
        public Task<ApiForestDomainUserGroupResult> ForestDomainUserGroupLeave(string forest, string domain, string userId, string admin, string key, IdentityProvider provider, IEnumerable<EntityIdentifierModel> groups, CancellationToken cancellationToken, string server = null, string resourceLocationId = null)
        {
            return _nestedIdentityClient.ForestDomainUserGroupLeave(forest, domain, HttpUtility.UrlEncode(userId), admin, key, provider, groups, cancellationToken, server, resourceLocationId);
        }

        /// <summary>
        /// groupCategory defaults to "Security" and groupScope to "All" only when a caller typed as
        /// this class omits them. A caller typed as the interface gets the interface's defaults.
        /// </summary>
        public Task<ApiGetForestDomainUserGroupsResult> GetForestDomainUserGroups(string forest, string domain, string admin, string key, IdentityProvider provider, string userId, CancellationToken? cancellationToken = null, string groupCategory = "Security", string groupScope = "All")
        {
            // userId is the only encoded argument, and the two filter strings are forwarded as
            // given.
            return _nestedIdentityClient.GetForestDomainUserGroups(forest, domain, admin, key, provider, HttpUtility.UrlEncode(userId), cancellationToken, groupCategory, groupScope);
        }

        /// <summary>
        /// Single-user lookup in a domain. userId is encoded, and the nested-group and group-OID
        /// flags default to false when omitted.
        /// </summary>
        public Task<ApiGetUsersResult> GetForestDomainUser(string forest, string domain, string admin, string key, IdentityProvider provider, string userId, CancellationToken? cancellationToken = null, string server = null, string resourceLocationId = null, bool includeNestedGroups = false, bool includeGroupOids = false)
        {
            // The flags and the routing optionals keep their positions after the token, matching
            // the nested signature.
            return _nestedIdentityClient.GetForestDomainUser(forest, domain, admin, key, provider, HttpUtility.UrlEncode(userId), cancellationToken, server, resourceLocationId, includeNestedGroups, includeGroupOids);
        }

        /// <summary>
        /// Lists users with no single identifier, so nothing is encoded. queryOptions is forwarded
        /// as the same object.
        /// </summary>
        public Task<ApiGetForestDomainUsersResult> GetForestDomainUsers(string forest, string domain, string admin, string key, IdentityProvider provider, RequestQueryOptions queryOptions = null, CancellationToken? cancellationToken = null)
        {
            return _nestedIdentityClient.GetForestDomainUsers(forest, domain, admin, key, provider, queryOptions, cancellationToken);
        }

        /// <summary>
        /// Get Azure ADDS domain dynamic user
        /// </summary>
        public Task<EntityUser> GetForestDomainDynamicUser(string forest, string domain, string nameOrId, EntityRequest requestParams, CancellationToken? cancellationToken = null)
        {
            // The dynamic user's nameOrId is encoded. For example, "first last" becomes
            // "first+last", and requestParams is left untouched.
            return _nestedIdentityClient.GetForestDomainDynamicUser(forest, domain, HttpUtility.UrlEncode(nameOrId), requestParams, cancellationToken);
        }

        /// <summary>
        /// Gets all Azure ADDS domain dynamic users 
        /// </summary>
        public Task<EntityUsersResult> GetForestDomainDynamicUsers(string forest, string domain, EntityEnumerationRequest requestParams, CancellationToken? cancellationToken = null)
        {
            // Enumeration call with no identifier to escape. The request and the token pass
            // straight through.
            return _nestedIdentityClient.GetForestDomainDynamicUsers(forest, domain, requestParams, cancellationToken);
        }

        /// <summary>
        /// User creation takes its data from the request object, so no argument is encoded here.
        /// </summary>
        public Task<ApiCreateUserResult> ForestCreateDomainUser(IdentityProvider provider, string forest, string domain, ApiCreateDomainUserRequest request, string server = null, string resourceLocationId = null)
        {
            return _nestedIdentityClient.ForestCreateDomainUser(provider, forest, domain, request, server, resourceLocationId);
        }

        /// <summary>
        /// Token-taking variant of ForestCreateDomainUser. The token is forwarded ahead of the
        /// optional server and resourceLocationId.
        /// </summary>
        public Task<ApiCreateUserResult> ForestCreateDomainUser(IdentityProvider provider, string forest, string domain, ApiCreateDomainUserRequest request, CancellationToken cancellationToken, string server = null, string resourceLocationId = null)
        {
            return _nestedIdentityClient.ForestCreateDomainUser(provider, forest, domain, request, cancellationToken, server, resourceLocationId);
        }

        /// <summary>
        /// userId is encoded before the delete is forwarded, in the same way as the user lookups.
        /// </summary>
        public Task<ApiGenericResult> ForestDeleteDomainUser(IdentityProvider provider, string forest, string domain, string userId, string server = null, string resourceLocationId = null)
        {
            return _nestedIdentityClient.ForestDeleteDomainUser(provider, forest, domain, HttpUtility.UrlEncode(userId), server, resourceLocationId);
        }

        /// <summary>
        /// Explicit-credentials, token-taking delete. Only userId is escaped, and the admin pair
        /// goes through untouched.
        /// </summary>
        public Task<ApiGenericResult> ForestDeleteDomainUser(IdentityProvider provider, string forest, string domain, string userId, string adminUser, string adminPasswordKey, CancellationToken cancellationToken, string server = null, string resourceLocationId = null)
        {
            return _nestedIdentityClient.ForestDeleteDomainUser(provider, forest, domain, HttpUtility.UrlEncode(userId), adminUser, adminPasswordKey, cancellationToken, server, resourceLocationId);
        }

        /// <summary>
        /// Forest-wide user lookup with no domain argument. userId is encoded and filter is
        /// forwarded as given.
        /// </summary>
        public Task<ApiGetUsersResult> GetForestUser(string forest, string admin, string key, IdentityProvider provider, string userId, string filter = null, CancellationToken? cancellationToken = null, bool includeNestedGroups = false, bool includeGroupOids = false)
        {
            // filter is not encoded, so any query syntax in it reaches the wrapped client
            // unchanged.
            return _nestedIdentityClient.GetForestUser(forest, admin, key, provider, HttpUtility.UrlEncode(userId), filter, cancellationToken, includeNestedGroups, includeGroupOids);
        }

        /// <summary>
        /// Lists users across a forest. With no single identifier, the call is forwarded unchanged.
        /// </summary>
        public Task<IEnumerable<ApiGetUsersResult>> GetForestUsers(string forest, string admin, string key, IdentityProvider provider, RequestQueryOptions queryOptions = null, CancellationToken? cancellationToken = null)
        {
            return _nestedIdentityClient.GetForestUsers(forest, admin, key, provider, queryOptions, cancellationToken);
        }

        /// <summary>
        /// computerId is encoded, and setEnabled picks enable or disable in the wrapped client. The
        /// wrapper only forwards the bool.
        /// </summary>
        public Task<ApiGenericResult> ForestEnableDisableDomainComputer(IdentityProvider provider, string forest, string domain, string computerId, bool setEnabled, string server = null, string resourceLocationId = null)
        {
            return _nestedIdentityClient.ForestEnableDisableDomainComputer(provider, forest, domain, HttpUtility.UrlEncode(computerId), setEnabled, server, resourceLocationId);
        }

        /// <summary>
        /// Explicit-credentials, token-taking variant of ForestEnableDisableDomainComputer, with
        /// computerId as the one encoded value.
        /// </summary>
        public Task<ApiGenericResult> ForestEnableDisableDomainComputer(IdentityProvider provider, string forest, string domain, string computerId, bool setEnabled, string adminUser, string adminPasswordKey, CancellationToken cancellationToken, string server = null, string resourceLocationId = null)
        {
            return _nestedIdentityClient.ForestEnableDisableDomainComputer(provider, forest, domain, HttpUtility.UrlEncode(computerId), setEnabled, adminUser, adminPasswordKey, cancellationToken, server, resourceLocationId);
        }

        /// <summary>
        /// Creating a computer forwards every argument as given, including computerName and
        /// computerAccountName. Nothing is encoded in either overload.
        /// </summary>
        public Task<ApiCreateComputerResult> ForestCreateDomainComputer(IdentityProvider provider, string forest, string domain, string container, string computerName, string computerAccountName, string passwordKey, string displayName = null, string dnsHostName = null, IEnumerable<string> servicePrincipleNames = null, string server = null, string resourceLocationId = null, string userCertificate = null)
        {
            return _nestedIdentityClient.ForestCreateDomainComputer(provider, forest, domain, container, computerName, computerAccountName, passwordKey, displayName, dnsHostName, servicePrincipleNames, server, resourceLocationId, userCertificate);
        }

        /// <summary>
        /// Token-taking creation variant. The admin pair and token come before the display, DNS,
        /// SPN, server, location and certificate optionals, in the nested order.
        /// </summary>
        public Task<ApiCreateComputerResult> ForestCreateDomainComputer(IdentityProvider provider, string forest, string domain, string container, string computerName, string computerAccountName, string passwordKey, string adminUser, string adminPasswordKey, CancellationToken cancellationToken, string displayName = null, string dnsHostName = null, IEnumerable<string> servicePrincipleNames = null, string server = null, string resourceLocationId = null, string userCertificate = null)
        {
            return _nestedIdentityClient.ForestCreateDomainComputer(provider, forest, domain, container, computerName, computerAccountName, passwordKey, adminUser, adminPasswordKey, cancellationToken, displayName, dnsHostName, servicePrincipleNames, server, resourceLocationId, userCertificate);
        }

        /// <summary>
        /// id is forwarded without encoding in both update overloads. The certificate, container
        /// and filter strings also go through as given.
        /// </summary>
        public Task<ApiGetComputersResult> ForestUpdateDomainComputer(string forest, string domain, string id, IdentityProvider provider, string userCertificate = null, string container = null, string filter = null, string server = null, CancellationToken? cancellationToken = null, string resourceLocationId = null)
        {
            return _nestedIdentityClient.ForestUpdateDomainComputer(forest, domain, id, provider, userCertificate, container, filter, server, cancellationToken, resourceLocationId);
        }

        /// <summary>
        /// Same as the update above, with explicit admin and adminKey and the computer ID named
        /// computerId.
        /// </summary>
        public Task<ApiGetComputersResult> ForestUpdateDomainComputer(string forest, string domain, string computerId, string admin, string adminKey, IdentityProvider provider, string userCertificate = null, string container = null, string filter = null, string server = null, CancellationToken? cancellationToken = null, string resourceLocationId = null)
        {
            return _nestedIdentityClient.ForestUpdateDomainComputer(forest, domain, computerId, admin, adminKey, provider, userCertificate, container, filter, server, cancellationToken, resourceLocationId);
        }

        /// <summary>
        /// computerId is encoded before the delete is forwarded. server and resourceLocationId are
        /// left as given.
        /// </summary>
        public Task<ApiGenericResult> ForestDeleteDomainComputer(IdentityProvider provider, string forest, string domain, string computerId, string server = null, string resourceLocationId = null)
        {
            return _nestedIdentityClient.ForestDeleteDomainComputer(provider, forest, domain, HttpUtility.UrlEncode(computerId), server, resourceLocationId);
        }

        /// <summary>
        /// Explicit-credentials, token-taking delete of a computer. Only computerId is escaped.
        /// </summary>
        public Task<ApiGenericResult> ForestDeleteDomainComputer(IdentityProvider provider, string forest, string domain, string computerId, string adminUser, string adminPasswordKey, CancellationToken cancellationToken, string server = null, string resourceLocationId = null)
        {
            return _nestedIdentityClient.ForestDeleteDomainComputer(provider, forest, domain, HttpUtility.UrlEncode(computerId), adminUser, adminPasswordKey, cancellationToken, server, resourceLocationId);
        }

        /// <summary>
        /// Use the associated resource location for an internal domain to query the domain AD.
        /// In a resource location aware solution, all domain controllers associated with an internal domain will have a 
        /// resource location ID and the criteria for reaching out to a domain for some operation is:
        /// 
        /// 1. Query the domain with the resource location ID, if:
        ///    A. The domain has an associated resource location ID
        ///    B. The client has the required admin credentials to query the domain AD.
        ///    
        /// 2. Query the domain with any internal domain controller, if:
        ///    A. The domain does NOT have an associated resource location ID
        ///    B. The client has the required admin credentials to query the domain AD.
        ///    
        /// 3. Query the domain with any internal or external domain controller if:
        ///    A. The client does not have the required admin credentials to query the domain AD.
        ///        
        /// Therefore, when doing an query we need to consider both the current mechanism and the new 
        /// mechanism for querying a domain AD involving a resource location id.
        /// 
        /// In the previous version of the CDS API for GetForestDomainComputers, all of the parameters to query the active directory for computers where passed into the API directly 
        /// in the past (forest, domain, provider, filter, server, admin, key).
        /// 
        /// In the new version of the CDS API the parameters related to querying the active directory 
        /// are wrapped in RequestQueryOptions. Additionally, the RequestQueryOptions class supports 
        /// the new mechanism for querying a domain, which is to specify a Resource Location ID for the domain targeted.
        /// </summary>
        public Task<ApiGetForestDomainComputersResult> GetForestDomainComputers(string forest, string domain, IdentityProvider provider, RequestQueryOptions requestQueryOptions, string server = null, CancellationToken? cancellationToken = null, string resourceLocationId = null)
        {
            // server and resourceLocationId arrive as separate arguments in addition to whatever
            // requestQueryOptions holds. The wrapper forwards both without reconciling them.
            return _nestedIdentityClient.GetForestDomainComputers(forest, domain, provider, requestQueryOptions, server, cancellationToken, resourceLocationId);
        }

        /// <summary>
        /// The method that is used to query a forest domain for computers
        /// </summary>
        public Task<ApiGetForestDomainComputersResult> GetForestDomainComputers(string forest, string domain, string admin, string key, IdentityProvider provider, RequestQueryOptions requestQueryOptions, string server = null, CancellationToken? cancellationToken = null, string resourceLocationId = null)
        {
            // The explicit-credentials form adds admin and key ahead of provider. It is forwarded
            // argument for argument with nothing encoded.
            return _nestedIdentityClient.GetForestDomainComputers(forest, domain, admin, key, provider, requestQueryOptions, server, cancellationToken, resourceLocationId);
        }

        /// <summary>
        /// Single computer lookup. id is encoded, and includeNestedGroups defaults to false when
        /// omitted.
        /// </summary>
        public Task<ApiGetComputersResult> GetForestDomainComputer(string forest, string domain, string id, IdentityProvider provider, string filter = null, string server = null, CancellationToken? cancellationToken = null, string resourceLocationId = null, bool includeNestedGroups = false)
        {
            // For example, an id of "HOST 7" is sent as "HOST+7". filter and server are not
            // touched.
            return _nestedIdentityClient.GetForestDomainComputer(forest, domain, HttpUtility.UrlEncode(id), provider, filter, server, cancellationToken, resourceLocationId, includeNestedGroups);
        }

        /// <summary>
        /// In this overload admin and key come before id. Only id is encoded, at its own position
        /// in the argument list.
        /// </summary>
        public Task<ApiGetComputersResult> GetForestDomainComputer(string forest, string domain, string admin, string key, string id, IdentityProvider provider, string filter = null, string server = null, CancellationToken? cancellationToken = null, string resourceLocationId = null, bool includeNestedGroups = false)
        {
            return _nestedIdentityClient.GetForestDomainComputer(forest, domain, admin, key, HttpUtility.UrlEncode(id), provider, filter, server, cancellationToken, resourceLocationId, includeNestedGroups);
        }

        /// <summary>
        /// Forest-wide computer lookup. id is encoded and the admin credentials pass through
        /// unchanged.
        /// </summary>
        public Task<ApiGetComputersResult> GetForestComputer(string forest, string admin, string key, IdentityProvider provider, string id, string filter = null, CancellationToken? cancellationToken = null, bool includeNestedGroups = false)
        {
            return _nestedIdentityClient.GetForestComputer(forest, admin, key, provider, HttpUtility.UrlEncode(id), filter, cancellationToken, includeNestedGroups);
        }

        /// <summary>
        /// nameOrId is the forest here, not a computer, and it is forwarded without encoding like
        /// the other forest arguments.
        /// </summary>
        public Task<IEnumerable<ApiGetComputersResult>> GetForestComputers(string nameOrId, string admin, string key, IdentityProvider provider, RequestQueryOptions queryOptions = null, CancellationToken? cancellationToken = null)
        {
            return _nestedIdentityClient.GetForestComputers(nameOrId, admin, key, provider, queryOptions, cancellationToken);
        }

        /// <summary>
        /// skip, take and recursive are nullable. A null is passed on as null, leaving the wrapped
        /// client to decide what an absent value means.
        /// </summary>
        public Task<ApiGetForestDomainContainersResult> GetForestDomainContainers(string forest, string domain, IdentityProvider provider, string filter = null, int? skip = null, int? take = null, string container = null, bool? recursive = null, CancellationToken? cancellationToken = null)
        {
            return _nestedIdentityClient.GetForestDomainContainers(forest, domain, provider, filter, skip, take, container, recursive, cancellationToken);
        }

        /// <summary>
        /// Explicit-credentials variant of the container listing, with the same paging arguments
        /// forwarded unchanged.
        /// </summary>
        public Task<ApiGetForestDomainContainersResult> GetForestDomainContainers(string forest, string domain, string admin, string key, IdentityProvider provider, string filter = null, int? skip = null, int? take = null, string container = null, bool? recursive = null, CancellationToken? cancellationToken = null)
        {
            return _nestedIdentityClient.GetForestDomainContainers(forest, domain, admin, key, provider, filter, skip, take, container, recursive, cancellationToken);
        }

        /// <summary>
        /// This overload takes queryOptions first instead of individual paging arguments. It
        /// matches the nested overload with the same parameter order.
        /// </summary>
        public Task<ApiGetForestDomainContainersResult> GetForestDomainContainers(RequestQueryOptions queryOptions, string forest, string domain, string admin, string key, IdentityProvider provider, CancellationToken? cancellationToken = null)
        {
            return _nestedIdentityClient.GetForestDomainContainers(queryOptions, forest, domain, admin, key, provider, cancellationToken);
        }

        /// <summary>
        /// Single container lookup. id is encoded, so a name with commas or '=' signs is escaped
        /// into one value.
        /// </summary>
        public Task<ApiGetContainersResult> GetForestDomainContainer(string forest, string domain, string id, IdentityProvider provider, string filter = null, CancellationToken? cancellationToken = null, string server = null, string resourceLocationId = null)
        {
            // For example, "OU=Sales,DC=corp" becomes "OU%3dSales%2cDC%3dcorp", since
            // HttpUtility.UrlEncode writes lowercase hex.
            return _nestedIdentityClient.GetForestDomainContainer(forest, domain, HttpUtility.UrlEncode(id), provider, filter, cancellationToken, server, resourceLocationId);
        }

        /// <summary>
        /// Explicit-credentials container lookup. It encodes id and forwards the routing optionals
        /// in the nested order.
        /// </summary>
        public Task<ApiGetContainersResult> GetForestDomainContainer(string forest, string domain, string admin, string key, string id, IdentityProvider provider, CancellationToken? cancellationToken = null, string server = null, string resourceLocationId = null)
        {
            return _nestedIdentityClient.GetForestDomainContainer(forest, domain, admin, key, HttpUtility.UrlEncode(id), provider, cancellationToken, server, resourceLocationId);
        }

        /// <summary>
        /// Here nameOrId is the container and is encoded, while forest is passed as given.
        /// </summary>
        public Task<ApiGetContainersResult> GetForestContainer(string forest, string nameOrId, string admin, string key, IdentityProvider provider, CancellationToken? cancellationToken = null)
        {
            return _nestedIdentityClient.GetForestContainer(forest, HttpUtility.UrlEncode(nameOrId), admin, key, provider, cancellationToken);
        }

        /// <summary>
        /// nameOrId names the forest in this listing call, so it is forwarded unencoded.
        /// </summary>
        public Task<IEnumerable<ApiGetContainersResult>> GetForestContainers(string nameOrId, string admin, string key, IdentityProvider provider, RequestQueryOptions queryOptions = null, CancellationToken? cancellationToken = null)
        {
            return _nestedIdentityClient.GetForestContainers(nameOrId, admin, key, provider, queryOptions, cancellationToken);
        }

        /// <summary>
        /// parentContainer and containerName go through unencoded when creating a container, and
        /// isDemoContainer defaults to false.
        /// </summary>
        public Task<ApiCreateContainerResult> ForestCreateDomainContainer(IdentityProvider provider, string forest, string domain, string parentContainer, string containerName, string server = null, bool isDemoContainer = false, string resourceLocationId = null)
        {
            return _nestedIdentityClient.ForestCreateDomainContainer(provider, forest, domain, parentContainer, containerName, server, isDemoContainer, resourceLocationId);
        }

        /// <summary>
        /// Token-taking container creation with explicit admin credentials. No argument is encoded.
        /// </summary>
        public Task<ApiCreateContainerResult> ForestCreateDomainContainer(IdentityProvider provider, string forest, string domain, string parentContainer, string containerName, string adminUser, string adminPasswordKey, CancellationToken cancellationToken, string server = null, bool isDemoContainer = false, string resourceLocationId = null)
        {
            return _nestedIdentityClient.ForestCreateDomainContainer(provider, forest, domain, parentContainer, containerName, adminUser, adminPasswordKey, cancellationToken, server, isDemoContainer, resourceLocationId);
        }

        /// <summary>
        /// container is encoded for the delete, unlike the container arguments of the listing and
        /// creation calls.
        /// </summary>
        public Task<ApiGenericResult> ForestDeleteDomainContainer(IdentityProvider provider, string forest, string domain, string container, string server = null, string resourceLocationId = null)
        {
            return _nestedIdentityClient.ForestDeleteDomainContainer(provider, forest, domain, HttpUtility.UrlEncode(container), server, resourceLocationId);
        }

        /// <summary>
        /// Explicit-credentials, token-taking delete of a container. Only the container argument is
        /// escaped.
        /// </summary>
        public Task<ApiGenericResult> ForestDeleteDomainContainer(IdentityProvider provider, string forest, string domain, string container, string adminUser, string adminPasswordKey, CancellationToken cancellationToken, string server = null, string resourceLocationId = null)
        {
            return _nestedIdentityClient.ForestDeleteDomainContainer(provider, forest, domain, HttpUtility.UrlEncode(container), adminUser, adminPasswordKey, cancellationToken, server, resourceLocationId);
        }

        /// <summary>
        /// Lists forest sites. Credentials and paging are optional and are forwarded as given,
        /// including nulls.
        /// </summary>
        public Task<ApiGetSitesResult> GetForestSites(string forest, IdentityProvider provider, string admin = null, string key = null, string filter = null, int? skip = null, int? take = null, CancellationToken? cancellationToken = null)
        {
            return _nestedIdentityClient.GetForestSites(forest, provider, admin, key, filter, skip, take, cancellationToken);
        }

        /// <summary>
        /// The site's nameOrId is encoded, while admin and key stay as the caller passed them.
        /// </summary>
        public Task<ApiGetSiteResult> GetForestSite(string forest, string nameOrId, IdentityProvider provider, string admin = null, string key = null, CancellationToken? cancellationToken = null)
        {
            return _nestedIdentityClient.GetForestSite(forest, HttpUtility.UrlEncode(nameOrId), provider, admin, key, cancellationToken);
        }

        /// <summary>
        /// Domain-scoped site listing, forwarded unchanged because no single site is named.
        /// </summary>
        public Task<ApiGetSitesResult> GetForestDomainSites(string forest, string domain, IdentityProvider provider, string admin = null, string key = null, string filter = null, int? skip = null, int? take = null, CancellationToken? cancellationToken = null)
        {
            return _nestedIdentityClient.GetForestDomainSites(forest, domain, provider, admin, key, filter, skip, take, cancellationToken);
        }

        /// <summary>
        /// Domain-scoped single-site lookup, with nameOrId as the one encoded argument.
        /// </summary>
        public Task<ApiGetSiteResult> GetForestDomainSite(string forest, string domain, string nameOrId, IdentityProvider provider, string admin = null, string key = null, CancellationToken? cancellationToken = null)
        {
            return _nestedIdentityClient.GetForestDomainSite(forest, domain, HttpUtility.UrlEncode(nameOrId), provider, admin, key, cancellationToken);
        }

        /// <summary>
        /// The obsolete authenticate calls forward user without encoding, unlike
        /// ForestDomainLogonUser and ForestLogonUser below.
        /// </summary>
        [Obsolete("Use \"ForestDomainLogonUser\" instead")]
        public Task<ApiAuthenticateUserResult> ForestDomainAuthenticateUser(IdentityProvider provider, string forest, string domain, string user, string key)
        {
            return _nestedIdentityClient.ForestDomainAuthenticateUser(provider, forest, domain, user, key);
        }

        /// <summary>
        /// Token-taking variant of the obsolete domain authenticate. user and key are passed as
        /// given.
        /// </summary>
        [Obsolete("Use \"ForestDomainLogonUser\" instead")]
        public Task<ApiAuthenticateUserResult> ForestDomainAuthenticateUser(IdentityProvider provider, string forest, string domain, string user, string key, CancellationToken cancellationToken)
        {
            return _nestedIdentityClient.ForestDomainAuthenticateUser(provider, forest, domain, user, key, cancellationToken);
        }

        /// <summary>
        /// Obsolete forest-level authenticate, forwarded with no argument changed.
        /// </summary>
        [Obsolete("Use \"ForestLogonUser\" instead")]
        public Task<ApiAuthenticateUserResult> ForestAuthenticate(IdentityProvider provider, string forest, string user, string key)
        {
            return _nestedIdentityClient.ForestAuthenticate(provider, forest, user, key);
        }

        /// <summary>
        /// Token-taking form of the obsolete forest authenticate, with no encoding.
        /// </summary>
        [Obsolete("Use \"ForestLogonUser\" instead")]
        public Task<ApiAuthenticateUserResult> ForestAuthenticate(IdentityProvider provider, string forest, string user, string key, CancellationToken cancellationToken)
        {
            return _nestedIdentityClient.ForestAuthenticate(provider, forest, user, key, cancellationToken);
        }

        /// <summary>
        /// user is encoded while key is not, so the password reaches the wrapped client exactly as
        /// typed, '+' and '&amp;' included.
        /// </summary>
        public Task<ApiLogonUserResult> ForestDomainLogonUser(IdentityProvider provider, string forest, string domain, string user, string key)
        {
            // For example, "corp\jdoe" is forwarded as "corp%5cjdoe". A null user is passed on as
            // null.
            return _nestedIdentityClient.ForestDomainLogonUser(provider, forest, domain, HttpUtility.UrlEncode(user), key);
        }

        /// <summary>
        /// Token-taking variant of ForestDomainLogonUser, with the same handling of user and key.
        /// </summary>
        public Task<ApiLogonUserResult> ForestDomainLogonUser(IdentityProvider provider, string forest, string domain, string user, string key, CancellationToken cancellationToken)
        {
            return _nestedIdentityClient.ForestDomainLogonUser(provider, forest, domain, HttpUtility.UrlEncode(user), key, cancellationToken);
        }

        /// <summary>
        /// Forest-level logon. user is escaped and key is left untouched.
        /// </summary>
        public Task<ApiLogonUserResult> ForestLogonUser(IdentityProvider provider, string forest, string user, string key)
        {
            return _nestedIdentityClient.ForestLogonUser(provider, forest, HttpUtility.UrlEncode(user), key);
        }

        /// <summary>
        /// Token-taking forest-level logon, forwarded to the nested overload with the same shape.
        /// </summary>
        public Task<ApiLogonUserResult> ForestLogonUser(IdentityProvider provider, string forest, string user, string key, CancellationToken cancellationToken)
        {
            return _nestedIdentityClient.ForestLogonUser(provider, forest, HttpUtility.UrlEncode(user), key, cancellationToken);
        }

        /// <summary>
        /// Subscription domain calls involve no forest entity names, so this and the calls below go
        /// through unchanged.
        /// </summary>
        public Task<ApiGetSubscriptionDomainsResult> GetSubscriptionDomains(CancellationToken? cancellationToken = null)
        {
            return _nestedIdentityClient.GetSubscriptionDomains(cancellationToken);
        }

        /// <summary>
        /// The creation model is passed as the same reference and is not inspected here.
        /// </summary>
        public Task<ApiSubscriptionDomainModel> CreateSubscriptionDomain(ApiCreateSubscriptionDomainModel domain, CancellationToken? cancellationToken = null)
        {
            return _nestedIdentityClient.CreateSubscriptionDomain(domain, cancellationToken);
        }

        /// <summary>
        /// domainId is forwarded without encoding. The task returned has no result value.
        /// </summary>
        public Task DeleteSubscriptionDomain(string domainId, CancellationToken? cancellationToken = null)
        {
            return _nestedIdentityClient.DeleteSubscriptionDomain(domainId, cancellationToken);
        }

        /// <summary>
        /// Both domainId and the update model go through as given.
        /// </summary>
        public Task UpdateSubscriptionDomain(string domainId, ApiUpdateSubscriptionDomainModel domain, CancellationToken? cancellationToken = null)
        {
            return _nestedIdentityClient.UpdateSubscriptionDomain(domainId, domain, cancellationToken);
        }

        /// <summary>
        /// Forwards the removal of the domain's primary resource location, passing domainId
        /// unchanged.
        /// </summary>
        public Task DeleteSubscriptionDomainPrimaryResourceLocationId(string domainId, CancellationToken? cancellationToken = null)
        {
            return _nestedIdentityClient.DeleteSubscriptionDomainPrimaryResourceLocationId(domainId, cancellationToken);
        }

        /// <summary>
        /// Federated domain creation, with the model forwarded as is.
        /// </summary>
        public Task<ApiSubscriptionDomainModel> CreateFederatedDomain(ApiCreateFederatedDomainModel domain, CancellationToken? cancellationToken = null)
        {
            return _nestedIdentityClient.CreateFederatedDomain(domain, cancellationToken);
        }

        /// <summary>
        /// targetCustomer and domainId are both forwarded unencoded.
        /// </summary>
        public Task DeleteFederatedDomain(string targetCustomer, string domainId, CancellationToken? cancellationToken = null)
        {
            return _nestedIdentityClient.DeleteFederatedDomain(targetCustomer, domainId, cancellationToken);
        }

        /// <summary>
        /// Provider-level ping with no forest. The call is forwarded straight through.
        /// </summary>
        public Task<bool> GetPing(IdentityProvider provider, CancellationToken? cancellationToken = null)
        {
            return _nestedIdentityClient.GetPing(provider, cancellationToken);
        }

        /// <summary>
        /// The version query is forwarded unchanged, and the result comes from the wrapped client's
        /// task.
        /// </summary>
        public Task<ApiGetVersionResult> GetVersion(IdentityProvider provider, CancellationToken? cancellationToken = null)
        {
            return _nestedIdentityClient.GetVersion(provider, cancellationToken);
        }

        /// <summary>
        /// Aggregate ping across providers, passed straight through.
        /// </summary>
        public Task<ApiProviderPingsResult> GetProviderPings(CancellationToken? cancellationToken = null)
        {
            return _nestedIdentityClient.GetProviderPings(cancellationToken);
        }

        /// <summary>
        /// Aggregate provider versions, passed straight through.
        /// </summary>
        public Task<ApiProviderVersionsResult> GetProviderVersions(CancellationToken? cancellationToken = null)
        {
            return _nestedIdentityClient.GetProviderVersions(cancellationToken);
        }

        /// <summary>
        /// The health probes below all forward directly, so they report the wrapped client's state
        /// rather than the wrapper's.
        /// </summary>
        public Task<bool> StatusReadiness(CancellationToken? cancellationToken = null)
        {
            return _nestedIdentityClient.StatusReadiness(cancellationToken);
        }

        /// <summary>
        /// Returns the wrapped client's connection state object unchanged.
        /// </summary>
        public Task<Obrotro.CloudServices.Resilience.HealthMonitoring.Models.ServiceStateInfo> StatusConnect(CancellationToken? cancellationToken = null)
        {
            return _nestedIdentityClient.StatusConnect(cancellationToken);
        }

        /// <summary>
        /// Liveness probe forwarded as is.
        /// </summary>
        public Task<bool> StatusUp(CancellationToken? cancellationToken = null)
        {
            return _nestedIdentityClient.StatusUp(cancellationToken);
        }

        /// <summary>
        /// Evaluated on every access, so it always shows the wrapped client's current value rather
        /// than a copy taken at construction.
        /// </summary>
        public string Admin => _nestedIdentityClient.Admin;

        /// <summary>
        /// Read through the wrapped client in the same way as Admin, so it is never cached on the
        /// wrapper.
        /// </summary>
        public string Key => _nestedIdentityClient.Key;

        /// <summary>
        /// The base address belongs to the wrapped client. This wrapper adds no address of its own.
        /// </summary>
        public Uri BaseAddress => _nestedIdentityClient.BaseAddress;

        /// <summary>
        /// Dispose() calls this with true. A derived class overriding it must call this base
        /// version, or the wrapped client will not be disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // After the first full pass, later calls do nothing, so the wrapped client is disposed
            // at most once through this wrapper.
            if (!disposedValue)
            {
                // With disposing false, the wrapped client is left alone and only the flag is set.
                // The cast needs the wrapped client to implement IDisposable, or it throws
                // InvalidCastException.
                if (disposing)
                {
                    ((IDisposable)_nestedIdentityClient).Dispose();
                }
                // The flag is set only after the wrapped client's Dispose returns. If that call
                // throws, the flag stays false and a later Dispose tries again.
                disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            // Tells the runtime not to run a finalizer for this object, because its cleanup has
            // already run through Dispose(true).
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
