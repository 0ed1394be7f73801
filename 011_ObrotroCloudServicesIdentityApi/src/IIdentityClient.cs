/*
 * Declares the asynchronous Identity API, addressed by forest, then domain, then object id or
 * name. It covers forest and domain lookups, users, groups, computers, containers, sites, logons,
 * password changes, subscription and federated domains, and service health. An IdentityProvider
 * argument picks the provider that serves the forest. Many calls come in pairs: a short overload,
 * and a longer one that adds explicit admin credentials, a required CancellationToken, or both.
 * Optional trailing server and resourceLocationId arguments appear on most domain write calls and
 * on several reads.
 */
namespace Obrotro.CloudServices.Identity.Api
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Obrotro.CloudServices.Identity.Api.Request;

    /// <summary>
    /// The Identity API calls of <see cref="IdentityClient"/> that its wrappers (URI encoding,
    /// trace context) pass on, plus the admin credentials and the service's base address; disposing
    /// it disposes the wrapped client.
    /// </summary>
    public interface IIdentityClient : IDisposable
    {
        /// <summary>
        /// Credential pair the client holds. Many methods take admin and key as arguments instead.
        /// The overloads without them take no credentials of their own, so what those calls send is
        /// up to the implementation.
        /// </summary>
        string Admin { get; }

        string Key { get; }

        Uri BaseAddress { get; }

        /// <summary>
        /// Takes only the nullable token, which defaults to null, so callers may omit it. The same
        /// optional form recurs on most reads here; the write pairs below use a required,
        /// non-nullable token instead.
        /// </summary>
        Task<ApiGetForestsResult> GetForests(CancellationToken? cancellationToken = null);

        Task<ApiGetForestResult> GetForest(string forestId, IdentityProvider provider, CancellationToken? cancellationToken = null);

        /// <summary>
        /// The read and the update of the preferred agent type return the same result type, so the
        /// reply to an update can be handled exactly like a fresh read.
        /// </summary>
        Task<ApiGetForestADPreferenceResult> GetForestPreferredAgentType(string forestId, CancellationToken? cancellationToken = null);

        Task<ApiGetForestADPreferenceResult> UpdateForestPreferredAgentType(string forestId, ApiUpdateForestADPreferenceModel model, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Selects agents through a filter object rather than a forest argument, unlike the other
        /// forest calls.
        /// </summary>
        Task<ApiGetAllForestAgentsResult> GetForestAgents(ApiGetForestAgentsFilter filter, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Returns a plain sequence rather than a wrapper result. Admin and key are required here,
        /// with no short overload. parentDomain defaults to null, leaving the domain list
        /// unnarrowed by a parent argument.
        /// </summary>
        Task<IEnumerable<ApiGetDomainsResult>> GetForestDomains(string forest, string admin, string key, IdentityProvider provider, string parentDomain = null, RequestQueryOptions queryOptions = null, CancellationToken? cancellationToken = null);

        Task<ApiGetDomainsResult> GetForestDomain(string forest, string nameOrId, string admin, string key, IdentityProvider provider, CancellationToken? cancellationToken = null);

        /// <summary>
        /// This overload and the next differ only by admin and key, which sit between domain and
        /// provider. Forest, domain, admin and key are all strings, so the compiler cannot catch
        /// swapped positions. Callers passing credentials positionally must keep that exact order.
        /// </summary>
        Task<ApiGetServerDetailResult> GetPreferredForestDomainServer(string forest, string domain, IdentityProvider provider, CancellationToken? cancellationToken = null);

        Task<ApiGetServerDetailResult> GetPreferredForestDomainServer(string forest, string domain, string admin, string key, IdentityProvider provider, CancellationToken? cancellationToken = null);

        Task<ApiGetForestDomainServersDetailResult> GetForestDomainServers(string forest, string domain, IdentityProvider provider, RequestQueryOptions queryOptions = null, CancellationToken? cancellationToken = null);

        Task<ApiGetForestDomainServersDetailResult> GetForestDomainServers(string forest, string domain, string admin, string key, IdentityProvider provider, RequestQueryOptions queryOptions = null, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Same parameters as GetForestDomainServers but returns ApiGetForestDomainServersResult
        /// instead of the detail result. Switching versions changes only the method name and the
        /// result type the caller reads.
        /// </summary>
        Task<ApiGetForestDomainServersResult> GetForestDomainServersV2(string forest, string domain, IdentityProvider provider, RequestQueryOptions queryOptions = null, CancellationToken? cancellationToken = null);

        Task<ApiGetForestDomainServersResult> GetForestDomainServersV2(string forest, string domain, string admin, string key, IdentityProvider provider, RequestQueryOptions queryOptions = null, CancellationToken? cancellationToken = null);

        /// <summary>
        /// The dynamic calls bundle their options in request objects and take neither provider nor
        /// credentials as separate arguments. GetForestDomainDynamicComputers takes an
        /// EntityRequest, whereas the user and group lists take an EntityEnumerationRequest.
        /// </summary>
        Task<EntityGroup> GetForestDomainDynamicGroup(string forest, string domain, string nameOrId, EntityRequest requestParams, CancellationToken? cancellationToken = null);

        Task<EntityGroupsResult> GetForestDomainDynamicGroups(string forest, string domain, EntityEnumerationRequest requestParams, CancellationToken? cancellationToken = null);

        Task<EntityGroupMembersResult> GetForestDomainDynamicGroupMembers(string forest, string domain, string nameOrId, EntityGroupMembersRequest requestParams, CancellationToken? cancellationToken = null);

        Task<ApiCreateGroupResult> ForestCreateDomainGroup(IdentityProvider provider, string forest, string domain, ApiCreateDomainGroupRequest request, string server = null, string resourceLocationId = null);

        /// <summary>
        /// Adds only a required CancellationToken to the short form, with no credentials. The token
        /// is non-optional and comes before server and resourceLocationId. Passing a token
        /// therefore selects this overload, and positional server and resource-location strings
        /// still bind after it.
        /// </summary>
        Task<ApiCreateGroupResult> ForestCreateDomainGroup(IdentityProvider provider, string forest, string domain, ApiCreateDomainGroupRequest request, CancellationToken cancellationToken, string server = null, string resourceLocationId = null);

        Task<ApiGenericResult> ForestDeleteDomainGroup(IdentityProvider provider, string forest, string domain, string groupId, string server = null, string resourceLocationId = null);

        /// <summary>
        /// Unlike group creation, the token overload of delete also requires adminUser and
        /// adminPasswordKey, which the short form lacks. User delete, computer delete, computer
        /// enable or disable, and container create and delete follow the same shape.
        /// </summary>
        Task<ApiGenericResult> ForestDeleteDomainGroup(IdentityProvider provider, string forest, string domain, string groupId, string adminUser, string adminPasswordKey, CancellationToken cancellationToken, string server = null, string resourceLocationId = null);

        Task<EntityUser> GetForestDomainDynamicUser(string forest, string domain, string nameOrId, EntityRequest requestParams, CancellationToken? cancellationToken = null);

        Task<EntityComputersResult> GetForestDomainDynamicComputers(string forest, string domain, EntityRequest requestParams, CancellationToken? cancellationToken = null);

        Task<EntityUsersResult> GetForestDomainDynamicUsers(string forest, string domain, EntityEnumerationRequest requestParams, CancellationToken? cancellationToken = null);

        Task<ApiForestDomainUserGroupResult> ForestDomainUserGroupJoin(string forest, string domain, string userId, IdentityProvider provider, IEnumerable<EntityIdentifierModel> groups, string server = null, string resourceLocationId = null);

        /// <summary>
        /// Admin and key are inserted between userId and provider, so every later argument shifts
        /// two places compared with the short form. A positional call ported from one overload to
        /// the other must be reordered.
        /// </summary>
        Task<ApiForestDomainUserGroupResult> ForestDomainUserGroupJoin(string forest, string domain, string userId, string admin, string key, IdentityProvider provider, IEnumerable<EntityIdentifierModel> groups, CancellationToken cancellationToken, string server = null, string resourceLocationId = null);

        Task<ApiForestDomainUserGroupResult> ForestDomainUserGroupLeave(string forest, string domain, string userId, IdentityProvider provider, IEnumerable<EntityIdentifierModel> groups, string server = null, string resourceLocationId = null);

        Task<ApiForestDomainUserGroupResult> ForestDomainUserGroupLeave(string forest, string domain, string userId, string admin, string key, IdentityProvider provider, IEnumerable<EntityIdentifierModel> groups, CancellationToken cancellationToken, string server = null, string resourceLocationId = null);

        /// <summary>
        /// groupCategory and groupScope default to "Security" and "All". The nullable token sits
        /// before them, so changing the category or scope is simplest with named arguments.
        /// </summary>
        Task<ApiGetForestDomainUserGroupsResult> GetForestDomainUserGroups(string forest, string domain, string admin, string key, IdentityProvider provider, string userId, CancellationToken? cancellationToken = null, string groupCategory = "Security", string groupScope = "All");

        /// <summary>
        /// includeNestedGroups and includeGroupOids default to false. The nullable token, server
        /// and resourceLocationId all come first, so callers usually pass these flags by name.
        /// </summary>
        Task<ApiGetUsersResult> GetForestDomainUser(string forest, string domain, string admin, string key, IdentityProvider provider, string userId, CancellationToken? cancellationToken = null, string server = null, string resourceLocationId = null, bool includeNestedGroups = false, bool includeGroupOids = false);

        Task<ApiGetForestDomainUsersResult> GetForestDomainUsers(string forest, string domain, string admin, string key, IdentityProvider provider, RequestQueryOptions queryOptions = null, CancellationToken? cancellationToken = null);

        Task<ApiCreateUserResult> ForestCreateDomainUser(IdentityProvider provider, string forest, string domain, ApiCreateDomainUserRequest request, string server = null, string resourceLocationId = null);

        Task<ApiCreateUserResult> ForestCreateDomainUser(IdentityProvider provider, string forest, string domain, ApiCreateDomainUserRequest request, CancellationToken cancellationToken, string server = null, string resourceLocationId = null);

        Task<ApiGenericResult> ForestDeleteDomainUser(IdentityProvider provider, string forest, string domain, string userId, string server = null, string resourceLocationId = null);

        Task<ApiGenericResult> ForestDeleteDomainUser(IdentityProvider provider, string forest, string domain, string userId, string adminUser, string adminPasswordKey, CancellationToken cancellationToken, string server = null, string resourceLocationId = null);

        /// <summary>
        /// Forest-wide lookup with no domain argument. filter is optional, and userId comes after
        /// provider, unlike the domain-level user call where it follows provider too but after
        /// admin and key.
        /// </summary>
        Task<ApiGetUsersResult> GetForestUser(string forest, string admin, string key, IdentityProvider provider, string userId, string filter = null, CancellationToken? cancellationToken = null, bool includeNestedGroups = false, bool includeGroupOids = false);

        Task<IEnumerable<ApiGetUsersResult>> GetForestUsers(string forest, string admin, string key, IdentityProvider provider, RequestQueryOptions queryOptions = null, CancellationToken? cancellationToken = null);

        /// <summary>
        /// One call both enables and disables: setEnabled true enables the computer account, false
        /// disables it.
        /// </summary>
        Task<ApiGenericResult> ForestEnableDisableDomainComputer(IdentityProvider provider, string forest, string domain, string computerId, bool setEnabled, string server = null, string resourceLocationId = null);

        Task<ApiGenericResult> ForestEnableDisableDomainComputer(IdentityProvider provider, string forest, string domain, string computerId, bool setEnabled, string adminUser, string adminPasswordKey, CancellationToken cancellationToken, string server = null, string resourceLocationId = null);

        /// <summary>
        /// Seven required arguments precede the optional ones. In the token overload, adminUser,
        /// adminPasswordKey and the token follow passwordKey. servicePrincipleNames takes a
        /// sequence and defaults to null.
        /// </summary>
        Task<ApiCreateComputerResult> ForestCreateDomainComputer(IdentityProvider provider, string forest, string domain, string container, string computerName, string computerAccountName, string passwordKey, string displayName = null, string dnsHostName = null, IEnumerable<string> servicePrincipleNames = null, string server = null, string resourceLocationId = null, string userCertificate = null);

        Task<ApiCreateComputerResult> ForestCreateDomainComputer(IdentityProvider provider, string forest, string domain, string container, string computerName, string computerAccountName, string passwordKey, string adminUser, string adminPasswordKey, CancellationToken cancellationToken, string displayName = null, string dnsHostName = null, IEnumerable<string> servicePrincipleNames = null, string server = null, string resourceLocationId = null, string userCertificate = null);

        /// <summary>
        /// Uses a nullable optional token among optional strings, unlike the create and delete
        /// pairs. The identifier is named id here but computerId in the credential overload, which
        /// matters to callers using named arguments.
        /// </summary>
        Task<ApiGetComputersResult> ForestUpdateDomainComputer(string forest, string domain, string id, IdentityProvider provider, string userCertificate = null, string container = null, string filter = null, string server = null, CancellationToken? cancellationToken = null, string resourceLocationId = null);

        Task<ApiGetComputersResult> ForestUpdateDomainComputer(string forest, string domain, string computerId, string admin, string adminKey, IdentityProvider provider, string userCertificate = null, string container = null, string filter = null, string server = null, CancellationToken? cancellationToken = null, string resourceLocationId = null);

        Task<ApiGenericResult> ForestDeleteDomainComputer(IdentityProvider provider, string forest, string domain, string computerId, string server = null, string resourceLocationId = null);

        Task<ApiGenericResult> ForestDeleteDomainComputer(IdentityProvider provider, string forest, string domain, string computerId, string adminUser, string adminPasswordKey, CancellationToken cancellationToken, string server = null, string resourceLocationId = null);

        Task<ApiGetForestDomainComputersResult> GetForestDomainComputers(string forest, string domain, IdentityProvider provider, RequestQueryOptions requestQueryOptions, string server = null, CancellationToken? cancellationToken = null, string resourceLocationId = null);

        Task<ApiGetForestDomainComputersResult> GetForestDomainComputers(string forest, string domain, string admin, string key, IdentityProvider provider, RequestQueryOptions requestQueryOptions, string server = null, CancellationToken? cancellationToken = null, string resourceLocationId = null);

        Task<ApiGetComputersResult> GetForestDomainComputer(string forest, string domain, string id, IdentityProvider provider, string filter = null, string server = null, CancellationToken? cancellationToken = null, string resourceLocationId = null, bool includeNestedGroups = false);

        /// <summary>
        /// Here id follows admin and key, while the short overload places it directly after domain.
        /// All are strings, so a positional call moved between the two overloads must be reordered
        /// by hand.
        /// </summary>
        Task<ApiGetComputersResult> GetForestDomainComputer(string forest, string domain, string admin, string key, string id, IdentityProvider provider, string filter = null, string server = null, CancellationToken? cancellationToken = null, string resourceLocationId = null, bool includeNestedGroups = false);

        Task<ApiGetComputersResult> GetForestComputer(string forest, string admin, string key, IdentityProvider provider, string id, string filter = null, CancellationToken? cancellationToken = null, bool includeNestedGroups = false);

        /// <summary>
        /// The first parameter is named nameOrId, where the other forest-wide list calls name it
        /// forest. Named-argument callers must use this name.
        /// </summary>
        Task<IEnumerable<ApiGetComputersResult>> GetForestComputers(string nameOrId, string admin, string key, IdentityProvider provider, RequestQueryOptions queryOptions = null, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Three container-list overloads exist. This one and the next page with nullable skip and
        /// take, a start container, and a recursive flag, all null by default. The third takes a
        /// RequestQueryOptions first and exists only with credentials. A call starting forest,
        /// domain, provider resolves here; forest, domain, admin, key, provider resolves to the
        /// next.
        /// </summary>
        Task<ApiGetForestDomainContainersResult> GetForestDomainContainers(string forest, string domain, IdentityProvider provider, string filter = null, int? skip = null, int? take = null, string container = null, bool? recursive = null, CancellationToken? cancellationToken = null);

        Task<ApiGetForestDomainContainersResult> GetForestDomainContainers(string forest, string domain, string admin, string key, IdentityProvider provider, string filter = null, int? skip = null, int? take = null, string container = null, bool? recursive = null, CancellationToken? cancellationToken = null);

        Task<ApiGetForestDomainContainersResult> GetForestDomainContainers(RequestQueryOptions queryOptions, string forest, string domain, string admin, string key, IdentityProvider provider, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Only this overload accepts a filter. The token sits after filter here but directly after
        /// provider in the credential overload.
        /// </summary>
        Task<ApiGetContainersResult> GetForestDomainContainer(string forest, string domain, string id, IdentityProvider provider, string filter = null, CancellationToken? cancellationToken = null, string server = null, string resourceLocationId = null);

        Task<ApiGetContainersResult> GetForestDomainContainer(string forest, string domain, string admin, string key, string id, IdentityProvider provider, CancellationToken? cancellationToken = null, string server = null, string resourceLocationId = null);

        Task<ApiGetContainersResult> GetForestContainer(string forest, string nameOrId, string admin, string key, IdentityProvider provider, CancellationToken? cancellationToken = null);

        Task<IEnumerable<ApiGetContainersResult>> GetForestContainers(string nameOrId, string admin, string key, IdentityProvider provider, RequestQueryOptions queryOptions = null, CancellationToken? cancellationToken = null);

        /// <summary>
        /// isDemoContainer defaults to false, and only the caller's explicit true changes it. The
        /// token overload adds adminUser, adminPasswordKey and a required token before server.
        /// </summary>
        Task<ApiCreateContainerResult> ForestCreateDomainContainer(IdentityProvider provider, string forest, string domain, string parentContainer, string containerName, string server = null, bool isDemoContainer = false, string resourceLocationId = null);

        Task<ApiCreateContainerResult> ForestCreateDomainContainer(IdentityProvider provider, string forest, string domain, string parentContainer, string containerName, string adminUser, string adminPasswordKey, CancellationToken cancellationToken, string server = null, bool isDemoContainer = false, string resourceLocationId = null);

        Task<ApiGenericResult> ForestDeleteDomainContainer(IdentityProvider provider, string forest, string domain, string container, string server = null, string resourceLocationId = null);

        Task<ApiGenericResult> ForestDeleteDomainContainer(IdentityProvider provider, string forest, string domain, string container, string adminUser, string adminPasswordKey, CancellationToken cancellationToken, string server = null, string resourceLocationId = null);

        /// <summary>
        /// Site calls take admin and key as optional arguments defaulting to null rather than as a
        /// separate overload. The list calls also page with nullable filter, skip and take.
        /// </summary>
        Task<ApiGetSitesResult> GetForestSites(string forest, IdentityProvider provider, string admin = null, string key = null, string filter = null, int? skip = null, int? take = null, CancellationToken? cancellationToken = null);

        Task<ApiGetSiteResult> GetForestSite(string forest, string nameOrId, IdentityProvider provider, string admin = null, string key = null, CancellationToken? cancellationToken = null);

        Task<ApiGetSitesResult> GetForestDomainSites(string forest, string domain, IdentityProvider provider, string admin = null, string key = null, string filter = null, int? skip = null, int? take = null, CancellationToken? cancellationToken = null);

        Task<ApiGetSiteResult> GetForestDomainSite(string forest, string domain, string nameOrId, IdentityProvider provider, string admin = null, string key = null, CancellationToken? cancellationToken = null);

        /// <summary>
        /// The authenticate and logon pairs differ only by the token. The short forms take no token
        /// at all, not even an optional one, so cancellation needs the long form.
        /// </summary>
        Task<ApiAuthenticateUserResult> ForestDomainAuthenticateUser(IdentityProvider provider, string forest, string domain, string user, string key);

        Task<ApiAuthenticateUserResult> ForestDomainAuthenticateUser(IdentityProvider provider, string forest, string domain, string user, string key, CancellationToken cancellationToken);

        Task<ApiAuthenticateUserResult> ForestAuthenticate(IdentityProvider provider, string forest, string user, string key);

        Task<ApiAuthenticateUserResult> ForestAuthenticate(IdentityProvider provider, string forest, string user, string key, CancellationToken cancellationToken);

        Task<ApiLogonUserResult> ForestDomainLogonUser(IdentityProvider provider, string forest, string domain, string user, string key);

        Task<ApiLogonUserResult> ForestDomainLogonUser(IdentityProvider provider, string forest, string domain, string user, string key, CancellationToken cancellationToken);

        Task<ApiLogonUserResult> ForestLogonUser(IdentityProvider provider, string forest, string user, string key);

        Task<ApiLogonUserResult> ForestLogonUser(IdentityProvider provider, string forest, string user, string key, CancellationToken cancellationToken);

        /// <summary>
        /// Takes no provider or credentials. Everything beyond forest and domain travels in the
        /// CertLogonRequest.
        /// </summary>
        Task<ApiLogonCertResult> ForestDomainCertLogon(string forest, string domain, CertLogonRequest request);

        Task<ApiLogonCertResult> ForestDomainCertLogon(string forest, string domain, CertLogonRequest request, CancellationToken cancellationToken);

        /// <summary>
        /// The password calls share one shape. oldKey and newKey are required, while server, admin,
        /// key and resourceLocationId are optional and default to null. In the token overload the
        /// token follows newKey directly. The reset calls take oldKey as well.
        /// </summary>
        Task<ApiResetPasswordResult> ForestDomainComputerChangePassword(IdentityProvider provider, string forest, string domain, string account, string oldKey, string newKey, string server = null, string admin = null, string key = null, string resourceLocationId = null);

        Task<ApiResetPasswordResult> ForestDomainComputerChangePassword(IdentityProvider provider, string forest, string domain, string account, string oldKey, string newKey, CancellationToken cancellationToken, string server = null, string admin = null, string key = null, string resourceLocationId = null);

        Task<ApiResetPasswordResult> ForestDomainChangePassword(IdentityProvider provider, string forest, string domain, string user, string oldKey, string newKey, string server = null, string admin = null, string key = null, string resourceLocationId = null);

        Task<ApiResetPasswordResult> ForestDomainChangePassword(IdentityProvider provider, string forest, string domain, string user, string oldKey, string newKey, CancellationToken cancellationToken, string server = null, string admin = null, string key = null, string resourceLocationId = null);

        Task<ApiResetPasswordResult> ForestDomainComputerResetPassword(IdentityProvider provider, string forest, string domain, string account, string oldKey, string newKey, string server = null, string admin = null, string key = null, string resourceLocationId = null);

        Task<ApiResetPasswordResult> ForestDomainComputerResetPassword(IdentityProvider provider, string forest, string domain, string account, string oldKey, string newKey, CancellationToken cancellationToken, string server = null, string admin = null, string key = null, string resourceLocationId = null);

        Task<ApiResetPasswordResult> ForestDomainResetPassword(IdentityProvider provider, string forest, string domain, string user, string oldKey, string newKey, string server = null, string admin = null, string key = null, string resourceLocationId = null);

        Task<ApiResetPasswordResult> ForestDomainResetPassword(IdentityProvider provider, string forest, string domain, string user, string oldKey, string newKey, CancellationToken cancellationToken, string server = null, string admin = null, string key = null, string resourceLocationId = null);

        /// <summary>
        /// Admin and key are required. type defaults to CredentialType.NotDefined, so a caller that
        /// does not choose one leaves the credential use at NotDefined.
        /// </summary>
        Task<ApiUnlockAccountResult> ForestDomainUnlockAccount(IdentityProvider provider, string forest, string domain, string user, string admin, string key, string server = null, CredentialType type = CredentialType.NotDefined, string resourceLocationId = null);

        Task<ApiUnlockAccountResult> ForestDomainUnlockAccount(IdentityProvider provider, string forest, string domain, string user, string admin, string key, CancellationToken cancellationToken, string server = null, CredentialType type = CredentialType.NotDefined, string resourceLocationId = null);

        /// <summary>
        /// Forest-scoped ping and version. GetPing and GetVersion below take only a provider, and
        /// GetProviderPings and GetProviderVersions take no provider at all.
        /// </summary>
        Task<bool> GetForestProviderPing(string forest, IdentityProvider provider, CancellationToken? cancellationToken = null);

        Task<ApiGetVersionResult> GetForestProviderVersion(string forest, IdentityProvider provider, CancellationToken? cancellationToken = null);

        Task<ApiGetSubscriptionDomainsResult> GetSubscriptionDomains(CancellationToken? cancellationToken = null);

        Task<ApiSubscriptionDomainModel> CreateSubscriptionDomain(ApiCreateSubscriptionDomainModel domain, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Delete, update and primary resource-location removal return a plain Task. Success is
        /// shown only by the task completing without an exception; there is no result to inspect.
        /// </summary>
        Task DeleteSubscriptionDomain(string domainId, CancellationToken? cancellationToken = null);

        Task UpdateSubscriptionDomain(string domainId, ApiUpdateSubscriptionDomainModel domain, CancellationToken? cancellationToken = null);

        Task DeleteSubscriptionDomainPrimaryResourceLocationId(string domainId, CancellationToken? cancellationToken = null);

        Task<ApiSubscriptionDomainModel> CreateFederatedDomain(ApiCreateFederatedDomainModel domain, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Deleting a federated domain needs targetCustomer besides domainId, while creating one
        /// takes everything from its model.
        /// </summary>
        Task DeleteFederatedDomain(string targetCustomer, string domainId, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Returns the health-monitoring ServiceStateInfo, while the readiness and up checks below
        /// reduce their answer to a bool.
        /// </summary>
        Task<Obrotro.CloudServices.Resilience.HealthMonitoring.Models.ServiceStateInfo> StatusConnect(CancellationToken? cancellationToken = null);

        Task<bool> StatusReadiness(CancellationToken? cancellationToken = null);

        Task<bool> StatusUp(CancellationToken? cancellationToken = null);

        Task<bool> GetPing(IdentityProvider provider, CancellationToken? cancellationToken = null);

        Task<ApiGetVersionResult> GetVersion(IdentityProvider provider, CancellationToken? cancellationToken = null);

        Task<ApiProviderPingsResult> GetProviderPings(CancellationToken? cancellationToken = null);

        Task<ApiProviderVersionsResult> GetProviderVersions(CancellationToken? cancellationToken = null);
    }
}
