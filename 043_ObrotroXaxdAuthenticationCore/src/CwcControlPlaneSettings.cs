namespace Obrotro.Xaxd.Authentication.Core
{
    using System;
    using Obrotro.Xaxd.Utils.Strings;

    /// <summary>
    /// Defines settings necessary to set up an auth provider to talk to CWC control plane.
    /// </summary>
    public sealed class CwcControlPlaneSettings
    {
        /// <summary>
        /// These marker strings are matched case-insensitively inside UriTemplate by GetCwsUrl.
        /// </summary>
        public static readonly string CwsUrlServiceFormat = "[service]";
        public static readonly string CwsUrlCustomerFormat = "[customer]";

        public CwcControlPlaneSettings(
            string id,
            string uriTemplate,
            string serviceKey,
            string serviceName,
            string instanceId,
            string tenantId,
            bool skipServiceProfileValidation = true,
            bool refreshCacheAsynchronously = false,
            int circuitBreakerFailureThreshold = 10,
            int circuitBreakerSuccessThreshold = 2,
            string circuitBreakerResetTimeout = "30s",
            string requestTimeout = "10s",
            bool fetchUserClaims = true,
            bool fetchUserGroups = true,
            bool fetchDirectoryClaims = true,
            bool fetchAdminClaims = true,
            bool allowCustomAdministrators = true)
        {
            // The id is the only argument rejected when empty as well as when null. The template,
            // key and name below reject only null, and the tenant and instance ids are stored
            // unchecked and may be null.
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentNullException(nameof(id), Resource.ControlPlaneIdNotSpecified);
            }

            Id = id;
            TenantId = tenantId;
            InstanceId = instanceId;
            // The template's placeholders are not checked here. A template lacking "[service]" is
            // accepted and only fails later, when GetCwsUrl is called.
            UriTemplate = uriTemplate ?? throw new ArgumentNullException(nameof(uriTemplate), Resource.CwcServiceUriTemplateNotSpecified);
            ServiceKey = serviceKey ?? throw new ArgumentNullException(nameof(serviceKey), Resource.CwcServiceKeyNotSpecified);
            ServiceName = serviceName ?? throw new ArgumentNullException(nameof(serviceName), Resource.CwcServiceNameSpecified);
            SkipServiceProfileValidation = skipServiceProfileValidation;
            RefreshCacheAsynchronously = refreshCacheAsynchronously;
            // The circuit breaker thresholds are stored as given, with no range check, so zero or
            // negative values pass through unchanged.
            CircuitBreakerFailureThreshold = circuitBreakerFailureThreshold;
            CircuitBreakerSuccessThreshold = circuitBreakerSuccessThreshold;
            // Both timeout strings are converted once, at construction, so a value that cannot be
            // converted surfaces while the settings are built rather than at request time. The
            // defaults "30s" and "10s" go through the same conversion.
            CircuitBreakerResetTimeout = circuitBreakerResetTimeout.ToTimeSpan();
            RequestTimeout = requestTimeout.ToTimeSpan();
            FetchUserClaims = fetchUserClaims;
            FetchUserGroups = fetchUserGroups;
            FetchDirectoryClaims = fetchDirectoryClaims;
            FetchAdminClaims = fetchAdminClaims;
            AllowCustomAdministrators = allowCustomAdministrators;
        }

        /// <summary>
        /// Gets a cache key identifying this Control planes settings.
        /// </summary>
        public string Id { get; }

        /// <summary>
        /// Gets the Cws URL template for this Control planes settings. Callers can easily construct the CWS URL for
        /// a particular customer with the help of <see cref="GetCwsUrl"/>.
        /// e.g. "https://cws.example/[service]/v1/[customer]".
        /// </summary>
        public string UriTemplate { get; }

        /// <summary>
        /// Gets the key to validate that the Cws is genuine.
        /// </summary>
        public string ServiceKey { get; }

        /// <summary>
        /// Gets the name of the Cws that can be used to validate that the Cws is genuine.
        /// </summary>
        public string ServiceName { get; }

        /// <summary>
        /// Gets the InstanceId header value to be sent along to the head of the CWS configuration (HoC).
        /// </summary>
        public string InstanceId { get; }

        /// <summary>
        /// Gets the TenandId value to be sent along to the head of the CWS configuration (HoC).
        /// </summary>
        public string TenantId { get; }

        /// <summary>
        /// Gets a value specifying whether to skip the service profile validation.
        /// </summary>
        public bool SkipServiceProfileValidation { get; }

        /// <summary>
        /// Gets a value specifying whether to use a timer based caching or a stale-while-revalidate based caching
        /// strategy to update the control planes settings.
        /// </summary>
        public bool RefreshCacheAsynchronously { get; }

        /// <summary>
        /// Gets the number of times a request can fail before the circuit breaker starts blocking calls.
        /// </summary>
        public int CircuitBreakerFailureThreshold { get; }

        /// <summary>
        /// Gets the number of times a request must succeed before the circuit breaker stops blocking calls.
        /// </summary>
        public int CircuitBreakerSuccessThreshold { get; }

        /// <summary>
        /// Gets the amount of time the circuit breaker blocks calls before trying to make a call again.
        /// </summary>
        public TimeSpan CircuitBreakerResetTimeout { get; }

        /// <summary>
        /// Gets the amount of time to wait before request abandons (circuit break) request.
        /// </summary>
        public TimeSpan RequestTimeout { get; }

        /// <summary>
        /// Gets a bool specifying if we should read the control planes for user claims.
        /// Disable if these settings[kinda] exist in the runtime settings.
        /// </summary>
        public bool FetchUserClaims { get; }

        /// <summary>
        /// Gets a bool specifying if we should read the control planes for user groups.
        /// Disable if these settings[kinda] exist in the runtime settings.
        /// </summary>
        public bool FetchUserGroups { get; }

        /// <summary>
        /// Gets a bool specifying if we should read the control planes for directory user claims.
        /// Disable if these settings[kinda] exist in the runtime settings.
        /// </summary>
        public bool FetchDirectoryClaims { get; }

        /// <summary>
        /// Gets a bool specifying if we should read the control planes for custom administrators.
        /// </summary>
        public bool AllowCustomAdministrators { get; }

        /// <summary>
        /// Gets a bool specifying if we should read the control planes for admin user claims.
        /// Disable if these settings[kinda] exist in the runtime settings.
        /// </summary>
        public bool FetchAdminClaims { get; }

        /// <summary>
        /// Gets a fully qualified URL for a customer to talk to Obrotro Workspace configuration.
        /// </summary>
        /// <param name="service">Obrotro Workspace configuration service.</param>
        /// <param name="customerId">Customer's identity.</param>
        /// <returns>URL to Obrotro Workspace configuration for a particular customer.</returns>
        public Uri GetCwsUrl(string service, string customerId)
        {
            // The service placeholder is mandatory, but the customer placeholder is optional. A
            // template without one is rejected here, before any replacement, so no URL is ever
            // built with the service left out.
            if (!UriTemplate.Contains(CwsUrlServiceFormat, StringComparison.OrdinalIgnoreCase))
            {
                throw new FormatException($"{UriTemplate} does not contain service format string '{CwsUrlServiceFormat}'");
            }

            // The placeholders are matched ignoring case, so "[Service]" and "[SERVICE]" in the
            // template are replaced as well.
            var resolvedUri = UriTemplate.Replace(CwsUrlServiceFormat, service, StringComparison.OrdinalIgnoreCase);
            // The test runs against the original template rather than the resolved string. The
            // choice between inserting the customer id and appending it therefore depends only on
            // what the template contains.
            if (UriTemplate.Contains(CwsUrlCustomerFormat, StringComparison.OrdinalIgnoreCase))
            {
                return new Uri(resolvedUri.Replace(CwsUrlCustomerFormat, customerId, StringComparison.OrdinalIgnoreCase));
            }

            var baseUri = resolvedUri.EndsWith("/", StringComparison.Ordinal) ? resolvedUri : resolvedUri + "/";
            return new Uri(new Uri(baseUri), customerId);
        }
    }
}
