/*
 * Wraps the CWS service's HTTP endpoints as typed async methods. Most methods build a path from
 * the constants below, plus path segments, query strings or per-call headers. They pass a lambda
 * that calls one of the inherited Raw* helpers to the private SendAsync, then read the body into
 * the result type with ReadContentAsync inside a using block that disposes the response. SendAsync
 * is the shared failure point: a non-success status becomes a CwsException holding the reason
 * phrase, body text and status code, and any other exception from the send is wrapped as a
 * ServiceUnavailable CwsException. Many operations pair a token-less overload that passes
 * CancellationToken.None with a token-taking overload that does the work. CheckIfAuthDomainExists,
 * GetAuthDomains and UpdateIdentityProviderAsync do not use SendAsync and handle failures
 * differently.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Obrotro.CloudServices.Cws.Api;
using Obrotro.CloudServices.Cws.Api.AdminLocaleModels;
using Obrotro.CloudServices.Cws.Api.AuthDomainModels;
using Obrotro.CloudServices.Cws.Api.CaseServiceModels;
using Obrotro.CloudServices.Cws.Api.CipConfigurationModels;
using Obrotro.CloudServices.Cws.Api.CustomersIdpConfigs;
using Obrotro.CloudServices.Cws.Api.DataSchemaModels;
using Obrotro.CloudServices.Cws.Api.DomainModels;
using Obrotro.CloudServices.Cws.Api.EventModels;
using Obrotro.CloudServices.Cws.Api.HealthDataRequestModels;
using Obrotro.CloudServices.Cws.Api.IdentityProvidersModels;
using Obrotro.CloudServices.Cws.Api.ManifestModels;
using Obrotro.CloudServices.Cws.Api.ResourceProviderModels;
using Obrotro.CloudServices.Cws.Api.ServiceView;
using Obrotro.CloudServices.Cws.Api.SessionModels;
using Obrotro.CloudServices.Cws.Api.UserModels;
using Obrotro.CloudServices.Cws.ApiClient.Models;
using Obrotro.CloudServices.Cws.ApiClient.Models.AdminLocale;
using Obrotro.CloudServices.Cws.ApiClient.Models.CsrfTokens;
using Obrotro.CloudServices.Cws.ApiClient.Models.Customer;
using Obrotro.CloudServices.Cws.ApiClient.Models.IdentityProviders;
using Obrotro.CloudServices.Cws.ApiClient.Models.SessionTicket;
using Obrotro.CloudServices.Cws.ApiClient.Properties;
using Obrotro.CloudServices.ServiceRuntime.ApiClient;
using Obrotro.CloudServices.SystemLog.ApiModels;
using Obrotro.CloudServices.SystemLog.ApiModels.Request;
using AdminLocaleModel = Obrotro.CloudServices.Cws.Api.AdminLocaleModels.AdminLocaleModel;
using GoogleConnectionModel = Obrotro.CloudServices.Cws.Api.IdentityProvidersModels.GoogleConnectionModel;
using IdpInstanceConnectModel = Obrotro.CloudServices.Cws.Api.IdentityProvidersModels.IdpInstanceConnectModel;
using OktaConnectionModel = Obrotro.CloudServices.Cws.Api.IdentityProvidersModels.OktaConnectionModel;

namespace Obrotro.CloudServices.Cws.ApiClient {
    /// <summary>
    /// The class only composes paths, queries, headers and bodies and picks the type
    /// ReadContentAsync reads. Sending, query encoding and body deserialization all live in the
    /// ServiceClient base. Its only own members besides methods are the const path fragments, so no
    /// call here depends on an earlier call having been made. Headers that a call needs are built
    /// fresh inside that call.
    /// </summary>
    public sealed class CwsClient : ServiceClient, ICwsClient, IDisposable {
        #region Constructors

        /// <summary>
        /// All six constructors forward their arguments unchanged to the matching ServiceClient
        /// constructor. They differ only in whether the service address is a Uri or a string and
        /// whether ServiceKeyParameters or RequestSettings are supplied. handler defaults to null
        /// and disposeHandler to true, and the base decides what those values mean.
        /// </summary>
        public CwsClient(Uri serviceUri, HttpMessageHandler handler = null, bool disposeHandler = true)
                : base(serviceUri, handler, disposeHandler) {
        }

        public CwsClient(Uri serviceUri, ServiceKeyParameters parameters, HttpMessageHandler handler = null, bool disposeHandler = true)
                : base(serviceUri, parameters, handler, disposeHandler) {
        }

        public CwsClient(Uri serviceUri, RequestSettings settings, HttpMessageHandler handler = null, bool disposeHandler = true)
            : base(serviceUri, settings, handler, disposeHandler) {
        }

        public CwsClient(string serviceUri, HttpMessageHandler handler = null, bool disposeHandler = true)
                : base(serviceUri, handler, disposeHandler) {
        }

        public CwsClient(string serviceUri, ServiceKeyParameters parameters, HttpMessageHandler handler = null, bool disposeHandler = true)
                : base(serviceUri, parameters, handler, disposeHandler) {
        }

        public CwsClient(string serviceUri, RequestSettings settings, HttpMessageHandler handler = null, bool disposeHandler = true)
            : base(serviceUri, settings, handler, disposeHandler) {
        }

        #endregion

        #region Customers

        /// <summary>
        /// These path fragments are combined with the service address by the base class. Most start
        /// with '/', but ConfigureOktaClientPath, ConfigureGoogleClientPath and PingUri do not.
        /// Some methods also pass literal paths such as "records" or "locale?principal=" with no
        /// leading slash, so how a path is joined to the address is left to ServiceClient.
        /// </summary>
        private const string AuthDomainsUri = "/authdomains";
        private const string BaseAdminLocale = "/locale";
        private const string BaseAzureAdPermissionUri = "/azureadpermissions";
        private const string BaseAzureAdConnectionsUri = "/azureadconnections";
        private const string BaseCaseUri = "/servicerequests";
        /// <summary>
        /// Comments are posted to this one fixed sub-path of the case collection rather than to a
        /// path that carries a case number.
        /// </summary>
        private const string BaseCaseCommentUri = "/servicerequests/comment";
        private const string BaseCipConfigurationUri = "/cipconfiguration";
        private const string BaseCleanupReceiverDemoSubscriptionUri = "/receiverdemouser/cleanup";
        private const string BaseCsrfTokensUri = "/csrf-tokens";
        private const string BaseCustomersUri = "/customers";
        private const string BaseDataSchemaUri = "/dataschema";
        private const string BaseDomainConfigurations = "/domainconfigurations";
        private const string BaseEventUri = "/event";
        private const string BaseFailureAnalyticsUri = "/failureanalytics";
        private const string BaseForestsUri = "/forests";
        private const string BaseGooglePermissionUri = "/googlepermissions";
        private const string BaseHealthDataRequestsUri = "/healthdatarequests";
        private const string BaseManifestsUri = "/manifests";
        private const string BaseManifestUri = "/manifest";
        private const string BaseReceiverDemoUri = "/receiverdemouser";
        private const string BaseResourceProvidersUri = "/resourceproviders";
        private const string BaseRetryOperationsUri = "/retryoperations";
        private const string BaseServiceViewsUri = "/serviceviews";
        private const string BaseServiceViewUri = "/serviceview";
        private const string BaseSessionCreateUri = "/sessioncode";
        private const string BaseSessionCustomerCreateUri = "/sessions/customers";
        private const string BaseSessionOtpUri = "/sessionotp";
        /// <summary>
        /// This fragment ends with an open query parameter. ValidateRedirectUrl appends the
        /// caller's URL directly after the '=' to form the whole request path.
        /// </summary>
        private const string BaseSessionRedirectUri = "/sessionredirect?redirecturl=";
        private const string BaseSessionTimeoutConfigUri = "/sessiontimeout";
        private const string BaseSessionsUri = "/sessions";
        private const string BaseSubscriptionUri = "/subscriptions";
        private const string BaseSynchronizationOperationsUri = "/subscriptionsynchronization";
        private const string BaseUpdateSessionLanguageUri = "/sessionlanguage";
        /// <summary>
        /// The QueryUsersAsync overloads POST a body to this path. GetUsersAsync instead uses
        /// BaseUsersUri with GET and query parameters.
        /// </summary>
        private const string BaseUsersQueryUri = "/users/query";
        private const string BaseUsersUri = "/users";
        private const string BaseViewAssignmentsUri = "/viewassignments";
        private const string BaseViewAssignmentUri = "/viewassignment";
        private const string BaseWorkspacesUri = "/workspaces";
        /// <summary>
        /// Unlike the '/identityProviders/...' paths below, this one and the Google path have no
        /// leading slash.
        /// </summary>
        private const string ConfigureOktaClientPath = "identityProviders/configure/okta";
        private const string ConfigureGoogleClientPath = "identityProviders/configure/google";
        /// <summary>
        /// The casing is mixed: '/identityProviders' here, '/identityproviders' in
        /// IdentityProviders and the literal paths. Each string is sent exactly as written.
        /// </summary>
        private const string CustomerIdpStatusUri = "/identityProviders/all/status";
        private const string IdentityProviders = "/identityproviders";
        private const string IdentityProvidersViewConfig = "/identityProviders/configuration";
        private const string PingUri = "Ping";
        private const string SessionTicketsUri = "/sessiontickets";
        private const string UserSessionUri = "/usersession";
        /// <summary>
        /// This is appended to IdentityProviders, so ValidateGatewayClient requests
        /// /identityproviders/validate/clients/{clientId}.
        /// </summary>
        private const string ValidateGatewayClientPath = "/validate/clients";
        /// <summary>
        /// This is appended to IdentityProviders, so ValidateIdentityProviderFqdn requests
        /// /identityproviders/validate/fqdn?fqdn={fqdn}.
        /// </summary>
        private const string ValidateIdentityProviderFqdnPath = "/validate/fqdn";

        /// <summary>
        /// Create or update a customer's public domains
        /// </summary>
        /// <param name="model">create customer model</param>
        /// <returns>True if the model is saved successfully</returns>
        public Task<bool> UpsertCustomerDomainOpsAsync(CreateCustomerDomainModelOps model) {
            // This delegating overload passes CancellationToken.None, so the caller has no way to
            // cancel the request. The other token-less overloads in this class follow the same
            // pattern.
            return this.UpsertCustomerDomainOpsAsync(model, CancellationToken.None);
        }

        /// <summary>
        /// Create or update a customer's public domains
        /// </summary>
        /// <param name="model">create customer model</param>
        /// <param name="cancellationToken">The cancellation token to cancel operation.</param>
        /// <returns>True if the model is saved successfully</returns>
        public async Task<bool> UpsertCustomerDomainOpsAsync(CreateCustomerDomainModelOps model, CancellationToken cancellationToken) {
            // The check runs before any request is built. A null model therefore fails here with
            // the helper's own exception and is never wrapped into a CwsException by SendAsync.
            ThrowIfNull(model, "model");

            // The send is passed as a lambda so that SendAsync can run it inside its try block.
            // Non-success statuses and transport errors therefore reach the caller as
            // CwsException. The POST goes to /customers/CustomerDomainOps.
            using (var response = await SendAsync(
                    () => this.RawPostJsonAsync(cancellationToken, BaseCustomersUri + "/CustomerDomainOps", model))) {

                // The body is read as a bool inside the using block, before the response is
                // disposed. The same read-then-dispose order is used throughout this class.
                return await this.ReadContentAsync<bool>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        #endregion

        #region Resource Providers

        /// <summary>
        /// Get resource providers.
        /// </summary>
        /// <returns>The resource providers model.</returns>
        [Obsolete("Use Core service resource provider listing API.")]
        public async Task<ResourceProvidersModel> GetResourceProvidersAsync() {
            // Both overloads carry the same Obsolete message, which directs callers to the Core
            // service listing API. This one just supplies CancellationToken.None.
            return await this.GetResourceProvidersAsync(CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// Get resource providers.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token to cancel operation.</param>
        /// <returns>The resource providers model.</returns>
        [Obsolete("Use Core service resource provider listing API.")]
        public async Task<ResourceProvidersModel> GetResourceProvidersAsync(CancellationToken cancellationToken) {
            // This is a plain GET of /resourceproviders with no query or body. The whole listing
            // is read into one ResourceProvidersModel.
            using (var response = await SendAsync(() => this.RawGetAsync(cancellationToken, BaseResourceProvidersUri)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<ResourceProvidersModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Get resource provider details.
        /// </summary>
        /// <param name="id">The id of resource provider.</param>
        /// <returns>ResourceProviderDetailsModel.</returns>
        public async Task<ResourceProviderDetailsModel> GetResourceProviderDetailsByIdAsync(string id) {
            return await this.GetResourceProviderDetailsByIdAsync(id, CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// Get resource provider details.
        /// </summary>
        /// <param name="id">The id of resource provider.</param>
        /// <param name="cancellationToken">The cancellation token to cancel operation.</param>
        /// <returns>ResourceProviderDetailsModel.</returns>
        public async Task<ResourceProviderDetailsModel> GetResourceProviderDetailsByIdAsync(
            string id, CancellationToken cancellationToken) {
            // An empty id is rejected up front. Without the check, "" would produce the path
            // /resourceproviders//details.
            ThrowIfNullOrEmpty(id, "id");

            // The id is concatenated as given, with no escaping. For example, id "rp1" gives
            // /resourceproviders/rp1/details.
            using (var response = await SendAsync(() => this.RawGetAsync(cancellationToken, BaseResourceProvidersUri + "/" + id + "/details"))
                .ConfigureAwait(false)) {
                return await this.ReadContentAsync<ResourceProviderDetailsModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Get resource provider details for partner.
        /// </summary>
        /// <param name="id">The id of resource provider.</param>
        /// <returns>ResourceProviderDetailsForPartnerModel.</returns>
        public async Task<ResourceProviderDetailsForPartnerModel> GetResourceProviderDetailsForPartnerByIdAsync(string id) {
            return await this.GetResourceProviderDetailsForPartnerByIdAsync(id, CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// Get resource provider details for partner.
        /// </summary>
        /// <param name="id">The id of resource provider.</param>
        /// <param name="cancellationToken">The cancellation token to cancel operation.</param>
        /// <returns>ResourceProviderDetailsForPartnerModel.</returns>
        public async Task<ResourceProviderDetailsForPartnerModel> GetResourceProviderDetailsForPartnerByIdAsync(
            string id, CancellationToken cancellationToken) {
            // The id is required here as well, for the same empty-segment reason as in the details
            // call.
            ThrowIfNullOrEmpty(id, "id");

            // The path has the same shape as the details call but ends in /detailsforpartner, for
            // example /resourceproviders/rp1/detailsforpartner.
            using (var response = await SendAsync(() => this.RawGetAsync(cancellationToken, BaseResourceProvidersUri + "/" + id + "/detailsforpartner"))
                .ConfigureAwait(false)) {
                return await this.ReadContentAsync<ResourceProviderDetailsForPartnerModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Get resource provider details for tenant.
        /// </summary>
        /// <param name="id">The id of resource provider.</param>
        /// <param name="tenant">The tenant name.</param>
        /// <returns>ResourceProviderDetailsForTenantModel.</returns>
        public async Task<ResourceProviderDetailsForTenantModel> GetResourceProviderDetailsForTenantByIdAsync(
            string id, string tenant) {
            return await this.GetResourceProviderDetailsForTenantByIdAsync(id, tenant, CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// Get resource provider details for tenant.
        /// </summary>
        /// <param name="id">The id of resource provider.</param>
        /// <param name="tenant">The tenant name.</param>
        /// <param name="cancellationToken">The cancellation token to cancel operation.</param>
        /// <returns>ResourceProviderDetailsForTenantModel.</returns>
        public async Task<ResourceProviderDetailsForTenantModel> GetResourceProviderDetailsForTenantByIdAsync(
            string id, string tenant, CancellationToken cancellationToken) {
            // Both values are required. id becomes the second path segment and tenant the last.
            ThrowIfNullOrEmpty(id, "id");
            ThrowIfNullOrEmpty(tenant, "tenant");

            // For example, id "rp1" and tenant "t1" give
            // /resourceproviders/rp1/detailsfortenant/t1. Neither value is escaped.
            using (var response = await SendAsync(
                () => this.RawGetAsync(cancellationToken, BaseResourceProvidersUri + "/" + id + "/detailsfortenant/" + tenant))
                .ConfigureAwait(false)) {
                return await this.ReadContentAsync<ResourceProviderDetailsForTenantModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Delete trial
        /// </summary>
        /// <param name="id">The trial id.</param>
        /// <returns>true if the trial is deleted.</returns>
        public Task<bool> DeleteTrialAsync(string id) {
            return this.DeleteTrialAsync(id, CancellationToken.None);
        }

        /// <summary>
        /// Delete trial
        /// </summary>
        /// <param name="id">The trial id.</param>
        /// <param name="cancellationToken">The cancellation token to cancel operation.</param>
        /// <returns>true if the trial provider is deleted.</returns>
        public async Task<bool> DeleteTrialAsync(string id, CancellationToken cancellationToken) {
            // The trial is addressed by the resource provider id with a fixed /trial suffix, for
            // example DELETE /resourceproviders/rp1/trial. The bool in the body is returned as is,
            // so a false answer comes back with a success status and does not throw.
            ThrowIfNullOrEmpty(id, "id");

            using (var response = await SendAsync(
                () => this.RawDeleteAsync(cancellationToken, BaseResourceProvidersUri + "/" + id + "/trial"))
                .ConfigureAwait(false)) {
                return await this.ReadContentAsync<bool>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        #endregion

        #region Cip Configurations

        /// <summary>
        /// Gets CIP config by IDP config ID
        /// </summary>
        /// <param name="type">Type of IDP config</param>
        /// <param name="id">Id of IDP config</param>
        /// <returns><see cref="CipConfigModel"/></returns>
        public async Task<CipConfigModel> GetCipConfiguration(
            string type,
            string id = null,
            CancellationToken cancellationToken = default) {

            // type is not validated and always forms the first segment. id is appended only when
            // it is non-empty. For example, type "t1" with id null gives /cipconfiguration/t1, and
            // with id "42" gives /cipconfiguration/t1/42.
            var requestUri = $"{BaseCipConfigurationUri}/{type}";
            if (!string.IsNullOrEmpty(id)) {
                requestUri = $"{requestUri}/{id}";
            }

            // The response is disposed only after ReadContentAsync has produced the
            // CipConfigModel.
            using (var response = await SendAsync(
                () => this.RawGetAsync(cancellationToken, requestUri))
                .ConfigureAwait(false)) {
                return await this.ReadContentAsync<CipConfigModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Replaces cip config for idp config
        /// </summary>
        /// <param name="idpConfigId">Id of idp config</param>
        /// <param name="model">Cip config model</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns></returns>
        public async Task ReplaceCipConfigurationAsync(
            string idpConfigId,
            CipConfigModel model,
            CancellationToken cancellationToken = default) {

            // The idp config id goes directly after /cipconfiguration with no null or empty check.
            // Interpolating a null id gives /cipconfiguration/ with a trailing slash.
            var requestUri = $"{BaseCipConfigurationUri}/{idpConfigId}";
            // No content is read and the response is not kept. Success is signalled only by
            // SendAsync returning without throwing a CwsException.
            await SendAsync(
                () => this.RawPutJsonAsync(cancellationToken, requestUri, model))
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Gets CIP configs page by IDP config type
        /// </summary>
        /// <param name="idpConfigId">IdP Config Id</param>
        /// <param name="take">Page size</param>
        /// <param name="continuationToken">Continuation token</param>
        /// <returns><see cref="GetCipConfigsResult"/></returns>
        public async Task<GetCipConfigsResult> GetCipConfigurationsByIdpType(
            string idpConfigId,
            int take,
            string continuationToken = null,
            CancellationToken cancellationToken = default) {

            // Both required pairs are always sent. take is formatted with int.ToString(), so a
            // page size of 30 becomes "30".
            var queryParameters = new List<KeyValuePair<string, string>> {
                new KeyValuePair<string, string>("idpConfigId", idpConfigId),
                new KeyValuePair<string, string>("take", take.ToString())
            };

            // A null or whitespace-only token is treated as a request for the first page and
            // omitted, leaving only idpConfigId and take in the query.
            if (!string.IsNullOrWhiteSpace(continuationToken)) {
                queryParameters.Add(new KeyValuePair<string, string>("continuationToken", continuationToken));
            }

            // The list is handed to RawGetAsync as an array of key/value pairs. The base turns
            // these pairs into the query string.
            using (var response = await SendAsync(
                () => this.RawGetAsync(cancellationToken, BaseCipConfigurationUri, queryParameters.ToArray()))
                .ConfigureAwait(false)) {
                return await this.ReadContentAsync<GetCipConfigsResult>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        #endregion

        #region CSRF Tokens

        /// <summary>
        /// Get CSRF Token
        /// </summary>
        /// <param name="token">The token string</param>
        /// <param name="cancellationToken">The cancellation token</param>
        /// <returns>CSRF Token model</returns>
        public async Task<CsrfTokenModel> GetCsrfTokenAsync(string token, CancellationToken cancellationToken = default) {
            // The token becomes a path segment exactly as given. A null token yields
            // /csrf-tokens/, and a value containing '/' would add extra segments.
            string requestUri = BaseCsrfTokensUri + "/" + token;
            using (var response = await SendAsync(
                () => this.RawGetAsync(cancellationToken, requestUri))
                .ConfigureAwait(false)) {

                return await this.ReadContentAsync<CsrfTokenModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Create CSRF Token
        /// </summary>
        /// <param name="cancellationToken">The cancellation token</param>
        /// <returns>CSRF Token model</returns>
        public async Task<CsrfTokenModel> CreateCsrfTokenAsync(CancellationToken cancellationToken = default) {
            // This is a POST to /csrf-tokens with no JSON body, and the response body is read as
            // the CsrfTokenModel.
            using (var response = await SendAsync(
                () => this.RawPostAsync(cancellationToken, BaseCsrfTokensUri))
                .ConfigureAwait(false)) {

                return await this.ReadContentAsync<CsrfTokenModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Delete CSRF Token
        /// </summary>
        /// <param name="token">The token string</param>
        /// <param name="cancellationToken">The cancellation token</param>
        /// <returns>True if deleted successfully.</returns>
        public async Task<bool> DeleteCsrfTokenAsync(string token, CancellationToken cancellationToken = default) {
            // The path is the same as in GetCsrfTokenAsync but sent as DELETE. The result is the
            // bool from the body, so a false answer arrives with a success status and does not
            // throw.
            string requestUri = BaseCsrfTokensUri + "/" + token;
            using (var response = await SendAsync(
                () => this.RawDeleteAsync(cancellationToken, requestUri))
                .ConfigureAwait(false)) {

                return await this.ReadContentAsync<bool>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        #endregion

        #region Domain Configurations

        /// <summary>
        /// Gets domain configurations.
        /// </summary>
        /// <returns>A task object of GetDomainConfigurationsResultModel.</returns>
        /// <exception cref="CwsException">Thrown when fails to get domain configurations.</exception>
        public async Task<GetDomainConfigurationsResultModel> GetDomainConfigurationsAsync() {
            return await this.GetDomainConfigurationsAsync(CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets domain configurations.
        /// </summary>
        /// <remarks>
        /// This method should not be exposed in partner admin, or else may risk leaking the password.
        /// </remarks>
        /// <param name="cancellationToken">The cancellation token to cancel operation.</param>
        /// <returns>A task object of GetDomainConfigurationsResultModel.</returns>
        /// <exception cref="CwsException">Thrown when fails to get domain configurations.</exception>
        public async Task<GetDomainConfigurationsResultModel> GetDomainConfigurationsAsync(CancellationToken cancellationToken) {
            // The provider is fixed to AD and admin is sent empty. Unlike the five-argument
            // overload, no forest value and no ticketing key header are sent.
            var requestUri = BaseDomainConfigurations + "?provider=AD&admin=";
            using (var response = await SendAsync(() => this.RawGetAsync(cancellationToken, requestUri)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<GetDomainConfigurationsResultModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Gets domain configurations.
        /// </summary>
        /// <param name="provider">The host provider.</param>
        /// <param name="admin">Credential for retrieving customer configurations.</param>
        /// <param name="key">The ticketing service key.</param>
        /// <param name="forest">The forest name to filter on</param>
        /// <returns>A task object of GetDomainConfigurationsResultModel.</returns>
        /// <exception cref="CwsException">Thrown when fails to get domain configurations.</exception>
        public Task<GetDomainConfigurationsResultModel> GetDomainConfigurationsAsync(string provider, string admin, string key, string forest) {
            return this.GetDomainConfigurationsAsync(provider, admin, key, forest, CancellationToken.None);
        }

        /// <summary>
        /// Gets domain configurations.
        /// </summary>
        /// <param name="provider">The host provider.</param>
        /// <param name="admin">Credential for retrieving customer configurations.</param>
        /// <param name="key">The ticketing service key.</param>
        /// <param name="forest">The forest name to filter on</param>
        /// <param name="cancellationToken">The cancellation token to cancel operation.</param>
        /// <returns>A task object of GetDomainConfigurationsResultModel.</returns>
        /// <exception cref="CwsException">Thrown when fails to get domain configurations.</exception>
        public async Task<GetDomainConfigurationsResultModel> GetDomainConfigurationsAsync(
            string provider, string admin, string key, string forest, CancellationToken cancellationToken) {
            // Null arguments become empty strings, so the provider, admin and forest keys are
            // always present in the query. key is not part of the query at all.
            var query = new[] {
                new KeyValuePair<string, string>("provider", provider ?? string.Empty),
                new KeyValuePair<string, string>("admin", admin ?? string.Empty),
                new KeyValuePair<string, string>("forest", forest ?? string.Empty)
            };
            // The ticketing key travels only in the X-Cc-TicketingKey header. It is passed through
            // unchanged, even when it is null.
            var header = new KeyValuePair<string, string>("X-Cc-TicketingKey", key);
            // A new RequestSettings holding just this header is built for each call and passed to
            // RawGetAsync together with the query pairs.
            using (var response = await SendAsync(
                () => this.RawGetAsync(cancellationToken, new RequestSettings() { Headers = new[] { header } }, BaseDomainConfigurations, query)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<GetDomainConfigurationsResultModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Gets subscribed domains.
        /// </summary>
        /// <param name="getAll">
        ///     Whether get all subscribed domains.
        ///     If true, returns all available subscribed domains in the environment.
        ///     If false, returns only the available subscribed domains that are of the current customer's
        ///     primary resource location (PRL).
        /// </param>
        /// <returns>A task object of GetSubscribedDomainsResultModel.</returns>
        /// <exception cref="CwsException">
        ///     Thrown when
        ///     (1) Current user has no permission to get subscribed domains
        ///     (2) Fails to get subscribed domains
        /// </exception>
        public async Task<GetSubscribedDomainsResultModel> GetSubscribedDomainsAsync(bool getAll = false) {
            return await this.GetSubscribedDomainsAsync(getAll, CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets subscribed domains.
        /// </summary>
        /// <param name="getAll">
        ///     Whether get all subscribed domains.
        ///     If true, returns all available subscribed domains in the environment.
        ///     If false, returns only the available subscribed domains that are of the current customer's
        ///     primary resource location (PRL).
        /// </param>
        /// <param name="cancellationToken">The cancellation token to cancel operation.</param>
        /// <returns>A task object of GetSubscribedDomainsResultModel.</returns>
        /// <exception cref="CwsException">
        ///     Thrown when
        ///     (1) Current user has no permission to get subscribed domains
        ///     (2) Fails to get subscribed domains
        /// </exception>
        public async Task<GetSubscribedDomainsResultModel> GetSubscribedDomainsAsync(bool getAll, CancellationToken cancellationToken) {
            // string.Format renders a bool through bool.ToString(). getAll true therefore gives
            // /domainconfigurations/subscribeddomains?getAll=True, with a capital T.
            string formattedRequestUri = string.Format("{0}/subscribeddomains?getAll={1}", BaseDomainConfigurations, getAll);
            using (var response = await SendAsync(() => this.RawGetAsync(cancellationToken, formattedRequestUri)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<GetSubscribedDomainsResultModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Gets subcribed domains that are of the specified primary resource location (PRL)
        /// </summary>
        /// <param name="primaryResourceLocationId">The PRL id.</param>
        /// <returns>A task object of GetSubscribedDomainsResultModel.</returns>
        /// <exception cref="CwsException">
        ///     Thrown when
        ///     (1) Current user has no permission to get subscribed domains
        ///     (2) Fails to get subscribed domains
        /// </exception>
        public Task<GetSubscribedDomainsResultModel> GetSubscribedDomainsByPrimaryResourceLocationAsync(string primaryResourceLocationId) {
            return this.GetSubscribedDomainsByPrimaryResourceLocationAsync(primaryResourceLocationId, CancellationToken.None);
        }

        /// <summary>
        /// Gets subcribed domains that are of the specified primary resource location (PRL)
        /// </summary>
        /// <param name="primaryResourceLocationId">The PRL id.</param>
        /// <param name="cancellationToken">The cancellation token to cancel operation.</param>
        /// <returns>A task object of GetSubscribedDomainsResultModel.</returns>
        /// <exception cref="CwsException">
        ///     Thrown when
        ///     (1) Current user has no permission to get subscribed domains
        ///     (2) Fails to get subscribed domains
        /// </exception>
        public async Task<GetSubscribedDomainsResultModel> GetSubscribedDomainsByPrimaryResourceLocationAsync(
            string primaryResourceLocationId, CancellationToken cancellationToken) {
            // For example, id "prl1" gives
            // /domainconfigurations/primaryresourcelocation/prl1/subscribeddomains. The id is not
            // checked for null or empty before it is used.
            string formattedRequestUri = BaseDomainConfigurations + "/primaryresourcelocation/" + primaryResourceLocationId + "/subscribeddomains";
            using (var response = await SendAsync(() => this.RawGetAsync(cancellationToken, formattedRequestUri)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<GetSubscribedDomainsResultModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }
        #endregion

        #region Health Data Requests

        /// <summary>
        /// Raise a health data request.
        /// </summary>
        /// <param name="model">The raise request model.</param>
        /// <returns>A task object of RaiseHealthDataRequestResultModel.</returns>
        public async Task<RaiseHealthDataRequestResultModel> RaiseHealthDataRequestAsync(RaiseHealthDataRequestModel model) {
            return await this.RaiseHealthDataRequestAsync(model, CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// Raise a health data request.
        /// </summary>
        /// <param name="model">The raise request model.</param>
        /// <param name="cancellationToken">The cancellation token to cancel operation.</param>
        /// <returns>A task object of RaiseHealthDataRequestResultModel.</returns>
        public async Task<RaiseHealthDataRequestResultModel> RaiseHealthDataRequestAsync(
            RaiseHealthDataRequestModel model, CancellationToken cancellationToken) {
            // Only a null model is rejected here. The model's fields are not checked before the
            // POST.
            ThrowIfNull(model, "model");

            // The POST goes to the collection URI itself, and the response body is read as the
            // result model.
            using (var response = await SendAsync(
                () => this.RawPostJsonAsync(cancellationToken, BaseHealthDataRequestsUri, model))
                .ConfigureAwait(false)) {
                return await this.ReadContentAsync<RaiseHealthDataRequestResultModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        #endregion

        #region Workspaces

        public async Task<GetWorkspacesResultModel> GetWorkspacesAsync() {
            return await this.GetWorkspacesAsync(CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// None of the workspace methods check their arguments. A null or empty value goes straight
        /// into the path or body.
        /// </summary>
        public async Task<GetWorkspacesResultModel> GetWorkspacesAsync(CancellationToken cancellationToken) {
            using (var response = await SendAsync(() => this.RawGetAsync(cancellationToken, BaseWorkspacesUri)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<GetWorkspacesResultModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<WorkspaceModel> GetWorkspacesAsync(string id) {
            return await this.GetWorkspacesAsync(id, CancellationToken.None).ConfigureAwait(false);
        }

        public async Task<WorkspaceModel> GetWorkspacesAsync(string id, CancellationToken cancellationToken) {
            // string.Format inserts the id as is. Id "w1" gives /workspaces/w1, and a null id
            // gives /workspaces/, the collection path.
            string formattedRequestUri = string.Format("{0}/{1}", BaseWorkspacesUri, id);
            using (var response = await SendAsync(() => this.RawGetAsync(cancellationToken, formattedRequestUri)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<WorkspaceModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<CreateWorkspacesResultModel> CreateWorkspaceAsync(CreateWorkspacesModel model) {
            return await this.CreateWorkspaceAsync(model, CancellationToken.None).ConfigureAwait(false);
        }

        public async Task<CreateWorkspacesResultModel> CreateWorkspaceAsync(CreateWorkspacesModel model, CancellationToken cancellationToken) {
            // The create model is sent as JSON in a POST to /workspaces.
            using (var response = await SendAsync(() => this.RawPostJsonAsync(cancellationToken, BaseWorkspacesUri, model)).ConfigureAwait(false)) {
                 return await this.ReadContentAsync<CreateWorkspacesResultModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        [Obsolete]
        public async Task<WorkspaceModel> UpdateWorkspaceAsync(UpdateWorkspaceModel model) {
            return await this.UpdateWorkspaceAsync(model, CancellationToken.None).ConfigureAwait(false);
        }

        [Obsolete]
        public async Task<WorkspaceModel> UpdateWorkspaceAsync(UpdateWorkspaceModel model, CancellationToken cancellationToken) {
            // This obsolete update POSTs to the collection path with no id, the same URI and verb
            // as CreateWorkspaceAsync. Only the body and result types differ; the id-based
            // overloads below use PUT.
            using (var response = await SendAsync(() => this.RawPostJsonAsync(cancellationToken, BaseWorkspacesUri, model)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<WorkspaceModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<WorkspaceModel> UpdateWorkspaceAsync(string id, UpdateWorkspaceModel model) {
            return await this.UpdateWorkspaceAsync(id, model, CancellationToken.None).ConfigureAwait(false);
        }

        public async Task<WorkspaceModel> UpdateWorkspaceAsync(string id, UpdateWorkspaceModel model, CancellationToken cancellationToken) {
            // The id selects the workspace in the path, and the update model is sent as the JSON
            // body of a PUT.
            string formattedRequestUri = string.Format("{0}/{1}", BaseWorkspacesUri, id);
            using (var response = await SendAsync(() => this.RawPutJsonAsync(cancellationToken, formattedRequestUri, model)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<WorkspaceModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task DeleteWorkspaceAsync(string id) {
            await this.DeleteWorkspaceAsync(id, CancellationToken.None).ConfigureAwait(false);
        }

        public async Task DeleteWorkspaceAsync(string id, CancellationToken cancellationToken) {
            // No result is read. Any non-success status surfaces only as a CwsException from
            // SendAsync.
            string formattedRequestUri = string.Format("{0}/{1}", BaseWorkspacesUri, id);
            await SendAsync(() => this.RawDeleteAsync(cancellationToken, formattedRequestUri)).ConfigureAwait(false);
        }

        #endregion

        #region Subscriptions

        public async Task<GetSubscriptionsModel> GetSubscriptionsAsync(string workspaceId) {
            return await this.GetSubscriptionsAsync(workspaceId, CancellationToken.None).ConfigureAwait(false);
        }

        public async Task<GetSubscriptionsModel> GetSubscriptionsAsync(string workspaceId, CancellationToken cancellationToken) {
            // workspaceId is placed into the query string without escaping, so "w1" gives
            // /subscriptions?workspaceId=w1.
            string formattedRequestUri = string.Format("{0}?workspaceId={1}", BaseSubscriptionUri, workspaceId);
            using (var response = await SendAsync(() => this.RawGetAsync(cancellationToken, formattedRequestUri)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<GetSubscriptionsModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        [Obsolete]
        public async Task DeleteSubscriptionAsync(DeleteSubscriptionModel model) {
            await this.DeleteSubscriptionAsync(model, CancellationToken.None).ConfigureAwait(false);
        }

        [Obsolete]
        public async Task DeleteSubscriptionAsync(DeleteSubscriptionModel model, CancellationToken cancellationToken) {
            // The model is null-checked and then passed to RawDeleteAsync with the collection
            // path. The id-based overload below puts the id in the path instead.
            ThrowIfNull(model, "model");
            await SendAsync(() => this.RawDeleteAsync(cancellationToken, BaseSubscriptionUri, model)).ConfigureAwait(false);
        }
        public async Task DeleteSubscriptionAsync(string id) {
            await this.DeleteSubscriptionAsync(id, CancellationToken.None).ConfigureAwait(false);
        }

        public async Task DeleteSubscriptionAsync(string id, CancellationToken cancellationToken) {
            // For example, id "s1" gives DELETE /subscriptions/s1 with no body and no result read.
            string formattedRequestUri = string.Format("{0}/{1}", BaseSubscriptionUri, id);
            await SendAsync(() => this.RawDeleteAsync(cancellationToken, formattedRequestUri)).ConfigureAwait(false);
        }

        #endregion

        #region Receiver Demo

        public async Task<ReceiverDemoUserResultModel> CreateReceiverDemoUserAsync(
            CreateReceiverDemoUserModel model, CancellationToken cancellationToken) {

            // This call has only a token-taking form. The model is posted to /receiverdemouser
            // without any check.
            using (var response = await SendAsync(
                () => this.RawPostJsonAsync(cancellationToken, BaseReceiverDemoUri, model)).ConfigureAwait(false)) {
                 return await this.ReadContentAsync<ReceiverDemoUserResultModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<CreateSubscriptionsResultModel> CreateSubscriptionAsync(CreateSubscriptionsModel model) {
            return await this.CreateSubscriptionAsync(model, CancellationToken.None).ConfigureAwait(false);
        }

        public async Task<CreateSubscriptionsResultModel> CreateSubscriptionAsync(CreateSubscriptionsModel model, CancellationToken cancellationToken) {
            // BaseSubscriptionUri is shared with GetSubscriptionsAsync and the deletes; here it is
            // a POST of the create model.
            using (var response = await SendAsync(() => this.RawPostJsonAsync(cancellationToken, BaseSubscriptionUri, model)).ConfigureAwait(false)) {
                 return await this.ReadContentAsync<CreateSubscriptionsResultModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        #endregion

        #region Retry Operations

        public async Task<GetRetryOperationsModel> GetAllRetryOperationsAsync() {
            return await this.GetAllRetryOperationsAsync(CancellationToken.None);
        }

        public async Task<GetRetryOperationsModel> GetAllRetryOperationsAsync(CancellationToken cancellationToken) {
            // This is a GET of the retry operation list with no parameters.
            using (var response = await SendAsync(() => this.RawGetAsync(cancellationToken, BaseRetryOperationsUri)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<GetRetryOperationsModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<GetRetryOperationsModel> RetryOperations() {
            return await this.RetryOperations(CancellationToken.None);
        }

        public async Task<GetRetryOperationsModel> RetryOperations(CancellationToken cancellationToken) {
            // An empty parameter array is built so that the RawPostAsync overload taking query
            // pairs can be called. Its content factory returns null, so the POST has no body.
            var parameters = new List<KeyValuePair<string, string>>().ToArray();
            using (var response = await SendAsync(() => this.RawPostAsync(cancellationToken, BaseRetryOperationsUri, () => null, parameters)))
            {
                return await this.ReadContentAsync<GetRetryOperationsModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        #endregion

        #region Service Views (HDX)

        public async Task<GetServiceViewsModel> GetServiceViewsAsync() {
            return await this.GetServiceViewsAsync(CancellationToken.None).ConfigureAwait(false);
        }

        public async Task<GetServiceViewsModel> GetServiceViewsAsync(CancellationToken cancellationToken) {
            // This reads the whole collection from the plural /serviceviews path.
            using (var response = await SendAsync(() => this.RawGetAsync(cancellationToken, BaseServiceViewsUri)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<GetServiceViewsModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<GetServiceViewsModel> GetServiceViewByViewNameAsync(string name) {
            // This delegates to GetServiceViewsByViewNameAsync, whose name differs by the plural
            // 'Views'. Both end up at /serviceview/{name}.
            return await this.GetServiceViewsByViewNameAsync(name, CancellationToken.None).ConfigureAwait(false);
        }

        public async Task<GetServiceViewsModel> GetServiceViewsByViewNameAsync(string name, CancellationToken cancellationToken) {
            // The name becomes the last segment of the singular base path, and the body is read as
            // the list model GetServiceViewsModel.
            string formattedRequestUri = string.Format("{0}/{1}", BaseServiceViewUri, name);
            using (var response = await SendAsync(() => this.RawGetAsync(cancellationToken, formattedRequestUri)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<GetServiceViewsModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<GetServiceViewModel> GetServiceViewByViewNameAsync_2(string name) {
            return await this.GetServiceViewByViewNameAsync_2(name, CancellationToken.None).ConfigureAwait(false);
        }

        public async Task<GetServiceViewModel> GetServiceViewByViewNameAsync_2(string name, CancellationToken cancellationToken) {
            // The path is the same as in GetServiceViewsByViewNameAsync, but the body is read as
            // the single GetServiceViewModel. The choice between the two only changes the
            // deserialization target.
            string formattedRequestUri = string.Format("{0}/{1}", BaseServiceViewUri, name);
            using (var response = await SendAsync(() => this.RawGetAsync(cancellationToken, formattedRequestUri)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<GetServiceViewModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<CreateServiceViewResultModel> UpdateServiceViewAsync(string name, CreateServiceViewModel model) {
            return await this.UpdateServiceViewAsync(name, model, CancellationToken.None).ConfigureAwait(false);
        }

        public async Task<CreateServiceViewResultModel> UpdateServiceViewAsync(string name, CreateServiceViewModel model, CancellationToken cancellationToken) {
            // This is a PUT to /serviceview/{name} with a CreateServiceViewModel body. The _2
            // variant below sends an UpdateServiceViewModel to the same path.
            string formattedRequestUri = string.Format("{0}/{1}", BaseServiceViewUri, name);
            using (var response = await SendAsync(() => this.RawPutJsonAsync(cancellationToken, formattedRequestUri, model)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<CreateServiceViewResultModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<UpdateServiceViewResultModel> UpdateServiceViewAsync_2(string name, UpdateServiceViewModel model) {
            return await this.UpdateServiceViewAsync_2(name, model, CancellationToken.None).ConfigureAwait(false);
        }

        public async Task<UpdateServiceViewResultModel> UpdateServiceViewAsync_2(string name, UpdateServiceViewModel model, CancellationToken cancellationToken) {
            // The path and verb are identical to UpdateServiceViewAsync; only the body and result
            // types differ.
            string formattedRequestUri = string.Format("{0}/{1}", BaseServiceViewUri, name);
            using (var response = await SendAsync(() => this.RawPutJsonAsync(cancellationToken, formattedRequestUri, model)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<UpdateServiceViewResultModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        #endregion

        #region View Assignments

        public async Task<GetServiceViewAssignmentsModel> GetServiceViewAssignmentsAsync() {
            return await this.GetServiceViewAssignmentsAsync(CancellationToken.None).ConfigureAwait(false);
        }

        public async Task<GetServiceViewAssignmentsModel> GetServiceViewAssignmentsAsync(CancellationToken cancellationToken) {
            // The plural path lists all assignments. The get, create and delete below use the
            // singular /viewassignment.
            using (var response = await SendAsync(() => this.RawGetAsync(cancellationToken, BaseViewAssignmentsUri)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<GetServiceViewAssignmentsModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<ServiceViewAssignmentModel> GetServiceViewAssignmentByCustomerIdAsync() {
            return await this.GetServiceViewAssignmentByCustomerIdAsync(CancellationToken.None).ConfigureAwait(false);
        }

        public async Task<ServiceViewAssignmentModel> GetServiceViewAssignmentByCustomerIdAsync(CancellationToken cancellationToken) {
            // No customer id is sent despite the method name; the request is a bare GET of
            // /viewassignment.
            using (var response = await SendAsync(() => this.RawGetAsync(cancellationToken, BaseViewAssignmentUri)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<ServiceViewAssignmentModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<CreateServiceViewAssignmentResultModel> CreateServiceViewAssignmentAsync(CreateServiceViewAssignmentModel model) {
            return await this.CreateServiceViewAssignmentAsync(model, CancellationToken.None).ConfigureAwait(false);
        }

        public async Task<CreateServiceViewAssignmentResultModel> CreateServiceViewAssignmentAsync(CreateServiceViewAssignmentModel model, CancellationToken cancellationToken) {
            // The new assignment is POSTed to the same singular path that the get and delete use.
            using (var response = await SendAsync(() => this.RawPostJsonAsync(cancellationToken, BaseViewAssignmentUri, model)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<CreateServiceViewAssignmentResultModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task DeleteServiceViewAssignmentAsync() {
            await this.DeleteServiceViewAssignmentAsync(CancellationToken.None).ConfigureAwait(false);
        }

        public async Task DeleteServiceViewAssignmentAsync(CancellationToken cancellationToken) {
            // This is a DELETE of the singular path with no id or body, and no result is read.
            await SendAsync(() => this.RawDeleteAsync(cancellationToken, BaseViewAssignmentUri)).ConfigureAwait(false);
        }

        #endregion

        public Task<GetFailureAnalyticsModels> GetFailureAnalyticsAsync() {
            // All three shorter overloads end up in the filter-and-token overload, substituting
            // FailureAnalyticsFilter.None, CancellationToken.None, or both.
            return this.GetFailureAnalyticsAsync(FailureAnalyticsFilter.None, CancellationToken.None);
        }

        public Task<GetFailureAnalyticsModels> GetFailureAnalyticsAsync(CancellationToken cancellationToken) {
            return this.GetFailureAnalyticsAsync(FailureAnalyticsFilter.None, cancellationToken);
        }

        public Task<GetFailureAnalyticsModels> GetFailureAnalyticsAsync(FailureAnalyticsFilter filter) {
            return this.GetFailureAnalyticsAsync(filter, CancellationToken.None);
        }

        public async Task<GetFailureAnalyticsModels> GetFailureAnalyticsAsync(FailureAnalyticsFilter filter, CancellationToken cancellationToken) {
            // filter.ToParameters() runs inside the lambda and so inside SendAsync's try block. An
            // exception it throws would come back wrapped as a ServiceUnavailable CwsException.
            using (var response = await SendAsync(() => this.RawGetAsync(cancellationToken, BaseFailureAnalyticsUri, filter.ToParameters())).ConfigureAwait(false)) {
                return await this.ReadContentAsync<GetFailureAnalyticsModels>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<SynchronizationResultsModel> SynchronizeSubscriptionsAsync() {
            return await this.SynchronizeSubscriptionsAsync(CancellationToken.None);
        }

        public async Task<SynchronizationResultsModel> SynchronizeSubscriptionsAsync(CancellationToken cancellationToken) {
            // The content factory returns null, so this POST sends no body. The response body is
            // read as a SynchronizationResultsModel.
            using (var response = await SendAsync(() => this.RawPostAsync(cancellationToken, BaseSynchronizationOperationsUri, () => null)))
            {
                return await this.ReadContentAsync<SynchronizationResultsModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<ReceiverDemoCleanupResultModel> CleanupReceiverDemoUserSubscriptionAsync(ReceiverDemoFilter filter) {
            return await this.CleanupReceiverDemoUserSubscriptionAsync(filter, CancellationToken.None);
        }

        public async Task<ReceiverDemoCleanupResultModel> CleanupReceiverDemoUserSubscriptionAsync(ReceiverDemoFilter filter, CancellationToken cancellationToken) {
            // The filter is null-checked before the POST, and nameof supplies the parameter name
            // reported by the check.
            ThrowIfNull(filter, nameof(filter));
            using (var response = await SendAsync(() => this.RawPostJsonAsync(cancellationToken, BaseCleanupReceiverDemoSubscriptionUri, filter)).ConfigureAwait(false))
            {
                return await this.ReadContentAsync<ReceiverDemoCleanupResultModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<UsersModel> GetUsersAsync(
            string customerId, string vnet, string forest, string domain, string query, CancellationToken cancellationToken = default) {
            // This form hard-codes IdentityProvider=AD and empty admin and key values. The other
            // arguments are interpolated straight into the URI, so a null becomes an empty value
            // and an '&' inside query would start a new parameter.
            string requestUri = $"{BaseUsersUri}?CustomerId={customerId}&Vnet={vnet}&IdentityProvider=AD&Forest={forest}&Domain={domain}&admin=&key=&query={query}";
            using (var response = await SendAsync(() => this.RawGetAsync(cancellationToken, requestUri)).ConfigureAwait(false)) {
                 return await this.ReadContentAsync<UsersModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<UsersModel> GetUsersAsync(
            string customerId, string vnet, string identityProvider, string forest, string domain,
            string admin, string key, string query, CancellationToken cancellationToken = default) {
            // Each argument here is a separate query pair, and null becomes an empty string, so
            // all eight keys are always sent. The pairs are given to RawGetAsync rather than
            // pasted into the path.
            var queryParameters = new []{
                new KeyValuePair<string, string>("customerId", customerId ?? string.Empty),
                new KeyValuePair<string, string>("vnet", vnet ?? string.Empty), 
                new KeyValuePair<string, string>("identityProvider", identityProvider ?? string.Empty), 
                new KeyValuePair<string, string>("forest", forest ?? string.Empty), 
                new KeyValuePair<string, string>("domain", domain ?? string.Empty), 
                new KeyValuePair<string, string>("admin", admin ?? string.Empty), 
                new KeyValuePair<string, string>("key", key ?? string.Empty), 
                new KeyValuePair<string, string>("query", query ?? string.Empty)
            };

            using (HttpResponseMessage response = await SendAsync(
                    () => this.RawGetAsync(cancellationToken, BaseUsersUri, queryParameters))
                    .ConfigureAwait(false)) {
                return await this.ReadContentAsync<UsersModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<QueryUserResultModel> QueryUsersAsync(
                QueryUserModel model, CancellationToken cancellationToken) {
            // The caller builds the QueryUserModel, and it is posted as is without a null check.
            using (var response =
                        await SendAsync(
                            () => this.RawPostJsonAsync(
                                      cancellationToken,
                                      BaseUsersQueryUri,
                                      model)).ConfigureAwait(false)) {

                return await this.ReadContentAsync<QueryUserResultModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<QueryUserResultModel> QueryUsersAsync(
                ICollection<CompatibleIdentityOfferingModel> offerings,
                string forest, string idpType, string query, string domain, string adminUser, string key,
                CancellationToken cancellationToken) {

            // Every argument is copied onto the model unchanged. This overload therefore posts the
            // same body the other overload would send for an equal model.
            var model = new QueryUserModel() {
                AdminUser = adminUser, Forest = forest, Offerings = offerings,
                Domain = domain, IdpType = idpType, Key = key, Query = query
            };

            // This goes through SendAsync, so the status check and exception mapping used by the
            // other overload apply here too.
            using (var response = await SendAsync(() => this.RawPostJsonAsync(cancellationToken, BaseUsersQueryUri, model)).ConfigureAwait(false)) {

                return await this.ReadContentAsync<QueryUserResultModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<GetForestsModel> GetForestsAsync() {
            return await this.GetForestsAsync(CancellationToken.None);
        }

        public async Task<GetForestsModel> GetForestsAsync(CancellationToken cancellationToken) {
            // This is a GET of /forests with no parameters.
            using (var response = await SendAsync(() => this.RawGetAsync(cancellationToken, BaseForestsUri)).ConfigureAwait(false)) {
                 return await this.ReadContentAsync<GetForestsModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<UpdatedCustomerModel> CreateAuthDomain(AuthDomainCreateModel model) {
            return await this.CreateAuthDomain(model, CancellationToken.None);
        }

        public async Task<UpdatedCustomerModel> CreateAuthDomain(AuthDomainCreateModel model, CancellationToken cancellationToken) {
            // The model, its IdpType and its Name are checked before any request is made. Like the
            // other argument checks here, these failures are not wrapped by SendAsync.
            ThrowIfNull(model, nameof(model));
            ThrowIfNullOrEmpty(model.IdpType, nameof(model.IdpType));
            ThrowIfNullOrEmpty(model.Name, nameof(model.Name));

            using (var response = await SendAsync(() => this.RawPostJsonAsync(cancellationToken, AuthDomainsUri, model)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<UpdatedCustomerModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<bool> CheckIfAuthDomainExists(string name, CancellationToken cancellationToken = default) {
            ThrowIfNullOrEmpty(name, nameof(name));

            // The name is interpolated without escaping into /authdomains/Check?name={name}.
            String requestUri = $"{AuthDomainsUri}/Check?name={name}";
            // This call bypasses SendAsync and checks the status itself. A transport failure
            // therefore reaches the caller as the original exception, not as a ServiceUnavailable
            // CwsException.
            using(var response = await this.RawGetAsync(cancellationToken, requestUri).ConfigureAwait(false)) {
                // On a failure status, the reason phrase and body text form a CwsException with a
                // null second argument and no inner exception.
                if (!response.IsSuccessStatusCode) {
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    throw new CwsException(message, null, details, response.StatusCode, null);
                }

                return await this.ReadContentAsync<bool>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<IEnumerable<AuthDomainModel>> GetAuthDomains(string name) {
            return await this.GetAuthDomains(name, CancellationToken.None);
        }

        public async Task<IEnumerable<AuthDomainModel>> GetAuthDomains(string name, CancellationToken cancellationToken) {
            // A null or empty name is not rejected and yields /authdomains?name=. Like
            // CheckIfAuthDomainExists, this call maps only non-success statuses itself.
            String requestUri = $"{AuthDomainsUri}?name={name}";
            using(var response = await this.RawGetAsync(cancellationToken, requestUri).ConfigureAwait(false)) {
                if (!response.IsSuccessStatusCode) {
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    throw new CwsException(message, null, details, response.StatusCode, null);
                }

                // The body is read as a sequence of AuthDomainModel.
                return await this.ReadContentAsync<IEnumerable<AuthDomainModel>>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<UpdatedCustomerModel> RemoveAuthDomain(string name) {
            return await this.RemoveAuthDomain(name, CancellationToken.None);
        }

        public async Task<UpdatedCustomerModel> RemoveAuthDomain(string name, CancellationToken cancellationToken) {
            ThrowIfNullOrEmpty(name, nameof(name));

            // The name is sent twice: once in the query string and once as the extra argument
            // given to RawDeleteAsync.
            String requestUri = $"{AuthDomainsUri}?name={name}";
            using (var response = await SendAsync(() => this.RawDeleteAsync(cancellationToken, requestUri, name)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<UpdatedCustomerModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<UpdatedCustomerModel> UpdateAuthDomain(string oldName, string newName) {
            return await this.UpdateAuthDomain(oldName, newName, CancellationToken.None);
        }

        public async Task<UpdatedCustomerModel> UpdateAuthDomain(string oldName, string newName, CancellationToken cancellationToken) {
            ThrowIfNullOrEmpty(oldName, nameof(oldName));
            ThrowIfNullOrEmpty(newName, nameof(newName));

            // Both names go in the query string, and the PUT has no body. For example, oldName "a"
            // and newName "b" give /authdomains?oldName=a&newName=b.
            String requestUri = $"{AuthDomainsUri}?oldName={oldName}&newName={newName}";

            using(var response = await SendAsync(() => this.RawPutAsync(cancellationToken, requestUri)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<UpdatedCustomerModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<UpdatedCustomerModel> UpdateAuthDomainApplication(UpdateAuthDomainApplicationModel model) {
            return await this.UpdateAuthDomainApplication(model, CancellationToken.None).ConfigureAwait(false);
        }

        public async Task<UpdatedCustomerModel> UpdateAuthDomainApplication(UpdateAuthDomainApplicationModel model, CancellationToken cancellationToken) {
            // Name, Permission and Resources are each checked before the PUT is sent.
            ThrowIfNullOrEmpty(model.Name, nameof(model.Name));
            ThrowIfNullOrEmpty(model.Permission, nameof(model.Permission));
            ThrowIfNullOrEmpty(model.Resources, nameof(model.Resources));

            // The model is sent as JSON in a PUT to /authdomains/Application, and the reply is
            // read as the updated customer model.
            String requestUri = $"{AuthDomainsUri}/Application";

            using(var response = await SendAsync(() => this.RawPutJsonAsync(cancellationToken, requestUri, model)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<UpdatedCustomerModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<BannerStatusModel> GetAuthDomainConnectBannerStatus() {
            return await this.GetAuthDomainConnectBannerStatus(CancellationToken.None).ConfigureAwait(false);
        }

        public async Task<BannerStatusModel> GetAuthDomainConnectBannerStatus(CancellationToken cancellationToken) {
            // The banner status has a single fixed path. This method GETs it, and
            // DeleteBannerStatus sends DELETE to the same path.
            String requestUri = $"{AuthDomainsUri}/BannerStatus";

            using (var response = await SendAsync(() => this.RawGetAsync(cancellationToken, requestUri)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<BannerStatusModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<bool> DeleteBannerStatus() {
            return await this.DeleteBannerStatus(CancellationToken.None).ConfigureAwait(false);
        }

        public async Task<bool> DeleteBannerStatus(CancellationToken cancellationToken) {
            String requestUri = $"{AuthDomainsUri}/BannerStatus";

            // The bool body is returned as is, so a false answer does not throw.
            using (var response = await SendAsync(() => this.RawDeleteAsync(cancellationToken, requestUri)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<bool>(response, cancellationToken).ConfigureAwait(false);
            }
        }


        public async Task<GetSessionResultModel> GetSessionAsync(string sessionId, CancellationToken cancellationToken) {
            // The session id is required. It travels only in the Authorization header, never in
            // the path.
            ThrowIfNullOrEmpty(sessionId, "sessionId");
            // For example, sessionId "s1" gives the header value "CWSAuth session=s1".
            // DeleteSessionAsync, RefreshSessionAsync, UpdateSessionLanguageAsync and
            // CreateOneTimePassword build the same header.
            var sessionIdHeader = new KeyValuePair<string, string>("Authorization", $"CWSAuth session={sessionId}");
            // This is a GET of /sessions with per-call settings that carry only the Authorization
            // header. The named arguments select the RawGetAsync overload that accepts settings.
            using (var response = await SendAsync(
                () => this.RawGetAsync(cancellationToken, settings: new RequestSettings() { Headers = new[] { sessionIdHeader } }, uri: Obrotro.CloudServices.Cws.ApiClient.CwsClient.BaseSessionsUri))
                .ConfigureAwait(false)) {
                return await this.ReadContentAsync<GetSessionResultModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<DeleteSessionResultModel> DeleteSessionAsync(string sessionId, CancellationToken cancellationToken) {
            ThrowIfNullOrEmpty(sessionId, "sessionId");
            var sessionIdHeader = new KeyValuePair<string, string>("Authorization", $"CWSAuth session={sessionId}");
            // The path and header are the same as in GetSessionAsync; the DELETE verb and the
            // result type are the only differences.
            using (var response = await SendAsync(
                () => this.RawDeleteAsync(cancellationToken, settings: new RequestSettings() { Headers = new[] { sessionIdHeader } }, uri: Obrotro.CloudServices.Cws.ApiClient.CwsClient.BaseSessionsUri))
                .ConfigureAwait(false)) {
                return await this.ReadContentAsync<DeleteSessionResultModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public Task<DeleteSessionResultModel> DeleteSessionAsync(string sessionId) {
            return this.DeleteSessionAsync(sessionId, CancellationToken.None);
        }

        public async Task<SessionResultModel> CreateSessionAsync(CreateSessionModel model, CancellationToken cancellationToken) {
            // No Authorization header is added here. The posted model is the whole request to
            // /sessioncode.
            using (var response = await SendAsync(
                () => this.RawPostJsonAsync(cancellationToken, BaseSessionCreateUri, model))
                .ConfigureAwait(false)) {
                return await this.ReadContentAsync<SessionResultModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public Task<SessionResultModel> CreateSessionAsync(CreateSessionModel model) {
            return this.CreateSessionAsync(model, CancellationToken.None);
        }

        public async Task<GetSessionResultModel> RefreshSessionAsync(string sessionId, CancellationToken cancellationToken) {
            ThrowIfNullOrEmpty(sessionId, "sessionId");
            var sessionIdHeader = new KeyValuePair<string, string>("Authorization", $"CWSAuth session={sessionId}");

            // This is a PUT to /sessions with no body, so the header alone identifies the session.
            // The reply is read as the same GetSessionResultModel that GetSessionAsync returns.
            using (var response = await SendAsync(
                () => this.RawPutAsync(cancellationToken, settings: new RequestSettings() { Headers = new[] { sessionIdHeader } }, uri: Obrotro.CloudServices.Cws.ApiClient.CwsClient.BaseSessionsUri))
                .ConfigureAwait(false)) {
                return await this.ReadContentAsync<GetSessionResultModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public Task<GetSessionResultModel> RefreshSessionAsync(string sessionId) {
            return this.RefreshSessionAsync(sessionId, CancellationToken.None);
        }

        public async Task<SessionResultModel> CreateAutoOnboardingCustomerCreateAsync(AutoOnboardingCustomerCreateModel model, CancellationToken cancellationToken) {
            // The onboarding model is POSTed to /sessions/customers, a sub-path of the sessions
            // URI, without a session header.
            using (var response = await SendAsync(
                () => this.RawPostJsonAsync(cancellationToken, BaseSessionCustomerCreateUri, model))
                .ConfigureAwait(false)) {
                return await this.ReadContentAsync<SessionResultModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public Task<SessionResultModel> CreateAutoOnboardingCustomerCreateAsync(AutoOnboardingCustomerCreateModel model) {
            return this.CreateAutoOnboardingCustomerCreateAsync(model, CancellationToken.None);
        }

        public async Task<GetSessionResultModel> UpdateSessionLanguageAsync(string sessionId, SessionLanguageModel sessionLanguage, CancellationToken cancellationToken) {
            ThrowIfNullOrEmpty(sessionId, "sessionId");
            var sessionIdHeader = new KeyValuePair<string, string>("Authorization", $"CWSAuth session={sessionId}");
            // This is a PUT to /sessionlanguage with the language model as JSON and the session id
            // in the header. The reply is read as a GetSessionResultModel.
            using (var response = await SendAsync(
                () => this.RawPutJsonAsync(cancellationToken, settings: new RequestSettings() { Headers = new[] { sessionIdHeader } }, uri: Obrotro.CloudServices.Cws.ApiClient.CwsClient.BaseUpdateSessionLanguageUri, content: sessionLanguage))
                .ConfigureAwait(false)) {
                return await this.ReadContentAsync<GetSessionResultModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<SessionTicketResultModel> CreateSessionTicket(SessionTicketCreateModel model, CancellationToken cancellationToken) {
            // The model is POSTed to /sessiontickets with no argument check and no session header.
            using (var response = await SendAsync(() => this.RawPostJsonAsync(cancellationToken, SessionTicketsUri, model)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<SessionTicketResultModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        #region Records

        /// <summary>
        /// Gets records.
        /// </summary>
        /// <param name="query">The query of records.</param>
        /// <returns>A task object of RecordsResult.</returns>
        public async Task<RecordsResult> GetRecords(GetRecordsQuery query) {
            // With no query, no parameters are sent. Otherwise start and end are converted to UTC
            // and formatted to whole seconds with literal 'T' and 'Z': a time of 14:05:09.750 UTC
            // is sent as ...T14:05:09Z, with the fraction dropped. Limit is sent in its ToString
            // form.
            var parameters = query == null
                ? new KeyValuePair<string, string>[0]
                : new[]
                {
                    new KeyValuePair<string, string>("StartDateTime", query.StartDateTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ")),
                    new KeyValuePair<string, string>("EndDateTime", query.EndDateTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ")),
                    new KeyValuePair<string, string>("Limit", query.Limit.ToString())
                };
            // This starts from the client's own RequestSettings. Any headers already present are
            // copied into a list before the continuation header is added.
            var requestSettings = this.RequestSettings;
            if (query != null) {
                var headers = new List<KeyValuePair<string, string>>();
                // Headers is tested with HasValue before Value is read. Settings without headers
                // therefore give a list holding only the continuation header.
                if (requestSettings.Headers.HasValue) {
                    headers = requestSettings.Headers.Value.ToList();
                }
                // The continuation header is added even when the token is null or empty.
                headers.Add(new KeyValuePair<string, string>("X-CC-ContinuationToken", query.ContinuationToken));
                // The combined list is assigned back onto requestSettings, which is then passed to
                // RawGetAsync.
                requestSettings.Headers = headers;
            }

            // The relative path "records" has no leading slash. CancellationToken.None is used for
            // both the send and the read because this method takes no token.
            using (HttpResponseMessage response =
                await SendAsync(() => this.RawGetAsync(CancellationToken.None, requestSettings, "records", parameters)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<RecordsResult>(response, CancellationToken.None).ConfigureAwait(false);
            }
        }
        #endregion

        #region Ping

        /// <summary>
        /// Checks whether the service answers a ping.
        /// </summary>
        /// <returns>True if the service answered "true".</returns>
        public Task<bool> PingAsync() {
            return this.PingAsync(CancellationToken.None);
        }

        /// <summary>
        /// Checks whether the service answers a ping.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token to cancel operation.</param>
        /// <returns>True if the service answered "true".</returns>
        public async Task<bool> PingAsync(CancellationToken cancellationToken) {
            // SendAsync throws a CwsException for any non-success status. A failing ping therefore
            // reaches the caller as that exception, and only a success response gets to the checks
            // below.
            using (var response = await SendAsync(() => this.RawGetAsync(cancellationToken, PingUri)).ConfigureAwait(false)) {
                // The body is read only when Content-Length is exactly 4, the length of "true". A
                // body of "false" (5 bytes) or a response without a Content-Length header returns
                // false without reading.
                if (!response.IsSuccessStatusCode || response.Content.Headers.ContentLength != 4) {
                    return false;
                }

                // The comparison is exact and case-sensitive, so a body of "True" gives false.
                return await response.Content.ReadAsStringAsync() == "true";
            }
        }

        #endregion

        #region Cases

        /// <summary>
        /// Gets the service requests of the current customer.
        /// </summary>
        /// <param name="caseStatus">Optional status to filter on.</param>
        /// <returns>A task object of GetCasesResultListModel.</returns>
        public async Task<GetCasesResultListModel> GetCasesByCustomerAsync(string caseStatus = null) {
            return await this.GetCasesByCustomerAsync(caseStatus, CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets the service requests of the current customer.
        /// </summary>
        /// <param name="caseStatus">Optional status to filter on.</param>
        /// <param name="cancellationToken">The cancellation token to cancel operation.</param>
        /// <returns>A task object of GetCasesResultListModel.</returns>
        public async Task<GetCasesResultListModel> GetCasesByCustomerAsync(string caseStatus, CancellationToken cancellationToken) {
            // An empty or null status sends no query pairs at all. A value such as "open" is sent
            // as a single status pair.
            var queryParams = new KeyValuePair<string, string>[0];
            if (!string.IsNullOrEmpty(caseStatus)) {
                queryParams = new[] { new KeyValuePair<string, string>("status", caseStatus) };
            }

            using (var response = await SendAsync(() => this.RawGetAsync(cancellationToken, BaseCaseUri, queryParams)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<GetCasesResultListModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Gets a service request of the current customer by its number.
        /// </summary>
        /// <param name="caseNumber">The case number.</param>
        /// <returns>A task object of GetCasesResultListModel.</returns>
        public async Task<GetCasesResultListModel> GetCaseByCustomerAndCaseNumberAsync(string caseNumber) {
            return await this.GetCaseByCustomerAndCaseNumberAsync(caseNumber, CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets a service request of the current customer by its number.
        /// </summary>
        /// <param name="caseNumber">The case number.</param>
        /// <param name="cancellationToken">The cancellation token to cancel operation.</param>
        /// <returns>A task object of GetCasesResultListModel.</returns>
        public async Task<GetCasesResultListModel> GetCaseByCustomerAndCaseNumberAsync(string caseNumber, CancellationToken cancellationToken) {
            // The case number becomes the last path segment, so "100" gives /servicerequests/100.
            // Null is not rejected and gives the collection path with a trailing slash. Even for a
            // single case, the reply is read as the list model.
            string requestUri = BaseCaseUri + "/" + caseNumber;
            using (var response = await SendAsync(() => this.RawGetAsync(cancellationToken, requestUri)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<GetCasesResultListModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Creates a service request.
        /// </summary>
        /// <param name="model">The case model.</param>
        /// <returns>A task object of CreateCaseResultModel.</returns>
        public async Task<CreateCaseResultModel> CreateCaseAsync(CreateCaseModel model) {
            return await this.CreateCaseAsync(model, CancellationToken.None);
        }

        /// <summary>
        /// Creates a service request.
        /// </summary>
        /// <param name="model">The case model.</param>
        /// <param name="cancellationToken">The cancellation token to cancel operation.</param>
        /// <returns>A task object of CreateCaseResultModel.</returns>
        public async Task<CreateCaseResultModel> CreateCaseAsync(CreateCaseModel model, CancellationToken cancellationToken) {
            // Only a null model is rejected before the POST to /servicerequests.
            ThrowIfNull(model, "model");

            using (var response = await SendAsync(() => this.RawPostJsonAsync(cancellationToken, BaseCaseUri, model)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<CreateCaseResultModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Adds a comment to a service request.
        /// </summary>
        /// <param name="model">The case comment model.</param>
        /// <returns>A task object of CreateCaseResultModel.</returns>
        public async Task<CreateCaseResultModel> CreateCaseCommentAsync(CreateCaseCommentModel model) {
            return await this.CreateCaseCommentAsync(model, CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// Adds a comment to a service request.
        /// </summary>
        /// <param name="model">The case comment model.</param>
        /// <param name="cancellationToken">The cancellation token to cancel operation.</param>
        /// <returns>A task object of CreateCaseResultModel.</returns>
        public async Task<CreateCaseResultModel> CreateCaseCommentAsync(CreateCaseCommentModel model, CancellationToken cancellationToken) {
            ThrowIfNull(model, "model");

            // Comments go to the fixed /servicerequests/comment path, which has no case number in
            // it.
            using (var response = await SendAsync(() => this.RawPostJsonAsync(cancellationToken, BaseCaseCommentUri, model)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<CreateCaseResultModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        #endregion

        #region Data Schema

        public async Task<DataSchemaModel> GetDataSchemaByCustomerAsync() {
            return await this.GetDataSchemaByCustomerAsync(CancellationToken.None).ConfigureAwait(false);
        }

        public async Task<DataSchemaModel> GetDataSchemaByCustomerAsync(CancellationToken cancellationToken) {
            // This is a GET of /dataschema with no id or query.
            using (var response = await SendAsync(() => this.RawGetAsync(cancellationToken, BaseDataSchemaUri)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<DataSchemaModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<DataSchemaModel> UpdateDataSchemaAsync(DataSchemaUpdateModel model) {
            return await this.UpdateDataSchemaAsync(model, CancellationToken.None);
        }

        public async Task<DataSchemaModel> UpdateDataSchemaAsync(DataSchemaUpdateModel model, CancellationToken cancellationToken) {
            // The update model is PUT to the same path, and the reply is read back as a full
            // DataSchemaModel.
            using (var response = await SendAsync(() => this.RawPutJsonAsync(cancellationToken, BaseDataSchemaUri, model)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<DataSchemaModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        #endregion

        #region Events

        public async Task<bool> CreateEventAsync(EventModel model) {
            return await this.CreateEventAsync(model, CancellationToken.None);
        }

        public async Task<bool> CreateEventAsync(EventModel model, CancellationToken cancellationToken) {
            // The event is POSTed and the bool body is returned, so a false reply does not throw.
            using (var response = await SendAsync(() => this.RawPostJsonAsync(cancellationToken, BaseEventUri, model)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<bool>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        #endregion

        #region Manifests

        public async Task<ManifestModel> GetManifest(CancellationToken cancellationToken = default) {
            // This is a GET of the singular /manifest. RefreshManifest also uses GET, on
            // /manifest/refresh.
            using (var response = await SendAsync(() => this.RawGetAsync(cancellationToken, BaseManifestUri)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<ManifestModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<ManifestModel> RefreshManifest() {
            return await this.RefreshManifest(CancellationToken.None).ConfigureAwait(false);
        }

        public async Task<ManifestModel> RefreshManifest(CancellationToken cancellationToken) {
            using (var response = await SendAsync(() => this.RawGetAsync(cancellationToken, BaseManifestUri + "/refresh")).ConfigureAwait(false)) {
                return await this.ReadContentAsync<ManifestModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<bool> DeleteAdministratorManifest(string id) {
            // This method has no token overload and always uses CancellationToken.None. The id
            // must be non-empty and becomes /manifest/{id}.
            ThrowIfNullOrEmpty(id, "id");

            using (var response = await SendAsync(() => this.RawDeleteAsync(CancellationToken.None, BaseManifestUri + "/" + id)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<bool>(response, CancellationToken.None).ConfigureAwait(false);
            }
        }

        public Task<bool> DeleteManifests() {
            return this.DeleteManifests(CancellationToken.None);
        }

        public async Task<bool> DeleteManifests(CancellationToken cancellationToken) {
            // This is a DELETE on the plural /manifests path with no id.
            using (var response = await SendAsync(() => this.RawDeleteAsync(cancellationToken, BaseManifestsUri)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<bool>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        #endregion

        #region Session Validation

        /// <summary>
        /// Checks if the client is reachable by cws.
        /// </summary>
        /// <param name="orgId">required parameter, the customerId that needs to be validated</param>
        /// <returns><see cref="StsAccountDetails"/></returns>
        public async Task<StsAccountDetails> ValidateOrgidAsync(string orgId) {
            return await this.ValidateOrgidAsync(orgId, CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// Checks if the client is reachable by cws.
        /// </summary>
        /// <param name="orgId">required parameter, the customerId that needs to be validated</param>
        /// <param name="cancellationToken">Cancellation token to be passed along.</param>
        /// <returns><see cref="StsAccountDetails"/></returns>
        public async Task<StsAccountDetails> ValidateOrgidAsync(string orgId, CancellationToken cancellationToken) {
            // orgId is interpolated unchecked into /sessions/validation?orgid={orgId}, and the
            // reply is read as StsAccountDetails.
            using (var response = await SendAsync(
                    () => this.RawGetAsync(
                        cancellationToken,
                        $"{CwsClient.BaseSessionsUri}/validation?orgid={orgId}"))) {

                return await this.ReadContentAsync<StsAccountDetails>(response, cancellationToken).ConfigureAwait(false);
            }
        }
        #endregion

        /// <summary>
        /// Performs async request.
        /// </summary>
        /// <param name="sendFunc">The function to send HTTP request.</param>
        /// <returns>A response message.</returns>
        private static async Task<HttpResponseMessage> SendAsync(Func<Task<HttpResponseMessage>> sendFunc) {
            // All requests in this class go through here except those in CheckIfAuthDomainExists,
            // GetAuthDomains and UpdateIdentityProviderAsync.
            try {
                // sendFunc is invoked inside the try, so even an exception thrown while the
                // request is being started is caught below.
                var response = await sendFunc();
                // A non-success status becomes a CwsException carrying the reason phrase (as both
                // of its first two arguments), the body text and the status code, with no inner
                // exception.
                if (!response.IsSuccessStatusCode) {
                    var message = response.ReasonPhrase;
                    // When there is no content, the Resources.NoContent text takes the place of
                    // the body. The variable named id holds that text.
                    var id = response.Content == null ? Resources.NoContent : await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    throw new CwsException(response.ReasonPhrase, message, id, response.StatusCode, null);
                }

                return response;
            } catch (CwsException) {
                // The exception is rethrown untouched so that the status-based CwsException built
                // above is not caught by the general handler and relabelled as ServiceUnavailable.
                throw;
            } catch (Exception e) {
                // For an HttpRequestException that has an inner exception, the inner exception's
                // message is used. Any other exception contributes its own message.
                var message = e is HttpRequestException && e.InnerException != null ? e.InnerException.Message : e.Message;
                // Every other failure from the send, whatever its type, becomes a CwsException
                // with the code "ServiceUnavailable", status 503 and the original exception as
                // inner. Failures of the call itself therefore reach callers as one exception
                // type.
                throw new CwsException("ServiceUnavailable", Resources.ServiceUnavailable, message, HttpStatusCode.ServiceUnavailable, e);
            }
        }


        /// <summary>
        /// Create or update an Azure AD Permission.
        /// </summary>
        /// <typeparam name="T">The generic parameter defines permission type, can either be 'Google Application' or 'Azure Application'</typeparam>
        /// <param name="permission">Permission type, can either be 'Readonly', 'Provision', 'Connect'</param>
        /// <returns>IdpConfigsModel</returns>
        public async Task<IdpConfigsModel> CreateOrUpdateIdpApplicationAsync<T>(T permission) {
            // The URI is chosen by the type argument: exactly AzureAdApplications selects
            // /azureadpermissions, and any other T selects /googlepermissions.
            string baseUrl = typeof(T) == typeof(AzureAdApplications) ? BaseAzureAdPermissionUri : BaseGooglePermissionUri;
            return await this.CreateOrUpdateIdpPermissionAsync(permission, baseUrl, CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// Create or update an Azure AD Permission.
        /// 
        /// <remarks>
        ///     This version is here to allow for testability (i.e. to be able to
        ///     swap out base URI)
        /// </remarks>
        /// </summary>
        /// <param name="permission">Permission type, can either be 'Readonly', 'Provision', 'Connect'</param>
        /// <param name="baseUrl">Base URI string</param>
        /// <param name="cancellationToken">Cancellation Token</param>
        /// <typeparam name="T">The generic parameter defines permission type, can either be 'Google Application' or 'Azure Application'</typeparam>
        /// <returns>IdpstatusModel</returns>
        public async Task<IdpConfigsModel> CreateOrUpdateIdpPermissionAsync<T>(T permission, string baseUrl, CancellationToken cancellationToken) {
            // permission is formatted through string interpolation, so its ToString() text becomes
            // the query value. A value printing as Readonly gives {baseUrl}?permission=Readonly,
            // and the POST has no body.
            using (var response = await SendAsync(
                () => this.RawPostAsync(cancellationToken, $"{baseUrl}?permission={permission}", () => null))
                .ConfigureAwait(false)) {
                return await this.ReadContentAsync<IdpConfigsModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Delete all IDP configs
        /// </summary>
        /// <returns></returns>
        public async Task<bool> DeleteIdpConnectionsAsync() {
            // This delegates only to the Azure AD delete. No Google path is involved.
            return await this.DeleteAzureAdConnectionsAsync(CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets a page of Azure AD configs for a customer.
        /// </summary>
        /// <param name="take">Page size</param>
        /// <param name="continuationToken">Continuation token</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Azure AD configs page</returns>
        public async Task<IdpConfigsPage> GetAzureAdConnectionsAsync(
            int take = 30,
            string continuationToken = null,
            CancellationToken cancellationToken = default) {
            // take defaults to 30 and is always sent. The continuation token is added only when it
            // contains non-whitespace text.
            var queryParameters = new List<KeyValuePair<string, string>> {
                new KeyValuePair<string, string>("take", take.ToString())
            };

            if (!string.IsNullOrWhiteSpace(continuationToken)) {
                queryParameters.Add(new KeyValuePair<string, string>("continuationToken", continuationToken));
            }

            using (var response = await SendAsync(
                () => this.RawGetAsync(cancellationToken, BaseAzureAdConnectionsUri, queryParameters.ToArray()))
                .ConfigureAwait(false)) {
                return await this.ReadContentAsync<IdpConfigsPage>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Delete all Azure AD configs
        /// </summary>
        /// <returns></returns>
        public async Task<bool> DeleteAzureAdConnectionsAsync(CancellationToken cancellationToken) {
            // This is a DELETE of the whole /azureadconnections collection, and the bool body is
            // returned.
            using (var response = await SendAsync(
                () => this.RawDeleteAsync(cancellationToken, BaseAzureAdConnectionsUri))
                .ConfigureAwait(false)) {
                return await this.ReadContentAsync<bool>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Get the configured  Identity Provider.
        /// </summary>
        /// <returns>The Identity Providers.</returns>
        public async Task<IList<string>> GetIdentityProviders() {
            return await this.GetIdentityProviders(CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// Get the configured Identity Provider.
        /// </summary>
        /// <returns>Identity Provider.</returns>
        public async Task<IList<string>> GetIdentityProviders(CancellationToken cancellationToken) {
            // This is a GET of /identityproviders, and the body is read as a list of strings.
            using (var response = await SendAsync(() => this.RawGetAsync(cancellationToken, IdentityProviders)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<IList<string>>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Create multi Identity Provider.
        /// </summary>
        /// <param name="model">Identity <see cref="IdpCreateModel"/>Provider connect model</param>
        /// <param name="cancellationToken">A cancellation token to cancel the operation with</param>
        /// <returns><see cref="IdpStatusModel"/></returns>
        public async Task<IdpStatusModel> CreateIdentityProviderAsync(IdpCreateModel model, CancellationToken cancellationToken = default) {
            // The POST goes to a literal path under /identityproviders rather than to one of the
            // constants.
            using (var response = await SendAsync(() => base.RawPostJsonAsync(cancellationToken, "/identityproviders/multiidentityproviders", model)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<IdpStatusModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Delete an existing Identity Provider.
        /// </summary>
        /// <param name="type">IDP type</param>
        /// <param name="id">Idp instance id</param>
        /// <param name="cancellationToken">A cancellation token to cancel the operation with</param>
        /// <returns>Identity <see cref="IdpStatusModel"/> Provider status model</returns>
        public async Task<IdpStatusModel> DeleteIdentityProviderAsync(string type, string id, CancellationToken cancellationToken = default) {
            // For example, type "t1" and id "i1" give /identityproviders/t1/i1, and neither value
            // is checked. Disconnect deletes /identityproviders/{idpId}, which has only one
            // segment.
            using (var response = await SendAsync(() => base.RawDeleteAsync(cancellationToken, $@"/identityproviders/{type}/{id}")).ConfigureAwait(false)) {
                return await this.ReadContentAsync<IdpStatusModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Get an existing Identity Provider's status.
        /// </summary>
        /// <param name="cancellationToken">A cancellation token to cancel the operation with</param>
        /// <param name="idpType">IdP type</param>
        /// <returns>Identity <see cref="IdpStatusesModel"/> Provider details model</returns>
        public async Task<IdpStatusesModel> GetIdentityProviderStatusAsync(string idpType, CancellationToken cancellationToken = default) {
            // idpType becomes the single segment after /identityproviders. Disconnect sends DELETE
            // to a path of the same shape.
            using (var response = await SendAsync(() => base.RawGetAsync(cancellationToken, $"/identityproviders/{idpType}")).ConfigureAwait(false)) {
                return await this.ReadContentAsync<IdpStatusesModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Update an existing Identity Provider.
        /// </summary>
        /// <param name="idpId"></param>
        /// <param name="details">Identity provider update model</param>
        /// <param name="cancellationToken">A cancellation token to cancel the operation with</param>
        /// <returns>Identity provider update model</returns>
        public async Task<IdpUpdateModel> UpdateIdentityProviderAsync(string idpId, IdpUpdateModel details, CancellationToken cancellationToken = default) {
            // This call does not go through SendAsync. The base PutJsonAsync sends the body and
            // reads the same IdpUpdateModel type back, so error handling is the base class's
            // rather than SendAsync's mapping.
            return await base.PutJsonAsync<IdpUpdateModel, IdpUpdateModel>(cancellationToken, $"/identityproviders/{idpId}", details).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets the client for the specified FQDN
        /// </summary>
        /// <param name="fqdn">The fqdn for the client</param>
        /// <param name="cancellationToken">The cancellation token</param>
        /// <returns>Client</returns>
        public async Task<CipClientResultModel> GetCipClientAsync(string fqdn, CancellationToken cancellationToken = default) {
            // fqdn is required and is sent as a query pair, not pasted into the path.
            ThrowIfNullOrEmpty(fqdn, nameof(fqdn));
            var queryParams = new KeyValuePair<string, string>[]{ new KeyValuePair<string, string>("fqdn", fqdn)};
            using (var response = await SendAsync(
                    () => this.RawGetAsync(cancellationToken, "/identityproviders/client", queryParams))
                    .ConfigureAwait(false)) {
                return await this.ReadContentAsync<CipClientResultModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// API for clients to check validity of the IdP FQDN
        /// </summary>
        public async Task<bool> ValidateIdentityProviderFqdn(string fqdn, CancellationToken cancellationToken) {
            // Here fqdn is pasted into /identityproviders/validate/fqdn?fqdn={fqdn} with no null
            // check, so a null fqdn gives an empty value.
            using (var response = await SendAsync(() => this.RawGetAsync(cancellationToken, $"{IdentityProviders}{ValidateIdentityProviderFqdnPath}?fqdn={fqdn}")).ConfigureAwait(false)) {
                return await this.ReadContentAsync<bool>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Validates that the client for the gateway exists
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<bool> ValidateGatewayClient(string clientId, CancellationToken cancellationToken) {
            // clientId becomes the last path segment, giving
            // /identityproviders/validate/clients/{clientId}, and is not checked.
            using (var response = await SendAsync(() => this.RawGetAsync(cancellationToken, $"{IdentityProviders}{ValidateGatewayClientPath}/{clientId}")).ConfigureAwait(false)) {
                return await this.ReadContentAsync<bool>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Connect to an identity provider.
        /// </summary>
        /// <param name="model">Identity Provider connect model</param>
        /// <param name="cancellationToken">A cancellation token to cancel the operation with</param>
        /// <returns>Identity Provider Status model</returns>
        public async Task<IdpStatusModel> Connect(IdpConnectModel model, CancellationToken cancellationToken) {
            // This POSTs to the /identityproviders collection. The overload below POSTs an
            // instance model to /identityproviders/{id}.
            using (var response = await SendAsync(() => this.RawPostJsonAsync(cancellationToken, IdentityProviders, model)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<IdpStatusModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Connect to an identity service provider.
        /// </summary>
        /// <param name="id">The service provider instance id</param>
        /// <param name="model">Identity Provider connect model</param>
        /// <param name="cancellationToken">A cancellation token to cancel the operation with</param>
        /// <returns>Identity Provider Status model</returns>
        public async Task<IdpStatusModel> Connect(string id, IdpInstanceConnectModel model, CancellationToken cancellationToken = default) {
            // id is not checked, so a null id posts to /identityproviders/ with a trailing slash.
            using (var response = await SendAsync(() => this.RawPostJsonAsync(cancellationToken, $"/identityproviders/{id}", model)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<IdpStatusModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Gets IDP config by IDP instance ID
        /// </summary>
        /// <param name="idpId">IDP instance ID</param>
        /// <param name="cancellationToken">The cancellation token</param>
        /// <returns>IDP config</returns>
        public async Task<T> GetIdpConfigAsync<T>(string idpId, CancellationToken cancellationToken = default) where T : IIdpConfigModel {
            // The path uses the mixed-case /identityProviders/configuration/{idpId}. T selects the
            // model the body is read into and must implement IIdpConfigModel.
            using (var response = await SendAsync(
                () => this.RawGetAsync(cancellationToken, $"{IdentityProvidersViewConfig}/{idpId}"))
                .ConfigureAwait(false)) {
                return await this.ReadContentAsync<T>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Dis-connect current Identity Provider.
        /// </summary>
        /// <param name="idpId">Identity Provider instance Id.</param>
        /// <returns>Identity Provider Status model</returns>
        public Task<IdpStatusModel> Disconnect(string idpId) {
            return this.Disconnect(idpId, CancellationToken.None);
        }

        /// <summary>
        /// Dis-connect current Identity Provider.
        /// </summary>
        /// <param name="idpId">Identity Provider instance Id.</param>
        /// <param name="cancellationToken">A cancellation token to cancel the operation with</param>
        /// <returns>Identity Provider Status model</returns>
        public async Task<IdpStatusModel> Disconnect(string idpId, CancellationToken cancellationToken) {
            // This is a DELETE of /identityproviders/{idpId}, and the reply is read as an
            // IdpStatusModel.
            using (var response = await SendAsync(() => this.RawDeleteAsync(cancellationToken, $"/identityproviders/{idpId}")).ConfigureAwait(false)) {
                return await this.ReadContentAsync<IdpStatusModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Configure Okta Client.
        /// </summary>
        /// <param name="details">Okta connection details.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Client configuration ID and client secret.</returns>
        public async Task<OktaResultModel> ConfigureOktaClient(OktaConnectionModel details, CancellationToken cancellationToken = default) {
            // The details are POSTed to the path without a leading slash, and the reply is read as
            // an OktaResultModel.
            using (var response = await SendAsync(
                () => this.RawPostJsonAsync(cancellationToken, ConfigureOktaClientPath, details)
            ).ConfigureAwait(false)) {
                return await this.ReadContentAsync<OktaResultModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Configure Google Client.
        /// </summary>
        /// <param name="details">Google connection details.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Client configuration ID and client secret.</returns>
        public async Task<GoogleResultModel> ConfigureGoogleClient(GoogleConnectionModel details, CancellationToken cancellationToken = default) {
            // The details are POSTed to the Google configure path, which also has no leading
            // slash, and the reply is read as a GoogleResultModel.
            using (var response = await SendAsync(
                () => this.RawPostJsonAsync(cancellationToken, ConfigureGoogleClientPath, details)
            ).ConfigureAwait(false)) {
                return await this.ReadContentAsync<GoogleResultModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Get customer Idp Status.
        /// </summary>
        /// <returns>Identity Provider Status</returns>
        public async Task<IdentityProvidersStatus> GetCustomerIdpStatusAsync(CancellationToken cancellationToken = default) {
            // This is a GET of the fixed /identityProviders/all/status path with no parameters.
            using (var response = await SendAsync(() => this.RawGetAsync(cancellationToken, CustomerIdpStatusUri)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<IdentityProvidersStatus>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public Task<AdminLocaleModel> GetAdminLocaleAsync(string principal) {
            return this.GetAdminLocaleAsync(principal, CancellationToken.None);
        }

        public async Task<AdminLocaleModel> GetAdminLocaleAsync(string principal, CancellationToken cancellationToken) {
            // The literal "locale" path has no leading slash, unlike BaseAdminLocale. principal is
            // interpolated into the query without escaping.
            using (var response = await SendAsync(() => this.RawGetAsync(cancellationToken, $"locale?principal={principal}")).ConfigureAwait(false)) {
                return await this.ReadContentAsync<AdminLocaleModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<AdminLocaleModel> GetAdminLocaleBySubAsync(string sub, CancellationToken cancellationToken = default) {
            // This uses the same literal path as the principal lookup but queries by sub instead.
            using (var response = await SendAsync(() => this.RawGetAsync(cancellationToken, $"locale?sub={sub}")).ConfigureAwait(false)) {
                return await this.ReadContentAsync<AdminLocaleModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<AdminLocaleModel> CreateAdminLocaleAsync(AdminLocaleCreateModel locale) {
            return await this.CreateAdminLocaleAsync(locale, CancellationToken.None).ConfigureAwait(false);
        }

        public async Task<AdminLocaleModel> CreateAdminLocaleAsync(AdminLocaleCreateModel locale, CancellationToken cancellationToken) {
            // The locale model is POSTed to BaseAdminLocale, /locale.
            using (var response = await SendAsync(() => this.RawPostJsonAsync(cancellationToken, BaseAdminLocale, locale)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<AdminLocaleModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<AdminLocaleModel> GetAdminLocaleAsync() {
            // The public no-argument form delegates to a private token overload, so callers cannot
            // cancel this lookup. It reads /locale with no query.
            return await this.GetAdminLocaleAsync(CancellationToken.None).ConfigureAwait(false);
        }
        private async Task<AdminLocaleModel> GetAdminLocaleAsync(CancellationToken cancellationToken) {
            using (var response = await SendAsync(() => this.RawGetAsync(cancellationToken, BaseAdminLocale)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<AdminLocaleModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<UserSessionsResultModel> GetInactiveSession(string sessionId, CancellationToken token) {
            // sessionId goes into the query, so "s1" gives /usersession?sessionId=s1. No
            // Authorization header is added here.
            using (var response = await SendAsync(() => this.RawGetAsync(token, $"{UserSessionUri}?sessionId={sessionId}")).ConfigureAwait(false)) {
                return await this.ReadContentAsync<UserSessionsResultModel>(response, token).ConfigureAwait(false);
            }
        }

        public async Task<UserSessionsResultModel> CreateUserSession(UserSessionsResultModel model, CancellationToken token) {
            // The model is POSTed to /usersession, and the reply is read into the same model type.
            using (var response = await SendAsync(() => this.RawPostJsonAsync(token, UserSessionUri, model)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<UserSessionsResultModel>(response, token).ConfigureAwait(false);
            }
        }

        public async Task<bool> DeleteUserSession(UserSessionsResultModel model, CancellationToken token) {
            // The model is handed to RawDeleteAsync with the path, as in the obsolete
            // DeleteSubscriptionAsync, and the bool body is returned.
            using (var response = await SendAsync(() => this.RawDeleteAsync(token, UserSessionUri, model)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<bool>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Update cloud service session timeouts
        /// </summary>
        /// <param name="sessionTimeoutConfig"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task UpsertSessionTimeoutConfig(SessionTimeoutConfigModel sessionTimeoutConfig, CancellationToken cancellationToken = default) {
            // The config is POSTed and no result is read. Success is only the absence of a
            // CwsException.
            await SendAsync(() => this.RawPostJsonAsync(cancellationToken, BaseSessionTimeoutConfigUri, sessionTimeoutConfig)).ConfigureAwait(false);
        }

        /// <summary>
        /// Create one time password.
        /// </summary>
        /// <param name="sessionId"></param>
        public async Task<OneTimePasswordModel> CreateOneTimePassword(string sessionId) {
            return await this.CreateOneTimePassword(sessionId, CancellationToken.None);
        }

        /// <summary>
        /// Create one time password.
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="cancellationToken"></param>
        public async Task<OneTimePasswordModel> CreateOneTimePassword(string sessionId, CancellationToken cancellationToken) {
            // The session id is required and is sent only through the Authorization header.
            ThrowIfNullOrEmpty(sessionId, "sessionId");
            var sessionIdHeader = new KeyValuePair<string, string>("Authorization", $"CWSAuth session={sessionId}");
            // A GET of /sessionotp creates the password. GetOneTimePassword POSTs a model to the
            // same path, so the HTTP verb alone tells the two apart.
            using (var response = await SendAsync(() => this.RawGetAsync(cancellationToken, settings: new RequestSettings() { Headers = new[] { sessionIdHeader } }, uri: BaseSessionOtpUri)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<OneTimePasswordModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Get session by one time password.
        /// </summary>
        /// <param name="model"></param>
        public async Task<SessionResultModel> GetOneTimePassword(OneTimePasswordModel model) {
            return await this.GetOneTimePassword(model, CancellationToken.None);
        }

        /// <summary>
        /// Get session by one time password.
        /// </summary>
        /// <param name="model"></param>
        /// <param name="cancellationToken"></param>
        public async Task<SessionResultModel> GetOneTimePassword(OneTimePasswordModel model, CancellationToken cancellationToken) {
            // The password model is POSTed to /sessionotp, and the reply is read as a
            // SessionResultModel.
            using (var response = await SendAsync(() => RawPostJsonAsync(cancellationToken, BaseSessionOtpUri, model)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<SessionResultModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Validate redirect url.
        /// </summary>
        /// <param name="redirectUrl">redirect url</param>
        public async Task<UrlValidationModel> ValidateRedirectUrl(string redirectUrl) {
            return await this.ValidateRedirectUrl(redirectUrl, CancellationToken.None);
        }

        /// <summary>
        /// Validate redirect url.
        /// </summary>
        /// <param name="redirectUrl">redirect url</param>
        /// <param name="cancellationToken"></param>
        public async Task<UrlValidationModel> ValidateRedirectUrl(string redirectUrl, CancellationToken cancellationToken) {
            // The URL is used twice: appended verbatim after "/sessionredirect?redirecturl=" and
            // serialized as the JSON body. For example, "x" gives the path
            // /sessionredirect?redirecturl=x.
            using (var response = await SendAsync(() => RawPostJsonAsync(cancellationToken, $"{BaseSessionRedirectUri}{redirectUrl}", redirectUrl)).ConfigureAwait(false)) {
                return await this.ReadContentAsync<UrlValidationModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }
    }
}
