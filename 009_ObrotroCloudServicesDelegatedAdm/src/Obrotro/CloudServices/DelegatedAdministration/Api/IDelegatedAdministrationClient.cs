using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Obrotro.CloudServices.DelegatedAdministration.Api.Models;
using Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl;
using Obrotro.CloudServices.DelegatedAdministration.Api.Models.Customers;
using Obrotro.CloudServices.ServiceRuntime.ApiClient;

namespace Obrotro.CloudServices.DelegatedAdministration.Api
{
    /// <summary>
    /// Client contract for the delegated administration service. It extends IDisposable, so callers
    /// dispose each client they get from the factory. Many calls come in pairs that differ only by
    /// a CancellationToken.
    /// </summary>
    public interface IDelegatedAdministrationClient:System.IDisposable
    {
        /// <summary>
        /// Ping the service
        /// </summary>
        /// <returns></returns>
        Task<bool> PingAsync(CancellationToken cancellationToken);

        /// <summary>
        /// This endpoint will be removed in the future. Use PingRabc instead.
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        [System.Obsolete]
        Task<bool> CheckAuthorizationAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Quering administrators from an official administrator database
        /// </summary>
        /// <param name="take"></param>
        /// <param name="nextToken"></param>
        /// <returns></returns>
        Task<AdministratorsResult> GetAdministrators(int? take = null, string nextToken = "", CancellationToken cancellationToken = default);

        /// <summary>
        /// To get the administrators count
        /// </summary>
        /// <returns></returns>
        Task<int> GetAdministratorCount(CancellationToken cancellationToken);

        /// <summary>
        ///  Quering administrators for deletion reinvite
        /// </summary>
        /// <returns></returns>
        Task<AdministratorsResultReinvite> GetAdministratorsReinvite(CancellationToken cancellationToken);


        /// <summary>
        /// Working with administrators with active user account state
        /// </summary>
        /// <param name="take"></param>
        /// <param name="nextToken"></param>
        /// <returns></returns>
        Task<AdministratorsResult> GetActiveAdministrators(int? take = null, string nextToken = "", CancellationToken cancellationToken = default);
        /// <summary>
        /// GetAdministrator by adminId
        /// </summary>
        /// <param name="id">AdminId</param>
        /// <returns></returns>
        Task<AdministratorResult> GetAdministrator(string id);
        
        /// <summary>
        /// GetAdministrator by email
        /// </summary>
        /// <param name="email">adminEmail</param>
        /// <returns></returns>
        Task<AdministratorResult> GetAdministratorByEmail(string email);
        
        /// <summary>
        /// GetAdministratorAccess by userId
        /// </summary>
        /// <param name="userId">UserId</param>
        /// <param name="cancellationToken">CancellationToken</param>
        /// <returns></returns>
        Task<Models.AccessControl.AdministratorAccessModel> GetAdministratorAccess(string userId, CancellationToken? cancellationToken = default);
        
        /// <summary>
        /// Update Access
        /// </summary>
        /// <param name="userId">UserId</param>
        /// <param name="access">AdminAccessModel</param>
        /// <param name="cancellationToken">CancellationToken</param>
        /// <returns></returns>
        Task UpdateAdministratorAccess(string userId, Models.AccessControl.AdministratorAccessModel access, CancellationToken? cancellationToken = default);
        
        /// <summary>
        /// To retrieve administrator access by $principal
        /// </summary>
        /// <param name="principal">Invited Principal</param>
        /// <param name="cancellationToken">CancellationToken</param>
        /// <returns></returns>
        Task<Models.AccessControl.AdministratorAccessModel> GetInvitedAdministratorAccess(string principal, CancellationToken? cancellationToken = default);
        
        /// <summary>
        /// Update invited admin access
        /// </summary>
        /// <param name="principal">adminEmail</param>
        /// <param name="access">AdminAccessModel</param>
        /// <param name="cancellationToken">CancellationToken</param>
        /// <returns></returns>
        Task<ActivationCodeResult> UpdateInvitedAdministratorAccess(string principal, Models.AccessControl.AdministratorAccessModel access, CancellationToken? cancellationToken = default);
        
        /// <summary>
        /// Creates an administrator object
        /// </summary>
        /// <param name="administrator">Description.</param>
        /// <returns></returns>
        Task<AdministratorResult> Create(AdministratorCreate administrator);

        /// <summary>
        /// Creates an administrator object
        /// </summary>
        /// <param name="administrator">Description.</param>
        /// <returns></returns>
        Task<AdministratorResult> Create(AdministratorCreate administrator, CancellationToken cancellationToken);

        /// <summary>
        /// update an administrator
        /// </summary>
        /// <param name="id"></param>
        /// <param name="administrator"></param>
        /// <returns></returns>
        Task<AdministratorResult> Update(string id, AdministratorUpdate administrator);

        /// <summary>
        /// update an administrator
        /// </summary>
        /// <param name="id"></param>
        /// <param name="administrator"></param>
        /// <returns></returns>
        Task<AdministratorResult> Update(string id, AdministratorUpdate administrator, CancellationToken cancellationToken);

        /// <summary>
        /// To get customers from admin Id
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<AdministratorCustomersResult> GetCustomersByAdministratorId(string id, CancellationToken cancellationToken);

        /// <summary>
        /// This method only used in QA test environment.
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="idps"></param>
        /// <param name="ucoid"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<AdministratorCustomersResult> GetCustomersByAdminIdentity(string userId, IEnumerable<string> idps, string ucoid, CancellationToken cancellationToken);

        /// <summary>
        /// work with onboarding tokens
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        Task<ActivationCode> GetOnboardingCode(string code);

        /// <summary>
        /// work with onboarding tokens
        /// </summary>
        /// <param name="code"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<ActivationCode> GetOnboardingCode(string code, CancellationToken cancellationToken);

        /// <summary>
        /// work with TPI onboarding tokens
        /// </summary>
        /// <param name="code"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<AthenaActivationCode> GetAthenaOnboardingCode(string code, CancellationToken cancellationToken);
        
        /// <summary>
        /// Onboards an administrator from an onboarding code. GetOnboardingCode reads such a code
        /// without consuming it through this call.
        /// </summary>
        Task<AdministratorResult> OnboardAdministrator(string code);
        /// <summary>
        /// Same as the overload above, but the caller can cancel the request.
        /// </summary>
        Task<AdministratorResult> OnboardAdministrator(string code, CancellationToken cancellationToken);

        /// <summary>
        /// onboard the administrator
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        Task<AdministratorResult> OnboardAdministrator(OnboardingCreate user);
        /// <summary>
        /// Same as the OnboardingCreate overload above, with cancellation support.
        /// </summary>
        Task<AdministratorResult> OnboardAdministrator(OnboardingCreate user, CancellationToken cancellationToken);

        /// <summary>
        /// Create TPI administrator
        /// </summary>
        /// <param name="user">administrator data</param>
        /// <param name="cancellationToken">cancellation token</param>
        /// <returns>O365 administrator</returns>
        Task<AdministratorResult> AthenaOnboardAdministrator(AthenaOnboardingCreate user, CancellationToken cancellationToken);

        /// <summary>
        /// Create STS Administrator
        /// </summary>
        /// <param name="user">administrator data</param>
        /// <param name="cancellationToken">cancellation token</param>
        /// <returns>O365 administrator</returns>
        Task<AdministratorResult> AthenaOnboardAdministrator(StsOnboardingCreate user, CancellationToken cancellationToken);

        /// <summary>
        /// Create an administrator for External IDP
        /// </summary>
        /// <param name="user">administrator data</param>
        /// <param name="cancellationToken">cancellation token</param>
        /// <returns>account context data for the administrator</returns>
        Task<AdministratorResult> AthenaOnboardAdministrator(ExternalOnboardingCreate user, CancellationToken cancellationToken);

        /// <summary>
        /// Creates a CasAdministrator from the given create model and returns the stored record.
        /// </summary>
        Task<CasAdministrator> PostCasAdministrator(CasAdministratorCreate administrator);

        /// <summary>
        /// Same as the overload above, with cancellation support.
        /// </summary>
        Task<CasAdministrator> PostCasAdministrator(CasAdministratorCreate administrator, CancellationToken cancellationToken);
        
        /// <summary>
        /// Looks up a CasAdministrator by user name.
        /// </summary>
        Task<CasAdministrator> GetCasAdministrator(string username);
        
        /// <summary>
        /// Same lookup by user name, with cancellation support.
        /// </summary>
        Task<CasAdministrator> GetCasAdministrator(string username, CancellationToken cancellationToken);

        /// <summary>
        /// Creates a secure client
        /// </summary>
        /// <param name="client">Secure client create field.</param>
        /// <returns>Secure client Result </returns>
        Task<ClientResultWithSecret> CreateSecureClient(ClientCreate client, CancellationToken cancellationToken);

        /// <summary>
        /// Get CasAdministrator user entitlements
        /// </summary>
        /// <param name="id">local athena user id</param>
        /// <returns>entitlements</returns>
        Task<CasAdministratorEntitlementsResult> GetCasUserEntitlements(string id);
        
		/// <summary>
        /// Get CasAdministrator user entitlements
        /// </summary>
        /// <param name="id">local athena user id</param>
        /// <param name="cancellationToken">CancellationToken</param>
        /// <returns>entitlements</returns>
        Task<CasAdministratorEntitlementsResult> GetCasUserEntitlements(string id, CancellationToken cancellationToken);
        
        /// <summary>
        /// Deletes the secure client with the given id. No result is returned, so the caller learns
        /// of a failure only from the task itself.
        /// </summary>
        Task DeleteSecureClient(string id, CancellationToken cancellationToken);

        /// <summary>
        /// Get a specific Secure Client by Id
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<ClientResult> GetSecureClientById(string id, CancellationToken cancellationToken);

        /// <summary>
        /// Applies the given update to the secure client with this id and returns the updated
        /// client.
        /// </summary>
        Task<ClientResult> UpdateSecureClient(string id, SecureClientUpdate secureClientUpdate, CancellationToken cancellationToken);

        /// <summary>
        /// Kept only for existing callers. Unlike the other paged calls, the token comes first and
        /// the paging arguments trail it.
        /// </summary>
        [System.Obsolete("This method is obsolete; use GetSecureClients instead")]
        Task<ClientsResult> GetSecureClientsWithContinuation(CancellationToken cancellationToken, string nextToken = null, int? take = null);

        /// <summary>
        /// Returns secure clients without paging arguments. The compiler's obsolete message points
        /// to this method as the replacement.
        /// </summary>
        Task<ClientsResult> GetSecureClients(CancellationToken cancellationToken);

        /// <summary>
        /// Requests access for a pending administrator. The bool carries the service's answer.
        /// </summary>
        Task<bool> RequestAccess(PendingAdministratorInvite user);

        /// <summary>
        /// Same request with cancellation support.
        /// </summary>
        Task<bool> RequestAccess(PendingAdministratorInvite user, CancellationToken cancellationToken);

        /// <summary>
        /// Refreshes compliance for the caller's context. Unlike the overload that takes an id, it
        /// returns a refresh result.
        /// </summary>
        Task<AdministratorRefreshResult> RefreshCompliance(CancellationToken cancellationToken);

        /// <summary>
        /// Resets the compliance refresh state. The bool carries the service's answer.
        /// </summary>
        Task<bool> RefreshResetCompliance(CancellationToken cancellationToken);

        /// <summary>
        /// Refresh tier information for a specific tenant
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task RefreshCompliance(string id, CancellationToken cancellationToken);

        /// <summary>
        /// Creates an invitation and returns the activation code result.
        /// </summary>
        Task<ActivationCodeResult> CreateInvitationAsync(PendingAdministratorInvite administratorInvitation);

        /// <summary>
        /// Same as the overload above, with cancellation support.
        /// </summary>
        Task<ActivationCodeResult> CreateInvitationAsync(PendingAdministratorInvite administratorInvitation, CancellationToken cancellationToken);

        /// <summary>
        /// Creates an invitation for an external administrator. Overload resolution follows the
        /// static type of the argument.
        /// </summary>
        Task<ActivationCodeResult> CreateInvitationAsync(PendingAdministratorInviteExternal user);

        /// <summary>
        /// Same external invitation with cancellation support.
        /// </summary>
        Task<ActivationCodeResult> CreateInvitationAsync(PendingAdministratorInviteExternal user, CancellationToken cancellationToken);

        /// <summary>
        /// Creates an external administrator and returns an activation code result rather than an
        /// administrator.
        /// </summary>
        Task<ActivationCodeResult> CreateExternalAdministratorAsync(ExternalAdministratorCreate administrator);
        
        /// <summary>
        /// Same as the overload above, with cancellation support.
        /// </summary>
        Task<ActivationCodeResult> CreateExternalAdministratorAsync(ExternalAdministratorCreate administrator, CancellationToken cancellationToken);

        /// <summary>
        /// Deletes the pending invitation for this email.
        /// </summary>
        Task<bool> DeleteInvitationAsync(string email);

        /// <summary>
        /// Same as the overload above, with cancellation support.
        /// </summary>
        Task<bool> DeleteInvitationAsync(string email, CancellationToken cancellationToken);

        /// <summary>
        /// When byAdministratorEmail is true, id is treated as an email address rather than an
        /// administrator id.
        /// </summary>
        Task<bool> Delete(string id, bool byAdministratorEmail);

        /// <summary>
        /// The token sits before the flag here, unlike in most overloads in this interface.
        /// </summary>
        Task<bool> Delete(string id, CancellationToken cancellationToken, bool byAdministratorEmail);

        /// <summary>
        /// Deletes several administrators at once. Failures come back in the error response instead
        /// of as a bool.
        /// </summary>
        Task<DeleteAdministratorsErrorResponse> DeleteAdministrators(DeleteAdministratorsModel administrators);

        /// <summary>
        /// Same as the overload above, with cancellation support.
        /// </summary>
        Task<DeleteAdministratorsErrorResponse> DeleteAdministrators(DeleteAdministratorsModel administrators, CancellationToken cancellationToken);

        /// <summary>
        ///  Sync up with Administrator service the administrator list which need to be removed
        /// </summary>
        /// <param name="model">administrators ids to be deleted</param>
        /// <returns>True - if command was excuted successful</returns>
        Task<bool> DeleteBatch(DeleteAdministratorBatchModel model);

        /// <summary>
        ///  Sync up with Administrator service the administrator list which need to be removed
        /// </summary>
        /// <param name="model">administrators ids to be deleted</param>
        /// <param name="cancellationToken"></param>
        /// <returns>True - if command was excuted successful</returns>
        Task<bool> DeleteBatch(DeleteAdministratorBatchModel model, CancellationToken cancellationToken); 

        /// <summary>
        ///  Sync up with Administrator service the administrator enteries on which there is a change of authentication. 
        /// </summary>
        /// <param name="model">administrators ids to be updated</param>
        /// <returns>True - if command was excuted successful</returns>
        Task<bool> UpdateAuthDomainBatch(UpdateAdministratorAuthDomainBatchModel model);

        /// <summary>
        ///  Sync up with Administrator service the administrator enteries on which there is a change of authentication. 
        /// </summary>
        /// <param name="model">administrators ids to be updated</param>
        /// <param name="cancellationToken"></param>
        /// <returns>True - if command was excuted successful</returns>
        Task<bool> UpdateAuthDomainBatch(UpdateAdministratorAuthDomainBatchModel model, CancellationToken cancellationToken);
        
        /// <summary>
        /// Removes RBAC roles from an onboarded administrator, addressed by id.
        /// </summary>
        Task<bool> DeleteAdministratorRbacRole(string id, DeleteAdministratorRbacRoleModel deleteAdministratorRbacRole);
        
        /// <summary>
        /// Same as the overload above, with cancellation support.
        /// </summary>
        Task<bool> DeleteAdministratorRbacRole(string id, DeleteAdministratorRbacRoleModel deleteAdministratorRbacRole, CancellationToken cancellationToken);
        
        /// <summary>
        /// Removes RBAC roles from a pending administrator, addressed by principal instead of id.
        /// </summary>
        Task<bool> DeletePendingAdministratorRbacRole(string principal, DeleteAdministratorRbacRoleModel deleteAdministratorRbacRole);
        
        /// <summary>
        /// Same as the overload above, with cancellation support.
        /// </summary>
        Task<bool> DeletePendingAdministratorRbacRole(string principal, DeleteAdministratorRbacRoleModel deleteAdministratorRbacRole, CancellationToken cancellationToken);
        

        /// <summary>
        /// Change administrator's email notification preferences.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="emailPreference"></param>
        /// <returns></returns>
        Task<AdministratorResult> UpdateEmailPreferences(string id, AdminiatratorNotificationsEmailsPreferences emailPreference);

        /// <summary>
        /// Change administrator's email notification preferences.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="emailPreference"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<AdministratorResult> UpdateEmailPreferences(string id, AdminiatratorNotificationsEmailsPreferences emailPreference, CancellationToken cancellationToken);

        /// <summary>
        /// Fetches predefined policy sets for an access scope. The token here is nullable and
        /// optional.
        /// </summary>
        Task<PredefinedPolicySets> GetPredefinedPolicySet(AccessScopeType accessScope, CancellationToken? cancellationToken = default);

        /// <summary>
        /// Narrows the result by role target. In this overload the token is required.
        /// </summary>
        Task<PredefinedPolicySets> GetPredefinedPolicySet(AccessScopeType accessScope, RoleTarget roleTarget, CancellationToken cancellationToken);

        /// <summary>
        /// includeInternal decides whether internal policy sets are also returned.
        /// </summary>
        Task<PredefinedPolicySets> GetPredefinedPolicySet(AccessScopeType accessScope, RoleTarget roleTarget, bool includeInternal, CancellationToken cancellationToken);


        /// <summary>
        /// Adds policy set for service or connector and storefront or other services.
        /// </summary>
        /// <param name="policySets">policy set</param>
        Task CreatePredefinedPolicySet(PredefinedPolicySets policySets, CancellationToken? cancellationToken = default);


        /// <summary>
        /// enabler for service or connector to query policy set.
        /// </summary>
        /// <param name="identities">policy sets request where key is requested service instance with identity tenantId, instance type and id</param>
        Task<PolicySetQueryResult> QueryPolicySets(IEnumerable<PolicySetIdentity> identities, CancellationToken? cancellationToken = default);
        /// <summary>
        /// Checks whether the caller holds all of the required access policies.
        /// </summary>
        Task<PolicySetAccessResult> ValidateAccessPoliciesAsync(IEnumerable<PolicySetAccessPolicy> requiredPolicies, CancellationToken cancellationToken);

        /// <summary>
        /// Same check, driven by a single access model instead of a policy list.
        /// </summary>
        Task<PolicySetAccessResult> ValidateAccessPoliciesAsync(PolicySetAccessModel accessModel, CancellationToken cancellationToken);
        /// <summary>
        /// Remove the policy sets when service instance deletes
        /// </summary>
        Task<bool> DeletePolicySetAsync(string serviceName, string instanceId, CancellationToken cancellationToken);

        /// <summary>
        /// Remove the policy sets when service instance deletes
        /// </summary>
        Task<bool> DeletePolicySetByRootAsync(string serviceName, string instanceId, string customerId, CancellationToken cancellationToken);
        
        /// <summary>
        /// To get internal admin Identity Providers by email
        /// </summary>
        /// <param name="email"></param>
        /// <returns></returns>
        Task<AdministratorAvailableIdentityProvidersModel> GetAvailableIdentityProvidersByEmail(string email);

        /// <summary>
        /// Same as the overload above, with cancellation support.
        /// </summary>
        Task<AdministratorAvailableIdentityProvidersModel> GetAvailableIdentityProvidersByEmail(string email, CancellationToken cancellationToken);
		
        /// <summary>
        /// Update administrator identity providers
        /// </summary>
        /// <param name="id">admin id</param>
        /// <param name="isDeleteAuthDomain">delete authentication domain or not</param>
        /// <param name="model">administrator identity providers model</param>
        /// <returns></returns>
        Task<AdministratorIdentityProvidersModel> UpdateAdministratorIdentityProviders(string id, bool? isDeleteAuthDomain, AdministratorIdentityProvidersUpdateModel model);

        /// <summary>
        /// A null isDeleteAuthDomain lets the argument be left unset, which differs from passing
        /// false.
        /// </summary>
        Task<AdministratorIdentityProvidersModel> UpdateAdministratorIdentityProviders(string id, bool? isDeleteAuthDomain, AdministratorIdentityProvidersUpdateModel model, CancellationToken cancellationToken);

        /// <summary>
        /// Gets customer info model based on the auth context
        /// </summary>
        /// <param name="cancellationToken">Cancellation token</param>
        Task<CustomerInfoResult> GetCustomerInfo(CancellationToken cancellationToken);
 
        /// <summary>
        /// create customer info model based on the auth context
        /// </summary>
        /// <param name="customerInfoModel"></param>
        /// <param name="cancellationToken">Cancellation token</param>
        Task<CustomerInfoResult> CreateCustomerInfo(CustomerInfoModel customerInfoModel, CancellationToken cancellationToken );

        /// <summary>
        /// update customer info model based on the auth context
        /// </summary>
        /// <param name="customerInfoModel"></param>
        /// <param name="cancellationToken">Cancellation token</param>
        Task<CustomerInfoResult> UpdateCustomerInfo(CustomerInfoModel customerInfoModel, CancellationToken cancellationToken );

        /// <summary>
        /// Gets a list of app client with the client ids only.
        /// </summary>
        /// <param name="cancellationToken">Cancellation token</param>
        Task<AppClientsResult> GetAppClients(CancellationToken cancellationToken);

        /// <summary>
        /// Get a specific App Client with details
        /// </summary>
        /// <param name="id">App Client Id</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns></returns>
        Task<AppClientResult> GetAppClientById(string id, CancellationToken cancellationToken);

        /// <summary>
        /// Creates an App client and shares it with admin. Working for App Client picker 
        /// </summary>
        /// <param name="appClientCreate">Create request containing ApplyAll flag along with application properties</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>AppClientResultWithSecret</returns>
        Task<AppClientResultWithSecret> CreateAppClient(AppClientCreate appClientCreate, CancellationToken cancellationToken);

        /// <summary>
        /// Delete an App Client by its Id
        /// </summary>
        /// <param name="id">App client id to be deleted</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns></returns>
        Task DeleteAppClient(string id, CancellationToken cancellationToken);

        /// <summary>
        /// Get a list of consents which are applications forthe authenticated administrator
        /// </summary>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Consents</returns>
        Task<Models.Consent.Consents> GetConsentedApplications(CancellationToken? cancellationToken = default);

        /// <summary>
        /// Get a specific consent given app client id
        /// </summary>
        /// <param name="appClientId">App client ID</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Consent</returns>
        Task<Models.Consent.Consent> GetConsentedApplication(string appClientId, CancellationToken? cancellationToken = default);

        /// <summary>
        /// Update an App Client. Working for App Client picker 
        /// </summary>
        /// <param name="id">Id of the App Client which needs to be updated</param>
        /// <param name="appClientUpdate">appClientUpdate request containing scope id of the application</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>AppClientResult</returns>
        Task<AppClientResult> UpdateAppClient(string id, AppClientUpdate appClientUpdate, CancellationToken cancellationToken);

        /// <summary>
        /// Share an App Client. Working for App Client picker 
        /// </summary>
        /// <param name="id">Id of the App Client which needs to be Shared</param>
        /// <param name="appClientShare">request containing admin id to be share the application with</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>AppClientResult</returns>
        Task<AppClientResult> ShareAppClient(string id, AppClientShare appClientShare, CancellationToken cancellationToken);

        /// <summary>
        /// Grant App Client Access to the authenticated administrator
        /// </summary>
        /// <param name="appClientId">App Client ID</param>
        /// <param name="cancellationToken">Cancellation token</param>
        Task GrantAppClientAccess(string appClientId, CancellationToken? cancellationToken = default);

        /// <summary>
        /// Revoke the access of the App Client to the authenticated administrator
        /// </summary>
        /// <param name="appClientId">App Client ID</param>
        /// <param name="cancellationToken">Cancellation token</param>
        Task RevokeAppClientAccess(string appClientId, CancellationToken? cancellationToken = default);
    }
}
