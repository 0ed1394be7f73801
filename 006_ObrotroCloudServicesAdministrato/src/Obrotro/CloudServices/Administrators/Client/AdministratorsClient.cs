using Obrotro.CloudServices.Administrators.Client.Models;
using Obrotro.CloudServices.ServiceRuntime.ApiClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Obrotro.CloudServices.Administrators.Client
{
	/// <summary>
	/// Client
	/// </summary>
	public sealed class AdministratorsClient : ServiceClient, IAdministratorsClient
	{
		public AdministratorsClient(Uri serviceUri, HttpMessageHandler handler = null, bool disposeHandler = true) : base(serviceUri, handler, disposeHandler)
		{
			// The base constructor runs first. This check only guarantees that a null serviceUri
			// ends in the client's own argument exception, if the base constructor has not already
			// thrown.
			ThrowIfNull(serviceUri, nameof(serviceUri));
		}

		public AdministratorsClient(Uri serviceUri, ServiceKeyParameters parameters, HttpMessageHandler handler = null, bool disposeHandler = true)
			: base(serviceUri, parameters, handler, disposeHandler)
		{
			ThrowIfNull(serviceUri, nameof(serviceUri));
		}

		public AdministratorsClient(Uri serviceUri, RequestSettings settings, HttpMessageHandler handler = null, bool disposeHandler = true)
			: base(serviceUri, settings, handler, disposeHandler)
		{
			ThrowIfNull(serviceUri, nameof(serviceUri));
		}

		public AdministratorsClient(string serviceUri, HttpMessageHandler handler = null, bool disposeHandler = true) : base(serviceUri, handler, disposeHandler)
		{
			ThrowIfNullOrEmpty(serviceUri, nameof(serviceUri));
		}

		public AdministratorsClient(string serviceUri, ServiceKeyParameters parameters, HttpMessageHandler handler = null, bool disposeHandler = true)
			: base(serviceUri, parameters, handler, disposeHandler)
		{
			ThrowIfNullOrEmpty(serviceUri, nameof(serviceUri));
		}

		public AdministratorsClient(string serviceUri, RequestSettings settings, HttpMessageHandler handler = null, bool disposeHandler = true)
			: base(serviceUri, settings, handler, disposeHandler)
		{
			ThrowIfNullOrEmpty(serviceUri, nameof(serviceUri));
		}

		private const string BasePath = "administrators";
		#region Methods

		/// <summary>
		/// Add (and Associate) an already identified new admin into CAS.
		/// This function caller needs to pass the unique admin ID (oid).
		/// This function can be used when you need to propagate the same admin oid across all CAS services.
		/// </summary>
		/// <param name="model">a CreateAdministratorModel object with all details including the unique admin Id.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A CreateAdministratorOutput object with the result of the operation</returns>
		/// <exception cref="AdministratorsClientException">
		/// If the service request fails.
		/// </exception>
		public async Task<ExtendedResponse<AdministratorResult>> AddAsync(CreateAdministratorModel model, CancellationToken cancellationToken = default(CancellationToken))
		{
			// Add requires the caller to supply the identifier, so UcOid and every classification
			// field must be set before the request is sent. Create, by contrast, lets the service
			// generate the id and checks only the model.
			ThrowIfNull(model, nameof(model));
			ThrowIfNullOrEmpty(model.UcOid, nameof(model.UcOid));
			ThrowIfInvalid(!model.Type.HasValue, nameof(model.Type), $"!{nameof(model)}.{nameof(model.Type)}.{nameof(model.Type.HasValue)}");
			ThrowIfInvalid(!model.AccessType.HasValue, nameof(model.AccessType), $"!{nameof(model)}.{nameof(model.AccessType)}.{nameof(model.AccessType.HasValue)}");
			ThrowIfInvalid(!model.ProviderType.HasValue, nameof(model.ProviderType), $"!{nameof(model)}.{nameof(model.ProviderType)}.{nameof(model.ProviderType.HasValue)}");
			ThrowIfNullOrEmpty(model.ProviderId, nameof(model.ProviderId));
			ThrowIfNullOrEmpty(model.AuthDomain, nameof(model.AuthDomain));

			// ignoreNotFound is false, so response is never null here and the header read below
			// needs no null check.
			var response = await SendAsync(() => RawPostJsonAsync(cancellationToken, BasePath, model), ignoreNotFound: false).ConfigureAwait(false);
			using (response)
			{
				var result = new ExtendedResponse<AdministratorResult>
				{
					SessionConsistencyToken =
						response.Headers.TryGetValues("Obrotro-ConsistencyToken", out var sessionToken)
							? sessionToken.FirstOrDefault()
							: null,
					Response = await this.ReadContentAsync<AdministratorResult>(response, cancellationToken).ConfigureAwait(false),
				};
				return result;
			}
		}

		/// <summary>
		/// Create (and Associate) a new admin into CAS
		/// Service will generate the unique admin ID (oid).
		/// </summary>
		/// <param name="model">a CreateAdministratorModel object.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>A CreateAdministratorOutput object with the result of the operation</returns>
		/// <exception cref="AdministratorsClientException">
		/// If the service request fails.
		/// </exception>
		public async Task<ExtendedResponse<AdministratorResult>> CreateAsync(CreateAdministratorInputModel model, CancellationToken cancellationToken = default(CancellationToken))
		{
			ThrowIfNull(model, nameof(model));

			// The "$create" segment stays literal text, because the interpolated string has no
			// braces around it.
			var response = await SendAsync(() => RawPostJsonAsync(cancellationToken, $"administrators/$create", model, Array.Empty<KeyValuePair<string, string>>()), ignoreNotFound: false).ConfigureAwait(false);
			using (response)
			{
				var result = new ExtendedResponse<AdministratorResult>
				{
					SessionConsistencyToken =
						response.Headers.TryGetValues("Obrotro-ConsistencyToken", out var sessionToken)
							? sessionToken.FirstOrDefault()
							: null,
					Response = await this.ReadContentAsync<AdministratorResult>(response, cancellationToken).ConfigureAwait(false),
				};
				return result;
			}
		}

		/// <summary>
		/// Updates the administrator information. Used for changing the admin type and other properties.
		/// </summary>
		/// <param name="adminId"></param>
		/// <param name="model"></param>
		/// <param name="sessionToken"></param>
		/// <param name="cancellationToken"></param>
		/// <returns></returns>
		/// <exception cref="AdministratorsClientException">
		/// If the service request fails.
		/// </exception>
		public async Task<ExtendedResponse<AdministratorResult>> UpdateAsync(string adminId, UpdateAdministratorModel model, string sessionToken = null, CancellationToken cancellationToken = default(CancellationToken))
		{
			ThrowIfNullOrEmpty(adminId, nameof(adminId));
			ThrowIfNull(model, nameof(model));

			var requestSettings = GetSessionTokenSettings(sessionToken);

			// With ignoreNotFound set, an unknown adminId yields a null response, and the method
			// returns null instead of throwing.
			var response = await SendAsync(() => RawPutJsonAsync(cancellationToken, requestSettings, $"administrators/{adminId}", model), ignoreNotFound: true).ConfigureAwait(false);
			using (response)
			{
				if (response != null)
				{
					var result = new ExtendedResponse<AdministratorResult>
					{
						SessionConsistencyToken =
							response.Headers.TryGetValues("Obrotro-ConsistencyToken", out var consistencyToken)
								? consistencyToken.FirstOrDefault()
								: null,
						Response = await this.ReadContentAsync<AdministratorResult>(response, cancellationToken).ConfigureAwait(false),
					};
					return result;
				}
				return null;
			}
		}

		/// <summary>
		/// Updates the administrator's access permissions.
		/// </summary>
		/// <param name="userId"></param>
		/// <param name="model"></param>
		/// <param name="sessionToken"></param>
		/// <param name="cancellationToken"></param>
		/// <returns></returns>
		/// <exception cref="AdministratorsClientException">
		/// If the service request fails.
		/// </exception>
		public async Task UpdateAdministratorAccessAsync(string userId, AdministratorAccessModel model, string sessionToken = null, CancellationToken cancellationToken = default(CancellationToken))
		{
			ThrowIfNullOrEmpty(userId, nameof(userId));
			ThrowIfNull(model, nameof(model));

			var requestSettings = GetSessionTokenSettings(sessionToken);

			// userId goes into the query string without escaping, so characters such as '&' or '#'
			// would change the request.
			var response = await SendAsync(() => RawPutJsonAsync(cancellationToken, requestSettings, $"administrators/Access?id={userId}", model), ignoreNotFound: false).ConfigureAwait(false);
			using (response)
			{
				// SendAsync has already thrown for any non-success status, so this branch is not
				// reached through SendAsync.
				if (!response.IsSuccessStatusCode)
				{
					throw new AdministratorsClientException(response.StatusCode, response.ReasonPhrase, response.ReasonPhrase, null);
				}
			}
		}


		/// <summary>
		/// Update all admins AD auth domain
		/// </summary>
		/// <param name="oldAuthDomain">old Authentication domain</param>
		/// <param name="newAuthDomain">New Authentication domain</param>
		/// <param name="cancellationToken"></param>
		/// <returns></returns>
		/// <exception cref="AdministratorsClientException">
		/// If the service request fails.
		/// </exception>
		public async Task UpdateAuthDomainAsync(string oldAuthDomain, string newAuthDomain, CancellationToken cancellationToken = default(CancellationToken))
		{
			// Only null is rejected here. Empty domain strings are passed to the service as they
			// are.
			ThrowIfNull(oldAuthDomain, nameof(oldAuthDomain));
			ThrowIfNull(newAuthDomain, nameof(newAuthDomain));

			var parameters = new List<KeyValuePair<string, string>>
			{
				Pairing.Of("oldAuthDomain", oldAuthDomain),
				Pairing.Of("newAuthDomain", newAuthDomain)
			};

			// A 404 is ignored and the response is discarded, so this method reports no outcome
			// except through exceptions for other failures.
			await SendAsync(() => RawPutAsync(cancellationToken, $"administrators/authDomain", parameters: parameters.ToArray()), ignoreNotFound: true).ConfigureAwait(false);
		}

		/// <summary>
		/// Unmarshall the decompressed list of admin groups claims
		/// </summary>
		/// <param name="request">Claims to decompress</param>
		/// <param name="cancellationToken"></param>
		/// <returns></returns>
		/// <exception cref="AdministratorsClientException">
		/// If the service request fails.
		/// </exception>
		public async Task<DecompressClaimsModelResponse> DecompressGroupClaimsAsync(DecompressClaimsModel request, CancellationToken cancellationToken = default(CancellationToken))
		{
			ThrowIfNull(request, nameof(request));

			var response = await SendAsync(() => RawPostJsonAsync(cancellationToken, $"{BasePath}/claims/$decompress", request), ignoreNotFound: false).ConfigureAwait(false);
			using (response)
			{
				// ignoreNotFound is false, so response is not null at this point and the null
				// branch does not occur.
				return response == null ? null : await this.ReadContentAsync<DecompressClaimsModelResponse>(response, cancellationToken).ConfigureAwait(false);
			}
		}

		/// <summary>
		/// Get the administrator information
		/// </summary>
		/// <param name="ucOid">UC oid corresponding to administrator</param>
		/// <param name="cancellationToken"></param>
		/// <returns></returns>
		/// <exception cref="AdministratorsClientException">
		/// If the service request fails.
		/// </exception>
		public async Task<AdministratorResult> GetAsync(string ucOid, string sessionToken = null, CancellationToken cancellationToken = default(CancellationToken))
		{
			ThrowIfNullOrEmpty(ucOid, nameof(ucOid));

			var requestSettings = GetSessionTokenSettings(sessionToken);

			var parameters = new List<KeyValuePair<string, string>>
			{
				Pairing.Of("ucOid", ucOid)
			};

			// The path here is the singular "administrator" with ucOid as a query parameter. This
			// differs from GetByUserIdAsync, which queries BasePath by id.
			var response = await SendAsync(() => RawGetAsync(cancellationToken, requestSettings, $"administrator", parameters: parameters.ToArray()), ignoreNotFound: true).ConfigureAwait(false);
			using (response)
			{
				return response != null ? await this.ReadContentAsync<AdministratorResult>(response, cancellationToken).ConfigureAwait(false) : null;
			}
		}

		/// <summary>
		/// Get the administrator information
		/// </summary>
		/// <param name="userId">The administrator Id</param>
		/// <param name="cancellationToken"></param>
		/// <returns></returns>
		public async Task<AdministratorResult> GetByUserIdAsync(string userId, string sessionToken = null, CancellationToken cancellationToken = default(CancellationToken))
		{
			ThrowIfNullOrEmpty(userId, nameof(userId));

			var requestSettings = GetSessionTokenSettings(sessionToken);

			var parameters = Pairing.Of("id", userId);

			var response = await SendAsync(() => RawGetAsync(cancellationToken, requestSettings, BasePath, parameters), ignoreNotFound: true).ConfigureAwait(false);
			using (response)
			{
				return response != null ? await this.ReadContentAsync<AdministratorResult>(response, cancellationToken).ConfigureAwait(false) : null;
			}
		}

		/// <summary>
		/// Get the administrator rights
		/// </summary>
		/// <param name="ucOid">UC oid corresponding to administrator</param>
		/// <param name="groupOnlyPermissions"></param>
		/// <param name="cancellationToken"></param>
		/// <returns></returns>
		/// <exception cref="AdministratorsClientException">
		/// If the service request fails.
		/// </exception>
		/// <exception cref="AdministratorsClientException">
		/// If the service request fails, or if access for the specific administrator is not found.
		/// </exception>
		public async Task<AdministratorAccessModel> GetAdministratorAccessAsync(string ucOid, string sessionToken = null, AdministratorTypeFilter administratorType = AdministratorTypeFilter.Group, bool groupOnlyPermissions = true, CancellationToken cancellationToken = default(CancellationToken))
		{
			ThrowIfNullOrEmpty(ucOid, nameof(ucOid));
			var requestSettings = GetSessionTokenSettings(sessionToken);
            // Both values are sent as their ToString forms, so the bool goes out as "True" or
            // "False" and the enum as its member name.
            var parameters = new List<KeyValuePair<string, string>>
            {
                Pairing.Of(nameof(administratorType), administratorType.ToString()),
                Pairing.Of(nameof(groupOnlyPermissions), groupOnlyPermissions.ToString())
            };
			// ucOid is placed in the path without escaping, so characters that are reserved in
			// URLs change the path.
			var response = await SendAsync(() => RawGetAsync(cancellationToken, requestSettings, $"administrators/access/{ucOid}", parameters.ToArray()), ignoreNotFound: true).ConfigureAwait(false);
			using (response)
			{
				return response != null ? await this.ReadContentAsync<AdministratorAccessModel>(response, cancellationToken).ConfigureAwait(false) : null;
			}
		}

		/// <summary>
		/// Get all administrators
		/// </summary>
		/// <param name="typeFilter"></param>
		/// <param name="providerTypeFilter"></param>
		/// <param name="maxItemCount"></param>
		/// <param name="requestContinuation"></param>
		/// <param name="cancellationToken"></param>
		/// <returns></returns>
		/// <exception cref="AdministratorsClientException">
		/// If the service request fails.
		/// </exception>
		public async Task<AdministratorsResult> GetAllAsync(AdministratorTypeFilter typeFilter = AdministratorTypeFilter.All, AdministratorProviderTypeFilter providerTypeFilter = AdministratorProviderTypeFilter.All, int? maxItemCount = null, string requestContinuation = null, string sessionToken = null, CancellationToken cancellationToken = default(CancellationToken))
		{
			var parameters = new List<KeyValuePair<string, string>>();
			// A filter is added only when it narrows the query. "All" is expressed by leaving the
			// parameter out.
			if (typeFilter != AdministratorTypeFilter.All)
			{
				parameters.Add(Pairing.Of("type", typeFilter.ToString()));
			}

			if (providerTypeFilter != AdministratorProviderTypeFilter.All)
			{
				parameters.Add(Pairing.Of("providerType", providerTypeFilter.ToString()));
			}

			// A zero or negative maxItemCount is still sent, and the service decides how to handle
			// it.
			if (maxItemCount != null)
			{
				parameters.Add(Pairing.Of(nameof(maxItemCount), maxItemCount.ToString()));
			}

			// A whitespace-only continuation is treated as absent, which requests the first page.
			if (!string.IsNullOrWhiteSpace(requestContinuation))
			{
				parameters.Add(Pairing.Of(nameof(requestContinuation), requestContinuation));
			}

			var requestSettings = GetSessionTokenSettings(sessionToken);

			var response = await SendAsync(() => RawGetAsync(cancellationToken, requestSettings, BasePath, parameters.ToArray()), ignoreNotFound: true).ConfigureAwait(false);
			using (response)
			{
				return response != null ? await this.ReadContentAsync<AdministratorsResult>(response, cancellationToken).ConfigureAwait(false) : null;
			}
		}

		/// <summary>
		/// Get all active administrators
		/// </summary>
		/// <param name="sessionToken"></param>
		/// <param name="cancellationToken"></param>
		/// <returns></returns>
		/// <exception cref="AdministratorsClientException">
		/// If the service request fails.
		/// </exception>
		public async Task<AdministratorsResult> GetAllActiveAcrossCustomers(int? maxItemCount = null, string requestContinuation = null, string sessionToken = null, CancellationToken cancellationToken = default(CancellationToken))
		{
			var parameters = new List<KeyValuePair<string, string>>();

			if (maxItemCount != null)
			{
				parameters.Add(Pairing.Of(nameof(maxItemCount), maxItemCount.ToString()));
			}

			if (!string.IsNullOrWhiteSpace(requestContinuation))
			{
				parameters.Add(Pairing.Of(nameof(requestContinuation), requestContinuation));
			}

			var requestSettings = GetSessionTokenSettings(sessionToken);

			var response = await SendAsync(() => RawGetAsync(cancellationToken, requestSettings, $"administrators/activeAdministrators", parameters.ToArray()), ignoreNotFound: true).ConfigureAwait(false);
			using (response)
			{
				return response != null ? await this.ReadContentAsync<AdministratorsResult>(response, cancellationToken).ConfigureAwait(false) : null;
			}
		}

		/// <summary>
		/// Runs sync groups operation
		/// </summary>
		/// <param name="sessionToken"></param>
		/// <param name="cancellationToken"></param>
		/// <returns>
		/// The refreshed administrators.
		/// </returns>
		/// <exception cref="AdministratorsClientException">
		/// If the service request fails.
		/// </exception>
		public async Task<AdministratorsResult> RefreshGroupsAsync(string sessionToken = null, CancellationToken cancellationToken = default(CancellationToken))
		{
			var requestSettings = GetSessionTokenSettings(sessionToken);

			// Group sync is a GET. A 404 gives null rather than an empty AdministratorsResult.
			var response = await SendAsync(() => RawGetAsync(cancellationToken, requestSettings, $"administrators/$syncGroups"), ignoreNotFound: true).ConfigureAwait(false);
			using (response)
			{
				return response != null ? await this.ReadContentAsync<AdministratorsResult>(response, cancellationToken).ConfigureAwait(false) : null;
			}
		}

		/// <summary>
		/// Delete an administrator
		/// </summary>
		/// <param name="adminId">Admin Id</param>
		/// <param name="cancellationToken"></param>
		/// <exception cref="AdministratorsClientException">
		/// If the service request fails.
		/// </exception>
		public async Task<bool> DeleteAsync(string adminId, string sessionToken = null, CancellationToken cancellationToken = default(CancellationToken))
		{
			ThrowIfNullOrEmpty(adminId, nameof(adminId));

			var requestSettings = GetSessionTokenSettings(sessionToken);
			// adminId is placed in the path without escaping.
			var response = await SendAsync(() => RawDeleteAsync(cancellationToken, requestSettings, $"administrators/{adminId}"), ignoreNotFound: true).ConfigureAwait(false);
			using (response)
			{
				// The result is false both when the administrator is not found (404) and when the
				// service body deserializes to false.
				return response != null && await this.ReadContentAsync<bool>(response, cancellationToken).ConfigureAwait(false);
			}
		}

		/// <summary>
		/// Deletes an administrator on each customer in his/her customer list and removes the admin from the admin collection
		/// performing the operation.
		/// </summary>
		/// <param name="deleteAdministratorModel">Defines the user and customer list for operation</param>
		/// <param name="sessionToken"></param>
		/// <param name="cancellationToken"></param>
		/// <exception cref="AdministratorsClientException">
		/// If the service request fails.
		/// </exception>
		public async Task<ExtendedResponse<DeleteAdministratorsErrorResponseModel>> DeletePendingAndActiveAdministratorsAsync(DeleteAdministratorModel deleteAdministratorModel, string sessionToken = null, CancellationToken cancellationToken = default(CancellationToken))
		{
			ThrowIfNull(deleteAdministratorModel, nameof(deleteAdministratorModel));

			var requestSettings = GetSessionTokenSettings(sessionToken);

			// ignoreNotFound is false, so the response is never null. The body describes the
			// administrators whose deletion failed.
			var response = await SendAsync(() => RawPostJsonAsync(cancellationToken, requestSettings, $"administrators/DeleteMultiple", deleteAdministratorModel), ignoreNotFound: false).ConfigureAwait(false);
			using (response)
			{
				var result = new ExtendedResponse<DeleteAdministratorsErrorResponseModel>
				{
					SessionConsistencyToken =
						response.Headers.TryGetValues("Obrotro-ConsistencyToken", out var consistencyToken)
							? consistencyToken.FirstOrDefault()
							: null,
					Response = await this.ReadContentAsync<DeleteAdministratorsErrorResponseModel>(response, cancellationToken).ConfigureAwait(false),
				};
				return result;
			}
		}

		/// <summary>
		/// Deletes multiple administrators across multiple Customers.
		/// Administrators should be a flat list of all admins to be deleted across all customers.
		/// </summary>
		/// <param name="deleteAdministratorsModel">Flat list of administrators to be deleted</param>
		/// <param name="sessionToken"></param>
		/// <param name="cancellationToken"></param>
		public async Task<ExtendedResponse<DeleteAdministratorsErrorResponseModel>> DeleteAdministratorsAsync(DeleteAdministratorsModel deleteAdministratorsModel, string sessionToken = null, CancellationToken cancellationToken = default(CancellationToken))
		{
			ThrowIfNull(deleteAdministratorsModel, nameof(deleteAdministratorsModel));

			var requestSettings = GetSessionTokenSettings(sessionToken);

			// This uses the same response shape as DeletePendingAndActiveAdministratorsAsync but a
			// different endpoint, and it takes a flat list that spans customers.
			var response = await SendAsync(() => RawPostJsonAsync(cancellationToken, requestSettings, $"administrators/$delete", deleteAdministratorsModel), ignoreNotFound: false).ConfigureAwait(false);
			using (response)
			{
				var result = new ExtendedResponse<DeleteAdministratorsErrorResponseModel>
				{
					SessionConsistencyToken =
						response.Headers.TryGetValues("Obrotro-ConsistencyToken", out var consistencyToken)
							? consistencyToken.FirstOrDefault()
							: null,
					Response = await this.ReadContentAsync<DeleteAdministratorsErrorResponseModel>(response, cancellationToken).ConfigureAwait(false),
				};
				return result;
			}
		}

		#endregion

		/// <summary>
		/// Sends one request and turns every failure into AdministratorsClientException. It returns
		/// null only when ignoreNotFound is set and the status is 404, so callers that pass
		/// ignoreNotFound: false get either a success response or an exception, never null.
		/// </summary>
		private static async Task<HttpResponseMessage> SendAsync(Func<Task<HttpResponseMessage>> sendFunc, bool ignoreNotFound = false)
		{
			try
			{
				var response = await sendFunc().ConfigureAwait(false);
				// The 404 check runs before the success check so a not-found reply becomes null,
				// not an exception, for reads, updates and deletes that treat a missing
				// administrator as an empty result.
				if (ignoreNotFound && response.StatusCode == HttpStatusCode.NotFound)
				{
					return null;
				}

				if (response.IsSuccessStatusCode)
				{
					return response;
				}

				// The error body is read as text and carried in the exception, so the service's
				// own error detail reaches the caller. A response with no content gives an empty
				// string.
				var content = response.Content != null
					? await response.Content.ReadAsStringAsync().ConfigureAwait(false)
					: string.Empty;
				throw new AdministratorsClientException(response.StatusCode, response.ReasonPhrase, content, null);
			}
			catch (AdministratorsClientException)
			{
				throw;
			}
			catch (Exception ex)
			{
				// A connection failure usually arrives as HttpRequestException with the real cause
				// in InnerException, so that inner message is the one reported.
				var message = ex is HttpRequestException && ex.InnerException != null ? ex.InnerException.Message : ex.Message;
				// Transport errors, cancellation and anything else thrown by sendFunc all surface
				// as ServiceUnavailable, with the original exception kept as the inner exception.
				throw new AdministratorsClientException(HttpStatusCode.ServiceUnavailable, "ServiceUnavailable", message, ex);
			}
		}

		/// <summary>
		/// Builds per-request settings that carry the session consistency token as the
		/// Obrotro-ConsistencyToken header. A null, empty or whitespace token adds no header, so
		/// the request goes out with default consistency.
		/// </summary>
		private static RequestSettings GetSessionTokenSettings(string sessionToken)
		{
			// The header is set on the object RequestSettings.Empty returns. This is only sound if
			// Empty yields a new instance on each call, which is not shown here.
			var settings = RequestSettings.Empty;
			if (!string.IsNullOrWhiteSpace(sessionToken))
			{
				settings.Headers = new Optional<IEnumerable<KeyValuePair<string, string>>>
				{
					Value = new[] { new KeyValuePair<string, string>("Obrotro-ConsistencyToken", sessionToken) }
				};
			}
			return settings;
		}
	}

}
