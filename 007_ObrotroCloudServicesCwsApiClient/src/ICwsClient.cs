using Obrotro.CloudServices.Cws.Api.CipConfigurationModels;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Obrotro.CloudServices.Cws.Api;
using Obrotro.CloudServices.Cws.Api.ResourceProviderModels;
using Obrotro.CloudServices.Cws.Api.RetryOperationModels;
using Obrotro.CloudServices.Cws.Api.SubscriptionModels;
using Obrotro.CloudServices.Cws.Api.WorkspaceModels;
using Obrotro.CloudServices.Cws.Api.ServiceView;
using Obrotro.CloudServices.Cws.Api.CustomersIdpConfigs;
using Obrotro.CloudServices.Cws.Api.UserModels;
using Obrotro.CloudServices.Cws.ApiClient.Models;
using Obrotro.CloudServices.Cws.ApiClient.Models.AdminLocale;
using Obrotro.CloudServices.Cws.ApiClient.Models.CsrfTokens;
using Obrotro.CloudServices.Cws.ApiClient.Models.IdentityProviders;
using ResourceProviderDetailsForTenantsModel = Obrotro.CloudServices.Cws.Api.ResourceProviderModels.ResourceProviderDetailsForTenantModel;
using Obrotro.CloudServices.Cws.Api.DomainModels;
using Obrotro.CloudServices.Cws.Api.ManifestModels;
using Obrotro.CloudServices.Cws.Api.IdentityProvidersModels;
using Obrotro.CloudServices.Cws.Api.DemoSubscriptionModels;
using Obrotro.CloudServices.Cws.Api.SessionModels;
using Obrotro.CloudServices.Cws.Api.AdminLocaleModels;
using Obrotro.CloudServices.Cws.Api.AuthDomainModels;
using Obrotro.CloudServices.Cws.Api.CaseServiceModels;
using Obrotro.CloudServices.Cws.ApiClient.Models.SessionTicket;
using Obrotro.CloudServices.SystemLog.ApiModels;
using Obrotro.CloudServices.SystemLog.ApiModels.Request;
using AdminLocaleModel = Obrotro.CloudServices.Cws.Api.AdminLocaleModels.AdminLocaleModel;
using GoogleConnectionModel = Obrotro.CloudServices.Cws.Api.IdentityProvidersModels.GoogleConnectionModel;
using IdpInstanceConnectModel = Obrotro.CloudServices.Cws.Api.IdentityProvidersModels.IdpInstanceConnectModel;
using OktaConnectionModel = Obrotro.CloudServices.Cws.Api.IdentityProvidersModels.OktaConnectionModel;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    /// <summary>
    /// Client contract for the workspace service. Nearly every operation comes as a pair: one
    /// overload without a token and one that takes a CancellationToken, so a new operation is
    /// expected to follow the same pattern. The interface extends IDisposable, so an implementation
    /// may hold resources such as a connection, and callers should dispose the client when finished
    /// rather than leave it to the garbage collector.
    /// </summary>
    public interface ICwsClient : IDisposable
    {
        /// <summary>
        /// Adds or updates a customer domain
        /// </summary>
        Task<bool> UpsertCustomerDomainOpsAsync(Cws.ApiClient.Models.Customer.CreateCustomerDomainModelOps model);

        /// <summary>
        /// Adds or updates a customer domain
        /// </summary>
        Task<bool> UpsertCustomerDomainOpsAsync(Cws.ApiClient.Models.Customer.CreateCustomerDomainModelOps model, CancellationToken cancellationToken);


        /// <summary>
        /// Gets all resource providers with their metadata to prepare trial experience for them.
        /// </summary>
        /// <returns>ResourceProvidersModel</returns>
        Task<ResourceProvidersModel> GetResourceProvidersAsync();

        /// <summary>
        /// Gets all resource providers with their metadata to prepare trial experience for them.
        /// /// </summary>
        /// <param name="cancellationToken">Support for task cancellation</param>
        /// <returns>ResourceProvidersModel</returns>
        Task<ResourceProvidersModel> GetResourceProvidersAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Gets all the details of a particular resource provider for partner.
        /// </summary>
        /// <param name="id">Id of the resource provider</param>
        /// <returns>ResourceProviderDetailsForPartnerModel</returns>
        Task<ResourceProviderDetailsForPartnerModel> GetResourceProviderDetailsForPartnerByIdAsync(string id);

        /// <summary>
        /// Gets all the details of a particular resource provider for partner.
        /// /// </summary>
        /// <param name="id">Id of the resource provider</param>
        /// <param name="cancellationToken">Support for task cancellation</param>
        /// <returns>ResourceProviderDetailsForPartnerModel</returns>
        Task<ResourceProviderDetailsForPartnerModel> GetResourceProviderDetailsForPartnerByIdAsync(string id, CancellationToken cancellationToken);

        /// <summary>
        /// Gets the details of a resource provider for customers.
        /// </summary>
        /// <param name="id">Id of the resource provider to be displayed</param>
        /// <param name="tenant">Tenant Id to display the resource provider against</param>
        /// <returns>ResourceProviderDetailsForTenantModel</returns>
        Task<ResourceProviderDetailsForTenantModel> GetResourceProviderDetailsForTenantByIdAsync(string id, string tenant);

        /// <summary>
        /// Gets the details of a resource provider for customers.
        /// /// </summary>
        /// <param name="id">Id of the resource provider to be displayed</param>
        /// <param name="tenant">Tenant Id to display the resource provider against</param>
        /// <param name="cancellationToken">Token to cancel the task</param>
        /// <returns>ResourceProviderDetailsForTenantModel</returns>
        Task<ResourceProviderDetailsForTenantModel> GetResourceProviderDetailsForTenantByIdAsync(string id, string tenant, CancellationToken cancellationToken);

        /// <summary>
        /// Deletes a trial
        /// </summary>
        /// <param name="id">id of the trial subscription to delete</param>
        /// <returns>DeletedOffering</returns>
        Task<bool> DeleteTrialAsync(string id);

        /// <summary>
        /// Deletes a trial subscription
        /// /// </summary>
        /// <param name="id">id of the trial subscription to delete</param>
        /// <param name="cancellationToken">Support for task cancellation</param>
        /// <returns>DeletedOffering</returns>
        Task<bool> DeleteTrialAsync(string id, CancellationToken cancellationToken);

        /// <summary>
        /// Creates a new workspace
        /// </summary>
        /// <param name="model">Workspace model</param>
        Task<CreateWorkspacesResultModel> CreateWorkspaceAsync(CreateWorkspacesModel model);

        /// <summary>
        /// Creates a new workspace
        /// /// </summary>
        /// <param name="model">Workspace model</param>
        /// <param name="cancellationToken">Support for task cancellation</param>
        Task<CreateWorkspacesResultModel> CreateWorkspaceAsync(CreateWorkspacesModel model, CancellationToken cancellationToken);

        /// <summary>
        /// Gets subscriptions for a workspace
        /// </summary>
        /// <param name="workspaceId">Workspace id to use</param>
        Task<GetSubscriptionsModel> GetSubscriptionsAsync(string workspaceId);

        /// <summary>
        /// Gets subscriptions for a workspace
        /// /// </summary>
        /// <param name="workspaceId">Workspace id to use</param>
        /// <param name="cancellationToken">Support for task cancellation</param>
        Task<GetSubscriptionsModel> GetSubscriptionsAsync(string workspaceId, CancellationToken cancellationToken);

        /// <summary>
        /// Deletes a subscription
        /// </summary>
        /// <param name="model">Delete subscription model</param>
        [Obsolete]
        Task DeleteSubscriptionAsync(DeleteSubscriptionModel model);

        /// <summary>
        /// Deletes a subscription
        /// /// </summary>
        /// <param name="model">Delete subscription model</param>
        /// <param name="cancellationToken">Support for task cancellation</param>
        [Obsolete]
        Task DeleteSubscriptionAsync(DeleteSubscriptionModel model, CancellationToken cancellationToken);

        /// <summary>
        /// Deletes a subscription by subscription id
        /// </summary>
        /// <param name="id">Subscription id to use</param>
        Task DeleteSubscriptionAsync(string id);

        /// <summary>
        /// Deletes a subscription by subscription id
        /// /// </summary>
        /// <param name="id">Subscription id to use</param>
        /// <param name="cancellationToken">Support for task cancellation</param>
        Task DeleteSubscriptionAsync(string id, CancellationToken cancellationToken);

        /// <summary>
        /// Deletes a workspace
        /// </summary>
        /// <param name="id">Workspace id to use</param>
        Task DeleteWorkspaceAsync(string id);

        /// <summary>
        /// Deletes a workspace
        /// /// </summary>
        /// <param name="id">Workspace id to use</param>
        /// <param name="cancellationToken">Support for task cancellation</param>
        Task DeleteWorkspaceAsync(string id, CancellationToken cancellationToken);

        /// <summary>
        /// Gets all workspaces for a particular customer
        /// </summary>
        /// <returns>List of workspaces</returns>
        Task<GetWorkspacesResultModel> GetWorkspacesAsync();

        /// <summary>
        /// Gets all workspaces for a particular customer
        /// /// </summary>
        /// <param name="cancellationToken">Support for task cancellation</param>
        /// <returns>List of workspaces</returns>
        Task<GetWorkspacesResultModel> GetWorkspacesAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Gets the details of a workspace
        /// </summary>
        /// <returns>List of workspaces</returns>
        Task<WorkspaceModel> GetWorkspacesAsync(string id);

        /// <summary>
        /// Gets the details of a workspace
        /// /// </summary>
        /// <param name="cancellationToken">Support for task cancellation</param>
        /// <returns>List of workspaces</returns>
        Task<WorkspaceModel> GetWorkspacesAsync(string id, CancellationToken cancellationToken);

        /// <summary>
        /// Get Service views
        /// </summary>
        /// <returns> Returns a list of service views</returns>
        Task<GetServiceViewsModel> GetServiceViewsAsync();

        /// <summary>
        /// Gets the service view by name
        /// </summary>
        /// <param name="name">Name of the service view</param>
        /// <returns>Service view</returns>
        Task<GetServiceViewsModel> GetServiceViewByViewNameAsync(string name);

        /// <summary>
        /// Updates the service view.
        /// </summary>
        /// <param name="name">Name of the service view</param>
        /// <param name="model">Updated model</param>
        /// <returns>View name</returns>
        Task<CreateServiceViewResultModel> UpdateServiceViewAsync(string name, CreateServiceViewModel model);

        /// <summary>
        /// Gets all ServiceView assignment for the authenticated customer
        /// </summary>
        /// <returns>Collection of service view assignments</returns>
        Task<GetServiceViewAssignmentsModel> GetServiceViewAssignmentsAsync();

        /// <summary>
        /// Gets the ServiceView assignment for the by customer id.
        /// </summary>
        /// <returns>Collection of service view assignments</returns>
        Task<ServiceViewAssignmentModel> GetServiceViewAssignmentByCustomerIdAsync();

        /// <summary>
        /// Creates a new service view assignment
        /// </summary>
        /// <param name="model">Service view assignment model</param>
        /// <returns>View name</returns>
        Task<CreateServiceViewAssignmentResultModel> CreateServiceViewAssignmentAsync(CreateServiceViewAssignmentModel model);

        /// <summary>
        /// Deletes a service view assignment
        /// </summary>
        Task DeleteServiceViewAssignmentAsync();

        /// <summary>
        /// Returns all operations in the current retry queue
        /// </summary>
        Task<GetRetryOperationsModel> GetAllRetryOperationsAsync();

        /// <summary>
        /// Same retry-queue listing as the overload above, but the call can be cancelled with the
        /// token. Cancelling only stops the caller's wait for the task; this contract does not say
        /// whether the service has already processed the request.
        /// </summary>
        Task<GetRetryOperationsModel> GetAllRetryOperationsAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Retries all operations that are currently in a failed state. This is a temporary method that will be deprecated and moved out of CWS
        /// </summary>
        Task<GetRetryOperationsModel> RetryOperations();

        /// <summary>
        /// Retries all operations that are currently in a failed state. This is a temporary method that will be deprecated and moved out of CWS
        /// </summary>
        Task<GetRetryOperationsModel> RetryOperations(CancellationToken cancellationToken);

        /// <summary>
        /// Fetches failure analytics information from SAL service
        /// </summary>
        Task<GetFailureAnalyticsModels> GetFailureAnalyticsAsync();

        /// <summary>
        /// Fetches failure analytics information from SAL service
        /// </summary>
        Task<GetFailureAnalyticsModels> GetFailureAnalyticsAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Fetches failure analytics information from SAL service
        /// </summary>
        Task<GetFailureAnalyticsModels> GetFailureAnalyticsAsync(FailureAnalyticsFilter filter);

        /// <summary>
        /// Fetches failure analytics information from SAL service
        /// </summary>
        Task<GetFailureAnalyticsModels> GetFailureAnalyticsAsync(FailureAnalyticsFilter filter, CancellationToken cancellationToken);

        /// <summary>
        /// Synchronizes subscriptions after canceling a customer transition
        /// It is assumed that customer transition was started by raising a sync flag in the sales service, which also calls this operation.
        /// </summary>
        Task<SynchronizationResultsModel> SynchronizeSubscriptionsAsync();

        /// <summary>
        /// Synchronizes subscriptions after canceling a customer transition
        /// It is assumed that customer transition was started by raising a sync flag in the sales service, which also calls this operation.
        /// </summary>
        /// <param name="cancellationToken">Support for task cancellation</param>
        Task<SynchronizationResultsModel> SynchronizeSubscriptionsAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Asynchronously Deletes the subscription for a receiver demo user after write back is done
        /// </summary>
        /// <param name="filter">Filter to identify appropriate subscription to be removed</param>
        Task<ReceiverDemoCleanupResultModel> CleanupReceiverDemoUserSubscriptionAsync(ReceiverDemoFilter filter);

        /// <summary>
        /// Asynchronously Deletes the subscription for a receiver demo user after write back is done
        /// </summary>
        /// <param name="filter">Filter to identify appropriate subscription to be removed</param>
        /// <param name="cancellationToken">Support for task cancellation</param>
        Task<ReceiverDemoCleanupResultModel> CleanupReceiverDemoUserSubscriptionAsync(ReceiverDemoFilter filter, CancellationToken cancellationToken);

        /// <summary>
        /// Gets the CIP configuration
        /// </summary>
        /// <param name="type">CIP identity provider type</param>
        /// <param name="id">CIP IDP configuration Id</param>
        /// <param name="cancellationToken">Token to cancel the task</param>
        Task<CipConfigModel> GetCipConfiguration(string type, string id = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Replaces the CIP IdP configuration
        /// </summary>
        /// <param name="idpConfigId">IdP configuration ID</param>
        /// <param name="model">IdP configuration</param>
        /// <param name="cancellationToken">Token to cancel the task</param>
        Task ReplaceCipConfigurationAsync(string idpConfigId, CipConfigModel model, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Gets a paged list of CIP configurations for a customer
        /// </summary>
        /// <param name="take">The number of objects to retrieve on a single page</param>
        /// <param name="continuationToken">Token</param>
        /// <param name="cancellationToken">Token to cancel the task</param>
        Task<GetCipConfigsResult> GetCipConfigurationsByIdpType(string idpConfigId, int take, string continuationToken = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Gets a CSRF token
        /// </summary>
        /// <param name="token">The token</param>
        /// <param name="cancellationToken">Token to cancel the task</param>
        Task<CsrfTokenModel> GetCsrfTokenAsync(string token, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Creates a new CSRF token
        /// </summary>
        /// <param name="cancellationToken">Token to cancel the task</param>
        Task<CsrfTokenModel> CreateCsrfTokenAsync(CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Deletes an CSRF token
        /// </summary>
        /// <param name="token">The token</param>
        /// <param name="cancellationToken">Token to cancel the task</param>
        Task<bool> DeleteCsrfTokenAsync(string token, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Gets list of domain configurations for a customer
        /// </summary>
        /// <returns>List of domain configurations</returns>
        Task<GetDomainConfigurationsResultModel> GetDomainConfigurationsAsync();

        /// <summary>
        /// Gets list of domain configurations for a customer
        /// /// </summary>
        /// <param name="cancellationToken">Support for task cancellation</param>
        /// <returns>List of domain configurations</returns>
        Task<GetDomainConfigurationsResultModel> GetDomainConfigurationsAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Gets list of domain configurations for a customer
        /// </summary>
        /// <returns>List of domain configurations</returns>
        Task<GetDomainConfigurationsResultModel> GetDomainConfigurationsAsync(string provider, string admin, string key, string forest);

        /// <summary>
        /// Gets list of domain configurations for a customer
        /// /// </summary>
        /// <param name="cancellationToken">Support for task cancellation</param>
        /// <returns>List of domain configurations</returns>
        Task<GetDomainConfigurationsResultModel> GetDomainConfigurationsAsync(string provider, string admin, string key, string forest, CancellationToken cancellationToken);

        /// <summary>
        /// To check if the primary resource location subscribed this domain
        /// </summary>
        /// <returns>Allowed Primary resource location id for the customer.</returns>
        /// <param name="getAll">If true, return all domain subscriptions, else return only blessed providers(blobaltoc/ts) subs</param>
        Task<GetSubscribedDomainsResultModel> GetSubscribedDomainsAsync(bool getAll);

        /// <summary>
        /// To check if the primary resource location subscribed this domain
        /// /// </summary>
        /// <param name="cancellationToken">Support for task cancellation</param>
        /// <param name="getAll">If true, return all domain subscriptions, else return only blessed providers(blobaltoc/ts) subs</param>
        /// <returns>Allowed Primary resource location id for the customer.</returns>
        Task<GetSubscribedDomainsResultModel> GetSubscribedDomainsAsync(bool getAll, CancellationToken cancellationToken);

        /// <summary>
        /// To check if the primary resource location subscribed this domain
        /// </summary>
        /// <returns>list of subscribed domain.</returns>
        Task<GetSubscribedDomainsResultModel> GetSubscribedDomainsByPrimaryResourceLocationAsync(string primaryResourceLocationId);

        /// <summary>
        /// To check if the primary resource location subscribed this domain
        /// /// </summary>
        /// <param name="cancellationToken">Support for task cancellation</param>
        /// <returns>List of subscribed domain</returns>
        Task<GetSubscribedDomainsResultModel> GetSubscribedDomainsByPrimaryResourceLocationAsync(string primaryResourceLocationId, CancellationToken cancellationToken);

        /// <summary>
        /// Creates subscriptions
        /// </summary>
        /// <param name="model">Model to use</param>
        /// <returns>Result of the subscriptions</returns>
        Task<CreateSubscriptionsResultModel> CreateSubscriptionAsync(CreateSubscriptionsModel model);

        /// <summary>
        /// Creates subscriptions
        /// /// </summary>
        /// <param name="model">Model to use</param>
        /// <param name="cancellationToken">Support for task cancellation</param>
        /// <returns>Result of the subscriptions</returns>
        Task<CreateSubscriptionsResultModel> CreateSubscriptionAsync(CreateSubscriptionsModel model, CancellationToken cancellationToken);

        /// <summary>
        /// Fetches users present in a domain and forest
        /// All optional parameters are there if there are multiple identity provider in a domain
        /// Parameters for each provider (A, B) can be seen below
        /// Provider A
        /// ObrotroConnectivityHub - true - forest - (no key required) - (no admin required)
        /// Provider B
        /// CloudConnector - false - (no forest required)- admin- key
        /// Admin can be given as an optional query parameter
        /// </summary>
        /// <param name="customerId">customer id</param>
        /// <param name="vnet">CloudConnector vnet Id used to filter CloudConnector out of Vnet</param>
        /// <param name="forest">Filter in Provider A to select to which forest the user needs to be fetched in all providers</param>
        /// <param name="admin">Filter in Provider B to select the admin (HP Server manager admin)</param>
        /// <param name="query">Filter string to perform a unicode north east prefix search on strings</param>
        /// <param name="domain">Select the domain in which the user needs to be fetched in all providers</param>
        /// <param name="cancellationToken">Allows the thread to be cancelled</param>
        Task<UsersModel> GetUsersAsync(string customerId, string vnet, string forest, string domain, string query, CancellationToken cancellationToken = default);

        /// <summary>
        /// Broader overload of GetUsersAsync. It takes the identity provider, admin and key
        /// explicitly, so a caller can target a domain that has more than one provider. Fill in the
        /// parameters that match the chosen provider, as listed on the shorter overload: forest for
        /// one provider kind, admin and key for the other. The optional token is last, so callers
        /// that pass arguments by position must keep this order.
        /// </summary>
        Task<UsersModel> GetUsersAsync(string customerId, string vnet, string identityProvider, string forest, string domain, string admin, string key, string query, CancellationToken cancellationToken = default);

        /// <summary>
        /// Fetches users present in domain and forest
        /// </summary>
        /// <param name="model">List of offerings, filtering parameters</param>
        Task<QueryUserResultModel> QueryUsersAsync(QueryUserModel model, CancellationToken cancellationToken);

        /// <summary>
        /// Fetches users present in domain and forest
        /// </summary>
        /// <param name="offerings">List of offerings that use the IDP</param>
        /// <param name="forest">Forest of IDP</param>
        /// <param name="idpType">Type type of the IDP</param>
        /// <param name="query">String query filter</param>
        /// <param name="domain">Domain of IDP</param>
        /// <param name="adminUser">Admin user of IDP</param>
        /// <param name="key">Key of user used to authenticate on IDP</param>
        Task<QueryUserResultModel> QueryUsersAsync(ICollection<CompatibleIdentityOfferingModel> offerings, string forest, string idpType, string query, string domain, string adminUser, string key, CancellationToken cancellationToken);

        /// <summary>
        /// Pings an RX server
        /// </summary>
        Task<bool> PingAsync();

        /// <summary>
        /// Pings an RX server
        /// /// </summary>
        /// <param name="cancellationToken">Support for task cancellation</param>
        Task<bool> PingAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Updates a workspace
        /// </summary>
        /// <param name="id">Workspace id to update</param>
        /// <param name="model">Model to use</param>
        Task<WorkspaceModel> UpdateWorkspaceAsync(string id, UpdateWorkspaceModel model);

        /// <summary>
        /// Same workspace update as the overload above, with support for cancellation. The id names
        /// the workspace being changed and the model carries the new values. The updated
        /// WorkspaceModel is returned, so callers can read back the stored state from the result.
        /// </summary>
        Task<WorkspaceModel> UpdateWorkspaceAsync(string id, UpdateWorkspaceModel model, CancellationToken cancellationToken);

        /// <summary>
        /// Gets list of forests from IDP configuration
        /// </summary>
        /// <returns>List of Forest names</returns>
        Task<GetForestsModel> GetForestsAsync();

        /// <summary>
        /// Gets list of forests from IDP configuration
        /// /// </summary>
        /// <param name="cancellationToken">Support for task cancellation</param>
        /// <returns>List of Forest names</returns>
        Task<GetForestsModel> GetForestsAsync(CancellationToken cancellationToken);
        
        /// <summary>
        /// Create a new registered email domain.
        /// </summary>
        Task<UpdatedCustomerModel> CreateAuthDomain(AuthDomainCreateModel model);

        /// <summary>
        /// Create a new registered email domain.
        /// </summary>
        Task<UpdatedCustomerModel> CreateAuthDomain(AuthDomainCreateModel model, CancellationToken cancellationToken);

        /// <summary>
        /// Verify if there exists a duplicate domain in the collection
        /// </summary>
        /// <param name="name">Name of the domain</param>
        /// <returns>Name of the collection returned</returns>
        Task<bool> CheckIfAuthDomainExists(string name, CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets the auth domains of a customer.
        /// </summary>
        Task<IEnumerable<AuthDomainModel>> GetAuthDomains(string name);

        /// <summary>
        /// Gets the auth domains of a customer.
        /// </summary>
        Task<IEnumerable<AuthDomainModel>> GetAuthDomains(string name, CancellationToken cancellationToken);

        /// <summary>
        /// Removes an existing registered email domain.
        /// </summary>
        Task<UpdatedCustomerModel> RemoveAuthDomain(string name);

        /// <summary>
        /// Removes an existing registered email domain.
        /// </summary>
        Task<UpdatedCustomerModel> RemoveAuthDomain(string name, CancellationToken cancellationToken);

        /// <summary>
        /// Updates the name of an auth domain
        /// </summary>
        Task<UpdatedCustomerModel> UpdateAuthDomain(string oldName, string newName);

        /// <summary>
        /// Updates the name of an auth domain
        /// </summary>
        Task<UpdatedCustomerModel> UpdateAuthDomain(string oldName, string newName, CancellationToken cancellationToken);

        /// <summary>
        /// Update existing email domain to enable/disable its applications.
        /// </summary>
        Task<UpdatedCustomerModel> UpdateAuthDomainApplication(UpdateAuthDomainApplicationModel model);

        /// <summary>
        /// Gets the cases associated to a customer.
        /// </summary>
        /// <param name="caseStatus">Case status to filter the results based on status.</param>
        Task<GetCasesResultListModel> GetCasesByCustomerAsync(string caseStatus = null);
        /// <summary>
        /// Gets the case details for a customer and case number.
        /// </summary>
        /// <param name="caseNumber">Case number for which case details are to be fetched.</param>
        Task<GetCasesResultListModel> GetCaseByCustomerAndCaseNumberAsync(string caseNumber);
        /// <summary>
        /// Creates a new comment for the customer with the case number.
        /// </summary>
        /// <param name="model">The model containing the request object to be sent to the Salesforce (case assist)</param>
        Task<CreateCaseResultModel> CreateCaseCommentAsync(CreateCaseCommentModel model);

        /// <summary>
        /// Creates a new comment for the customer with the case number.
        /// </summary>
        /// <param name="model">The model containing the request object to be sent to the Salesforce (case assist)</param>
        /// <param name="cancellationToken">Support for task cancellation.</param>
        Task<CreateCaseResultModel> CreateCaseCommentAsync(CreateCaseCommentModel model, CancellationToken cancellationToken);

        /// <summary>
        /// Creates a new session for authenticated customers
        /// </summary>
        /// <param name="model">Session model</param>
        /// <param name="cancellationToken">Support for task cancellation</param>
        Task<SessionResultModel> CreateSessionAsync(CreateSessionModel model, CancellationToken cancellationToken);

        /// <summary>
        /// Creates a new session for authenticated customers
        /// </summary>
        /// <param name="model">Session model</param>
        Task<SessionResultModel> CreateSessionAsync(CreateSessionModel model);
        /// <summary>
        /// Changes the language of an existing session and returns the updated session. This
        /// operation has no overload without a token, so callers must pass one;
        /// CancellationToken.None is acceptable when cancellation is not needed.
        /// </summary>
        Task<GetSessionResultModel> UpdateSessionLanguageAsync(
            string sessionId,
            SessionLanguageModel sessionLanguage,
            CancellationToken cancellationToken
        );
        /// <summary>
        /// Create a new session for auto onboarding customer create scenario
        /// </summary>
        Task<SessionResultModel> CreateAutoOnboardingCustomerCreateAsync(AutoOnboardingCustomerCreateModel model, CancellationToken cancellationToken);

        /// <summary>
        /// Create a new session for auto onboarding customer create scenario
        /// </summary>
        Task<SessionResultModel> CreateAutoOnboardingCustomerCreateAsync(AutoOnboardingCustomerCreateModel model);

        /// <summary>
        /// Fetches a populated session object
        /// </summary>
        /// <param name="sessionId">Session identifier</param>
        /// <param name="cancellationToken">Support for task cancellation</param>
        Task<GetSessionResultModel> GetSessionAsync(string sessionId, CancellationToken cancellationToken);

        /// <summary>
        /// Deletes a session
        /// </summary>
        /// <param name="sessionId">Session identifier</param>
        /// <param name="cancellationToken">Support for task cancellation</param>
        Task<DeleteSessionResultModel> DeleteSessionAsync(string sessionId, CancellationToken cancellationToken);

        /// <summary>
        /// Deletes a session
        /// </summary>
        /// <param name="sessionId">Session identifier</param>
        Task<DeleteSessionResultModel> DeleteSessionAsync(string sessionId);

        /// <summary>
        /// Returns a session with a refreshed expiry time
        /// </summary>
        /// <param name="sessionId">Session identifier</param>
        /// <param name="cancellationToken">Support for task cancellation</param>
        Task<GetSessionResultModel> RefreshSessionAsync(string sessionId, CancellationToken cancellationToken);

        /// <summary>
        /// Returns a session with a refreshed expiry time
        /// </summary>
        /// <param name="sessionId">Session identifier</param>
        Task<GetSessionResultModel> RefreshSessionAsync(string sessionId);

        /// <summary>
        /// Creates a new case
        /// </summary>
        /// <param name="model">Model containing the data needed to open a new case</param>
        Task<CreateCaseResultModel> CreateCaseAsync(CreateCaseModel model);

        /// <summary>
        /// Creates a new case
        /// </summary>
        /// <param name="model">Model containing the data needed to open a new case</param>
        /// <param name="cancellationToken">Support for task cancellation</param>
        Task<CreateCaseResultModel> CreateCaseAsync(CreateCaseModel model, CancellationToken cancellationToken);
        /// <summary>
        /// Fetches the manifest model. The token is optional here and defaults to a token that is
        /// never cancelled.
        /// </summary>
        Task<ManifestModel> GetManifest(CancellationToken cancellationToken = default);
        /// <summary>
        /// Deletes manifests and reports the outcome as a bool. Which manifests are removed is
        /// decided by the service, because no id is passed; DeleteAdministratorManifest is the
        /// variant that targets a single administrator by id.
        /// </summary>
        Task<bool> DeleteManifests();
        /// <summary>
        /// Same manifest deletion as the overload above, with support for cancellation.
        /// </summary>
        Task<bool> DeleteManifests(CancellationToken cancellationToken);
        /// <summary>
        /// Gets the list of supported identity providers.
        /// </summary>
        Task<IList<string>> GetIdentityProviders();
        /// <summary>
        /// Same provider list as the overload above, with support for cancellation. The result is
        /// an IList of provider names, so callers can index into it and read its count directly.
        /// </summary>
        Task<IList<string>> GetIdentityProviders(CancellationToken cancellationToken);

        /// <summary>
        /// Creates a new Idp config
        /// </summary>
        /// <param name="model">Idp create model</param>
        Task<IdpStatusModel> CreateIdentityProviderAsync(IdpCreateModel model, CancellationToken cancellationToken = default);

        /// <summary>
        /// Deletes an idp config
        /// </summary>
        /// <returns>Idp status model</returns>
        Task<IdpStatusModel> DeleteIdentityProviderAsync(string type, string id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets idp status
        /// </summary>
        Task<IdpStatusesModel> GetIdentityProviderStatusAsync(string idpType, CancellationToken cancellationToken = default);

        /// <summary>
        /// Updates an existing Idp config
        /// </summary>
        Task<IdpUpdateModel> UpdateIdentityProviderAsync(string idp, IdpUpdateModel details, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get configuration model for IDP instance
        /// </summary>
        /// <typeparam name="T">Returned model type</typeparam>
        Task<T> GetIdpConfigAsync<T>(string idpId, CancellationToken cancellationToken = default)
            where T : IIdpConfigModel;

        /// <summary>
        /// Gets a customer's default gateway client using a jwt
        /// </summary>
        Task<CipClientResultModel> GetCipClientAsync(string fqdn, CancellationToken cancellationToken = default);

        /// <summary>
        /// Validates a CIP FQDN
        /// </summary>
        Task<bool> ValidateIdentityProviderFqdn(string fqdn, CancellationToken cancellationToken);

        /// <summary>
        /// Validates a CIP Gateway client
        /// </summary>
        Task<bool> ValidateGatewayClient(string clientId, CancellationToken cancellationToken);

        /// <summary>
        /// Connects Cloud to an IDP
        /// </summary>
        Task<IdpStatusModel> Connect(IdpConnectModel model, CancellationToken cancellationToken = default);

        /// <summary>
        /// Connects an IDP instance
        /// </summary>
        Task<IdpStatusModel> Connect(string id, IdpInstanceConnectModel model, CancellationToken cancellationToken = default);

        /// <summary>
        /// Disconnects an idp config
        /// </summary>
        Task<IdpStatusModel> Disconnect(string idpId);

        /// <summary>
        /// Disconnects an idp config
        /// </summary>
        /// <param name="cancellationToken">Support for task cancellation</param>
        Task<IdpStatusModel> Disconnect(string idpId, CancellationToken cancellationToken);

        /// <summary>
        /// Gets admin locale by user's principal
        /// </summary>
        /// <returns>AdminLocale</returns>
        Task<AdminLocaleModel> GetAdminLocaleAsync(string principal);

        /// <summary>
        /// Gets admin locale by user's principal
        /// </summary>
        /// <param name="cancellationToken">Support for task cancellation</param>
        /// <returns>AdminLocale</returns>
        Task<AdminLocaleModel> GetAdminLocaleAsync(string principal, CancellationToken cancellationToken);

        /// <summary>
        /// Gets top admin's admin locale
        /// </summary>
        /// <returns>AdminLocale</returns>
        Task<AdminLocaleModel> GetAdminLocaleAsync();

        /// <summary>
        /// Gets admin locale by AD Sub
        /// </summary>
        /// <returns>AdminLocale</returns>
        Task<AdminLocaleModel> GetAdminLocaleBySubAsync(string sub, CancellationToken cancellationToken = default);

        /// <summary>
        /// Creates an admin locale
        /// </summary>
        Task<AdminLocaleModel> CreateAdminLocaleAsync(AdminLocaleCreateModel locale);

        /// <summary>
        /// Deletes an administrator manifest
        /// </summary>
        /// <param name="id">Administrator id to delete</param>
        Task<bool> DeleteAdministratorManifest(string id);

        /// <summary>
        /// Gets the azure AD connections for a customer.
        /// </summary>
        /// <param name="take">The count of objects to be taken in one page of response.</param>
        /// <param name="continuationToken">The continuation token to be used for paginated results. </param>
        Task<IdpConfigsPage> GetAzureAdConnectionsAsync(int take = 30, string continuationToken = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// Deletes all identity connections for a customer.
        /// </summary>
        Task<bool> DeleteIdpConnectionsAsync();

        /// <summary>
        /// Gets identity provider statuses
        /// </summary>
        Task<IdentityProvidersStatus> GetCustomerIdpStatusAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Validate a redirect URL
        /// </summary>
        /// <param name="redirectUrl">The URL to validate</param>
        Task<UrlValidationModel> ValidateRedirectUrl(string redirectUrl);

        /// <summary>
        /// Adds one time password for a given session Id.
        /// </summary>
        Task<OneTimePasswordModel> CreateOneTimePassword(string sessionId);

        /// <summary>
        /// Adds one time password for a given session Id.
        /// </summary>
        /// <param name="sessionId">Id of the session that the one time password was created for</param>
        /// <param name="cancellationToken">Support for task cancellation</param>
        Task<OneTimePasswordModel> CreateOneTimePassword(string sessionId, CancellationToken cancellationToken);

        /// <summary>
        /// Gets the session containing credentials for a given session Id and one time password.
        /// </summary>
        Task<SessionResultModel> GetOneTimePassword(OneTimePasswordModel model);

        /// <summary>
        /// Gets the session containing credentials for a given session Id and one time password.
        /// </summary>
        /// <param name="model">Model containing the credentials</param>
        /// <param name="cancellationToken">Support for task cancellation</param>
        Task<SessionResultModel> GetOneTimePassword(OneTimePasswordModel model, CancellationToken cancellationToken);

        /// <summary>
        /// Connects a cloud account to an on-premises Azure Active Directory organization.
        /// </summary>
        Task<StsAccountDetails> ValidateOrgidAsync(string orgId);

        /// <summary>
        /// Connects a cloud account to an on-premises Azure Active Directory organization.
        /// </summary>
        Task<StsAccountDetails> ValidateOrgidAsync(string orgId, CancellationToken cancellationToken);

        /// <summary>
        /// Creates a session ticket from the given model. The token is required here, with no
        /// overload that omits it. The ticket kind is described by SessionTicketType in the
        /// SessionTicket models.
        /// </summary>
        Task<SessionTicketResultModel> CreateSessionTicket(SessionTicketCreateModel model, CancellationToken cancellationToken);

        /// <summary>
        /// Queries system log records with the given query object. This operation is the only one
        /// in the interface with no cancellation support at all.
        /// </summary>
        Task<RecordsResult> GetRecords(GetRecordsQuery query);
        
        /// <summary>
        /// Gets the status of an auth domain setup.
        /// </summary>
        Task<BannerStatusModel> GetAuthDomainConnectBannerStatus();

        /// <summary>
        /// Gets the status of an auth domain setup.
        /// </summary>
        /// <param name="cancellationToken">Support for task cancellation</param>
        Task<BannerStatusModel> GetAuthDomainConnectBannerStatus(CancellationToken cancellationToken);

        /// <summary>
        /// Deletes the banner status.
        /// </summary>
        Task<bool> DeleteBannerStatus();

        /// <summary>
        /// Deletes the banner status.
        /// </summary>
        /// <param name="cancellationToken">Support for task cancellation</param>
        Task<bool> DeleteBannerStatus(CancellationToken cancellationToken);

        /// <summary>
        /// Configures the Okta client for a customer.
        /// </summary>
        Task<OktaResultModel> ConfigureOktaClient(OktaConnectionModel details, CancellationToken cancellationToken = default);

        /// <summary>
        /// Configures the Google client for a customer.
        /// </summary>
        Task<GoogleResultModel> ConfigureGoogleClient(GoogleConnectionModel details, CancellationToken cancellationToken = default);
        /// <summary>
        /// Adds the session timeout configuration or replaces an existing one, as "Upsert" implies.
        /// The task completes without a result value, so a caller that needs the stored settings
        /// has to read them back separately.
        /// </summary>
        Task UpsertSessionTimeoutConfig(SessionTimeoutConfigModel sessionTimeoutConfig, CancellationToken cancellationToken = default);
    }
}
