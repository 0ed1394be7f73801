namespace Obrotro.CloudServices.Identity.Api
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading;
    using System.Threading.Tasks;
    using Obrotro.CloudServices.Identity.Api.Request;
    using Obrotro.CloudServices.ServiceRuntime.ApiClient;

    /// <summary>
    /// Defines a type for accessing the Identity API service.
    /// </summary>
    public sealed class IdentityClient : ServiceClient, IIdentityClient
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="IdentityClient"/> class.
        /// </summary>
        /// <param name="serviceUri">The URI of the Identity Service</param>
        /// <param name="handler">The handler used to send requests to the service. If null, then a default handler is created</param>
        /// <param name="disposeHandler">A flag indicating if the 'handler' should be disposed when this instance is disposed</param>
        public IdentityClient(Uri serviceUri, HttpMessageHandler handler = null, bool disposeHandler = true)
            : base(serviceUri, handler, disposeHandler)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IdentityClient"/> class.
        /// </summary>
        /// <param name="serviceUri">The URI of the Identity Service</param>
        /// <param name="parameters">The identity of the service </param>
        /// <param name="handler">The handler used to send requests to the service. If null, then a default handler is created</param>
        /// <param name="disposeHandler">A flag indicating if the 'handler' should be disposed when this instance is disposed</param>
        public IdentityClient(Uri serviceUri, ServiceKeyParameters parameters, HttpMessageHandler handler = null, bool disposeHandler = true)
            : base(serviceUri, parameters, handler, disposeHandler)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IdentityClient"/> class.
        /// </summary>
        /// <param name="serviceUri">The URI of the Identity Service</param>
        /// <param name="settings">The settings used by the identity service client. If null, then a default settings instance used</param>
        /// <param name="handler">The handler used to send requests to the service. If null, then a default handler is created</param>
        /// <param name="disposeHandler">A flag indicating if the 'handler' should be disposed when this instance is disposed</param>
        public IdentityClient(Uri serviceUri, RequestSettings settings, HttpMessageHandler handler = null, bool disposeHandler = true)
            : base(serviceUri, settings, handler, disposeHandler)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IdentityClient"/> class.
        /// </summary>
        /// <param name="serviceUri">The URI of the Identity Service</param>
        /// <param name="handler">The handler used to send requests to the service. If null, then a default handler is created</param>
        /// <param name="disposeHandler">A flag indicating if the 'handler' should be disposed when this instance is disposed</param>
        public IdentityClient(string serviceUri, HttpMessageHandler handler = null, bool disposeHandler = true)
            : base(serviceUri, handler, disposeHandler)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IdentityClient"/> class.
        /// </summary>
        /// <param name="serviceUri">The URI of the Identity Service</param>
        /// <param name="parameters">The identity of the service.</param>
        /// <param name="handler">The handler used to send requests to the service. If null, then a default handler is created</param>
        /// <param name="disposeHandler">A flag indicating if the 'handler' should be disposed when this instance is disposed</param>
        public IdentityClient(string serviceUri, ServiceKeyParameters parameters, HttpMessageHandler handler = null, bool disposeHandler = true)
            : base(serviceUri, parameters, handler, disposeHandler)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IdentityClient"/> class.
        /// </summary>
        /// <param name="serviceUri">The URI of the Identity Service</param>
        /// <param name="settings">The settings used by the identity service client. If null, then a default settings instance used</param>
        /// <param name="handler">The handler used to send requests to the service. If null, then a default handler is created</param>
        /// <param name="disposeHandler">A flag indicating if the 'handler' should be disposed when this instance is disposed</param>
        public IdentityClient(string serviceUri, RequestSettings settings, HttpMessageHandler handler = null, bool disposeHandler = true)
            : base(serviceUri, settings, handler, disposeHandler)
        {
        }

        /// <summary>
        /// Gets the admin username
        /// </summary>
        public string Admin { get; private set; }

        /// <summary>
        /// Gets the admin key
        /// </summary>
        public string Key { get; private set; }

        /// <summary>
        /// Sets the holders credentials for admin access
        /// </summary>
        /// <param name="admin">The admin id</param>
        /// <param name="key">The admin password</param>
        public void SetCredentials(string admin, string key)
        {
            // Both values must be non-empty. Clearing the credentials is done only through
            // ClearCredentials.
            ThrowIfNullOrEmpty(admin, nameof(admin));
            ThrowIfNullOrEmpty(key, nameof(key));

            Admin = admin;
            Key = key;
        }

        /// <summary>
        /// Clears the admin credentials
        /// </summary>
        public void ClearCredentials()
        {
            // After clearing, the overloads that rely on the stored credentials send null for
            // admin and key.
            Admin = null;
            Key = null;
        }

        /// <summary>
        /// Get a collection of forests the client has access to.
        /// </summary>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>A container of requested forests</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiGetForestsResult> GetForests(CancellationToken? cancellationToken = null)
        {
            // A null token means the request cannot be cancelled.
            var token = cancellationToken ?? CancellationToken.None;
            var url = UriHelper.BuildEscapedUri("forests");

            // The response is disposed when the block ends, so the content must be fully read
            // inside the block.
            using (var response = await RawGetAsync(token, url).ConfigureAwait(false))
            {
                // Every call follows this check. A non-success status throws an IdentityException
                // that carries the reason phrase, the raw body text and the status code, and a
                // success status deserialises the body. The body is read inside the using block,
                // so it is consumed before the response is disposed.
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiGetForestsResult>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Get the forest's provider and provider connection details.
        /// </summary>
        /// <remarks>
        ///       This will return all details about the forest and it's configuration.
        /// </remarks>
        /// <param name="forestId">The forest's full DNS name.</param>
        /// <param name="provider">The provider level to return.</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>A forest result</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiGetForestResult> GetForest(string forestId, IdentityProvider provider, CancellationToken? cancellationToken = null)
        {
            ThrowIfNullOrEmpty(forestId, nameof(forestId));

            var token = cancellationToken ?? CancellationToken.None;
            // The provider is sent as its upper-cased enum name. Most calls in this class follow
            // the same convention for the "provider" query value.
            var url = UriHelper.BuildEscapedUri($"forests/{forestId}/",
                Pairing.Of("provider", provider.ToString().ToUpper()));

            using (var response = await RawGetAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiGetForestResult>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Get the preferred AD agent type for the specified forest.
        /// </summary>
        /// <param name="forestId">The forest's full DNS name.</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>A result indicating success</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiGetForestADPreferenceResult> GetForestPreferredAgentType(string forestId, CancellationToken? cancellationToken = null)
        {
            ThrowIfNullOrEmpty(forestId, nameof(forestId));

            var token = cancellationToken ?? CancellationToken.None;
            // This route uses the singular "forest/", while most other routes use "forests/". The
            // get and update calls for the preferred agent type share this exact path, so they
            // must stay in step.
            var url = UriHelper.BuildEscapedUri($"forest/{forestId}/preferredAgentType");

            using (var response = await RawGetAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiGetForestADPreferenceResult>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Update the preferred AD agent type for the specified forest.
        /// </summary>
        /// <param name="forestId">The forest's full DNS name.</param>
        /// <param name="model">The object containing the new provider value.</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>A result indicating success</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiGetForestADPreferenceResult> UpdateForestPreferredAgentType(string forestId, ApiUpdateForestADPreferenceModel model, CancellationToken? cancellationToken = null)
        {
            ThrowIfNullOrEmpty(forestId, nameof(forestId));

            var token = cancellationToken ?? CancellationToken.None;
            // This is the same singular "forest/" path that GetForestPreferredAgentType uses. The
            // update sends the model as a JSON PUT to that path.
            var url = UriHelper.BuildEscapedUri($"forest/{forestId}/preferredAgentType");

            using (var response = await RawPutJsonAsync(token, url, model).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiGetForestADPreferenceResult>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Begins the process of collecting all the forest's agents. </summary>
        /// <param name="filter">All the options to filter the call.</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>A result indicating success</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiGetAllForestAgentsResult> GetForestAgents(ApiGetForestAgentsFilter filter, CancellationToken? cancellationToken = null)
        {
            // The filter object itself is required. Each of its members may be null, because null
            // members are replaced with empty strings below.
            ThrowIfNull(filter, nameof(filter));

            var token = cancellationToken ?? CancellationToken.None;
            // Missing filter values are sent as empty strings rather than left out. A null Take
            // becomes "", so all three keys are always present in the query string.
            var url = UriHelper.BuildEscapedUri($"forests/agents",
                Pairing.Of("continuationToken", filter.ContinuationToken ?? string.Empty),
                Pairing.Of("take", filter.Take?.ToString() ?? string.Empty),
                Pairing.Of("createdDate", filter.CreatedDate ?? string.Empty));

            using (var response = await RawGetAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiGetAllForestAgentsResult>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Get a collection of domains that belong to a forest.
        /// </summary>
        /// <remarks>
        ///       Each domain is an instance of an individual domain from the current forest.
        /// </remarks>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="admin">The administrator's user account name</param>
        /// <param name="key">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="provider">The provider level to return. Valid values are:
        /// <para>SensitiveProtocols</para>
        /// <para>SensitiveServices</para>
        /// <para>Services</para>
        /// <para>Protocols</para>
        /// </param>
        /// <param name="parentDomain">An optional parent domain name. If specified, then only the sides for the subordinate domains of the specified domain are returned.</param>
        /// <param name="queryOptions">The common query options.</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>A container of requested domains</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<IEnumerable<ApiGetDomainsResult>> GetForestDomains(string forest, string admin, string key, IdentityProvider provider, string parentDomain = null, RequestQueryOptions queryOptions = null, CancellationToken? cancellationToken = null)
        {
            // A null options object is replaced with default options, so the Filter, Skip, Take
            // and Recursive values below are read from a non-null instance.
            var options = queryOptions ?? new RequestQueryOptions();
            ThrowIfNullOrEmpty(forest, nameof(forest));

            var token = cancellationToken ?? CancellationToken.None;

            var uri = string.Format("forests/{0}/domains", forest);

            // Skip, Take and Recursive are nullable. Calling ToString on a null nullable value
            // yields an empty string rather than throwing, so unset values are sent as empty query
            // values.
            var url = UriHelper.BuildEscapedUri(uri,
                Pairing.Of("provider", provider.ToString().ToUpper()),
                Pairing.Of("parentDomain", parentDomain),
                Pairing.Of("admin", admin),
                Pairing.Of("key", key),
                Pairing.Of("filter", options.Filter),
                Pairing.Of("skip", options.Skip.ToString()),
                Pairing.Of("take", options.Take.ToString()),
                Pairing.Of("recursive", options.Recursive.ToString()));

            using (var response = await RawGetAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                // The response is expected to be a JSON array of domain results.
                return await ReadContentAsync<IEnumerable<ApiGetDomainsResult>>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Get information about the specified forest's domain.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="nameOrId">The name or unique id of the domain.</param>
        /// <param name="admin">The administrator's user account name</param>
        /// <param name="key">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="provider">The type of search to perform. Limits the results to the type selected. Valid values are:
        /// <para>SensitiveProtocols</para>
        /// <para>SensitiveServices</para>
        /// <para>Services</para>
        /// <para>Protocols</para></param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>A container of requested Server Details</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiGetDomainsResult> GetForestDomain(string forest, string nameOrId, string admin, string key, IdentityProvider provider, CancellationToken? cancellationToken = null)
        {
            var token = cancellationToken ?? CancellationToken.None;
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(nameOrId, nameof(nameOrId));

            var uri = string.Format("forests/{0}/domains/{1}/", forest, nameOrId);

            var url = UriHelper.BuildEscapedUri(uri,
                Pairing.Of("provider", provider.ToString().ToUpper()),
                Pairing.Of("admin", admin),
                Pairing.Of("key", key));

            using (var response = await RawGetAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiGetDomainsResult>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Get Get a list of available Service endpoints for a specified server in a domain.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The Fully Qualified Domain Name (FQDN)</param>
        /// <param name="provider">The provider level to return.</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>A container of available server connections</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public Task<ApiGetServerDetailResult> GetPreferredForestDomainServer(string forest, string domain, IdentityProvider provider, CancellationToken? cancellationToken = null)
        {
            // This overload uses the credentials stored by SetCredentials. If those have not been
            // set, or were cleared, Admin and Key are null, and the full overload forwards those
            // nulls unchanged.
            return GetPreferredForestDomainServer(forest, domain, Admin, Key, provider, cancellationToken);
        }

        /// <summary>
        /// Get Get a list of available Service endpoints for a specified server in a domain.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The Fully Qualified Domain Name (FQDN)</param>
        /// <param name="admin">The administrator's user account name</param>
        /// <param name="key">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="provider">The provider level to return.</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>A container of available server connections</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiGetServerDetailResult> GetPreferredForestDomainServer(string forest, string domain, string admin, string key, IdentityProvider provider, CancellationToken? cancellationToken = null)
        {
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));

            var token = cancellationToken ?? CancellationToken.None;

            var uri = string.Format("forests/{0}/domains/{1}/PreferredServer", forest, domain);

            var url = UriHelper.BuildEscapedUri(uri,
                Pairing.Of("provider", provider.ToString().ToUpper()),
                Pairing.Of("admin", admin),
                Pairing.Of("key", key));

            using (var response = await RawGetAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiGetServerDetailResult>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Get Get a list of available Service endpoints for all the servers in a domain.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The Fully Qualified Domain Name (FQDN)</param>
        /// <param name="provider">The provider level to return.</param>
        /// <param name="queryOptions">The common query options.</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>A container of available server connections</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public Task<ApiGetForestDomainServersDetailResult> GetForestDomainServers(string forest, string domain, IdentityProvider provider, RequestQueryOptions queryOptions = null, CancellationToken? cancellationToken = null)
        {
            // This overload uses the stored Admin and Key, which are null unless SetCredentials
            // has been called.
            return GetForestDomainServers(forest, domain, Admin, Key, provider, queryOptions, cancellationToken);
        }

        /// <summary>
        /// Get Get a list of available Service endpoints for all the servers in a domain.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The Fully Qualified Domain Name (FQDN)</param>
        /// <param name="admin">The administrator's user account name</param>
        /// <param name="key">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="provider">The provider level to return.</param>
        /// <param name="queryOptions">The common query options.</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>A container of available server connections</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiGetForestDomainServersDetailResult> GetForestDomainServers(string forest, string domain, string admin, string key, IdentityProvider provider, RequestQueryOptions queryOptions = null, CancellationToken? cancellationToken = null)
        {
            var options = queryOptions ?? new RequestQueryOptions();
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));

            var token = cancellationToken ?? CancellationToken.None;

            // The path ends in "Servers2", while the V2 method below uses "Servers". This method
            // and GetForestDomainServersV2 therefore hit different endpoints and return different
            // result types, despite their names.
            var uri = string.Format("forests/{0}/domains/{1}/Servers2", forest, domain);
            var url = UriHelper.BuildEscapedUri(uri,
                Pairing.Of("provider", provider.ToString().ToUpper()),
                Pairing.Of("admin", admin),
                Pairing.Of("key", key),
                Pairing.Of("filter", options.Filter),
                Pairing.Of("skip", options.Skip.ToString()),
                Pairing.Of("take", options.Take.ToString()),
                Pairing.Of("recursive", options.Recursive.ToString()),
                Pairing.Of("container", options.Container),
                Pairing.Of("searchtype", options.SearchType.ToString().ToUpper()));
            using (var response = await RawGetAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiGetForestDomainServersDetailResult>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Get Get a list of available Service endpoints for all the servers in a domain.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The Fully Qualified Domain Name (FQDN)</param>
        /// <param name="provider">The provider level to return.</param>
        /// <param name="queryOptions">The common query options.</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>A container of available server connections</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public Task<ApiGetForestDomainServersResult> GetForestDomainServersV2(string forest, string domain, IdentityProvider provider, RequestQueryOptions queryOptions = null, CancellationToken? cancellationToken = null)
        {
            // This overload uses the stored Admin and Key, which are null unless SetCredentials
            // has been called.
            return GetForestDomainServersV2(forest, domain, Admin, Key, provider, queryOptions, cancellationToken);
        }

        /// <summary>
        /// Get Get a list of available Service endpoints for all the servers in a domain.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The Fully Qualified Domain Name (FQDN)</param>
        /// <param name="admin">The administrator's user account name</param>
        /// <param name="key">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="provider">The provider level to return.</param>
        /// <param name="queryOptions">The common query options.</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>A container of available server connections</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiGetForestDomainServersResult> GetForestDomainServersV2(string forest, string domain, string admin, string key, IdentityProvider provider, RequestQueryOptions queryOptions = null, CancellationToken? cancellationToken = null)
        {
            var options = queryOptions ?? new RequestQueryOptions();
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));

            var token = cancellationToken ?? CancellationToken.None;

            // The path ends in "Servers", which is the route without the numeric suffix. Its
            // result type also differs from the method above.
            var uri = string.Format("forests/{0}/domains/{1}/Servers", forest, domain);
            var url = UriHelper.BuildEscapedUri(uri,
                Pairing.Of("provider", provider.ToString().ToUpper()),
                Pairing.Of("admin", admin),
                Pairing.Of("key", key),
                Pairing.Of("filter", options.Filter),
                Pairing.Of("skip", options.Skip.ToString()),
                Pairing.Of("take", options.Take.ToString()),
                Pairing.Of("recursive", options.Recursive.ToString()),
                Pairing.Of("container", options.Container),
                Pairing.Of("searchtype", options.SearchType.ToString().ToUpper()));

            using (var response = await RawGetAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiGetForestDomainServersResult>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Get the specified group in the forest's domain by name or unique id.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The domain name.</param>
        /// <param name="nameOrId">The name or unique id of the group.</param>
        /// <param name="requestParams"></param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>A single Group instance</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<EntityGroup> GetForestDomainDynamicGroup(string forest, string domain, string nameOrId, EntityRequest requestParams, CancellationToken? cancellationToken = null)
        {
            var token = cancellationToken ?? CancellationToken.None;
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));
            ThrowIfNullOrEmpty(nameOrId, nameof(nameOrId));
            ThrowIfNull(requestParams, nameof(requestParams));
            // The provider is validated as a member of requestParams because it travels in the
            // JSON body, not in the query string. The argument name reported in any error is
            // "requestParams.Provider".
            ThrowIfNullOrEmpty(requestParams.Provider, $"{nameof(requestParams)}.{nameof(requestParams.Provider)}");

            // This call uses POST even though it only reads data. The request parameters are sent
            // as a JSON body instead of as query values.
            var url = UriHelper.BuildEscapedUri($"forests/{forest}/domains/{domain}/entity/groups/{nameOrId}/");

            using (var response = await RawPostJsonAsync(token, url, requestParams).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<EntityGroup>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Search the forest domain for groups by name querying the call.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The domain name.</param>
        /// <param name="requestParams"></param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>A searchable collection of groups</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<EntityGroupsResult> GetForestDomainDynamicGroups(string forest, string domain, EntityEnumerationRequest requestParams, CancellationToken? cancellationToken = null)
        {
            var token = cancellationToken ?? CancellationToken.None;
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));
            ThrowIfNull(requestParams, nameof(requestParams));
            // The provider must be present in the posted body. A null or empty value fails here,
            // before any request is sent.
            ThrowIfNullOrEmpty(requestParams.Provider, $"{nameof(requestParams)}.{nameof(requestParams.Provider)}");

            var url = UriHelper.BuildEscapedUri($"forests/{forest}/domains/{domain}/entity/groups/");

            using (var response = await RawPostJsonAsync(token, url, requestParams).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<EntityGroupsResult>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Get the specified group's membership.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The domain name.</param>
        /// <param name="nameOrId">The name or unique id of the group.</param>
        /// <param name="requestParams"></param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>A collection of group members</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<EntityGroupMembersResult> GetForestDomainDynamicGroupMembers(string forest, string domain, string nameOrId, EntityGroupMembersRequest requestParams, CancellationToken? cancellationToken = null)
        {
            var token = cancellationToken ?? CancellationToken.None;
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));
            ThrowIfNullOrEmpty(nameOrId, nameof(nameOrId));
            ThrowIfNull(requestParams, nameof(requestParams));
            ThrowIfNullOrEmpty(requestParams.Provider, $"{nameof(requestParams)}.{nameof(requestParams.Provider)}");

            // The interpolation wraps a plain concatenation, so the path is
            // "forests/{forest}/domains/{domain}/entity/groups/{nameOrId}/members/".
            var url = UriHelper.BuildEscapedUri($"{"forests/" + forest + "/domains/" + domain + "/entity/groups/"}{nameOrId}/members/");

            using (var response = await RawPostJsonAsync(token, url, requestParams).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<EntityGroupMembersResult>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Create a group within the forest and domain provided.
        /// </summary>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The FQDN of the domain.</param>
        /// <param name="request">The request.</param>
        /// <param name="server">The server name.</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <returns>Container indicating result of request</returns>
        /// <exception cref="HttpRequestException">The HTTP request is invalid.</exception>
        /// <exception cref="ArgumentException">
        /// Must provide Name - Is null or empty!
        /// </exception>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public Task<ApiCreateGroupResult> ForestCreateDomainGroup(IdentityProvider provider, string forest, string domain, ApiCreateDomainGroupRequest request, string server = null, string resourceLocationId = null)
        {
            // This overload passes CancellationToken.None, so the create request cannot be
            // cancelled.
            return ForestCreateDomainGroup(
                provider,
                forest,
                domain,
                request,
                CancellationToken.None,
                server,
                resourceLocationId);
        }

        /// <summary>
        /// Create a group within the forest and domain provided.
        /// </summary>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The FQDN of the domain.</param>
        /// <param name="request">The request.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="server">The server name.</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <returns>Container indicating result of request</returns>
        /// <exception cref="HttpRequestException">The HTTP request is invalid.</exception>
        /// <exception cref="ArgumentException">
        /// Must provide Name - Is null or empty!
        /// </exception>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiCreateGroupResult> ForestCreateDomainGroup(IdentityProvider provider, string forest, string domain, ApiCreateDomainGroupRequest request, CancellationToken cancellationToken, string server = null, string resourceLocationId = null)
        {
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));

            // Only request.Name is checked. The request object itself is dereferenced without a
            // null check, so a null request raises a NullReferenceException here rather than an
            // ArgumentException.
            if (string.IsNullOrEmpty(request.Name))
            {
                throw new ArgumentException("Must provide Name - Is null or empty!");
            }

            var uri = UriHelper.BuildEscapedUri($"{GetBasePathForForestController(forest, domain, server, resourceLocationId)}/groups");
            // A new body is built instead of sending the caller's object directly. This allows the
            // Provider field to be overwritten with the upper-cased enum value passed as the
            // method argument, which replaces whatever the request carried.
            var body = new ApiCreateDomainGroupRequest
            {
                Container = request.Container,
                Name = request.Name,
                GroupCategory = request.GroupCategory,
                GroupScope = request.GroupScope,
                Provider = provider.ToString().ToUpper(),
                Admin = request.Admin,
                AdminPasswordKey = request.AdminPasswordKey
            };
            using (var response = await RawPostJsonAsync(cancellationToken, uri, body).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiCreateGroupResult>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Deletes the specified group from the domain server provided in the forest.
        /// </summary>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The domain of the group.</param>
        /// <param name="groupId">Group identifer of the service principle.</param>
        /// <param name="server">The server name.</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <returns>Container indicating result of request</returns>
        /// <exception cref="HttpRequestException">The HTTP request is invalid.</exception>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public Task<ApiGenericResult> ForestDeleteDomainGroup(IdentityProvider provider, string forest, string domain, string groupId, string server = null, string resourceLocationId = null)
        {
            // This forwards the stored Admin and Key, which are null until SetCredentials is
            // called.
            return ForestDeleteDomainGroup(
                provider,
                forest,
                domain,
                groupId,
                Admin,
                Key,
                CancellationToken.None,
                server,
                resourceLocationId);
        }

        /// <summary>
        /// Deletes the specified group from the domain server provided in the forest.
        /// </summary>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The domain of the group.</param>
        /// <param name="groupId">Group identifer of the service principle.</param>
        /// <param name="adminUser">The administrator's user account name</param>
        /// <param name="adminPasswordKey">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="server">The server name.</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <returns>Container indicating result of request</returns>
        /// <exception cref="HttpRequestException">The HTTP request is invalid.</exception>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiGenericResult> ForestDeleteDomainGroup(IdentityProvider provider, string forest, string domain, string groupId, string adminUser, string adminPasswordKey, CancellationToken cancellationToken, string server = null, string resourceLocationId = null)
        {
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));
            ThrowIfNullOrEmpty(groupId, nameof(groupId));

            var uri = UriHelper.BuildEscapedUri($"{GetBasePathForForestController(forest, domain, server, resourceLocationId)}/groups/{groupId}/",
                Pairing.Of("provider", provider.ToString().ToUpper()),
                Pairing.Of("admin", adminUser),
                Pairing.Of("key", adminPasswordKey));

            using (var response = await RawDeleteAsync(cancellationToken, uri).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiGenericResult>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Get the forest's user by name or unique id.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The domain name.</param>
        /// <param name="nameOrId">The name or unique id of the user. Account name can also be used if email prefix is specified in the provider level.</param>
        /// <param name="requestParams"></param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>A single User instance</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<EntityUser> GetForestDomainDynamicUser(string forest, string domain, string nameOrId, EntityRequest requestParams, CancellationToken? cancellationToken = null)
        {
            var token = cancellationToken ?? CancellationToken.None;
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));
            ThrowIfNullOrEmpty(nameOrId, nameof(nameOrId));
            ThrowIfNull(requestParams, nameof(requestParams));
            ThrowIfNullOrEmpty(requestParams.Provider, $"{nameof(requestParams)}.{nameof(requestParams.Provider)}");

            var url = UriHelper.BuildEscapedUri($"forests/{forest}/domains/{domain}/entity/users/{nameOrId}/");

            using (var response = await RawPostJsonAsync(token, url, requestParams).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<EntityUser>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Gets a collection of computers in the forest's domain.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The domain name.</param>
        /// <param name="requestParams"></param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>A collection of computer identifiers</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<EntityComputersResult> GetForestDomainDynamicComputers(string forest, string domain, EntityRequest requestParams, CancellationToken? cancellationToken = null)
        {
            var token = cancellationToken ?? CancellationToken.None;
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));
            ThrowIfNull(requestParams, nameof(requestParams));
            ThrowIfNullOrEmpty(requestParams.Provider, $"{nameof(requestParams)}.{nameof(requestParams.Provider)}");

            // The path uses capitalised "Entity/Computers" segments. Whether the service treats
            // paths case-insensitively is decided by the service, not by this client.
            var url = UriHelper.BuildEscapedUri("forests/" + forest + "/domains/" + domain + "/Entity/Computers/");

            using (var response = await RawPostJsonAsync(token, url, requestParams).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<EntityComputersResult>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Get all the user accounts in a forest's domain.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The domain name.</param>
        /// <param name="requestParams"></param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>A collection of user accounts</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<EntityUsersResult> GetForestDomainDynamicUsers(string forest, string domain, EntityEnumerationRequest requestParams, CancellationToken? cancellationToken = null)
        {
            var token = cancellationToken ?? CancellationToken.None;
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));
            ThrowIfNull(requestParams, nameof(requestParams));
            ThrowIfNullOrEmpty(requestParams.Provider, $"{nameof(requestParams)}.{nameof(requestParams.Provider)}");

            var url = UriHelper.BuildEscapedUri($"forests/{forest}/domains/{domain}/entity/users/");

            using (var response = await RawPostJsonAsync(token, url, requestParams).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<EntityUsersResult>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Manages a users group membership for the forest and domain provided.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The domain name.</param>
        /// <param name="userId">The user identifier, either distinguished name, sam, guid or email address </param>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="groups">The group(s) to add the user to </param>
        /// <param name="server">The server name.</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <returns>Container indicating result of request</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public Task<ApiForestDomainUserGroupResult> ForestDomainUserGroupJoin(string forest, string domain, string userId, IdentityProvider provider, IEnumerable<EntityIdentifierModel> groups, string server = null, string resourceLocationId = null)
        {
            return ForestDomainUserGroupJoin(forest, domain, userId, Admin, Key, provider, groups, CancellationToken.None, server, resourceLocationId);
        }

        /// <summary>
        /// Manages a users group membership for the forest and domain provided.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The domain name.</param>
        /// <param name="userId">The user identifier, either distinguished name, sam, guid or email address </param>
        /// <param name="admin">The administrator's user account name</param>
        /// <param name="key">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="groups">The group(s) to add the user to </param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <param name="server">The server name.</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <returns>Container indicating result of request</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiForestDomainUserGroupResult> ForestDomainUserGroupJoin(string forest, string domain, string userId, string admin, string key, IdentityProvider provider, IEnumerable<EntityIdentifierModel> groups, CancellationToken cancellationToken, string server = null, string resourceLocationId = null)
        {
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));
            ThrowIfNullOrEmpty(userId, nameof(userId));
            ThrowIfNull(groups, nameof(groups));
            // The group sequence is materialised once, so the emptiness check and the request body
            // both see the same elements. This also means a lazy sequence is enumerated only once.
            var usergroups = groups.ToArray();
            // Rejects an empty group list on the client, before any request is sent. The argument
            // name reported in the error is "groups".
            ThrowIfInvalid(usergroups.Length == 0, "groups", "Must provide at least one element");

            var uri = UriHelper.BuildEscapedUri($"{GetBasePathForForestController(forest, domain, server, resourceLocationId)}/users/{userId}/groups",
                Pairing.Of("provider", provider.ToString().ToUpper()),
                Pairing.Of("admin", admin),
                Pairing.Of("key", key));

            // The action string "joingroup" tells the shared users/{userId}/groups endpoint to add
            // memberships. The leave call posts to the same route with "leavegroup", so this
            // literal is the only thing that distinguishes the two operations.
            UserGroupRequest body = new UserGroupRequest()
            {
                Action = "joingroup",
                GroupIdentifiers = usergroups.ToArray()
            };

            using (var response = await RawPostJsonAsync(cancellationToken, uri, body).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiForestDomainUserGroupResult>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Manages a users group membership for the forest and domain provided.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The domain name.</param>
        /// <param name="userId">The user identifier, either distinguished name, sam, guid or email address </param>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="groups">The group(s) to remove the user from </param>
        /// <param name="server">The server name.</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <returns>Container indicating result of request</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public Task<ApiForestDomainUserGroupResult> ForestDomainUserGroupLeave(string forest, string domain, string userId, IdentityProvider provider, IEnumerable<EntityIdentifierModel> groups, string server = null, string resourceLocationId = null)
        {
            return ForestDomainUserGroupLeave(forest, domain, userId, Admin, Key, provider, groups, CancellationToken.None, server, resourceLocationId);
        }

        /// <summary>
        /// Manages a users group membership for the forest and domain provided.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The domain name.</param>
        /// <param name="userId">The user identifier, either distinguished name, sam, guid or email address </param>
        /// <param name="admin">The administrator's user account name</param>
        /// <param name="key">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="groups">The group(s) to remove the user from </param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <param name="server">The server name.</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <returns>Container indicating result of request</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiForestDomainUserGroupResult> ForestDomainUserGroupLeave(string forest, string domain, string userId, string admin, string key, IdentityProvider provider, IEnumerable<EntityIdentifierModel> groups, CancellationToken cancellationToken, string server = null, string resourceLocationId = null)
        {
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));
            ThrowIfNullOrEmpty(userId, nameof(userId));
            ThrowIfNull(groups, nameof(groups));
            // The group sequence is materialised once, so the emptiness check and the request body
            // both see the same elements.
            var usergroups = groups.ToArray();
            // Rejects an empty group list on the client, before any request is sent.
            ThrowIfInvalid(usergroups.Length == 0, "groups", "Must provide at least one element");

            var uri = UriHelper.BuildEscapedUri($"{GetBasePathForForestController(forest, domain, server, resourceLocationId)}/users/{userId}/groups",
                Pairing.Of("provider", provider.ToString().ToUpper()),
                Pairing.Of("admin", admin),
                Pairing.Of("key", key));

            // The action string "leavegroup" selects removal on the same route that the join call
            // uses. Changing this literal would change which operation the service performs.
            UserGroupRequest body = new UserGroupRequest()
            {
                Action = "leavegroup",
                GroupIdentifiers = usergroups.ToArray()
            };

            using (var response = await RawPostJsonAsync(cancellationToken, uri, body).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiForestDomainUserGroupResult>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Get a collection of user's groups.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The domain name.</param>
        /// <param name="admin">The administrator's user account name</param>
        /// <param name="key">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="userId">The user identifier, either distinguished name, sam, guid or email address</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <param name="groupCategory">The category value of groups search. Valid values are: Security, Distribution.</param>
        /// <param name="groupScope">The scope value of groups search. Valid values are: Domain, Global, Universal, All.</param>
        /// <returns>Container indicating collection of groups user belongs</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiGetForestDomainUserGroupsResult> GetForestDomainUserGroups(string forest, string domain, string admin, string key, IdentityProvider provider, string userId, CancellationToken? cancellationToken = null, string groupCategory = "Security", string groupScope = "All")
        {
            var token = cancellationToken ?? CancellationToken.None;
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));
            ThrowIfNullOrEmpty(userId, nameof(userId));

            // The path segments are joined with plain concatenation. groupCategory defaults to
            // "Security" and groupScope defaults to "All" when the caller omits them.
            var url = UriHelper.BuildEscapedUri("forests/" + forest + "/domains/" + domain + "/users/" + userId + "/groups",
                Pairing.Of("provider", provider.ToString().ToUpper()),
                Pairing.Of("admin", admin),
                Pairing.Of("key", key),
                Pairing.Of("groupCategory", groupCategory),
                Pairing.Of("groupScope", groupScope));

            using (var response = await RawGetAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiGetForestDomainUserGroupsResult>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Get the forest's domain user account by name or unique id.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The domain name.</param>
        /// <param name="admin">The administrator's user account name</param>
        /// <param name="key">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="provider">The provider level to return. Valid values are: SensitiveProtocols or Services</param>
        /// <param name="userId">The name or unique id of the user. Account name can also be used if email prefix is specified in the provider level.</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <param name="server">The server name.</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <param name="includeNestedGroups">Flag indicating whether nested groups GUIDs should be included in the response.</param>
        /// <returns>Container indicating collection of users</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiGetUsersResult> GetForestDomainUser(string forest, string domain, string admin, string key, IdentityProvider provider, string userId, CancellationToken? cancellationToken = null, string server = null, string resourceLocationId = null, bool includeNestedGroups = false, bool includeGroupOids = false)
        {
            var token = cancellationToken ?? CancellationToken.None;
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));
            ThrowIfNullOrEmpty(userId, nameof(userId));

            // Both flags are sent as "True" or "False" strings, so the service always receives
            // explicit values, even when they are left at their defaults.
            var url = UriHelper.BuildEscapedUri($"{GetBasePathForForestController(forest, domain, server, resourceLocationId)}/users/{userId}/",
                Pairing.Of("provider", provider.ToString().ToUpper()),
                Pairing.Of("admin", admin),
                Pairing.Of("key", key),
                Pairing.Of("includeGroupOids", includeGroupOids.ToString()),
                Pairing.Of("includeNestedGroups", includeNestedGroups.ToString()));

            using (var response = await RawGetAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiGetUsersResult>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Search the forest domain for user accounts by querying the call.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The domain name.</param>
        /// <param name="admin">The administrator's user account name</param>
        /// <param name="key">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="provider">The provider level to return. Valid values are: SensitiveProtocols or Services</param>
        /// <param name="queryOptions">The common query options.</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>A collection of user accounts</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiGetForestDomainUsersResult> GetForestDomainUsers(string forest, string domain, string admin, string key, IdentityProvider provider, RequestQueryOptions queryOptions = null, CancellationToken? cancellationToken = null)
        {
            var options = queryOptions ?? new RequestQueryOptions();
            var token = cancellationToken ?? CancellationToken.None;
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));

            var uri = $"forests/{forest}/domains/{domain}/users";

            var url = UriHelper.BuildEscapedUri(uri,
                Pairing.Of("provider", provider.ToString().ToUpper()),
                Pairing.Of("admin", admin),
                Pairing.Of("key", key),
                Pairing.Of("filter", options.Filter),
                Pairing.Of("skip", options.Skip.ToString()),
                Pairing.Of("take", options.Take.ToString()),
                Pairing.Of("recursive", options.Recursive.ToString()),
                Pairing.Of("container", options.Container),
                Pairing.Of("searchtype", options.SearchType.ToString().ToUpper()),
                Pairing.Of("groupCategory", options.GroupCategory),
                Pairing.Of("groupScope", options.GroupScope));

            using (var response = await RawGetAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiGetForestDomainUsersResult>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Create a user account within the forest and domain provided.
        /// </summary>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The Fully Qualified Domain Name (FQDN)</param>
        /// <param name="request">The request.</param>
        /// <param name="server">The server name.</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <returns>Container indicating result of request</returns>
        /// <exception cref="HttpRequestException">The HTTP request is invalid.</exception>
        /// <exception cref="ArgumentException">
        /// Must provide AccountName, AlternateEmail or Email - All are null or empty!
        /// </exception>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public Task<ApiCreateUserResult> ForestCreateDomainUser(IdentityProvider provider, string forest, string domain, ApiCreateDomainUserRequest request, string server = null, string resourceLocationId = null)
        {
            return ForestCreateDomainUser(
                provider,
                forest,
                domain,
                request,
                CancellationToken.None,
                server,
                resourceLocationId);
        }

        /// <summary>
        /// Create a user account within the forest and domain provided.
        /// </summary>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The Fully Qualified Domain Name (FQDN)</param>
        /// <param name="request">The request.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="server">The server name.</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <returns>Container indicating result of request</returns>
        /// <exception cref="HttpRequestException">The HTTP request is invalid.</exception>
        /// <exception cref="ArgumentException">
        /// Must provide AccountName, AlternateEmail or Email - All are null or empty!
        /// </exception>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiCreateUserResult> ForestCreateDomainUser(IdentityProvider provider, string forest, string domain, ApiCreateDomainUserRequest request, CancellationToken cancellationToken, string server = null, string resourceLocationId = null)
        {
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));

            // The request needs at least one of AccountName, AlternateEmail or Email. Any single
            // one of them being non-empty is enough to pass this check.
            if (string.IsNullOrEmpty(request.AccountName) &&
                string.IsNullOrEmpty(request.AlternateEmail) &&
                string.IsNullOrEmpty(request.Email))
            {
                throw new ArgumentException("Must provide AccountName, AlternateEmail or Email - All are null or empty!");
            }

            var uri = UriHelper.BuildEscapedUri($"{GetBasePathForForestController(forest, domain, server, resourceLocationId)}/users");

            // The body is copied field by field from the request so that Provider can come from
            // the method argument. Any request field that is not listed here is not sent to the
            // service.
            var body = new ApiCreateDomainUserRequest
            {
                Container = request.Container,
                IsDemoUser = request.IsDemoUser,
                AccountName = request.AccountName,
                FirstName = request.FirstName,
                LastName = request.LastName,
                DisplayName = request.DisplayName,
                Email = request.Email,
                AlternateEmail = request.AlternateEmail,
                PasswordKey = request.PasswordKey,
                Provider = provider.ToString().ToUpper(),
                Admin = request.Admin,
                AdminPasswordKey = request.AdminPasswordKey
            };

            using (var response = await RawPostJsonAsync(cancellationToken, uri, body).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiCreateUserResult>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Deletes the user account from the forest's specified domain.
        /// </summary>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The Fully Qualified Domain Name (FQDN)</param>
        /// <param name="userId">The user identifier, either distinguished name, sam, guid or email address </param>
        /// <param name="server">The server name.</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <returns>Container indicating result of request</returns>
        /// <exception cref="HttpRequestException">The HTTP request is invalid.</exception>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public Task<ApiGenericResult> ForestDeleteDomainUser(IdentityProvider provider, string forest, string domain, string userId, string server = null, string resourceLocationId = null)
        {
            return ForestDeleteDomainUser(
                provider,
                forest,
                domain,
                userId,
                Admin,
                Key,
                CancellationToken.None,
                server,
                resourceLocationId);
        }

        /// <summary>
        /// Deletes the user account from the forest's specified domain.
        /// </summary>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The Fully Qualified Domain Name (FQDN)</param>
        /// <param name="userId">The user identifier, either distinguished name, sam, guid or email address </param>
        /// <param name="adminUser">The administrator's user account name</param>
        /// <param name="adminPasswordKey">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="server">The server name.</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <returns>Container indicating result of request</returns>
        /// <exception cref="HttpRequestException">The HTTP request is invalid.</exception>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiGenericResult> ForestDeleteDomainUser(IdentityProvider provider, string forest, string domain, string userId, string adminUser, string adminPasswordKey, CancellationToken cancellationToken, string server = null, string resourceLocationId = null)
        {
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));
            ThrowIfNullOrEmpty(userId, nameof(userId));

            var uri = UriHelper.BuildEscapedUri($"{GetBasePathForForestController(forest, domain, server, resourceLocationId)}/users/{userId}",
                Pairing.Of("provider", provider.ToString().ToUpper()),
                Pairing.Of("admin", adminUser),
                Pairing.Of("key", adminPasswordKey));

            using (var response = await RawDeleteAsync(cancellationToken, uri).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiGenericResult>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Get the forest's user by name or unique id.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="admin">The administrator's user account name</param>
        /// <param name="key">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="provider">The provider level to return. Valid values are: SensitiveProtocols or Services</param>
        /// <param name="userId">The user name or unique id). Must not include a wildcard andd is case sensitive.</param>
        /// <param name="filter">An optional search string. Can be used to narrow down the search. If left empty then all users are returned.</param>
        /// <param name="includeNestedGroups">Flag indicating whether nested groups GUIDs should be included in the response.</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>Container indicating collection of users</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiGetUsersResult> GetForestUser(string forest, string admin, string key, IdentityProvider provider, string userId, string filter = null, CancellationToken? cancellationToken = null, bool includeNestedGroups = false, bool includeGroupOids = false)
        {
            var token = cancellationToken ?? CancellationToken.None;
            // forest and userId are not validated here, so a null value leaves an empty path
            // segment.
            var url = UriHelper.BuildEscapedUri($"forests/{forest}/users/{userId}/",
                Pairing.Of("provider", provider.ToString().ToUpper()),
                Pairing.Of("admin", admin),
                Pairing.Of("key", key),
                Pairing.Of("filter", filter),
                Pairing.Of("includeNestedGroups", includeNestedGroups.ToString()),
                Pairing.Of("includeGroupOids", includeGroupOids.ToString()));

            using (var response = await RawGetAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiGetUsersResult>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Search the forest domain for user accounts by querying the call.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="admin">The administrator's user account name</param>
        /// <param name="key">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="provider">The provider level to return. Valid values are: SensitiveProtocols or Services</param>
        /// <param name="queryOptions">The common query options.</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>A collection of user accounts</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<IEnumerable<ApiGetUsersResult>> GetForestUsers(string forest, string admin, string key, IdentityProvider provider, RequestQueryOptions queryOptions = null, CancellationToken? cancellationToken = null)
        {
            var options = queryOptions ?? new RequestQueryOptions();
            var token = cancellationToken ?? CancellationToken.None;

            var uri = $"forests/{forest}/users";

            var url = UriHelper.BuildEscapedUri(uri,
                Pairing.Of("provider", provider.ToString().ToUpper()),
                Pairing.Of("admin", admin),
                Pairing.Of("key", key),
                Pairing.Of("filter", options.Filter),
                Pairing.Of("skip", options.Skip.ToString()),
                Pairing.Of("take", options.Take.ToString()),
                Pairing.Of("recursive", options.Recursive.ToString()),
                Pairing.Of("container", options.Container),
                Pairing.Of("searchtype", options.SearchType.ToString().ToUpper()));

            using (var response = await RawGetAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                // The body is deserialised as an IList, which is returned through the IEnumerable
                // return type.
                return await ReadContentAsync<IList<ApiGetUsersResult>>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Enables or disables the specified computer account in the forest's domain.
        /// </summary>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The domain of the computers.</param>
        /// <param name="computerId">The individual computer's identifier. Either distinguished name, guid or sam account name is used.</param>
        /// <param name="setEnabled">Specifies whether target computer account should be enabled or disabled.</param>
        /// <param name="server">The server name.</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <returns>Container indicating result of request</returns>
        /// <exception cref="HttpRequestException">The HTTP request is invalid.</exception>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public Task<ApiGenericResult> ForestEnableDisableDomainComputer(IdentityProvider provider, string forest, string domain, string computerId, bool setEnabled, string server = null, string resourceLocationId = null)
        {
            return ForestEnableDisableDomainComputer(
                provider,
                forest,
                domain,
                computerId,
                setEnabled,
                Admin,
                Key,
                CancellationToken.None,
                server,
                resourceLocationId);
        }

        /// <summary>
        /// Enables or disables the specified computer account in the forest's domain.
        /// </summary>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The domain of the computers.</param>
        /// <param name="computerId">The individual computer's identifier. Either distinguished name, guid or sam account name is used.</param>
        /// <param name="setEnabled">Specifies whether target computer account should be enabled or disabled.</param>
        /// <param name="adminUser">The administrator's user account name</param>
        /// <param name="adminPasswordKey">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="server">The server name.</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <returns>Container indicating result of request</returns>
        /// <exception cref="HttpRequestException">The HTTP request is invalid.</exception>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiGenericResult> ForestEnableDisableDomainComputer(IdentityProvider provider, string forest, string domain, string computerId, bool setEnabled, string adminUser, string adminPasswordKey, CancellationToken cancellationToken, string server = null, string resourceLocationId = null)
        {
            // This fixed action name is appended as the last path segment. The enabled state is
            // not part of the path; it travels in the setEnabled query value instead.
            const string action = "EnableDisable";

            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));
            ThrowIfNullOrEmpty(computerId, nameof(computerId));
            // setEnabled is sent as the result of bool.ToString(), so the service receives "True"
            // or "False" with a capital first letter.
            var uri = UriHelper.BuildEscapedUri($"{GetBasePathForForestController(forest, domain, server, resourceLocationId)}/computers/{computerId}/{action}",
                Pairing.Of("provider", provider.ToString().ToUpper()),
                Pairing.Of("setEnabled", setEnabled.ToString()),
                Pairing.Of("admin", adminUser),
                Pairing.Of("key", adminPasswordKey));

            // The request is a POST with no body. Every input for this call is carried in the path
            // and the query string.
            using (var response = await RawPostAsync(cancellationToken, uri).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiGenericResult>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Creates a computer account in the forest's domain.
        /// </summary>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The domain of the container.</param>
        /// <param name="container">he container to create account in.</param>
        /// <param name="computerName">The required name of the computer to create within the domain. </param>
        /// <param name="computerAccountName">The optional computer account (sAMAccountName) for the computer account if different from computer name.</param>
        /// <param name="passwordKey">The registry key containing the encrypted machine account password to assign to the computer account.</param>
        /// <param name="displayName">An optional display name for the computer account, defaults to name.</param>
        /// <param name="dnsHostName">An optional dns host name for the computer account, defaults to FQDN for name and domain.</param>
        /// <param name="servicePrincipleNames">The optional service principal names list.</param>
        /// <param name="server">The server name.</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <param name="userCertificate">The optional public certificate value in base-64 encoded format to assign to the computer account </param>
        /// <returns>Container indicating result of request</returns>
        /// <exception cref="HttpRequestException">The HTTP request is invalid.</exception>
        /// <exception cref="ArgumentException">Name - Is null or empty!</exception>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public Task<ApiCreateComputerResult> ForestCreateDomainComputer(IdentityProvider provider, string forest, string domain, string container, string computerName, string computerAccountName, string passwordKey, string displayName = null, string dnsHostName = null, IEnumerable<string> servicePrincipleNames = null, string server = null, string resourceLocationId = null, string userCertificate = null)
        {
            return ForestCreateDomainComputer(
                provider,
                forest,
                domain,
                container,
                computerName,
                computerAccountName,
                passwordKey,
                Admin,
                Key,
                CancellationToken.None,
                displayName,
                dnsHostName,
                servicePrincipleNames,
                server,
                resourceLocationId,
                userCertificate);
        }

        /// <summary>
        /// Creates a computer account in the forest's domain.
        /// </summary>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The domain of the container.</param>
        /// <param name="container">he container to create account in.</param>
        /// <param name="computerName">The required name of the computer to create within the domain. </param>
        /// <param name="computerAccountName">The optional computer account (sAMAccountName) for the computer account if different from computer name.</param>
        /// <param name="passwordKey">The registry key containing the encrypted machine account password to assign to the computer account.</param>
        /// <param name="adminUser">The administrator's user account name</param>
        /// <param name="adminPasswordKey">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="displayName">An optional display name for the computer account, defaults to name.</param>
        /// <param name="dnsHostName">An optional dns host name for the computer account, defaults to FQDN for name and domain.</param>
        /// <param name="servicePrincipleNames">The optional service principal names list.</param>
        /// <param name="server">The server name.</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <param name="userCertificate">The optional public certificate value in base-64 encoded format to assign to the computer account </param>
        /// <returns>Container indicating result of request</returns>
        /// <exception cref="HttpRequestException">The HTTP request is invalid.</exception>
        /// <exception cref="ArgumentException">Name - Is null or empty!</exception>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiCreateComputerResult> ForestCreateDomainComputer(IdentityProvider provider, string forest, string domain, string container, string computerName, string computerAccountName, string passwordKey, string adminUser, string adminPasswordKey, CancellationToken cancellationToken, string displayName = null, string dnsHostName = null, IEnumerable<string> servicePrincipleNames = null, string server = null, string resourceLocationId = null, string userCertificate = null)
        {
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));
            ThrowIfNullOrEmpty(computerName, nameof(computerName));
            ThrowIfNullOrEmpty(passwordKey, nameof(passwordKey));

            var uri = UriHelper.BuildEscapedUri($"{GetBasePathForForestController(forest, domain, server, resourceLocationId)}/computers");

            // The admin user and password key are carried in the JSON body for this create call,
            // not in the query string. The delete calls send the same values as query values
            // instead.
            var body = new ApiCreateDomainComputerRequest()
            {
                Container = container,
                AccountName = computerAccountName,
                Admin = adminUser,
                AdminPasswordKey = adminPasswordKey,
                Name = computerName,
                PasswordKey = passwordKey,
                DisplayName = displayName,
                DnsHostName = dnsHostName,
                ServicePrincipalNames = servicePrincipleNames,
                Provider = provider.ToString().ToUpper(),
                UserCertificate = userCertificate
            };

            using (var response = await RawPostJsonAsync(cancellationToken, uri, body).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiCreateComputerResult>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Updates a computer account in the forest's specified domain. The machine account password can be updated if required.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The domain of the computers.</param>
        /// <param name="id">The individual computer's identifier. Either distinguished name, guid or sam account name is used.</param>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="userCertificate">The optional public certificate value in base-64 encoded format to assign to the computer account </param>
        /// <param name="container">An optional container name to move computer to.</param>
        /// <param name="filter">An optional filter on returned properties of the computer.</param>
        /// <param name="server">The server name.</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <returns>PSObject result.</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public Task<ApiGetComputersResult> ForestUpdateDomainComputer(string forest, string domain, string id, IdentityProvider provider, string userCertificate = null, string container = null, string filter = null, string server = null, CancellationToken? cancellationToken = null, string resourceLocationId = null)
        {
            return ForestUpdateDomainComputer(forest, domain, id, Admin, Key, provider, userCertificate, container, filter, server, cancellationToken, resourceLocationId);
        }

        /// <summary>
        /// Updates a computer account in the forest's specified domain. The machine account password can be updated if required.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The domain of the computers.</param>
        /// <param name="computerId">The individual computer's identifier. Either distinguished name, guid or sam account name is used.</param>
        /// <param name="admin">The optional administrator identity used for domain authentication.</param>
        /// <param name="adminKey">The optional key containing encrypted password of the administrator used for domain authentication.</param>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="userCertificate">The optional public certificate value in base-64 encoded format to assign to the computer account?.</param>
        /// <param name="container">An optional container name to move computer to.</param>
        /// <param name="filter">An optional filter on returned properties of the computer.</param>
        /// <param name="server">The server name.</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <returns>PSObject result.</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiGetComputersResult> ForestUpdateDomainComputer(string forest, string domain, string computerId, string admin, string adminKey, IdentityProvider provider, string userCertificate = null, string container = null, string filter = null, string server = null, CancellationToken? cancellationToken = null, string resourceLocationId = null)
        {
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));
            ThrowIfNullOrEmpty(computerId, nameof(computerId));
            // The path is passed to UriHelper.BuildEscapedUri together with the query pairs below,
            // not on its own.
            var uri = $"{GetBasePathForForestController(forest, domain, server, resourceLocationId)}/computers/{computerId}";

            var token = cancellationToken ?? CancellationToken.None;

            var url = UriHelper.BuildEscapedUri(uri,
                Pairing.Of("provider", provider.ToString().ToUpper()),
                Pairing.Of("admin", admin),
                Pairing.Of("key", adminKey),
                Pairing.Of("filter", filter));

            // The admin values are sent both as query values and in the PUT body, so both places
            // carry the same credentials.
            var body = new ApiUpdateDomainComputerRequest
            {
                Container = container,
                Admin = admin,
                AdminPasswordKey = adminKey,
                UserCertificate = userCertificate
            };

            using (var response = await RawPutJsonAsync(token, url, body).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiGetComputersResult>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Deletes the computer account from the forest's specified domain.
        /// </summary>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The domain of the computer.</param>
        /// <param name="computerId">The individual computer's identifier. Either distinguished name, guid or sam account name is used.</param>
        /// <param name="server">The server name.</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <returns>Container indicating result of request</returns>
        /// <exception cref="HttpRequestException">The HTTP request is invalid.</exception>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public Task<ApiGenericResult> ForestDeleteDomainComputer(IdentityProvider provider, string forest, string domain, string computerId, string server = null, string resourceLocationId = null)
        {
            return ForestDeleteDomainComputer(
                provider,
                forest,
                domain,
                computerId,
                Admin,
                Key,
                CancellationToken.None,
                server,
                resourceLocationId);
        }

        /// <summary>
        /// Deletes the computer account from the forest's specified domain.
        /// </summary>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The domain of the computer.</param>
        /// <param name="computerId">The individual computer's identifier. Either distinguished name, guid or sam account name is used.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="server">The server name.</param>
        /// <param name="adminUser">The administrator's user account name</param>
        /// <param name="adminPasswordKey">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <returns>Container indicating result of request</returns>
        /// <exception cref="HttpRequestException">The HTTP request is invalid.</exception>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiGenericResult> ForestDeleteDomainComputer(IdentityProvider provider, string forest, string domain, string computerId, string adminUser, string adminPasswordKey, CancellationToken cancellationToken, string server = null, string resourceLocationId = null)
        {
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));
            ThrowIfNullOrEmpty(computerId, nameof(computerId));

            var uri = UriHelper.BuildEscapedUri($"{GetBasePathForForestController(forest, domain, server, resourceLocationId)}/computers/{computerId}",
                Pairing.Of("provider", provider.ToString().ToUpper()),
                Pairing.Of("admin", adminUser),
                Pairing.Of("key", adminPasswordKey));

            using (var response = await RawDeleteAsync(cancellationToken, uri).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiGenericResult>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Get all ad computer accounts
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The domain of the computers</param>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="requestQueryOptions">The request query options</param>
        /// <param name="server">The server name.</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <returns>A collection of computer results matching the filter provided</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public Task<ApiGetForestDomainComputersResult> GetForestDomainComputers(string forest, string domain, IdentityProvider provider, RequestQueryOptions requestQueryOptions, string server = null, CancellationToken? cancellationToken = null, string resourceLocationId = null)
        {
            // The arguments are reordered so that the query options come first, which selects the
            // internal overload. Passing the options last would resolve back to one of the public
            // overloads.
            return GetForestDomainComputers(requestQueryOptions, forest, domain, Admin, Key, provider, server, cancellationToken, resourceLocationId);
        }

        /// <summary>
        /// Gets all the active directory computer accounts.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="admin">The administrator's user account name</param>
        /// <param name="key">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="provider">The provider level to return.</param>
        /// <param name="requestQueryOptions">The request query options</param>
        /// <param name="domain">The domain of the computers</param>
        /// <param name="server">The server name.</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <returns>A collection of computer results matching the filter provided</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public Task<ApiGetForestDomainComputersResult> GetForestDomainComputers(string forest, string domain, string admin, string key, IdentityProvider provider, RequestQueryOptions requestQueryOptions, string server = null, CancellationToken? cancellationToken = null, string resourceLocationId = null)
        {
            // The query options are moved to the first position to reach the internal
            // implementation. Without this reordering the call would bind back to this same public
            // signature.
            return GetForestDomainComputers(requestQueryOptions, forest, domain, admin, key, provider, server, cancellationToken, resourceLocationId);
        }

        /// <summary>
        /// Gets all the active directory computer accounts.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="admin">The administrator's user account name</param>
        /// <param name="key">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="provider">The provider level to return.</param>
        /// <param name="queryOptions">The request query options</param>
        /// <param name="domain">The domain of the computers</param>
        /// <param name="server">The server name.</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <returns>A collection of computer results matching the filter provided</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        internal async Task<ApiGetForestDomainComputersResult> GetForestDomainComputers(RequestQueryOptions queryOptions, string forest, string domain, string admin, string key, IdentityProvider provider, string server = null, CancellationToken? cancellationToken = null, string resourceLocationId = null)
        {
            // The internal overload is the only one of the three that validates its inputs and
            // sends the request.
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));

            // A null options object becomes default options, so the reads below never dereference
            // null.
            var options = queryOptions ?? new RequestQueryOptions();
            var token = cancellationToken ?? CancellationToken.None;

            var url = UriHelper.BuildEscapedUri($"{GetBasePathForForestController(forest, domain, server, resourceLocationId)}/computers",
                Pairing.Of("provider", provider.ToString().ToUpper()),
                Pairing.Of("admin", admin),
                Pairing.Of("key", key),
                Pairing.Of("filter", options.Filter),
                Pairing.Of("skip", options.Skip.ToString()),
                Pairing.Of("take", options.Take.ToString()),
                Pairing.Of("recursive", options.Recursive.ToString()),
                Pairing.Of("container", options.Container));

            using (var response = await RawGetAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiGetForestDomainComputersResult>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Gets the specified computer account.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The domain of the container</param>
        /// <param name="id">The individual computer's identifier. Either distinguished name, guid or sam account name is used.</param>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="filter">An optional filter on returned properties of the computer.</param>
        /// <param name="server">The server name.</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <param name="includeNestedGroups">Optional flag indicating whether nested groups GUIDs should be included in the response.</param>
        /// <returns>PSObject representing the computer</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public Task<ApiGetComputersResult> GetForestDomainComputer(string forest, string domain, string id, IdentityProvider provider, string filter = null, string server = null, CancellationToken? cancellationToken = null, string resourceLocationId = null, bool includeNestedGroups = false)
        {
            // The stored Admin and Key are passed in the positions that the full overload expects,
            // which come before the identifier.
            return GetForestDomainComputer(forest, domain, Admin, Key, id, provider, filter, server, cancellationToken, resourceLocationId, includeNestedGroups);
        }

        /// <summary>
        /// Gets the specified computer account.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The domain of the container</param>
        /// <param name="admin">The administrator's user account name</param>
        /// <param name="key">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="id">The individual computer's identifier. Either distinguished name, guid or sam account name is used.</param>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="filter">An optional filter on returned properties of the computer.</param>
        /// <param name="server">The server name.</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <param name="includeNestedGroups">Optional flag indicating whether nested groups GUIDs should be included in the response.</param>
        /// <returns>PSObject representing the computer</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiGetComputersResult> GetForestDomainComputer(string forest, string domain, string admin, string key, string id, IdentityProvider provider, string filter = null, string server = null, CancellationToken? cancellationToken = null, string resourceLocationId = null, bool includeNestedGroups = false)
        {
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));
            ThrowIfNullOrEmpty(id, nameof(id));

            var uri = $"{GetBasePathForForestController(forest, domain, server, resourceLocationId)}/computers/{id}";
            var token = cancellationToken ?? CancellationToken.None;

            var url = UriHelper.BuildEscapedUri(uri,
                Pairing.Of("provider", provider.ToString().ToUpper()),
                Pairing.Of("admin", admin),
                Pairing.Of("key", key),
                Pairing.Of("filter", filter),
                Pairing.Of("includeNestedGroups", includeNestedGroups.ToString()));

            using (var response = await RawGetAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiGetComputersResult>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Gets the specified computer account.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="admin">The administrator's user account name</param>
        /// <param name="key">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="id">The individual computer's identifier. Either distinguished name, guid or sam account name is used.</param>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="filter">An optional filter on returned properties of the computer.</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <param name="includeNestedGroups">Optional flag indicating whether nested groups GUIDs should be included in the response.</param>
        /// <returns>PSObject representing the computer</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiGetComputersResult> GetForestComputer(string forest, string admin, string key, IdentityProvider provider, string id, string filter = null, CancellationToken? cancellationToken = null, bool includeNestedGroups = false)
        {
            ThrowIfNullOrEmpty(id, nameof(id));

            var token = cancellationToken ?? CancellationToken.None;

            // Only the id is validated here, and forest is used in the path unchecked.
            var url = UriHelper.BuildEscapedUri($"forests/{forest}/computers/{id}/",
                Pairing.Of("provider", provider.ToString().ToUpper()),
                Pairing.Of("admin", admin),
                Pairing.Of("key", key),
                Pairing.Of("filter", filter),
                Pairing.Of("includeNestedGroups", includeNestedGroups.ToString()));

            using (var response = await RawGetAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiGetComputersResult>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Get a collection of all the forest's domain computer accounts.
        /// </summary>
        /// <param name="nameOrId">The forest's full DNS name.</param>
        /// <param name="admin">The administrator's user account name</param>
        /// <param name="key">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="provider">The provider level to return.</param>
        /// <param name="queryOptions">The common query options.</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>A collection of computern matching the filter</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<IEnumerable<ApiGetComputersResult>> GetForestComputers(string nameOrId, string admin, string key, IdentityProvider provider, RequestQueryOptions queryOptions = null, CancellationToken? cancellationToken = null)
        {
            var options = queryOptions ?? new RequestQueryOptions();
            var token = cancellationToken ?? CancellationToken.None;

            var uri = $"forests/{nameOrId}/computers";

            var url = UriHelper.BuildEscapedUri(uri,
                Pairing.Of("provider", provider.ToString().ToUpper()),
                Pairing.Of("admin", admin),
                Pairing.Of("key", key),
                Pairing.Of("filter", options.Filter),
                Pairing.Of("skip", options.Skip.ToString()),
                Pairing.Of("take", options.Take.ToString()),
                Pairing.Of("recursive", options.Recursive.ToString()),
                Pairing.Of("container", options.Container));

            using (var response = await RawGetAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<IList<ApiGetComputersResult>>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Gets the containers that reside within the specified domain.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The fully-qualified domain maintains the specified container</param>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="filter">An optional filter on returned properties of the containers.</param>
        /// <param name="skip">An index to start from when searching. Can be used to narrow down the length of the result if many items are matching the filter.</param>
        /// <param name="take">Search result size. Can be used to narrow down the length of the result if many items are matching the filter.</param>
        /// <param name="container">The optional starting place to request the containers</param>
        /// <param name="recursive">A flag to retrieve all of the containers within the domain starting with the container specified</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>A search results of container objects representing the containers that match query requirements </returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public Task<ApiGetForestDomainContainersResult> GetForestDomainContainers(string forest, string domain, IdentityProvider provider, string filter = null, int? skip = null, int? take = null, string container = null, bool? recursive = null, CancellationToken? cancellationToken = null)
        {
            // The separate paging arguments are packed into options. Any value left null is later
            // sent as an empty query value.
            var queryOptions = new RequestQueryOptions
            {
                Filter = filter,
                Skip = skip,
                Take = take,
                Container = container,
                Recursive = recursive
            };

            // This forwards the stored credentials. Admin and Key are null unless SetCredentials
            // has been called.
            return GetForestDomainContainers(
                queryOptions,
                forest,
                domain,
                Admin,
                Key,
                provider,
                cancellationToken);
        }

        /// <summary>
        /// Gets the specific OU within the specified domain.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="admin">The administrator's user account name</param>
        /// <param name="key">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="domain">The fully-qualified domain maintains the specified container.</param>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="filter">An optional filter on returned properties of the containers.</param>
        /// <param name="skip">An index to start from when searching. Can be used to narrow down the length of the result if many items are matching the filter.</param>
        /// <param name="take">Search result size. Can be used to narrow down the length of the result if many items are matching the filter.</param>
        /// <param name="container">The optional starting place to request the containers</param>
        /// <param name="recursive">A flag to retrieve all of the containers within the domain starting with the container specified</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>A search results of container objects representing the containers that match query requirements </returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public Task<ApiGetForestDomainContainersResult> GetForestDomainContainers(string forest, string domain, string admin, string key, IdentityProvider provider, string filter = null, int? skip = null, int? take = null, string container = null, bool? recursive = null, CancellationToken? cancellationToken = null)
        {
            var queryOptions = new RequestQueryOptions
            {
                Filter = filter,
                Skip = skip,
                Take = take,
                Container = container,
                Recursive = recursive
            };

            return GetForestDomainContainers(
                queryOptions,
                forest,
                domain,
                admin,
                key,
                provider,
                cancellationToken);
        }

        /// <summary>
        /// Gets the specific OU within the specified domain.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="admin">The administrator's user account name</param>
        /// <param name="key">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="domain">The fully-qualified domain maintains the specified container.</param>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="queryOptions">The request query options</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>A search results of container objects representing the containers that match query requirements </returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiGetForestDomainContainersResult> GetForestDomainContainers(RequestQueryOptions queryOptions, string forest, string domain, string admin, string key, IdentityProvider provider, CancellationToken? cancellationToken = null)
        {
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));
            var options = queryOptions ?? new RequestQueryOptions();
            var token = cancellationToken ?? CancellationToken.None;

            var uri = $"forests/{forest}/domains/{domain}/containers/";

            var url = UriHelper.BuildEscapedUri(uri,
                Pairing.Of("provider", provider.ToString().ToUpper()),
                Pairing.Of("admin", admin),
                Pairing.Of("key", key),
                Pairing.Of("filter", options.Filter),
                Pairing.Of("skip", options.Skip.ToString()),
                Pairing.Of("take", options.Take.ToString()),
                Pairing.Of("recursive", options.Recursive.ToString()),
                Pairing.Of("container", options.Container));

            using (var response = await RawGetAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiGetForestDomainContainersResult>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Gets the specific OU within the specified domain.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The fully-qualified domain maintains the specified container.</param>
        /// <param name="id">The uniquely-identifying name of the container</param>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="filter">An optional filter on returned properties of the containers.</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <param name="server">The server name.</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <returns>A container object representing the specific Active Directory Organizational Unit </returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public Task<ApiGetContainersResult> GetForestDomainContainer(string forest, string domain, string id, IdentityProvider provider, string filter = null, CancellationToken? cancellationToken = null, string server = null, string resourceLocationId = null)
        {
            // The filter argument is not passed on, because the overload called here has no filter
            // parameter.
            return GetForestDomainContainer(forest, domain, Admin, Key, id, provider, cancellationToken, server, resourceLocationId);
        }

        /// <summary>
        /// Gets the specific OU within the domain.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The fully-qualified domain maintains the specified container.</param>
        /// <param name="admin">The administrator's user account name</param>
        /// <param name="key">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="id">The uniquely-identifying name of the container</param>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <param name="server">The server name.</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <returns>A container object representing the specific Active Directory Organizational Unit </returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiGetContainersResult> GetForestDomainContainer(string forest, string domain, string admin, string key, string id, IdentityProvider provider, CancellationToken? cancellationToken = null, string server = null, string resourceLocationId = null)
        {
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));
            ThrowIfNullOrEmpty(id, nameof(id));

            var token = cancellationToken ?? CancellationToken.None;
            var url = UriHelper.BuildEscapedUri($"{GetBasePathForForestController(forest, domain, server, resourceLocationId)}/containers/{id}/",
                Pairing.Of("provider", provider.ToString().ToUpper()),
                Pairing.Of("admin", admin),
                Pairing.Of("key", key));

            using (var response = await RawGetAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiGetContainersResult>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Gets the specific container within the forest.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="nameOrId">The uniquely-identifying name of the container</param>
        /// <param name="admin">The administrator's user account name</param>
        /// <param name="key">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>A container object representing the specific Active Directory Organizational Unit </returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiGetContainersResult> GetForestContainer(string forest, string nameOrId, string admin, string key, IdentityProvider provider, CancellationToken? cancellationToken = null)
        {
            var token = cancellationToken ?? CancellationToken.None;
            var url = UriHelper.BuildEscapedUri($"forests/{forest}/containers/{nameOrId}/",
                Pairing.Of("provider", provider.ToString().ToUpper()),
                Pairing.Of("admin", admin),
                Pairing.Of("key", key));

            using (var response = await RawGetAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiGetContainersResult>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Get a collection of all the forest's Organizational Unit account.
        /// </summary>
        /// <param name="nameOrId">The forest's full DNS name.</param>
        /// <param name="admin">The administrator's user account name</param>
        /// <param name="key">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="provider">The provider level to return.</param>
        /// <param name="queryOptions">The common query options.</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>A collection of containers matching the filter</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<IEnumerable<ApiGetContainersResult>> GetForestContainers(string nameOrId, string admin, string key, IdentityProvider provider, RequestQueryOptions queryOptions = null, CancellationToken? cancellationToken = null)
        {
            var options = queryOptions ?? new RequestQueryOptions();
            var token = cancellationToken ?? CancellationToken.None;

            var uri = $"forests/{nameOrId}/containers";

            var url = UriHelper.BuildEscapedUri(uri,
                Pairing.Of("provider", provider.ToString().ToUpper()),
                Pairing.Of("admin", admin),
                Pairing.Of("key", key),
                Pairing.Of("filter", options.Filter),
                Pairing.Of("skip", options.Skip.ToString()),
                Pairing.Of("take", options.Take.ToString()),
                Pairing.Of("recursive", options.Recursive.ToString()),
                Pairing.Of("container", options.Container));

            using (var response = await RawGetAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<IList<ApiGetContainersResult>>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Creates a new Organizational Unit in the forest's specified domain.
        /// </summary>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The domain of the computers</param>
        /// <param name="parentContainer">The dn of the container to create the container in.</param>
        /// <param name="containerName">The required name for the new container.</param>
        /// <param name="server">The server name.</param>
        /// <param name="isDemoContainer">The optional name for demo ou to create</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <returns>PSObject result.</returns>
        /// <exception cref="HttpRequestException">The HTTP request is invalid.</exception>
        /// <exception cref="ArgumentException">ContainerName - Is null or empty!</exception>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public Task<ApiCreateContainerResult> ForestCreateDomainContainer(IdentityProvider provider, string forest, string domain, string parentContainer, string containerName, string server = null, bool isDemoContainer = false, string resourceLocationId = null)
        {
            return ForestCreateDomainContainer(
                provider,
                forest,
                domain,
                parentContainer,
                containerName,
                Admin,
                Key,
                CancellationToken.None,
                server,
                isDemoContainer,
                resourceLocationId);
        }

        /// <summary>
        /// Creates a new Organizational Unit in the forest's specified domain.
        /// </summary>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The domain of the computers</param>
        /// <param name="parentContainer">The dn of the container to create the container in.</param>
        /// <param name="containerName">The required name for the new container.</param>
        /// <param name="adminUser">The administrator's user account name</param>
        /// <param name="adminPasswordKey">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="server">The server name.</param>
        /// <param name="isDemoContainer">The optional name for demo ou to create</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <returns>PSObject result.</returns>
        /// <exception cref="HttpRequestException">The HTTP request is invalid.</exception>
        /// <exception cref="ArgumentException">ContainerName - Is null or empty!</exception>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiCreateContainerResult> ForestCreateDomainContainer(IdentityProvider provider, string forest, string domain, string parentContainer, string containerName, string adminUser, string adminPasswordKey, CancellationToken cancellationToken, string server = null, bool isDemoContainer = false, string resourceLocationId = null)
        {
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));
            ThrowIfNullOrEmpty(containerName, nameof(containerName));

            var uri = UriHelper.BuildEscapedUri($"{GetBasePathForForestController(forest, domain, server, resourceLocationId)}/containers");

            var body = new ApiCreateDomainContainerRequest
            {
                ParentContainer = parentContainer,
                IsDemoContainer = isDemoContainer,
                Admin = adminUser,
                AdminPasswordKey = adminPasswordKey,
                Name = containerName,
                Provider = provider.ToString().ToUpper()
            };

            using (var response = await RawPostJsonAsync(cancellationToken, uri, body).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiCreateContainerResult>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Deletes the specified container from the domain server provided in the forest.
        /// </summary>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The domain of the container.</param>
        /// <param name="container">The uniquely-identifying name of the container</param>
        /// <param name="server">The server name.</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <returns>Container indicating result of request</returns>
        /// <exception cref="HttpRequestException">The HTTP request is invalid.</exception>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public Task<ApiGenericResult> ForestDeleteDomainContainer(IdentityProvider provider, string forest, string domain, string container, string server = null, string resourceLocationId = null)
        {
            return ForestDeleteDomainContainer(
                provider,
                forest,
                domain,
                container,
                Admin,
                Key,
                CancellationToken.None,
                server,
                resourceLocationId);
        }

        /// <summary>
        /// Deletes the specified container from the domain server provided in the forest.
        /// </summary>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The domain of the container.</param>
        /// <param name="container">The uniquely-identifying name of the container</param>
        /// <param name="adminUser">The administrator's user account name</param>
        /// <param name="adminPasswordKey">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="server">The server name.</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <returns>Container indicating result of request</returns>
        /// <exception cref="HttpRequestException">The HTTP request is invalid.</exception>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiGenericResult> ForestDeleteDomainContainer(IdentityProvider provider, string forest, string domain, string container, string adminUser, string adminPasswordKey, CancellationToken cancellationToken, string server = null, string resourceLocationId = null)
        {
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));
            ThrowIfNullOrEmpty(container, nameof(container));

            var uri = UriHelper.BuildEscapedUri($"{GetBasePathForForestController(forest, domain, server, resourceLocationId)}/containers/{container}/",
                Pairing.Of("provider", provider.ToString().ToUpper()),
                Pairing.Of("admin", adminUser),
                Pairing.Of("key", adminPasswordKey));

            using (var response = await RawDeleteAsync(cancellationToken, uri).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiGenericResult>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Get a collection of all the forest's sites.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="admin">The administrator's user account name</param>
        /// <param name="key">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="provider">The provider level to return.</param>
        /// <param name="filter">An optional search string. Can be used to narrow down the search. If left empty then all sites are returned.</param>
        /// <param name="skip">An index to start from when searching. Can be used to narrow down the length of the result if many items are matching the filter.</param>
        /// <param name="take">Search result size. Can be used to narrow down the length of the result if many items are matching the filter.</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>A collection of sites matching the filter</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiGetSitesResult> GetForestSites(string forest, IdentityProvider provider, string admin = null, string key = null, string filter = null, int? skip = null, int? take = null, CancellationToken? cancellationToken = null)
        {
            ThrowIfNullOrEmpty(forest, nameof(forest));
            var token = cancellationToken ?? CancellationToken.None;

            var url = UriHelper.BuildEscapedUri($"forests/{forest}/sites/",
                Pairing.Of("provider", provider.ToString().ToUpper()),
                Pairing.Of("admin", admin),
                Pairing.Of("key", key),
                Pairing.Of("filter", filter),
                Pairing.Of("skip", skip?.ToString()),
                Pairing.Of("take", take?.ToString()));

            using (var response = await RawGetAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiGetSitesResult>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Retrieves the specified AD Site in the forest.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="nameOrId">The name or unique id of the account site being retrieved.</param>
        /// <param name="provider">The provider level to return. Valid values are: SensitiveProtocols or Services</param>
        /// <param name="admin">The administrator's user account name</param>
        /// <param name="key">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>A single active directory site object</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiGetSiteResult> GetForestSite(string forest, string nameOrId, IdentityProvider provider, string admin = null, string key = null, CancellationToken? cancellationToken = null)
        {
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(nameOrId, nameof(nameOrId));
            var token = cancellationToken ?? CancellationToken.None;

            // The path is "forests/{forest}/sites/{nameOrId}", with no trailing slash, unlike the
            // sites list route.
            var url = UriHelper.BuildEscapedUri($"{"forests/" + forest + "/sites/"}{nameOrId}",
                Pairing.Of("provider", provider.ToString().ToUpper()),
                Pairing.Of("admin", admin),
                Pairing.Of("key", key));

            using (var response = await RawGetAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiGetSiteResult>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Get a collection of all the forest's sites.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The domain the site belongs to.</param>
        /// <param name="provider">The provider level to return.</param>
        /// <param name="admin">The administrator's user account name</param>
        /// <param name="key">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="filter">An optional search string. Can be used to narrow down the search. If left empty then all sites are returned.</param>
        /// <param name="skip">An index to start from when searching. Can be used to narrow down the length of the result if many items are matching the filter.</param>
        /// <param name="take">Search result size. Can be used to narrow down the length of the result if many items are matching the filter.</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>A collection of sites matching the filter</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiGetSitesResult> GetForestDomainSites(string forest, string domain, IdentityProvider provider, string admin = null, string key = null, string filter = null, int? skip = null, int? take = null, CancellationToken? cancellationToken = null)
        {
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));
            var token = cancellationToken ?? CancellationToken.None;

            var url = UriHelper.BuildEscapedUri($"forests/{forest}/domains/{domain}/sites/",
                Pairing.Of("provider", provider.ToString().ToUpper()),
                Pairing.Of("admin", admin),
                Pairing.Of("key", key),
                Pairing.Of("filter", filter),
                Pairing.Of("skip", skip?.ToString()),
                Pairing.Of("take", take?.ToString()));

            using (var response = await RawGetAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiGetSitesResult>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Retrieves the specified AD Site in the forest domain.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The domain the site belongs to.</param>
        /// <param name="nameOrId">The name or unique id of the account site being retrieved.</param>
        /// <param name="provider">The provider level to return. Valid values are: SensitiveProtocols or Services</param>
        /// <param name="admin">The administrator's user account name</param>
        /// <param name="key">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>A single active directory site object</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiGetSiteResult> GetForestDomainSite(string forest, string domain, string nameOrId, IdentityProvider provider, string admin = null, string key = null, CancellationToken? cancellationToken = null)
        {
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));
            ThrowIfNullOrEmpty(nameOrId, nameof(nameOrId));
            var token = cancellationToken ?? CancellationToken.None;

            // The path is "forests/{forest}/domains/{domain}/sites/{nameOrId}".
            var url = UriHelper.BuildEscapedUri($"{"forests/" + forest + "/domains/" + domain + "/sites/"}{nameOrId}",
                Pairing.Of("provider", provider.ToString().ToUpper()),
                Pairing.Of("admin", admin),
                Pairing.Of("key", key));

            using (var response = await RawGetAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiGetSiteResult>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Authenticate a user within the forest provided.
        /// </summary>
        /// <param name="provider">The provider level to return.</param>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The Fully Qualified Domain Name (FQDN)</param>
        /// <param name="user">The user we want to validate</param>
        /// <param name="key">The registry key for the users password to validate</param>
        /// <returns>Container indicating collection of users</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        [Obsolete("Use \"ForestDomainLogonUser\" instead")]
        public Task<ApiAuthenticateUserResult> ForestDomainAuthenticateUser(IdentityProvider provider, string forest, string domain, string user, string key)
        {
            // This overload forwards with CancellationToken.None, so the request cannot be
            // cancelled.
            return ForestDomainAuthenticateUser(provider, forest, domain, user, key, CancellationToken.None);
        }

        /// <summary>
        /// Authenticate a user within the forest provided.
        /// </summary>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The Fully Qualified Domain Name (FQDN)</param>
        /// <param name="user">The user we want to validate</param>
        /// <param name="key">The registry key for the users password to validate</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Container indicating collection of users</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        [Obsolete("Use \"ForestDomainLogonUser\" instead")]
        public async Task<ApiAuthenticateUserResult> ForestDomainAuthenticateUser(IdentityProvider provider, string forest, string domain, string user, string key, CancellationToken cancellationToken)
        {
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));
            ThrowIfNullOrEmpty(user, nameof(user));
            ThrowIfNullOrEmpty(key, nameof(key));

            // The password key is sent as a query value on a GET request.
            var uri = UriHelper.BuildEscapedUri($"forests/{forest}/domains/{domain}/users/{user}/authenticate/",
                Pairing.Of("provider", provider.ToString().ToUpper()),
                Pairing.Of("key", key));

            using (var response = await RawGetAsync(cancellationToken, uri).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiAuthenticateUserResult>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Authenticate a user within the forest provided.
        /// </summary>
        /// <param name="provider">The provider level to return.</param>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="user">The user we want to validate</param>
        /// <param name="key">The registry key for the users password to validate</param>
        /// <returns>Container indicating collection of users</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        [Obsolete("Use \"ForestLogonUser\" instead")]
        public Task<ApiAuthenticateUserResult> ForestAuthenticate(IdentityProvider provider, string forest, string user, string key)
        {
            return this.ForestAuthenticate(provider, forest, user, key, CancellationToken.None);
        }

        /// <summary>
        /// Authenticate a user within the forest provided.
        /// </summary>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="user">The user we want to validate</param>
        /// <param name="key">The registry key for the users password to validate</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Container indicating collection of users</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        [Obsolete("Use \"ForestLogonUser\" instead")]
        public async Task<ApiAuthenticateUserResult> ForestAuthenticate(IdentityProvider provider, string forest, string user, string key, CancellationToken cancellationToken)
        {
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(user, nameof(user));
            ThrowIfNullOrEmpty(key, nameof(key));

            var uri = UriHelper.BuildEscapedUri($"forests/{forest}/users/{user}/authenticate/",
                Pairing.Of("provider", provider.ToString().ToUpper()),
                Pairing.Of("key", key));

            using (var response = await RawGetAsync(cancellationToken, uri).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiAuthenticateUserResult>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Logon a user within the forest provided.
        /// </summary>
        /// <param name="provider">The provider level to query</param>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The Fully Qualified Domain Name (FQDN)</param>
        /// <param name="user">The user we want to validate</param>
        /// <param name="key">The registry key for the users password to validate</param>
        /// <returns>Container indicating collection of users</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public Task<ApiLogonUserResult> ForestDomainLogonUser(IdentityProvider provider, string forest, string domain, string user, string key)
        {
            return ForestDomainLogonUser(provider, forest, domain, user, key, CancellationToken.None);
        }

        /// <summary>
        /// Logon a user within the forest provided.
        /// </summary>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The Fully Qualified Domain Name (FQDN)</param>
        /// <param name="user">The user we want to validate</param>
        /// <param name="key">The registry key for the users password to validate</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Container indicating collection of users</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiLogonUserResult> ForestDomainLogonUser(IdentityProvider provider, string forest, string domain, string user, string key, CancellationToken cancellationToken)
        {
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));
            ThrowIfNullOrEmpty(user, nameof(user));
            ThrowIfNullOrEmpty(key, nameof(key));

            // The route segment "logonuser" separates this call from the obsolete "authenticate"
            // route. The two routes take the same inputs.
            var uri = UriHelper.BuildEscapedUri($"forests/{forest}/domains/{domain}/users/{user}/logonuser/",
                Pairing.Of("provider", provider.ToString().ToUpper()),
                Pairing.Of("key", key));

            using (var response = await RawGetAsync(cancellationToken, uri).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiLogonUserResult>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Logon a user within the forest provided.
        /// </summary>
        /// <param name="provider">The provider level to return.</param>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="user">The user we want to validate</param>
        /// <param name="key">The registry key for the users password to validate</param>
        /// <returns>Container indicating collection of users</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public Task<ApiLogonUserResult> ForestLogonUser(IdentityProvider provider, string forest, string user, string key)
        {
            return this.ForestLogonUser(provider, forest, user, key, CancellationToken.None);
        }

        /// <summary>
        /// Logon a user within the forest provided using UPN logon.
        /// </summary>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="user">The user we want to validate</param>
        /// <param name="key">The registry key for the users password to validate</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Container indicating collection of users</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiLogonUserResult> ForestLogonUser(IdentityProvider provider, string forest, string user, string key, CancellationToken cancellationToken)
        {
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(user, nameof(user));
            ThrowIfNullOrEmpty(key, nameof(key));

            // This is the forest-wide variant, which has no domain segment in its path.
            var uri = UriHelper.BuildEscapedUri($"forests/{forest}/users/{user}/logonuser/",
                Pairing.Of("provider", provider.ToString().ToUpper()),
                Pairing.Of("key", key));

            using (var response = await RawGetAsync(cancellationToken, uri).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiLogonUserResult>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Logon a user within the forest provided.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The Fully Qualified Domain Name (FQDN)</param>
        /// <param name="request">Certificate bundle and other parameters</param>
        /// <returns>Container indicating collection of users</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public Task<ApiLogonCertResult> ForestDomainCertLogon(string forest, string domain, CertLogonRequest request)
        {
            return ForestDomainCertLogon(forest, domain, request, CancellationToken.None);
        }

        /// <summary>
        /// Logon a user within the forest provided.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The Fully Qualified Domain Name (FQDN)</param>
        /// <param name="request">Certificate bundle and other parameters</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Container indicating collection of users</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiLogonCertResult> ForestDomainCertLogon(string forest, string domain, CertLogonRequest request, CancellationToken cancellationToken)
        {
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));
            // The argument name reported in any error is the literal "certificate". As in the
            // create calls, the request object itself is dereferenced without a null check.
            ThrowIfNullOrEmpty(request.Certificate, "certificate");

            var uri = UriHelper.BuildEscapedUri($"forests/{forest}/domains/{domain}/CertLogon/");

            // Only these four fields of the request are copied into the posted body.
            CertLogonRequest body = new CertLogonRequest
            {
                Certificate = request.Certificate,
                AccountHint = request.AccountHint,
                IncludeOids = request.IncludeOids,
                IncludeNestedGroups = request.IncludeNestedGroups
            };

            using (var response = await RawPostJsonAsync(cancellationToken, uri, body).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiLogonCertResult>(response, cancellationToken).ConfigureAwait(false);
            }
        }


        /// <summary>
        /// Update a user account password in the forest provided.
        /// </summary>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The Fully Qualified Domain Name (FQDN)</param>
        /// <param name="account">The account registry key of the user we want to set the password for</param>
        /// <param name="oldKey">The account registry key to retrieve the current password for the user. Pass in the same value twice to perform an administrative reset.</param>
        /// <param name="newKey">The account registry key to retrieve the new password for the user</param>
        /// <param name="server">The server name.</param>
        /// <param name="admin">The administrator's user account name</param>
        /// <param name="key">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <returns>Container indicating collection of users</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public Task<ApiResetPasswordResult> ForestDomainComputerChangePassword(IdentityProvider provider, string forest, string domain, string account, string oldKey, string newKey, string server = null, string admin = null, string key = null, string resourceLocationId = null)
        {
            // This overload passes CancellationToken.None, and the credentials fall back to the
            // optional arguments, not to the stored Admin and Key.
            return ForestDomainComputerChangePassword(
                provider,
                forest,
                domain,
                account,
                oldKey,
                newKey,
                CancellationToken.None,
                server,
                admin,
                key,
                resourceLocationId);
        }

        /// <summary>
        /// Update a user account password in the forest provided.
        /// </summary>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The Fully Qualified Domain Name (FQDN)</param>
        /// <param name="account">The account registry key of the user we want to set the password for</param>
        /// <param name="oldKey">The account registry key to retrieve the current password for the user. Pass in the same value twice to perform an administrative reset.</param>
        /// <param name="newKey">The account registry key to retrieve the new password for the user</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="server">The server name.</param>
        /// <param name="admin">The administrator's user account name</param>
        /// <param name="key">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <returns>Container indicating collection of users</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiResetPasswordResult> ForestDomainComputerChangePassword(IdentityProvider provider, string forest, string domain, string account, string oldKey, string newKey, CancellationToken cancellationToken, string server = null, string admin = null, string key = null, string resourceLocationId = null)
        {
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));
            ThrowIfNullOrEmpty(account, nameof(account));
            ThrowIfNullOrEmpty(oldKey, nameof(oldKey));
            ThrowIfNullOrEmpty(newKey, nameof(newKey));

            var uri = UriHelper.BuildEscapedUri($"{GetBasePathForForestController(forest, domain, server, resourceLocationId)}/computers/{account}/ChangePassword",
                Pairing.Of("provider", provider.ToString().ToUpper()));
            // An anonymous object defines the JSON property names that are posted. Renaming any of
            // these members changes the wire format the service receives.
            var body = new
            {
                OldPasswordKey = oldKey,
                NewPasswordKey = newKey,
                Admin = admin,
                AdminPasswordKey = key
            };

            using (var response = await RawPostJsonAsync(cancellationToken, uri, body).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiResetPasswordResult>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Update a user account password in the forest provided.
        /// </summary>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The Fully Qualified Domain Name (FQDN)</param>
        /// <param name="user">The user account name or guid</param>
        /// <param name="oldKey">The account registry key to retrieve the current password for the user. Pass in the same value twice to perform an administrative reset.</param>
        /// <param name="newKey">The account registry key to retrieve the new password for the user</param>
        /// <param name="server">The server name.</param>
        /// <param name="admin">The administrator's user account name</param>
        /// <param name="key">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <returns>Container indicating collection of users</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public Task<ApiResetPasswordResult> ForestDomainChangePassword(IdentityProvider provider, string forest, string domain, string user, string oldKey, string newKey, string server = null, string admin = null, string key = null, string resourceLocationId = null)
        {
            return ForestDomainChangePassword(
                provider,
                forest,
                domain,
                user,
                oldKey,
                newKey,
                CancellationToken.None,
                server,
                admin,
                key,
                resourceLocationId);
        }

        /// <summary>
        /// Update a user account password in the forest provided.
        /// </summary>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The Fully Qualified Domain Name (FQDN)</param>
        /// <param name="user">The user account name or guid</param>
        /// <param name="oldKey">The account registry key to retrieve the current password for the user. Pass in the same value twice to perform an administrative reset.</param>
        /// <param name="newKey">The account registry key to retrieve the new password for the user</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="server">The server name.</param>
        /// <param name="admin">The administrator's user account name</param>
        /// <param name="key">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <returns>Container indicating collection of users</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiResetPasswordResult> ForestDomainChangePassword(IdentityProvider provider, string forest, string domain, string user, string oldKey, string newKey, CancellationToken cancellationToken, string server = null, string admin = null, string key = null, string resourceLocationId = null)
        {
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));
            ThrowIfNullOrEmpty(user, nameof(user));
            ThrowIfNullOrEmpty(oldKey, nameof(oldKey));
            ThrowIfNullOrEmpty(newKey, nameof(newKey));

            var uri = UriHelper.BuildEscapedUri($"{GetBasePathForForestController(forest, domain, server, resourceLocationId)}/users/{user}/ChangePassword",
                Pairing.Of("provider", provider.ToString().ToUpper()));

            // The property names of this anonymous object become the JSON field names, so renaming
            // them changes what the service receives.
            var body = new
            {
                OldPasswordKey = oldKey,
                NewPasswordKey = newKey,
                Admin = admin,
                AdminPasswordKey = key
            };

            using (var response = await RawPostJsonAsync(cancellationToken, uri, body).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiResetPasswordResult>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Reset the specified computer accounts password using existing logged in user account. The Credential Retrieval Token returned from previous logon request with the user's password stored securely within cloud services
        /// </summary>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The Fully Qualified Domain Name (FQDN)</param>
        /// <param name="account">The user we want to validate</param>
        /// <param name="oldKey">The key to retrieve the current password for the computer</param>
        /// <param name="newKey">The key to retrieve the new password for the computer</param>
        /// <param name="server">The server name.</param>
        /// <param name="admin">The administrator's user account name</param>
        /// <param name="key">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <returns>Container indicating collection of users</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public Task<ApiResetPasswordResult> ForestDomainComputerResetPassword(IdentityProvider provider, string forest, string domain, string account, string oldKey, string newKey, string server = null, string admin = null, string key = null, string resourceLocationId = null)
        {
            return ForestDomainComputerResetPassword(
                provider,
                forest,
                domain,
                account,
                oldKey,
                newKey,
                CancellationToken.None,
                server,
                admin,
                key,
                resourceLocationId);
        }

        /// <summary>
        /// Reset the specified computer accounts password using existing logged in user account. The Credential Retrieval Token returned from previous logon request with the user's password stored securely within cloud services
        /// </summary>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The Fully Qualified Domain Name (FQDN)</param>
        /// <param name="account">The user we want to validate</param>
        /// <param name="oldKey">The key to retrieve the current password for the computer</param>
        /// <param name="newKey">The key to retrieve the new password for the computer</param>
        /// <param name="server">The server name.</param>
        /// <param name="admin">The administrator's user account name</param>
        /// <param name="key">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <returns>Container indicating collection of users</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiResetPasswordResult> ForestDomainComputerResetPassword(IdentityProvider provider, string forest, string domain, string account, string oldKey, string newKey, CancellationToken cancellationToken, string server = null, string admin = null, string key = null, string resourceLocationId = null)
        {
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));
            ThrowIfNullOrEmpty(account, nameof(account));
            // Only newKey is required here, unlike the change-password calls, which also require
            // oldKey. An empty oldKey is passed on to the service unchanged.
            ThrowIfNullOrEmpty(newKey, nameof(newKey));

            var uri = UriHelper.BuildEscapedUri($"{GetBasePathForForestController(forest, domain, server, resourceLocationId)}/computers/{account}/ResetPassword",
                Pairing.Of("provider", provider.ToString().ToUpper()));

            // The JSON field names come from these member names, so they must match what the
            // service expects.
            var body = new
            {
                OldPasswordKey = oldKey,
                NewPasswordKey = newKey,
                Admin = admin,
                AdminPasswordKey = key
            };

            using (var response = await RawPostJsonAsync(cancellationToken, uri, body).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiResetPasswordResult>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Reset the specified user accounts password using existing logged in user account. The Credential Retrieval Token returned from previous logon request with the user's password stored securely within cloud services
        /// </summary>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The Fully Qualified Domain Name (FQDN)</param>
        /// <param name="user">The user we want to validate</param>
        /// <param name="oldKey">The key to retrieve the current password for the user</param>
        /// <param name="newKey">The key to retrieve the new password for the user</param>
        /// <param name="server">The server name.</param>
        /// <param name="admin">The administrator's user account name</param>
        /// <param name="key">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <returns>Container indicating collection of users</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public Task<ApiResetPasswordResult> ForestDomainResetPassword(IdentityProvider provider, string forest, string domain, string user, string oldKey, string newKey, string server = null, string admin = null, string key = null, string resourceLocationId = null)
        {
            return ForestDomainResetPassword(
                provider,
                forest,
                domain,
                user,
                oldKey,
                newKey,
                CancellationToken.None,
                server,
                admin,
                key,
                resourceLocationId);
        }

        /// <summary>
        /// Reset the specified user accounts password using existing logged in user account. The Credential Retrieval Token returned from previous logon request with the user's password stored securely within cloud services
        /// </summary>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The Fully Qualified Domain Name (FQDN)</param>
        /// <param name="user">The user we want to validate</param>
        /// <param name="oldKey">The key to retrieve the current password for the user</param>
        /// <param name="newKey">The key to retrieve the new password for the user</param>
        /// <param name="server">The server name.</param>
        /// <param name="admin">The administrator's user account name</param>
        /// <param name="key">The administrator account's registry key to retrieve the administrator's password</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <returns>Container indicating collection of users</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiResetPasswordResult> ForestDomainResetPassword(IdentityProvider provider, string forest, string domain, string user, string oldKey, string newKey, CancellationToken cancellationToken, string server = null, string admin = null, string key = null, string resourceLocationId = null)
        {
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));
            ThrowIfNullOrEmpty(user, nameof(user));
            // Only newKey is required, and oldKey may be null or empty. Both values are still sent
            // in the body.
            ThrowIfNullOrEmpty(newKey, nameof(newKey));

            var uri = UriHelper.BuildEscapedUri($"{GetBasePathForForestController(forest, domain, server, resourceLocationId)}/users/{user}/ResetPassword",
                Pairing.Of("provider", provider.ToString().ToUpper()));

            // These member names are the JSON field names in the posted body.
            var body = new
            {
                OldPasswordKey = oldKey,
                NewPasswordKey = newKey,
                Admin = admin,
                AdminPasswordKey = key
            };

            using (var response = await RawPostJsonAsync(cancellationToken, uri, body).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiResetPasswordResult>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Unlocks the specified user account in the forest's specified domain.
        /// </summary>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The domain of the user.</param>
        /// <param name="user">The user account name or guid.</param>
        /// <param name="admin">The registry key for the administrator's user name to unlock the account in the specified domain.</param>
        /// <param name="key">The registry key for the administrator's password to unlock the account in the specified domain.</param>
        /// <param name="server">The server name.</param>
        /// <param name="type">The optional unlock type. Determines how credentials can be used to unlock the user account.
        /// NotDefined, DomainControllerOnly, GlobalCatalogOnly, Any, Error</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <returns>Container indicating result of request</returns>
        /// <exception cref="HttpRequestException">The HTTP request is invalid.</exception>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public Task<ApiUnlockAccountResult> ForestDomainUnlockAccount(IdentityProvider provider, string forest, string domain, string user, string admin, string key, string server = null, CredentialType type = CredentialType.NotDefined, string resourceLocationId = null)
        {
            // The admin and key arguments are required here and are forwarded as given.
            return ForestDomainUnlockAccount(
                provider,
                forest,
                domain,
                user,
                admin,
                key,
                CancellationToken.None,
                server,
                type,
                resourceLocationId);
        }

        /// <summary>
        /// Unlocks the specified user account in the forest's specified domain.
        /// </summary>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="domain">The domain of the user.</param>
        /// <param name="user">The user account name or guid.</param>
        /// <param name="admin">The registry key for the administrator's user name to unlock the account in the specified domain.</param>
        /// <param name="key">The registry key for the administrator's password to unlock the account in the specified domain.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <param name="server">The server name.</param>
        /// <param name="type">The optional unlock type. Determines how credentials can be used to unlock the user account.
        /// NotDefined, DomainControllerOnly, GlobalCatalogOnly, Any, Error</param>
        /// <param name="resourceLocationId">The resource location identifier.</param>
        /// <returns>Container indicating result of request</returns>
        /// <exception cref="HttpRequestException">The HTTP request is invalid.</exception>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiUnlockAccountResult> ForestDomainUnlockAccount(IdentityProvider provider, string forest, string domain, string user, string admin, string key, CancellationToken cancellationToken, string server = null, CredentialType type = CredentialType.NotDefined, string resourceLocationId = null)
        {
            ThrowIfNullOrEmpty(forest, nameof(forest));
            ThrowIfNullOrEmpty(domain, nameof(domain));
            ThrowIfNullOrEmpty(user, nameof(user));
            // Unlock requires explicit admin credentials and does not fall back to the stored
            // Admin and Key.
            ThrowIfNullOrEmpty(admin, nameof(admin));
            ThrowIfNullOrEmpty(key, nameof(key));

            // The unlock type is sent as the result of the enum's ToString and is not upper-cased,
            // unlike the provider value in the same query.
            var uri = UriHelper.BuildEscapedUri($"{GetBasePathForForestController(forest, domain, server, resourceLocationId)}/users/{user}/UnlockAccount",
                Pairing.Of("provider", provider.ToString().ToUpper()),
                Pairing.Of("type", type.ToString()));

            // The admin credentials travel in the JSON body. Only the provider and the unlock type
            // go into the query string.
            var body = new
            {
                Admin = admin,
                AdminPasswordKey = key
            };

            using (var response = await RawPostJsonAsync(cancellationToken, uri, body).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiUnlockAccountResult>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Check to see if a provider is available for the forest.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>True if the provider is available</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<bool> GetForestProviderPing(string forest, IdentityProvider provider, CancellationToken? cancellationToken = null)
        {
            ThrowIfNullOrEmpty(forest, nameof(forest));

            var token = cancellationToken ?? CancellationToken.None;
            // The provider enum goes into this path with its original casing, not upper-cased. The
            // version call next to it upper-cases the provider name, so the two routes receive
            // different casing for the same provider.
            var uri = $"forests/{forest}/providers/{provider}/ping/";

            using (var response = await RawGetAsync(token, uri).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                // The body is read as a JSON boolean. A successful status with a false body
                // returns false rather than throwing an exception.
                return await ReadContentAsync<bool>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Gets the provider version from the forest.
        /// </summary>
        /// <param name="forest">The forest's full DNS name.</param>
        /// <param name="provider">The Provider Level the Identity Service should perform on</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>A string representing the version</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiGetVersionResult> GetForestProviderVersion(string forest, IdentityProvider provider, CancellationToken? cancellationToken = null)
        {
            ThrowIfNullOrEmpty(forest, nameof(forest));

            var token = cancellationToken ?? CancellationToken.None;
            // The provider name is upper-cased here. For example, a member named Services becomes
            // "SERVICES" in the path.
            var uri = $"forests/{forest}/providers/{provider.ToString().ToUpper()}/version/";

            using (var response = await RawGetAsync(token, uri).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiGetVersionResult>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Get a collection of agent config queue
        /// </summary>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>Queue and Message Details.</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiGetAgentConfigQueueResult> GetAgentConfigQueue(CancellationToken? cancellationToken = null)
        {
            var token = cancellationToken ?? CancellationToken.None;
            var url = UriHelper.BuildEscapedUri("agentconfigqueue/");

            using (var response = await RawGetAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiGetAgentConfigQueueResult>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Gets the subscription domains.
        /// </summary>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>Container indicating result of request</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiGetSubscriptionDomainsResult> GetSubscriptionDomains(CancellationToken? cancellationToken = null)
        {
            var token = cancellationToken ?? CancellationToken.None;
            var url = UriHelper.BuildEscapedUri("subscriptionDomains/");

            using (var response = await RawGetAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiGetSubscriptionDomainsResult>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Creates the subscription domain.
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>Container indicating result of request</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiSubscriptionDomainModel> CreateSubscriptionDomain(ApiCreateSubscriptionDomainModel domain, CancellationToken? cancellationToken = null)
        {
            var token = cancellationToken ?? CancellationToken.None;
            var url = UriHelper.BuildEscapedUri("subscriptionDomains/");

            using (var response = await RawPostJsonAsync(token, url, domain).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiSubscriptionDomainModel>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Deletes the subscription domain.
        /// </summary>
        /// <param name="domainId">The domain identifier.</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        public async Task DeleteSubscriptionDomain(string domainId, CancellationToken? cancellationToken = null)
        {
            // domainId is not validated, so a null value produces an empty path segment.
            var token = cancellationToken ?? CancellationToken.None;
            var url = UriHelper.BuildEscapedUri($"subscriptiondomains/{domainId}/");

            using (var response = await RawDeleteAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }
            }
        }

        /// <summary>
        /// Updates the subscription domain.
        /// </summary>
        /// <param name="domainId">The domain identifier.</param>
        /// <param name="domain">The domain.</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        public async Task UpdateSubscriptionDomain(string domainId, ApiUpdateSubscriptionDomainModel domain, CancellationToken? cancellationToken = null)
        {
            var token = cancellationToken ?? CancellationToken.None;
            var url = UriHelper.BuildEscapedUri($"subscriptiondomains/{domainId}/");

            using (var response = await RawPutJsonAsync(token, url, domain).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }
                // The response body is read but the result is discarded. The read still runs while
                // the response is undisposed, and any failure to read it surfaces as an exception
                // from this call.
                await ReadContentAsync<ApiSubscriptionDomainModel>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Gets the subscription domain primary resource location identifier.
        /// </summary>
        /// <param name="domainId">The domain identifier.</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>Container indicating result of request</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiSubscriptionDomainPrimaryResourceLocationModel> GetSubscriptionDomainPrimaryResourceLocationId(string domainId, CancellationToken? cancellationToken = null)
        {
            var token = cancellationToken ?? CancellationToken.None;
            // This path is joined with plain concatenation and is the same one used by the get,
            // set, update and delete calls for the primary resource location. All four must stay
            // in step.
            var url = UriHelper.BuildEscapedUri("subscriptiondomains/" + domainId + "/primaryresourcelocation");

            using (var response = await RawGetAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiSubscriptionDomainPrimaryResourceLocationModel>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Creates the subscription domain primary resource location identifier.
        /// </summary>
        /// <param name="domainId">The domain identifier.</param>
        /// <param name="primaryResourceLocationModel">The primary resource location model.</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        public async Task SetSubscriptionDomainPrimaryResourceLocationId(string domainId, ApiSubscriptionDomainPrimaryResourceLocationModel primaryResourceLocationModel, CancellationToken? cancellationToken = null)
        {
            // The set call uses POST and the update call uses PUT, on the same path.
            var token = cancellationToken ?? CancellationToken.None;
            var url = UriHelper.BuildEscapedUri("subscriptiondomains/" + domainId + "/primaryresourcelocation");

            using (var response = await RawPostJsonAsync(token, url, primaryResourceLocationModel).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }
            }
        }

        /// <summary>
        /// Updates the subscription domain primary resource location identifier.
        /// </summary>
        /// <param name="domainId">The domain identifier.</param>
        /// <param name="primaryResourceLocationModel">The primary resource location model.</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        public async Task UpdateSubscriptionDomainPrimaryResourceLocationId(string domainId, ApiSubscriptionDomainPrimaryResourceLocationModel primaryResourceLocationModel, CancellationToken? cancellationToken = null)
        {
            var token = cancellationToken ?? CancellationToken.None;
            var url = UriHelper.BuildEscapedUri("subscriptiondomains/" + domainId + "/primaryresourcelocation");

            using (var response = await RawPutJsonAsync(token, url, primaryResourceLocationModel).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }
            }
        }

        /// <summary>
        /// Deletes the subscription domain primary resource location identifier.
        /// </summary>
        /// <param name="domainId">The domain identifier.</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        public async Task DeleteSubscriptionDomainPrimaryResourceLocationId(string domainId, CancellationToken? cancellationToken = null)
        {
            var token = cancellationToken ?? CancellationToken.None;
            var url = UriHelper.BuildEscapedUri("subscriptiondomains/" + domainId + "/primaryresourcelocation");

            using (var response = await RawDeleteAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }
            }
        }

        /// <summary>
        /// Creates the federated domain.
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>Container indicating result of request</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiSubscriptionDomainModel> CreateFederatedDomain(ApiCreateFederatedDomainModel domain, CancellationToken? cancellationToken = null)
        {
            var token = cancellationToken ?? CancellationToken.None;
            var url = UriHelper.BuildEscapedUri("federatedDomains/");

            using (var response = await RawPostJsonAsync(token, url, domain).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiSubscriptionDomainModel>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Deletes the federated domain.
        /// </summary>
        /// <param name="targetCustomer">The target customer.</param>
        /// <param name="domainId">The domain identifier.</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        public async Task DeleteFederatedDomain(string targetCustomer, string domainId, CancellationToken? cancellationToken = null)
        {
            var token = cancellationToken ?? CancellationToken.None;
            // Both the target customer and the domain identifier are path segments, and their
            // order must match the route.
            var url = UriHelper.BuildEscapedUri($"federatedDomains/{targetCustomer}/{domainId}/");

            using (var response = await RawDeleteAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the controller exists and is responding.
        /// </summary>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>true if online</returns>
        public async Task<bool> Ping(CancellationToken? cancellationToken = null)
        {
            var token = cancellationToken ?? CancellationToken.None;
            // A plain relative string is passed here instead of going through UriHelper, so no
            // escaping is applied.
            var url = "ping/";
            using (var response = await RawGetAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                // Only a failure status throws an exception. A successful status returns whatever
                // boolean the body contains.
                return await ReadContentAsync<bool>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// GETs a runtime status check for the service. Note: For use by external load balancers only.
        /// </summary>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>A status check response result</returns>
        public async Task<Obrotro.CloudServices.Resilience.HealthMonitoring.Models.ServiceStateInfo> StatusConnect(CancellationToken? cancellationToken = null)
        {
            var token = cancellationToken ?? CancellationToken.None;
            var url = "status/connect";
            using (var response = await RawGetAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<Obrotro.CloudServices.Resilience.HealthMonitoring.Models.ServiceStateInfo>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// GETs a runtime status check for the service. Note: For use by external load balancers only.
        /// </summary>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>A status check response result</returns>
        public async Task<bool> StatusReadiness(CancellationToken? cancellationToken = null)
        {
            var token = cancellationToken ?? CancellationToken.None;
            var url = "status/instance/readiness";
            using (var response = await RawGetAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<bool>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// GETs a runtime status check for the service. Note: For use by external load balancers only.
        /// </summary>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>A status check response result</returns>
        public async Task<bool> StatusUp(CancellationToken? cancellationToken = null)
        {
            var token = cancellationToken ?? CancellationToken.None;
            var url = "status/up";
            using (var response = await RawGetAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<bool>(response, token).ConfigureAwait(false);
            }
        }

        #region Provider Calls

        /// <summary>
        /// Get the provider's status for the identity service. Choosing to ping the provider will check connection to the forest for the provider.
        /// </summary>
        /// <param name="provider">The provider to ping for connectivity to provider. Valid values are: SensitiveProtocols or Services</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>task to ping provider for identity service</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<bool> GetPing(IdentityProvider provider, CancellationToken? cancellationToken = null)
        {
            var token = cancellationToken ?? CancellationToken.None;
            // The provider segment keeps the enum's own casing in this route. GetVersion, by
            // contrast, upper-cases the provider.
            var url = $"providers/{provider.ToString()}/ping/";

            using (var response = await RawGetAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<bool>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Get the provider's status for the identity service. Choosing to ping the provider will check connection to the forest for the provider.
        /// </summary>
        /// <param name="provider">The provider to ping for connectivity to provider. Valid values are: SensitiveProtocols or Services</param>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>task to return provider version</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiGetVersionResult> GetVersion(IdentityProvider provider, CancellationToken? cancellationToken = null)
        {
            var token = cancellationToken ?? CancellationToken.None;
            // The provider segment is upper-cased for the version route.
            var url = $"providers/{provider.ToString().ToUpper()}/version/";

            using (var response = await RawGetAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiGetVersionResult>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Get the provider's status for the identity service. Choosing to ping the provider will check connection to the forest for the provider.
        /// </summary>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>A result indicating success</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiProviderPingsResult> GetProviderPings(CancellationToken? cancellationToken = null)
        {
            var token = cancellationToken ?? CancellationToken.None;
            var url = "providers/ping/";

            using (var response = await RawGetAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiProviderPingsResult>(response, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Get the provider's status for the identity service. Choosing to ping the provider will check connection to the forest for the provider.
        /// </summary>
        /// <param name="cancellationToken">An optional token to cancel the request.</param>
        /// <returns>A result indicating success</returns>
        /// <exception cref="IdentityException">
        /// In the event the service returns an failure code, an exception will be thrown
        /// </exception>
        public async Task<ApiProviderVersionsResult> GetProviderVersions(CancellationToken? cancellationToken = null)
        {
            var token = cancellationToken ?? CancellationToken.None;
            var url = "providers/version/";

            using (var response = await RawGetAsync(token, url).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // Read the exception details from the response, if available
                    var message = response.ReasonPhrase;
                    var details = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                    throw new IdentityException(message, details, response.StatusCode);
                }

                return await ReadContentAsync<ApiProviderVersionsResult>(response, token).ConfigureAwait(false);
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Builds the route prefix shared by the forest controller calls. Server and resource
        /// location are optional and select one of four shapes. With forest "f.example", domain
        /// "d.example", server "dc1" and resource location "rl7", the result is
        /// "forests/f.example/domains/d.example/resourcelocation/rl7/servers/dc1". Null and empty
        /// are treated alike for both optional values. The segments are joined as given, and
        /// escaping happens later when the caller passes the result to UriHelper.BuildEscapedUri.
        /// </summary>
        private static string GetBasePathForForestController(string forest, string domain, string server, string resourceLocation)
        {
            // The forest and domain go into the path without any check here. Callers validate both
            // with ThrowIfNullOrEmpty before building the URI, so an empty segment never reaches
            // this point from the shown callers.
            var basePath = "forests/" + forest + "/domains/" + domain;

            // Neither optional value is set, so the plain forest and domain path is used. With
            // forest "f.example" and domain "d.example" this returns
            // "forests/f.example/domains/d.example".
            if (string.IsNullOrEmpty(server) && string.IsNullOrEmpty(resourceLocation))
            {
                return basePath;
            }

            // Both values are set. The resource location segment must come before the server
            // segment, because this is the only shape that carries both.
            if (!string.IsNullOrEmpty(server) && !string.IsNullOrEmpty(resourceLocation))
            {
                return $"{basePath}/resourcelocation/{resourceLocation}/servers/{server}";
            }

            // Only the resource location is set, since the check above already handled the case
            // where both are present.
            if (!string.IsNullOrEmpty(resourceLocation))
            {
                return $"{basePath}/resourcelocation/{resourceLocation}";
            }

            // Only the server is set. This branch is the last one that can match, because each
            // earlier branch covers the other combinations.
            if (!string.IsNullOrEmpty(server))
            {
                return $"{basePath}/servers/{server}";
            }

            // This line cannot be reached with the checks above, since the four combinations of
            // set and unset are all handled. It is kept so that every code path returns a value.
            return basePath;
        }

        #endregion

        /// <summary>
        /// Dispose the client
        /// </summary>
        /// <param name="disposing">A flag indicating if disposing is occurring</param>
        protected override void Dispose(bool disposing)
        {
            // No extra resources are held by this class, so disposal is left entirely to the base.
            base.Dispose(disposing);
        }

        #region IIdentityClient Implementations

        /// <summary>
        /// Gets the base uri
        /// </summary>
        Uri IIdentityClient.BaseAddress
        {
            // The explicit interface member exposes the base class's BaseAddress through
            // IIdentityClient.
            get { return BaseAddress; }
        }

        #endregion
    }
}
