/*
 * Declares the client for administrator records: create, read, update, list with paging, delete
 * singly or in batches, refresh groups and expand group claims. Most calls take an optional
 * session token, and all take a cancellation token. AddAsync, CreateAsync, UpdateAsync and the
 * batch deletes return ExtendedResponse wrappers, reads return the models directly, and single
 * delete returns a bool.
 */
using Obrotro.CloudServices.Administrators.Client.Models;
using Obrotro.CloudServices.ServiceRuntime.ApiClient;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Obrotro.CloudServices.Administrators.Client
{
    /// <summary>
    /// Extends IDisposable, so callers should dispose the client when done.
    /// </summary>
    public interface IAdministratorsClient : IDisposable
    {
        /// <summary>
        /// Takes the model whose UcOid and nullable fields the caller sets; CreateAsync instead
        /// takes the input model keyed by email or external ids.
        /// </summary>
        Task<ExtendedResponse<AdministratorResult>> AddAsync(CreateAdministratorModel model,
            CancellationToken cancellationToken = default);

        Task<ExtendedResponse<AdministratorResult>> CreateAsync(CreateAdministratorInputModel model,
            CancellationToken cancellationToken = default);

        Task<ExtendedResponse<AdministratorResult>> UpdateAsync(string adminId, UpdateAdministratorModel model,
            string sessionToken = default, CancellationToken cancellationToken = default);

        Task UpdateAdministratorAccessAsync(string userId, AdministratorAccessModel model, string sessionToken = default,
            CancellationToken cancellationToken = default);

        Task UpdateAuthDomainAsync(string oldAuthDomain, string newAuthDomain,
            CancellationToken cancellationToken = default);

        Task<AdministratorResult> GetAsync(string ucOid, string sessionToken = default,
            CancellationToken cancellationToken = default);

        Task<AdministratorResult> GetByUserIdAsync(string userId, string sessionToken = default,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Defaults to the Group filter with groupOnlyPermissions true, whereas GetAllAsync
        /// defaults both its filters to All.
        /// </summary>
        Task<AdministratorAccessModel> GetAdministratorAccessAsync(string ucOid, string sessionToken = default,
            AdministratorTypeFilter administratorType = AdministratorTypeFilter.Group, bool groupOnlyPermissions = true,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Paged: pass the returned ContinuationToken back as requestContinuation, with the same
        /// filters, to fetch the next page.
        /// </summary>
        Task<AdministratorsResult> GetAllAsync(
            AdministratorTypeFilter typeFilter = AdministratorTypeFilter.All,
            AdministratorProviderTypeFilter providerTypeFilter = AdministratorProviderTypeFilter.All,
            int? maxItemCount = default,
            string requestContinuation = default,
            string sessionToken = default, CancellationToken cancellationToken = default);

        Task<AdministratorsResult> GetAllActiveAcrossCustomers(int? maxItemCount = default, string requestContinuation = default, string sessionToken = default, CancellationToken cancellationToken = default);

        Task<bool> DeleteAsync(string adminId, string sessionToken = default,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// Batch deletes report failures per administrator in
        /// DeleteAdministratorsErrorResponseModel rather than as a single result.
        /// </summary>
        Task<ExtendedResponse<DeleteAdministratorsErrorResponseModel>> DeletePendingAndActiveAdministratorsAsync(
            DeleteAdministratorModel deleteAdministratorModel, string sessionToken = default,
            CancellationToken cancellationToken = default);

        Task<ExtendedResponse<DeleteAdministratorsErrorResponseModel>> DeleteAdministratorsAsync(
            DeleteAdministratorsModel deleteAdministratorsModel, string sessionToken = default,
            CancellationToken cancellationToken = default);

        Task<AdministratorsResult> RefreshGroupsAsync(string sessionToken = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Takes raw claim pairs and returns the claims model wrapped in
        /// DecompressClaimsModelResponse; unlike most calls, it takes no session token.
        /// </summary>
        Task<DecompressClaimsModelResponse> DecompressGroupClaimsAsync(DecompressClaimsModel request, CancellationToken cancellationToken = default);
    }
}
