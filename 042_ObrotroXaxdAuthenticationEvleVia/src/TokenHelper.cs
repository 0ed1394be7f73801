namespace Obrotro.Xaxd.Authentication.EvleVia
{
    using System.Threading.Tasks;
    using Obrotro.CloudServices;
    using Obrotro.CloudServices.Core.ApiClient;
    using Obrotro.CloudServices.Customers.ApiClient;
    using Obrotro.CloudServices.Customers.ApiClient.Models.Customers;
    using Obrotro.CloudServices.ServiceRuntime.ApiClient;
    using Obrotro.CloudServices.Trust.Api;
    using Obrotro.CloudServices.Trust.Api.Models;

    /// <summary>
    /// Provides a set of methods that help us in validating access and authenticating requests.
    /// </summary>
    public static class TokenHelper
    {
        /// <summary>
        /// Gets the bearer token asynchronously.
        /// </summary>
        /// <param name="obviNexRouteTemplate">Route Template, will be replaced with customerId, service name etc.</param>
        /// <param name="authCode">The authentication code.</param>
        /// <param name="clientId">The client id.</param>
        /// <param name="redirectUri">The redirect URI.</param>
        /// <param name="transactionId">The transaction id for logging / tracking.</param>
        /// <param name="retries">The number of times to retry.</param>
        /// <returns>Task[System.String].</returns>
        public static async Task<string> GetBearerTokenAsync(
            string obviNexRouteTemplate, string authCode, string clientId, string redirectUri, string transactionId, int retries = 3)
        {
            string bearerToken = null;
            // Double quotes are stripped anywhere in the id, so a quoted value such as "\"abc\""
            // is sent as abc. A null id stays null.
            clientId = clientId?.Replace("\"", string.Empty);
            // The loop makes exactly "retries" attempts, so 3 gives three calls. Zero or a
            // negative value makes no call at all and returns null.
            while (retries-- > 0)
            {
                try
                {
                    // The trust service is addressed with the "root" customer, because no tenant
                    // is known before a token exists.
                    var trustUri = GenerateServiceUri(obviNexRouteTemplate, "trust", "root");
                    using (var trustClient = new TrustClient(trustUri, null, true))
                    {
                        trustClient.SetRequestSettings(new RequestSettings
                        {
                            IncomingHeaders = new IncomingHeaders
                            {
                                TransactionId = transactionId,
                            },
                        });

                        var exchangeResult = await trustClient.ExchangeAuthorizationCodeAsync(authCode, new System.Uri(redirectUri), clientId).ConfigureAwait(false);
                        bearerToken = exchangeResult?.Token;
                        if (!string.IsNullOrEmpty(bearerToken))
                        {
                            break;
                        }
                    }
                }
                catch
                {
                    // Only a thrown exception waits 500 ms before the next attempt. An empty token
                    // without an exception retries at once. Errors are swallowed, so after the
                    // last failed attempt the caller gets null and no exception.
                    System.Threading.Thread.Sleep(500);
                }
            }

            return bearerToken;
        }

        /// <summary>
        /// Gets the bearer token by secret asynchronously.
        /// </summary>
        /// <param name="obviNexRouteTemplate">Route Template, will be replaced with customerId, service name etc.</param>
        /// <param name="clientId">The client id.</param>
        /// <param name="secret">The client secret.</param>
        /// <param name="transactionId">The transaction id for logging / tracking.</param>
        /// <param name="retries">The number of times to retry.</param>
        /// <returns>Task[System.String].</returns>
        public static async Task<string> GetBearerTokenAsync(
            string obviNexRouteTemplate, string clientId, string secret, string transactionId, int retries = 3)
        {
            string bearerToken = null;
            clientId = clientId?.Replace("\"", string.Empty);
            // Same attempt count and failure handling as the authorization code overload: null
            // after all attempts fail, and a 500 ms wait only after an exception.
            while (retries-- > 0)
            {
                try
                {
                    var trustUri = GenerateServiceUri(obviNexRouteTemplate, "trust", "root");
                    using (var trustClient = new TrustClient(trustUri, null, true))
                    {
                        trustClient.SetRequestSettings(new RequestSettings
                        {
                            IncomingHeaders = new IncomingHeaders
                            {
                                TransactionId = transactionId,
                            },
                        });

                        var exchangeResult = await trustClient.ExchangeSecretAsync(clientId, secret).ConfigureAwait(false);
                        bearerToken = exchangeResult?.Token;
                        if (!string.IsNullOrEmpty(bearerToken))
                        {
                            break;
                        }
                    }
                }
                catch
                {
                    // Exceptions are swallowed here too; only the final null shows that every
                    // attempt failed.
                    System.Threading.Thread.Sleep(500);
                }
            }

            return bearerToken;
        }

        /// <summary>
        /// Gets the service state for customer asynchronously.
        /// </summary>
        /// <param name="obviNexRouteTemplate">Route Template, will be replaced with customerId, service name etc.</param>
        /// <param name="bearerToken">The bearer token.</param>
        /// <param name="customerId">The customer id.</param>
        /// <param name="serviceProfile">The service profile.</param>
        /// <param name="transactionId">The transaction id for logging / tracking.</param>
        /// <returns>Task[ServiceState].</returns>
        public static async Task<ServiceState> GetServiceStateForCustomerAsync(
            string obviNexRouteTemplate, string bearerToken, string customerId, string serviceProfile, string transactionId)
        {
            try
            {
                var serviceName = "ralvevan";

                // A profile beginning with "xaxd-" in any case is used as the service name as
                // given; any other or empty profile falls back to the default name.
                if (!string.IsNullOrEmpty(serviceProfile)
                    && serviceProfile.StartsWith("xaxd-", System.StringComparison.OrdinalIgnoreCase))
                {
                    serviceName = serviceProfile;
                }

                var coreUri = GenerateServiceUri(obviNexRouteTemplate, "core", customerId);
                using (var coreForCustomer = new CoreClient(coreUri, null, true))
                {
                    coreForCustomer.SetRequestSettings(new RequestSettings
                    {
                        BearerToken = bearerToken,
                        IncomingHeaders = new IncomingHeaders
                        {
                            TransactionId = transactionId,
                        },
                    });
                    var serviceState = await coreForCustomer.GetServiceStateAsync(serviceName).ConfigureAwait(false);

                    return serviceState.State;
                }
            }
            catch
            {
                // Every failure, including a null response or a network error, becomes Unknown, so
                // callers cannot tell an unreachable service from an unknown state.
                return ServiceState.Unknown;
            }
        }

        /// <summary>
        /// Gets the customers from token asynchronously.
        /// </summary>
        /// <param name="obviNexRouteTemplate">Route Template, will be replaced with customerId, service name etc.</param>
        /// <param name="bearerToken">The bearer token.</param>
        /// <param name="transactionId">The transaction id for logging / tracking.</param>
        /// <param name="skipFetchingServiceState">Skip the optional step if fetching customer name and serviceStatus is not needed.</param>
        /// <returns>Task[Dictionary[System.String, CustomerProperties]].</returns>
        public static async Task<System.Collections.Generic.Dictionary<string, CustomerProperties>> GetCustomersFromTokenAsync(
            string obviNexRouteTemplate, string bearerToken, string transactionId, bool skipFetchingServiceState = false)
        {
            // Keys ignore case, so two customers whose names differ only by case share one entry,
            // and the later one wins.
            var returnValue = new System.Collections.Generic.Dictionary<string, CustomerProperties>(System.StringComparer.InvariantCultureIgnoreCase);
            var obviNexUri = GenerateServiceUri(obviNexRouteTemplate, "core", "root");
            using (var core = new CustomersClient(obviNexUri, null, true))
            {
                core.SetRequestSettings(new RequestSettings
                {
                    IncomingHeaders = new IncomingHeaders
                    {
                        TransactionId = transactionId,
                    },
                });

                // The token goes only into this call's settings; the client-wide settings carry
                // just the transaction id.
                var customersResponse = await core.GetCurrentCustomersAsync(new RequestSettings
                {
                    BearerToken = bearerToken,
                }).ConfigureAwait(false);

                // A null response leaves the dictionary empty rather than failing.
                if (customersResponse != null)
                {
                    if (!skipFetchingServiceState)
                    {
                        foreach (var customerModel in customersResponse.Items)
                        {
                            // States are fetched one customer at a time, one request each, so the
                            // time grows with the number of customers. A failure yields Unknown
                            // for that customer instead of aborting the list.
                            var serviceState = await GetServiceStateForCustomerAsync(obviNexRouteTemplate, bearerToken, customerModel.Name, customerModel.ServiceProfile, transactionId).ConfigureAwait(false);
                            returnValue[customerModel.Name] = new CustomerProperties(customerModel) { ServiceState = serviceState };
                        }
                    }
                    else
                    {
                        foreach (var customerModel in customersResponse.Items)
                        {
                            // int.MaxValue is used as a marker for a state that was not fetched,
                            // distinct from Unknown, which means the fetch failed.
                            returnValue[customerModel.Name] = new CustomerProperties(customerModel) { ServiceState = (ServiceState)int.MaxValue };
                        }
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Gets the customer service profile asynchronously.
        /// </summary>
        /// <param name="obviNexRouteTemplate">Route Template, will be replaced with customerId, service name etc.</param>
        /// <param name="customerId">The customer id.</param>
        /// <param name="serviceKey">The service key.</param>
        /// <param name="serviceName">Name of the service.</param>
        /// <param name="instanceId">The service instance id.</param>
        /// <param name="transactionId">The transaction id for logging / tracking.</param>
        /// <returns>Task[System.String].</returns>
        public static async Task<string> GetCustomerServiceProfileAsync(
            string obviNexRouteTemplate, string customerId, string serviceKey, string serviceName, string instanceId, string transactionId)
        {
            var serviceParameters = new ServiceKeyParameters
            {
                SigningKey = serviceKey,
                ServiceName = serviceName,
                InstanceId = instanceId,
            };

            var serviceUri = GenerateServiceUri(obviNexRouteTemplate, "core", customerId);
            // This client signs with the service key rather than a bearer token, so no user token
            // is needed.
            using (var core = new CustomersClient(new System.Uri(serviceUri), serviceParameters, null, true))
            {
                core.SetRequestSettings(new RequestSettings
                {
                    IncomingHeaders = new IncomingHeaders
                    {
                        TransactionId = transactionId,
                    },
                });
                var model = await core.GetCustomerAsync(customerId, false).ConfigureAwait(false);

                // Returns null when the customer is not found or has no profile.
                return model != null && model.ServiceProfile != null ? model.ServiceProfile : null;
            }
        }

        /// <summary>
        /// Generates the service URI.
        /// </summary>
        /// <param name="format">The route template format.</param>
        /// <param name="service">The service.</param>
        /// <param name="customer">The customer id.</param>
        /// <returns>System.String.</returns>
        private static string GenerateServiceUri(string format, string service, string customer)
        {
            if (!string.IsNullOrEmpty(customer))
            {
                // The placeholders stay in place when no customer is given.
                format = format.Replace("[customerid]", customer).Replace("[customer]", customer);
            }

            if (!string.IsNullOrEmpty(service))
            {
                format = format.Replace("[service]", service);
            }

            return format.ToLowerInvariant();
        }
    }
}
