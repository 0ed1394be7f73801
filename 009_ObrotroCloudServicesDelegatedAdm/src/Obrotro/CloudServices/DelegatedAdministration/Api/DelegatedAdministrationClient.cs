/*
 * Sends calls to the delegated administration service over HTTP and turns the replies into typed
 * results. Each public method builds a relative path, escaping identifiers as single segments,
 * adds optional query pairs, then passes a send delegate through Get, Post, Put or Delete into
 * SendAsync. SendAsync runs that delegate against the clients in _clients in order: a thrown call
 * or a listed fail-over status moves on to the next client, while the first other answer, or any
 * outcome of the last client, is final. Successful replies are read as the requested type unless
 * that type is object. A client built from resilient parameters creates its fallback clients
 * itself and disposes them along with itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Obrotro.CloudServices.DelegatedAdministration.Api.Models;
using Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl;
using Obrotro.CloudServices.DelegatedAdministration.Api.Models.Consent;
using Obrotro.CloudServices.DelegatedAdministration.Api.Models.Customers;
using Obrotro.CloudServices.Resilience.FaultHandling.Client;
using Obrotro.CloudServices.Resilience.FaultHandling.Http.Strategy;
using Obrotro.CloudServices.ServiceRuntime.ApiClient;

namespace Obrotro.CloudServices.DelegatedAdministration.Api
{
	/// <summary>
	/// Client of the delegated administration service. Every call goes to a path under the service
	/// address; any failure status throws DelegatedAdministrationClientException with the status
	/// and the reply text, and a call that gets no reply throws it with ServiceUnavailable.
	/// </summary>
	public sealed class DelegatedAdministrationClient : ServiceClient, IDelegatedAdministrationClient
	{
		/// <summary>This client, then one client per fallback address of a resilient client.</summary>
		private readonly DelegatedAdministrationClient[] _clients;

		/// <summary>
		/// Field initializers run before any constructor body, so the resilient constructors can
		/// fall back to this empty list with ??. While it stays empty, no status causes fail-over,
		/// and only a thrown call moves on to the next client.
		/// </summary>
		private readonly IReadOnlyList<HttpStatusCode> _failOverStatusCodes = Array.Empty<HttpStatusCode>();

		public DelegatedAdministrationClient(Uri serviceUri, RequestSettings settings, HttpMessageHandler handler = null, bool disposeHandler = true)
			: base(serviceUri, settings, handler, disposeHandler)
		{
			// With only this client, the first attempt in SendAsync is also the last, so neither
			// the exception filter nor the fail-over check ever applies.
			_clients = new[] { this };
		}

		public DelegatedAdministrationClient(Uri serviceUri, ServiceKeyParameters parameters, HttpMessageHandler handler = null, bool disposeHandler = true)
			: base(serviceUri, parameters, handler, disposeHandler)
		{
			_clients = new[] { this };
		}

		/// <summary>
		/// Calls go to the preferred address; while fail-over is enabled, a call that gets no reply or
		/// a fail-over status moves on to the next fallback address.
		/// </summary>
		public DelegatedAdministrationClient(IResilientServiceClientParameters clientParameters, RequestSettings settings, HttpMessageHandler handler = null, bool disposeHandler = true)
			: base(PreferredUri(clientParameters), settings, handler, disposeHandler)
		{
			// Each fallback uses the single-address constructor, so it holds only itself and has
			// no fail-over of its own; SendAsync calls its Raw methods directly. It gets the same
			// handler argument and is always given disposeHandler false, whatever this client was
			// given.
			_clients = Fallbacks(clientParameters, uri => new DelegatedAdministrationClient(uri, settings, handler, false));
			// Codes come only from parameters that also implement IResiliencyStrategyPolicy and
			// return a non-null list. When that policy turns fail-over off, the codes are still
			// stored but never consulted, because _clients then holds one client and its attempt
			// is always the last.
			_failOverStatusCodes = (clientParameters as IResiliencyStrategyPolicy)?.FailOverStatusCodes ?? _failOverStatusCodes;
		}

		public DelegatedAdministrationClient(IResilientServiceClientParameters clientParameters, ServiceKeyParameters serviceKeyParameters, HttpMessageHandler handler = null, bool disposeHandler = true)
			: base(PreferredUri(clientParameters), serviceKeyParameters, handler, disposeHandler)
		{
			// Same fallback setup as the settings overload, with the key parameters passed to
			// every fallback client.
			_clients = Fallbacks(clientParameters, uri => new DelegatedAdministrationClient(uri, serviceKeyParameters, handler, false));
			_failOverStatusCodes = (clientParameters as IResiliencyStrategyPolicy)?.FailOverStatusCodes ?? _failOverStatusCodes;
		}

		#region Methods

		public Task<bool> PingAsync(CancellationToken cancellationToken) => Get<bool>("ping", cancellationToken);

		[Obsolete]
		public Task<bool> CheckAuthorizationAsync(CancellationToken cancellationToken) => Get<bool>("authorization/ping", cancellationToken);

		public Task<AdministratorsResult> GetAdministrators(int? take = null, string nextToken = "", CancellationToken cancellationToken = default)
			=> Get<AdministratorsResult>("administrators", cancellationToken, Page(take, nextToken));

		public Task<int> GetAdministratorCount(CancellationToken cancellationToken) => Get<int>("administrators/$count", cancellationToken);

		public Task<AdministratorsResultReinvite> GetAdministratorsReinvite(CancellationToken cancellationToken)
			=> Get<AdministratorsResultReinvite>("administrators/$reinvite", cancellationToken);

		public Task<AdministratorsResult> GetActiveAdministrators(int? take = null, string nextToken = "", CancellationToken cancellationToken = default)
			=> Get<AdministratorsResult>("administrators/$active", cancellationToken, Page(take, nextToken));

		/// <summary>
		/// Segment runs while the arguments of Get are evaluated, so an empty id throws from this
		/// call itself rather than from the returned task; with no token parameter, the call cannot
		/// be cancelled.
		/// </summary>
		public Task<AdministratorResult> GetAdministrator(string id) => Get<AdministratorResult>($"administrators/{Segment(id)}", default);

		/// <summary>
		/// The email goes in the query under the key email, not in the path, so it is checked with
		/// NotEmpty but not escaped here.
		/// </summary>
		public Task<AdministratorResult> GetAdministratorByEmail(string email)
			=> Get<AdministratorResult>("administrator", default, Pairing.Of(nameof(email), NotEmpty(email)));

		/// <summary>
		/// A null token becomes CancellationToken.None through GetValueOrDefault; the same holds
		/// for every nullable token parameter below.
		/// </summary>
		public Task<AdministratorAccessModel> GetAdministratorAccess(string userId, CancellationToken? cancellationToken = default)
			=> Get<AdministratorAccessModel>($"administrators/access/{Segment(userId)}", cancellationToken.GetValueOrDefault());

		/// <summary>
		/// Put&lt;object&gt; makes SendAsync skip reading the reply body, so only a failure status
		/// matters here.
		/// </summary>
		public Task UpdateAdministratorAccess(string userId, AdministratorAccessModel access, CancellationToken? cancellationToken = default)
			=> Put<object>($"administrators/access/{Segment(userId)}", access, cancellationToken.GetValueOrDefault());

		public Task<AdministratorAccessModel> GetInvitedAdministratorAccess(string principal, CancellationToken? cancellationToken = default)
			=> Get<AdministratorAccessModel>($"invitations/access/{Segment(principal)}", cancellationToken.GetValueOrDefault());

		public Task<ActivationCodeResult> UpdateInvitedAdministratorAccess(string principal, AdministratorAccessModel access, CancellationToken? cancellationToken = default)
			=> Put<ActivationCodeResult>($"invitations/access/{Segment(principal)}", access, cancellationToken.GetValueOrDefault());

		/// <summary>
		/// Overloads without a token pass default, a token that is never cancelled.
		/// </summary>
		public Task<AdministratorResult> Create(AdministratorCreate administrator) => Create(administrator, default);

		public Task<AdministratorResult> Create(AdministratorCreate administrator, CancellationToken cancellationToken)
			=> Post<AdministratorResult>("administrators", administrator, cancellationToken);

		public Task<AdministratorResult> Update(string id, AdministratorUpdate administrator) => Update(id, administrator, default);

		public Task<AdministratorResult> Update(string id, AdministratorUpdate administrator, CancellationToken cancellationToken)
			=> Put<AdministratorResult>($"administrators/{Segment(id)}", administrator, cancellationToken);

		public Task<AdministratorCustomersResult> GetCustomersByAdministratorId(string id, CancellationToken cancellationToken)
			=> Get<AdministratorCustomersResult>($"administrators/{Segment(id)}/customers", cancellationToken);

		/// <summary>
		/// Each provider becomes its own idps pair, and ucoid is appended after them: idps ["a",
		/// "b"] with ucoid "x" gives idps=a, idps=b, ucoid=x. A null idps list counts as empty, and
		/// ucoid is passed unchecked, even when null.
		/// </summary>
		public Task<AdministratorCustomersResult> GetCustomersByAdminIdentity(string userId, IEnumerable<string> idps, string ucoid, CancellationToken cancellationToken)
			=> Get<AdministratorCustomersResult>($"administrators/{Segment(userId)}/customers", cancellationToken,
				(idps ?? Enumerable.Empty<string>()).Select(idp => Pairing.Of(nameof(idps), idp)).Append(Pairing.Of(nameof(ucoid), ucoid)).ToArray());

		public Task<ActivationCode> GetOnboardingCode(string code) => GetOnboardingCode(code, default);

		public Task<ActivationCode> GetOnboardingCode(string code, CancellationToken cancellationToken)
			=> Get<ActivationCode>($"onboarding/{Segment(code)}", cancellationToken);

		public Task<AthenaActivationCode> GetAthenaOnboardingCode(string code, CancellationToken cancellationToken)
			=> Get<AthenaActivationCode>($"onboarding/athena/{Segment(code)}", cancellationToken);

		public Task<AdministratorResult> OnboardAdministrator(string code) => OnboardAdministrator(code, default(CancellationToken));

		/// <summary>
		/// Posts to the code's path through RawPostAsync with no content object, unlike Post, which
		/// always sends content through RawPostJsonAsync.
		/// </summary>
		public Task<AdministratorResult> OnboardAdministrator(string code, CancellationToken cancellationToken)
			=> SendAsync<AdministratorResult>(c => c.RawPostAsync(cancellationToken, $"onboarding/{Segment(code)}"), cancellationToken);

		public Task<AdministratorResult> OnboardAdministrator(OnboardingCreate user) => OnboardAdministrator(user, default);

		public Task<AdministratorResult> OnboardAdministrator(OnboardingCreate user, CancellationToken cancellationToken)
			=> Post<AdministratorResult>("onboarding", user, cancellationToken);

		/// <summary>
		/// The three overloads differ only in argument type, which the compiler matches to pick the
		/// endpoint: AthenaOnboardingCreate posts to onboarding/athena, StsOnboardingCreate to
		/// onboarding/sts and ExternalOnboardingCreate to onboarding/external.
		/// </summary>
		public Task<AdministratorResult> AthenaOnboardAdministrator(AthenaOnboardingCreate user, CancellationToken cancellationToken)
			=> Post<AdministratorResult>("onboarding/athena", user, cancellationToken);

		public Task<AdministratorResult> AthenaOnboardAdministrator(StsOnboardingCreate user, CancellationToken cancellationToken)
			=> Post<AdministratorResult>("onboarding/sts", user, cancellationToken);

		public Task<AdministratorResult> AthenaOnboardAdministrator(ExternalOnboardingCreate user, CancellationToken cancellationToken)
			=> Post<AdministratorResult>("onboarding/external", user, cancellationToken);

		public Task<CasAdministrator> PostCasAdministrator(CasAdministratorCreate administrator) => PostCasAdministrator(administrator, default);

		public Task<CasAdministrator> PostCasAdministrator(CasAdministratorCreate administrator, CancellationToken cancellationToken)
			=> Post<CasAdministrator>("casAdministrators", administrator, cancellationToken);

		public Task<CasAdministrator> GetCasAdministrator(string username) => GetCasAdministrator(username, default);

		public Task<CasAdministrator> GetCasAdministrator(string username, CancellationToken cancellationToken)
			=> Get<CasAdministrator>($"casAdministrators/{Segment(username)}", cancellationToken);

		public Task<ClientResultWithSecret> CreateSecureClient(ClientCreate client, CancellationToken cancellationToken)
			=> Post<ClientResultWithSecret>("secureClients", client, cancellationToken);

		public Task<CasAdministratorEntitlementsResult> GetCasUserEntitlements(string id) => GetCasUserEntitlements(id, default);

		public Task<CasAdministratorEntitlementsResult> GetCasUserEntitlements(string id, CancellationToken cancellationToken)
			=> Get<CasAdministratorEntitlementsResult>($"casAdministrators/{Segment(id)}/entitlements", cancellationToken);

		public Task DeleteSecureClient(string id, CancellationToken cancellationToken) => Delete<object>($"secureClients/{Segment(id)}", cancellationToken);

		public Task<ClientResult> GetSecureClientById(string id, CancellationToken cancellationToken)
			=> Get<ClientResult>($"secureClients/{Segment(id)}", cancellationToken);

		public Task<ClientResult> UpdateSecureClient(string id, SecureClientUpdate secureClientUpdate, CancellationToken cancellationToken)
			=> Put<ClientResult>($"secureClients/{Segment(id)}", secureClientUpdate, cancellationToken);

		[Obsolete("This method is obsolete; use GetSecureClients instead")]
		public async Task<ClientsResult> GetSecureClientsWithContinuation(CancellationToken cancellationToken, string nextToken = null, int? take = null)
			=> await Get<ClientsResultWithContinuationToken>("secureClients", cancellationToken, Pairing.Of("continuationToken", nextToken), Pairing.Of(nameof(take), take?.ToString())).ConfigureAwait(false);

		public Task<ClientsResult> GetSecureClients(CancellationToken cancellationToken) => Get<ClientsResult>("secureClients", cancellationToken);

		public Task<bool> RequestAccess(PendingAdministratorInvite user) => RequestAccess(user, default);

		public Task<bool> RequestAccess(PendingAdministratorInvite user, CancellationToken cancellationToken)
			=> Post<bool>("invitations/$requestAccess", user, cancellationToken);

		/// <summary>
		/// The compliance calls post with no content through RawPostAsync; this one reads the reply
		/// as AdministratorRefreshResult, the reset call reads a bool and the per-id refresh reads
		/// nothing.
		/// </summary>
		public Task<AdministratorRefreshResult> RefreshCompliance(CancellationToken cancellationToken)
			=> SendAsync<AdministratorRefreshResult>(c => c.RawPostAsync(cancellationToken, "compliance/$refresh"), cancellationToken);

		public Task<bool> RefreshResetCompliance(CancellationToken cancellationToken)
			=> SendAsync<bool>(c => c.RawPostAsync(cancellationToken, "compliance/$reset"), cancellationToken);

		public Task RefreshCompliance(string id, CancellationToken cancellationToken)
			=> SendAsync<object>(c => c.RawPostAsync(cancellationToken, $"compliance/{Segment(id)}/$refresh"), cancellationToken);

		public Task<ActivationCodeResult> CreateInvitationAsync(PendingAdministratorInvite administratorInvitation)
			=> CreateInvitationAsync(administratorInvitation, default);

		public Task<ActivationCodeResult> CreateInvitationAsync(PendingAdministratorInvite administratorInvitation, CancellationToken cancellationToken)
			=> Post<ActivationCodeResult>("invitations", administratorInvitation, cancellationToken);

		public Task<ActivationCodeResult> CreateInvitationAsync(PendingAdministratorInviteExternal user) => CreateInvitationAsync(user, default);

		public Task<ActivationCodeResult> CreateInvitationAsync(PendingAdministratorInviteExternal user, CancellationToken cancellationToken)
			=> Post<ActivationCodeResult>("invitations/external", user, cancellationToken);

		public Task<ActivationCodeResult> CreateExternalAdministratorAsync(ExternalAdministratorCreate administrator)
			=> CreateExternalAdministratorAsync(administrator, default);

		public Task<ActivationCodeResult> CreateExternalAdministratorAsync(ExternalAdministratorCreate administrator, CancellationToken cancellationToken)
			=> Post<ActivationCodeResult>("administrators/external", administrator, cancellationToken);

		public Task<bool> DeleteInvitationAsync(string email) => DeleteInvitationAsync(email, default);

		/// <summary>
		/// Here the email goes in the path, so Segment escapes it as a single segment.
		/// </summary>
		public Task<bool> DeleteInvitationAsync(string email, CancellationToken cancellationToken)
			=> Delete<bool>($"invitations/{Segment(email)}", cancellationToken);

		public Task<bool> Delete(string id, bool byAdministratorEmail) => Delete(id, default, byAdministratorEmail);

		/// <summary>
		/// The flag is sent through bool.ToString, so true becomes byAdministratorEmail=True and
		/// false becomes byAdministratorEmail=False.
		/// </summary>
		public Task<bool> Delete(string id, CancellationToken cancellationToken, bool byAdministratorEmail)
			=> Delete<bool>($"administrators/{Segment(id)}", cancellationToken, Pairing.Of(nameof(byAdministratorEmail), byAdministratorEmail.ToString()));

		public Task<DeleteAdministratorsErrorResponse> DeleteAdministrators(DeleteAdministratorsModel administrators) => DeleteAdministrators(administrators, default);

		public Task<DeleteAdministratorsErrorResponse> DeleteAdministrators(DeleteAdministratorsModel administrators, CancellationToken cancellationToken)
			=> Post<DeleteAdministratorsErrorResponse>("administrators/$delete", administrators, cancellationToken);

		public Task<bool> DeleteBatch(DeleteAdministratorBatchModel model) => DeleteBatch(model, default);

		public Task<bool> DeleteBatch(DeleteAdministratorBatchModel model, CancellationToken cancellationToken)
			=> Post<bool>("administrators/$deleteBatch", model, cancellationToken);

		public Task<bool> UpdateAuthDomainBatch(UpdateAdministratorAuthDomainBatchModel model) => UpdateAuthDomainBatch(model, default);

		public Task<bool> UpdateAuthDomainBatch(UpdateAdministratorAuthDomainBatchModel model, CancellationToken cancellationToken)
			=> Post<bool>("administrators/$updateAuthDomainBatch", model, cancellationToken);

		public Task<bool> DeleteAdministratorRbacRole(string id, DeleteAdministratorRbacRoleModel deleteAdministratorRbacRole)
			=> DeleteAdministratorRbacRole(id, deleteAdministratorRbacRole, default);

		/// <summary>
		/// Calls RawDeleteAsync directly with the model as its last argument, since the Delete
		/// helper only takes query pairs.
		/// </summary>
		public Task<bool> DeleteAdministratorRbacRole(string id, DeleteAdministratorRbacRoleModel deleteAdministratorRbacRole, CancellationToken cancellationToken)
			=> SendAsync<bool>(c => c.RawDeleteAsync(cancellationToken, $"administrators/{Segment(id)}/rbacRole", deleteAdministratorRbacRole), cancellationToken);

		public Task<bool> DeletePendingAdministratorRbacRole(string principal, DeleteAdministratorRbacRoleModel deleteAdministratorRbacRole)
			=> DeletePendingAdministratorRbacRole(principal, deleteAdministratorRbacRole, default);

		public Task<bool> DeletePendingAdministratorRbacRole(string principal, DeleteAdministratorRbacRoleModel deleteAdministratorRbacRole, CancellationToken cancellationToken)
			=> SendAsync<bool>(c => c.RawDeleteAsync(cancellationToken, $"invitations/{Segment(principal)}/rbacRole", deleteAdministratorRbacRole), cancellationToken);

		public Task<AdministratorResult> UpdateEmailPreferences(string id, AdminiatratorNotificationsEmailsPreferences emailPreference)
			=> UpdateEmailPreferences(id, emailPreference, default);

		public Task<AdministratorResult> UpdateEmailPreferences(string id, AdminiatratorNotificationsEmailsPreferences emailPreference, CancellationToken cancellationToken)
			=> Put<AdministratorResult>($"administrators/{Segment(id)}/emailPreferences", emailPreference, cancellationToken);

		/// <summary>
		/// Enums go in the query as their member names and bools as True or False, through
		/// ToString.
		/// </summary>
		public Task<PredefinedPolicySets> GetPredefinedPolicySet(AccessScopeType accessScope, CancellationToken? cancellationToken = default)
			=> Get<PredefinedPolicySets>("predefinedPolicySets", cancellationToken.GetValueOrDefault(), Pairing.Of(nameof(accessScope), accessScope.ToString()));

		public Task<PredefinedPolicySets> GetPredefinedPolicySet(AccessScopeType accessScope, RoleTarget roleTarget, CancellationToken cancellationToken)
			=> Get<PredefinedPolicySets>("predefinedPolicySets", cancellationToken, Pairing.Of(nameof(accessScope), accessScope.ToString()), Pairing.Of(nameof(roleTarget), roleTarget.ToString()));

		public Task<PredefinedPolicySets> GetPredefinedPolicySet(AccessScopeType accessScope, RoleTarget roleTarget, bool includeInternal, CancellationToken cancellationToken)
			=> Get<PredefinedPolicySets>("predefinedPolicySets", cancellationToken, Pairing.Of(nameof(accessScope), accessScope.ToString()), Pairing.Of(nameof(roleTarget), roleTarget.ToString()), Pairing.Of(nameof(includeInternal), includeInternal.ToString()));

		public Task CreatePredefinedPolicySet(PredefinedPolicySets policySets, CancellationToken? cancellationToken = default)
			=> Post<object>("predefinedPolicySets", policySets, cancellationToken.GetValueOrDefault());

		/// <summary>
		/// ToList copies the identities when the call is made, so later changes to the source do
		/// not reach the request; a null sequence leaves Identities null.
		/// </summary>
		public Task<PolicySetQueryResult> QueryPolicySets(IEnumerable<PolicySetIdentity> identities, CancellationToken? cancellationToken = default)
			=> Post<PolicySetQueryResult>("policySets/query", new PolicySetAccessModel { Identities = identities?.ToList() }, cancellationToken.GetValueOrDefault());

		/// <summary>
		/// Wraps the policies in a PolicySetAccessModel and sends it through the overload below, to
		/// the same endpoint.
		/// </summary>
		public Task<PolicySetAccessResult> ValidateAccessPoliciesAsync(IEnumerable<PolicySetAccessPolicy> requiredPolicies, CancellationToken cancellationToken)
			=> ValidateAccessPoliciesAsync(new PolicySetAccessModel { RequiredPolicies = requiredPolicies?.ToList() }, cancellationToken);

		public Task<PolicySetAccessResult> ValidateAccessPoliciesAsync(PolicySetAccessModel accessModel, CancellationToken cancellationToken)
			=> Post<PolicySetAccessResult>("policySets/$validate", accessModel, cancellationToken);

		/// <summary>
		/// The instance id is sent under the key id and must not be empty; serviceName is sent as
		/// given, null included.
		/// </summary>
		public Task<bool> DeletePolicySetAsync(string serviceName, string instanceId, CancellationToken cancellationToken)
			=> Delete<bool>("policySets", cancellationToken, Pairing.Of("id", NotEmpty(instanceId)), Pairing.Of(nameof(serviceName), serviceName));

		/// <summary>
		/// Same as DeletePolicySetAsync plus a customerId pair, which is not checked either.
		/// </summary>
		public Task<bool> DeletePolicySetByRootAsync(string serviceName, string instanceId, string customerId, CancellationToken cancellationToken)
			=> Delete<bool>("policySets", cancellationToken, Pairing.Of("id", NotEmpty(instanceId)), Pairing.Of(nameof(serviceName), serviceName), Pairing.Of(nameof(customerId), customerId));

		public Task<AdministratorAvailableIdentityProvidersModel> GetAvailableIdentityProvidersByEmail(string email)
			=> GetAvailableIdentityProvidersByEmail(email, default);

		public Task<AdministratorAvailableIdentityProvidersModel> GetAvailableIdentityProvidersByEmail(string email, CancellationToken cancellationToken)
			=> Get<AdministratorAvailableIdentityProvidersModel>("administrators/identityProviders", cancellationToken, Pairing.Of(nameof(email), NotEmpty(email)));

		public Task<AdministratorIdentityProvidersModel> UpdateAdministratorIdentityProviders(string id, bool? isDeleteAuthDomain, AdministratorIdentityProvidersUpdateModel model)
			=> UpdateAdministratorIdentityProviders(id, isDeleteAuthDomain, model, default);

		/// <summary>
		/// A null isDeleteAuthDomain gives a pair with a null value; true gives True.
		/// </summary>
		public Task<AdministratorIdentityProvidersModel> UpdateAdministratorIdentityProviders(string id, bool? isDeleteAuthDomain, AdministratorIdentityProvidersUpdateModel model, CancellationToken cancellationToken)
			=> Put<AdministratorIdentityProvidersModel>($"administrators/{Segment(id)}/identityProviders", model, cancellationToken, Pairing.Of(nameof(isDeleteAuthDomain), isDeleteAuthDomain?.ToString()));

		public Task<CustomerInfoResult> GetCustomerInfo(CancellationToken cancellationToken) => Get<CustomerInfoResult>("customerInfo", cancellationToken);

		public Task<CustomerInfoResult> CreateCustomerInfo(CustomerInfoModel customerInfoModel, CancellationToken cancellationToken)
			=> Post<CustomerInfoResult>("customerInfo", customerInfoModel, cancellationToken);

		public Task<CustomerInfoResult> UpdateCustomerInfo(CustomerInfoModel customerInfoModel, CancellationToken cancellationToken)
			=> Put<CustomerInfoResult>("customerInfo", customerInfoModel, cancellationToken);

		public Task<AppClientsResult> GetAppClients(CancellationToken cancellationToken) => Get<AppClientsResult>("appClients", cancellationToken);

		public Task<AppClientResult> GetAppClientById(string id, CancellationToken cancellationToken)
			=> Get<AppClientResult>($"appClients/{Segment(id)}", cancellationToken);

		public Task<AppClientResultWithSecret> CreateAppClient(AppClientCreate appClientCreate, CancellationToken cancellationToken)
			=> Post<AppClientResultWithSecret>("appClients", appClientCreate, cancellationToken);

		public Task DeleteAppClient(string id, CancellationToken cancellationToken) => Delete<object>($"appClients/{Segment(id)}", cancellationToken);

		public Task<Consents> GetConsentedApplications(CancellationToken? cancellationToken = default)
			=> Get<Consents>("consents", cancellationToken.GetValueOrDefault());

		public Task<Consent> GetConsentedApplication(string appClientId, CancellationToken? cancellationToken = default)
			=> Get<Consent>($"consents/{Segment(appClientId)}", cancellationToken.GetValueOrDefault());

		public Task<AppClientResult> UpdateAppClient(string id, AppClientUpdate appClientUpdate, CancellationToken cancellationToken)
			=> Put<AppClientResult>($"appClients/{Segment(id)}", appClientUpdate, cancellationToken);

		public Task<AppClientResult> ShareAppClient(string id, AppClientShare appClientShare, CancellationToken cancellationToken)
			=> Post<AppClientResult>($"appClients/{Segment(id)}/$share", appClientShare, cancellationToken);

		/// <summary>
		/// Granting posts to the consent path with no content; revoking below deletes the same
		/// path.
		/// </summary>
		public Task GrantAppClientAccess(string appClientId, CancellationToken? cancellationToken = default)
			=> SendAsync<object>(c => c.RawPostAsync(cancellationToken.GetValueOrDefault(), $"consents/{Segment(appClientId)}"), cancellationToken.GetValueOrDefault());

		public Task RevokeAppClientAccess(string appClientId, CancellationToken? cancellationToken = default)
			=> Delete<object>($"consents/{Segment(appClientId)}", cancellationToken.GetValueOrDefault());

		#endregion

		/// <summary>
		/// Each helper captures its path, content and pairs in a delegate, so SendAsync can send
		/// the same request to every client in turn; only the client handed to the delegate changes
		/// between attempts.
		/// </summary>
		private Task<T> Get<T>(string uri, CancellationToken cancellationToken, params KeyValuePair<string, string>[] parameters)
			=> SendAsync<T>(c => c.RawGetAsync(cancellationToken, uri, parameters), cancellationToken);

		private Task<T> Post<T>(string uri, object content, CancellationToken cancellationToken)
			=> SendAsync<T>(c => c.RawPostJsonAsync(cancellationToken, uri, content), cancellationToken);

		private Task<T> Put<T>(string uri, object content, CancellationToken cancellationToken, params KeyValuePair<string, string>[] parameters)
			=> SendAsync<T>(c => c.RawPutJsonAsync(cancellationToken, uri, content, parameters), cancellationToken);

		private Task<T> Delete<T>(string uri, CancellationToken cancellationToken, params KeyValuePair<string, string>[] parameters)
			=> SendAsync<T>(c => c.RawDeleteAsync(cancellationToken, uri, parameters), cancellationToken);

		/// <summary>
		/// Sends one call through each client in turn until one answers without a fail-over status,
		/// and reads the answer as T; a failure status throws the client's exception.
		/// </summary>
		private async Task<T> SendAsync<T>(Func<DelegatedAdministrationClient, Task<HttpResponseMessage>> send, CancellationToken cancellationToken)
		{
			// The loop has no exit test: it ends through return or throw, because on the last
			// client both the exception filter and the fail-over check are off. _clients always
			// starts with this, so index 0 exists. Example with three clients: the first throws,
			// the second answers 503, which is listed as a fail-over status, and the third answers
			// 404, so the 404 reply is thrown as the client exception.
			for (var i = 0; ; i++)
			{
				var last = i == _clients.Length - 1;
				HttpResponseMessage response;
				try
				{
					response = await send(_clients[i]).ConfigureAwait(false);
				}
				catch (Exception) when (!last)
				{
					// Any exception from a client before the last, whatever its type, is dropped
					// here and the next client is tried.
					continue;
				}
				catch (Exception ex)
				{
					// A connection failure arrives as HttpRequestException with the cause inside.
					var message = ex is HttpRequestException && ex.InnerException != null ? ex.InnerException.Message : ex.Message;
					throw new DelegatedAdministrationClientException("ServiceUnavailable", message, null, HttpStatusCode.ServiceUnavailable, ex);
				}

				// Disposes the response on every path, including moving on after a fail-over
				// status and after the error has been read into an exception.
				using (response)
				{
					// On the last client a fail-over status is not skipped; it goes through the
					// success check like any other status.
					if (!last && _failOverStatusCodes.Contains(response.StatusCode))
					{
						continue;
					}

					if (!response.IsSuccessStatusCode)
					{
						// Awaited inside the using block so the response is still open while the
						// helper reads it.
						throw await ClientExceptionHelper.DelegatedAdministrationClientException(response).ConfigureAwait(false);
					}

					// For T of object the body is never read and null is returned, which is how
					// the Task-only methods use Put<object>, Delete<object> and SendAsync<object>.
					return typeof(T) == typeof(object) ? default : await ReadContentAsync<T>(response, cancellationToken).ConfigureAwait(false);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Skip(1) leaves out this client, which sits at index 0; disposing it here would
				// call this method again without end. Fallbacks hold only themselves, so their own
				// Dispose disposes nothing extra.
				foreach (var fallback in _clients.Skip(1))
				{
					fallback.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Static because it runs in the constructor initializer, where instance members cannot be
		/// used; it checks the parameters for null before reading PreferredUri, since the base
		/// constructor runs first.
		/// </summary>
		private static Uri PreferredUri(IResilientServiceClientParameters clientParameters)
		{
			ThrowIfNull(clientParameters, nameof(clientParameters));
			return clientParameters.PreferredUri;
		}

		/// <summary>This client and, unless fail-over is turned off, one client per fallback address.</summary>
		private DelegatedAdministrationClient[] Fallbacks(IResilientServiceClientParameters clientParameters, Func<Uri, DelegatedAdministrationClient> create)
		{
			// Fail-over counts as enabled unless the parameters also implement
			// IResiliencyStrategyPolicy and report it off.
			var enabled = (clientParameters as IResiliencyStrategyPolicy)?.Enabled ?? true;
			// A null FallbackUris list means no fallbacks.
			var fallbacks = enabled ? clientParameters.FallbackUris ?? Array.Empty<Uri>() : Array.Empty<Uri>();
			// This client comes first, so the preferred address is tried before the fallbacks,
			// which keep the order of FallbackUris.
			return new[] { this }.Concat(fallbacks.Select(create)).ToArray();
		}

		/// <summary>
		/// Example: take 50 with nextToken "" gives take="50" and nextToken=null; take null gives a
		/// take pair with a null value, so an empty token and a null token are sent alike.
		/// </summary>
		private static KeyValuePair<string, string>[] Page(int? take, string nextToken)
			=> new[] { Pairing.Of(nameof(take), take?.ToString()), Pairing.Of(nameof(nextToken), string.IsNullOrEmpty(nextToken) ? null : nextToken) };

		/// <summary>
		/// CallerArgumentExpression fills name with the caller's argument text, so
		/// NotEmpty(instanceId) reports instanceId; returning the value lets the check sit inside
		/// argument lists.
		/// </summary>
		private static string NotEmpty(string value, [CallerArgumentExpression(nameof(value))] string name = null)
		{
			ThrowIfNullOrEmpty(value, name);
			return value;
		}

		/// <summary>The value escaped as one path segment; null or empty throws.</summary>
		private static string Segment(string value, [CallerArgumentExpression(nameof(value))] string name = null) => Uri.EscapeDataString(NotEmpty(value, name));
	}
}
