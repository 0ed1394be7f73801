using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Security.Claims;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Rest.Client.Core;
using Obrotro.Xaxd.Signer.Client;
using Obrotro.Xaxd.Utils.Objectpool;

using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Logging;

namespace Obrotro.Xaxd.Cloud.AclStore
{
    /// <summary>
    /// Convenience extension methods created to integrate the AclStore rest client and AclPolicyEvaluator.
    /// </summary>
    public static class ClientExtensionMethods
    {
        private const string IsSelfServiceClaim = "IsSelf";
        private const string ServiceRole = "Service";
        private const string UserRole = "User";
        private const string IsAdminClaim = "Administrator";

        /// <summary>
        /// Gets the ACL store URL.
        /// </summary>
        /// <param name="location">The location of the ACL store, can be DeploymentType and a Region.</param>
        /// <returns>Url of the ACL store.</returns>
        public static Uri GetAclStoreUrl(this (DeploymentType deploymentType, Region region) location)
        {
            // Unlisted combinations, such as Stg with a non-public region, return null instead of
            // throwing.
            return (location.deploymentType, location.region) switch
            {
                (DeploymentType.Stg, Region.Public)             => new Uri("https://datastore.stg.example"),
                (DeploymentType.Bvt, Region.Public)             => new Uri("https://datastore.bvt.example"),
                (DeploymentType.Production, Region.Public)      => new Uri("https://datastore.prod.example"),
                (DeploymentType.Production, Region.Eu)          => new Uri("https://datastore-eu.prod.example"),
                (DeploymentType.Production, Region.Ap)          => new Uri("https://datastore-ap-s.prod.example"),
                (DeploymentType.Production, Region.Jp)          => new Uri("https://datastore.prod-jp.example"),
                (DeploymentType.Production, Region.Us)          => new Uri("https://datastore.prod-us.example"),
                (DeploymentType.ObviNex, Region.Public)     => new Uri("https://datastore.live.example"),
                (DeploymentType.ObviNex, Region.Eu)         => new Uri("https://datastore-eu.live.example"),
                (DeploymentType.ObviNex, Region.Ap)         => new Uri("https://datastore-ap-s.live.example"),
                (DeploymentType.ObviNex, Region.Jp)         => new Uri("https://datastore.live-jp.example"),
                (DeploymentType.ObviNex, Region.Us)         => new Uri("https://datastore.live-us.example"),
                _ => null
            };
        }

        /// <summary>
        /// Gets a preconfigured ACL store client based on URL.
        /// </summary>
        /// <param name="url">Url of the client.</param>
        /// <param name="profileStore">The profile store.</param>
        /// <param name="profile">The profile.</param>
        /// <param name="useAnonymousAccess">Indicates if anonymous access is allowed.</param>
        /// <param name="logger">The optional logger instance.</param>
        /// <returns>A configured ACL store client.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "No need to change existing code")]
        public static Client GetAclStoreClient(this Uri url, string profileStore, string profile, bool useAnonymousAccess, ILogger logger = null)
        {
            var clientConfiguration = url.GetClientConfiguration<AclStoreClientConfiguration>(profileStore, profile, useAnonymousAccess, null, logger);

            return new Client(clientConfiguration);
        }

        /// <summary>
        /// Gets the ACL store client based on the provided configuration.
        /// </summary>
        /// <param name="configuration">The client configuration.</param>
        /// <returns>A configured ACL store client.</returns>
        public static IClient GetAclStoreClient(this AclStoreClientConfiguration configuration)
        {
            ServiceCollection services = new ServiceCollection();
            services.AddAclStoreClient(configuration);

            // Each call builds a new service provider, so clients from separate calls share no
            // singletons.
            return services
                .BuildServiceProvider()
                .GetRequiredService<IClient>();
        }

        /// <summary>
        /// Gets the ACL store client configuration.
        /// </summary>
        /// <param name="url">The store Url. </param>
        /// <param name="authProfile">The authentication profile.</param>
        /// <param name="providerPath">The provider path where the ACL is stored.</param>
        /// <param name="requestTimeout">The request timeout used when connecting to the ACL store.</param>
        /// <param name="logger">The logger object. </param>
        /// <returns>ACL client configuration.</returns>
        [SuppressMessage("Microsoft.Globalization", "CA1062:ValidateArgumentsOfPublicMethods", Justification = "Exception thrown")]
        public static AclStoreClientConfiguration GetAclStoreClientConfiguration(this string url, IAuthenticationProfile authProfile, string providerPath, TimeSpan requestTimeout, ILogger logger)
        {
            if (url == null)
            {
                throw new ArgumentNullException(nameof(url));
            }

            if (authProfile == null)
            {
                throw new ArgumentNullException(nameof(authProfile));
            }

            // Anonymous access is always disabled for configurations built here.
            var configuration = new Uri(url).GetClientConfiguration<AclStoreClientConfiguration>(authProfile, false, null, null);
            configuration.Timeout = requestTimeout;
            configuration.ProviderPath = providerPath;
            configuration.Logger = logger;

            return configuration;
        }

        /// <summary>
        /// Gets the ACL store client configuration from a configuration section.
        /// </summary>
        /// <param name="section">The configuration section.</param>
        /// <returns>A client configuration.</returns>
        public static AclStoreClientConfiguration GetAclStoreClientConfiguration(this IConfiguration section)
        {
            return GetClientConfiguration(section);
        }

        /// <summary>
        /// Adds the ACL store client to the collection.
        /// </summary>
        /// <param name="services">Collection of existing dependency services.</param>
        /// <param name="configuration">The client configuration.</param>
        /// <returns>A new collection including ACL store client.</returns>
        public static IServiceCollection AddAclStoreClient(this IServiceCollection services, AclStoreClientConfiguration configuration)
        {
            if (services == null)
            {
                throw new ArgumentNullException(nameof(services));
            }

            // The configuration is registered before the typed client so the client's constructor
            // can resolve it.
            services.AddSingleton(configuration);

            // Any backend type other than Http or File registers no IClient, and
            // GetRequiredService then throws.
            if (configuration.BackendType == AclStoreClientBackendType.Http)
            {
                services.AddHttpClient<Client>(configuration, null);
                // TryAdd keeps any IClient already registered, so a second call does not replace
                // the first backend.
                services.TryAdd(ServiceDescriptor.Singleton<IClient, Client>());
            }
            else if (configuration.BackendType == AclStoreClientBackendType.File)
            {
                services.AddHttpClient<ClientWithFileBackend>(configuration, null);
                services.TryAdd(ServiceDescriptor.Singleton<IClient, ClientWithFileBackend>());
            }

            return services;
        }

        /// <summary>
        /// Checks the access policy for the specified resource on the specified client.  A return of normally
        /// indicates that the specified identity access is allowed the specified permissions and otherwise unauthorized
        /// exception is thrown.
        /// </summary>
        /// <param name="client">The client being used.</param>
        /// <param name="serviceType">The service type to use for the category.</param>
        /// <param name="serviceAltType">The alternate service type to use for the category.</param>
        /// <param name="resourceId">The resource specific identifier.</param>
        /// <param name="serviceName">The identity of service.</param>
        /// <param name="authProvider">The authentication provider.</param>
        /// <param name="permissions">The list of permissions to check.</param>
        /// <param name="logger">The logger object.</param>
        /// <param name="exemptions">The list of identities that never need access checks.</param>
        /// <param name="correlationId">The correlation id used in the http requests for logging.</param>
        /// <param name="parameters">Additional parameters to pass during the evaluation.</param>
        /// <returns>Async task of checking access.</returns>
        public static async Task CheckAccessAsync(this IClient client, string serviceType, string serviceAltType, string resourceId, string serviceName, string authProvider, string[] permissions, ILogger logger, string[] exemptions = null, string correlationId = null, IDictionary<string, string> parameters = null)
        {
            // Wraps the service name in a principal with no roles, so the self-service and
            // administrator shortcuts never apply to this path.
            IPrincipal identity = ServiceNameToPrincipal(serviceName, authProvider);
            await CheckAccessAsync(client, serviceType, serviceAltType, resourceId, identity, permissions, logger, exemptions, correlationId, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Checks the access for the specified resource on the specified client.  If the ACL cache has
        /// no entry for the specified resource, the ACL store is called to check if any resources matching
        /// the path and ID is authorized for the currently logged in user or group of users (if scopes are
        /// used for grouping users). A return of normally indicates that identity access is allowed the
        /// specified permissions and otherwise unauthorized exception is thrown.
        /// </summary>
        /// <param name="client">The client being used.</param>
        /// <param name="aclCategory">The ACL category within the store. </param>
        /// <param name="aclAltCategory">The alternate ACL category within the store, used for legacy resources which have alternate ACL category.</param>
        /// <param name="resourceId">The resource specific identifier.</param>
        /// <param name="identity">The identity of the current user or user scope.</param>
        /// <param name="permissions">The list of permissions to check.</param>
        /// <param name="logger">The logger object.</param>
        /// <param name="exemptions">The list of identities that never need access checks.</param>
        /// <param name="correlationId">The correlation id used in the http requests for logging.</param>
        /// <param name="parameters">Additional parameters to pass during the evaluation.</param>
        /// <returns>Async task of checking access.</returns>
        public static Task CheckAccessAsync(this IClient client, string aclCategory, string aclAltCategory, string resourceId, IPrincipal identity, string[] permissions, ILogger logger, string[] exemptions = null, string correlationId = null, IDictionary<string, string> parameters = null)
        {
            // Passing null as the file client means only the http backend is consulted.
            return CheckAccessAsync(client, null, aclCategory, aclAltCategory, resourceId, identity, permissions, logger, exemptions, correlationId, parameters);
        }

        /// <summary>
        /// Checks the access for the specified resource on the specified client falling back to a file client. If the
        /// http client fails to fetch an Acl or if its response is null, fileClient is used to fetch the Acl.
        /// </summary>
        /// <param name="httpClient">The http protocol remote client.</param>
        /// <param name="fileClient">The file protocol local client.</param>
        /// <param name="aclCategory">The ACL category to check access on.</param>
        /// <param name="aclAltCategory">The alternate ACL category to check access on.</param>
        /// <param name="resourceId">The resource specific identifier.</param>
        /// <param name="identity">The identity of the current user or user scope.</param>
        /// <param name="permissions">The list of permissions to check.</param>
        /// <param name="logger">The logger object.</param>
        /// <param name="exemptions">The list of identities that never need access checks.</param>
        /// <param name="correlationId">The correlation id used in the http requests for logging.</param>
        /// <param name="parameters">Additional parameters to pass during the evaluation.</param>
        /// <returns>Async task of checking access.</returns>
        [SuppressMessage("Microsoft.Globalization", "CA1062:ValidateArgumentsOfPublicMethods", Justification = "Exception thrown")]
        public static async Task CheckAccessAsync(this IClient httpClient, IClient fileClient, string aclCategory, string aclAltCategory, string resourceId, IPrincipal identity, string[] permissions, ILogger logger, string[] exemptions = null, string correlationId = null, IDictionary<string, string> parameters = null)
        {
            // The argument checks run before any fetch. An empty category or resource id is
            // rejected the same as null.
            if (identity == null)
            {
                throw new ArgumentNullException(nameof(identity));
            }

            if (string.IsNullOrEmpty(aclCategory))
            {
                throw new ArgumentNullException(nameof(aclCategory));
            }

            if (string.IsNullOrEmpty(resourceId))
            {
                throw new ArgumentNullException(nameof(resourceId));
            }

            Acl acl = null;

            // Provider is either CWC or from static storage
            string provider = identity.Identity?.AuthenticationType?.ToLowerInvariant() ?? "cwc";
            // This branch only runs when AuthenticationType is an empty string. A null
            // AuthenticationType has already become "cwc" above.
            if (string.IsNullOrEmpty(provider) && httpClient.Configuration.ExtendedConfiguration.ContainsKey("Provider"))
            {
                provider = (string)httpClient.Configuration.ExtendedConfiguration["Provider"];
            }

            string identityName = identity.Identity?.Name?.ToLowerInvariant() ?? "anonymous";

            // Kind of sucks, but really stuck addressing two problems together, the store does NOT support scoping and
            // the legacy resource usage of category ALT.
            var split = aclCategory.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            var unscopedCategory = split.Length > 1 ? split[0] : null;
            var altSplit = !string.IsNullOrEmpty(aclAltCategory) ? aclAltCategory.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries) : null;
            var unscopedAlt = altSplit != null && altSplit.Length > 1 ? altSplit[0] : null;

            // The order is exact category, unscoped category, alternate category, then unscoped
            // alternate. This order is what the evaluator receives.
            List<string> categoriesToCheck = new List<string>() { aclCategory };

            // The store key
            string fullIdentity = string.Format(CultureInfo.InvariantCulture, "{0}\\{1}", provider, identityName).ToLowerInvariant();

            var cacheConfig = httpClient.Configuration as AclStoreClientConfiguration;

            if (unscopedCategory != null)
            {
                categoriesToCheck.Add(unscopedCategory);
            }

            if (!string.IsNullOrEmpty(aclAltCategory))
            {
                categoriesToCheck.Add(aclAltCategory);
            }

            if (unscopedAlt != null)
            {
                categoriesToCheck.Add(unscopedAlt);
            }

            // Self-calling services skip exemptions and ACL lookup entirely. bool.Parse throws a
            // FormatException if the IsSelf claim holds anything other than "true" or "false" in
            // any letter case.
            if (identity.IsInRole(ServiceRole) && identity.Identity.IsAuthenticated)
            {
                var claim = (identity as ClaimsPrincipal)?.Claims.FirstOrDefault(c => c.Type == IsSelfServiceClaim)?.Value ?? "false";
                if (bool.Parse(claim))
                {
                    logger?.LogDebug("CheckAccessAsync: Caller '{fullIdentity}' is identified as self, granting full access", fullIdentity);
                    return;
                }
            }

            // Exemptions are wildcard patterns matched case-insensitively against the whole key.
            // For example, "cwc\svc-*" exempts "cwc\svc-build".
            if (exemptions != null && exemptions.Any(s => WildcardMatch(fullIdentity, s, false)))
            {
                logger?.LogDebug("CheckAccessAsync: Caller '{fullIdentity}' is in the exempt list, granting access", fullIdentity);
                return;
            }

            string providerPath = cacheConfig?.ProviderPath;
            // An explicitly configured ProviderPath wins. The extended configuration entry is only
            // a fallback when that value is null or empty.
            if (string.IsNullOrEmpty(providerPath) && httpClient.Configuration.ExtendedConfiguration.ContainsKey("ProviderPath"))
            {
                providerPath = (string)httpClient.Configuration.ExtendedConfiguration["ProviderPath"];
            }

            // There are four scenarios to consider, the user has an ACL, the user is anonymous, http backend available or not available.
            // cases:
            // 1) user has Acl, HttpBackend normal. Fetch Acl from Http, eval Acl
            // 2) user has Acl, HttpBackend fail, FileBackend available. Fetch Acl from File, eval Acl
            // 3) user has no Acl, fetch {identity}, other normal conditions
            try
            {
                // Http failures are logged and swallowed so the file backend and template lookups
                // can still be tried. A failed fetch leaves acl null.
                acl = await httpClient.GetCachedAclAsync(providerPath, provider, identityName, correlationId).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                logger?.LogError(ex, "CheckAccessAsync: Failed to fetch ACL (http-backend), providerPath:'{providerPath}', provider:'{provider}', identityName:'{identityName}'. Unexpected exception: {ex}", providerPath, provider, identityName, ex.Message);
            }

            // Without a file client, each step goes straight from the http result to the next
            // lookup.
            if (fileClient is not null)
            {
                try
                {
                    if (fileClient is not null)
                    {
                        // The file backend is asked only when the http backend threw or returned
                        // no ACL. A real ACL from http is never replaced by the file copy.
                        if (acl is null || ReferenceEquals(acl, httpClient.NonExistentAcl))
                        {
                            acl = await fileClient.GetCachedAclAsync(providerPath, provider, identityName, correlationId).ConfigureAwait(false);
                        }
                    }
                }
                catch (Exception ex)
                {
                    logger?.LogError(ex, "CheckAccessAsync: Failed to fetch ACL (file-backend), providerPath:'{providerPath}', provider:'{provider}', identityName:'{identityName}'. Unexpected exception: {ex}", providerPath, provider, identityName, ex.Message);
                }
            }

            // Reached when neither backend returned a usable ACL for the caller's own name. Both a
            // null result and the client's NonExistentAcl sentinel count as "no ACL". The sentinel
            // is compared by reference, so only that exact instance counts as missing.
            if (acl == null || ReferenceEquals(acl, httpClient.NonExistentAcl))
            {
                // Anonymous callers never reach the "{identity}" template, so they are only
                // granted access by an ACL stored under the name "anonymous".
                if (!identityName.Equals("anonymous", StringComparison.OrdinalIgnoreCase))
                {
                    try
                    {
                        // Falls back to the shared "{identity}" entry, so a caller without a
                        // personal ACL can still be granted access by a generic template. The
                        // "identityName" evaluation parameter still carries the real caller name.
                        acl = await httpClient.GetCachedAclAsync(providerPath, provider, "{identity}", correlationId).ConfigureAwait(false);
                    }
                    catch (Exception ex)
                    {
                        logger?.LogError(ex, "CheckAccessAsync: Failed to fetch ACL (http-backend), providerPath:'{providerPath}', provider:'{provider}', identityName:'{identityName}'. Unexpected exception: {ex}", providerPath, provider, "{identity}", ex.Message);
                    }

                    if (fileClient is not null)
                    {
                        if (acl is null || ReferenceEquals(acl, httpClient.NonExistentAcl))
                        {
                            try
                            {
                                acl = await fileClient.GetCachedAclAsync(providerPath, provider, "{identity}", correlationId).ConfigureAwait(false);
                            }
                            catch (Exception ex)
                            {
                                logger?.LogError(ex, "CheckAccessAsync: Failed to fetch ACL (file-backend), providerPath:'{providerPath}', provider:'{provider}', identityName:'{identityName}'. Unexpected exception: {ex}", providerPath, provider, "{identity}", ex.Message);
                            }
                        }
                    }
                }
            }

            if (acl != null)
            {
                Dictionary<string, string> defaultParameters = new Dictionary<string, string>()
                {
                    { "identity", identityName },
                    { "provider", provider },
                    { "resource", resourceId },
                };

                if (parameters != null)
                {
                    foreach (var kvp in parameters)
                    {
                        // Caller-supplied parameters are applied after the defaults, so a key such
                        // as "identity", "provider" or "resource" overrides the computed value.
                        defaultParameters[kvp.Key] = kvp.Value;
                    }
                }

                // Any response other than Allowed falls through to the administrator check and
                // then to denial. Access is never granted by default.
                if (AclPolicyEvaluator.Eval(acl, categoriesToCheck, permissions, resourceId, defaultParameters, logger) == AclPolicyEvaluator.Response.Allowed)
                {
                    return;
                }

                // The use is in the User role and may not have an ACL item or item may not give access, test for Administrator
                if (identity.IsInRole(UserRole) && identity.Identity.IsAuthenticated)
                {
                    var adminAllow = (identity as ClaimsPrincipal)?.Claims.FirstOrDefault(c => c.Type == IsAdminClaim)?.Value ?? string.Empty;
                    if (!string.IsNullOrWhiteSpace(adminAllow) && adminAllow.Equals("Full", StringComparison.OrdinalIgnoreCase))
                    {
                        // Only a "Full" Administrator claim replaces the ACL with the
                        // "{administrator}" entry. Exceptions from this fetch are not caught and
                        // propagate to the caller. If the claim is absent, the next line
                        // re-evaluates the same ACL that already failed, so the result is still a
                        // denial.
                        acl = await httpClient.GetCachedAclAsync(providerPath, provider, "{administrator}", correlationId).ConfigureAwait(false);
                    }

                    // The same categories, permissions and parameters are used, so administrator
                    // rights are judged against the same resource as the caller's own ACL.
                    if (acl != null && AclPolicyEvaluator.Eval(acl, categoriesToCheck, permissions, resourceId, defaultParameters, logger) == AclPolicyEvaluator.Response.Allowed)
                    {
                        return;
                    }
                }
            }

            // Everything has been exhausted, access is denied.
            string reason = $"CheckAccessAsync: No ACL grant patterns matched for '{resourceId}', DENY '{string.Join(",", permissions)}' access to '{identityName}'";
            logger?.LogWarning(reason);
            // A denial is reported only by this exception. Returning normally from the method
            // means access was granted.
            throw new UnauthorizedAccessException(reason);
        }

        private static AclStoreClientConfiguration GetClientConfiguration(IConfiguration section)
        {
            // A missing Enabled value means disabled. bool.Parse throws on text other than true or
            // false.
            string enabled = section.GetSection("AccessControl:Enabled")?.Value ?? "False";
            bool enableAcTest = !string.IsNullOrEmpty(enabled) && bool.Parse(enabled);
            // For example, "/Tenants/Acl/" becomes "tenants/acl", so slashes and case in settings
            // do not change the lookup path.
            string providerPath = section.GetSection("AccessControl:ProviderPath")?.Value?.Trim(new char[] { '/' })?.ToLowerInvariant(); // Drop leading and trailing slashes, be case insensitive
            string backendType = section.GetSection("AccessControl:BackendType")?.Value ?? "http";

            // When access control is disabled, null is returned instead of a configuration.
            if (enableAcTest)
            {
                // Url is required when access control is enabled. A missing value makes the Uri
                // constructor throw.
                string url = section.GetSection("AccessControl:Url").Value;
                var configuration = new AclStoreClientConfiguration
                {
                    RequestSigner = section.GetRequestSigner("AccessControl"),
                    BaseAddress = new Uri(url),
                    ProviderPath = providerPath
                };

                // An unrecognised BackendType keeps the configuration's default backend instead of
                // failing. Matching ignores letter case.
                if (Enum.TryParse(backendType, true, out AclStoreClientBackendType backendTypeValue))
                {
                    configuration.BackendType = backendTypeValue;
                }

                // The ACL path requires the provider and name, these are well defined in the client so put in a dictionary
                configuration.ExtendedConfiguration.Add("Provider", configuration.RequestSigner.Name.ToLowerInvariant());
                configuration.ExtendedConfiguration.Add("ProviderPath", providerPath);

                string headerBlacklist = section.GetSection("AccessControl:HeaderBlacklist")?.Value;
                configuration.ExtendedConfiguration.AddBlackListedHeaders(headerBlacklist);

                // If the file load mechanism is used, there are other settings that need to be present.
                if (configuration.BackendType == AclStoreClientBackendType.File)
                {
                    // AclDefinitions is always added for the file backend, even when empty. The
                    // two optional settings are added only when present.
                    string aclDefinitions = section.GetSection("AccessControl:AclDefinitions")?.Value ?? string.Empty;
                    string policyDefinitions = section.GetSection("AccessControl:PolicyDefinitions")?.Value ?? string.Empty;
                    string serviceProfile = section.GetSection("AccessControl:ServiceProfile")?.Value ?? string.Empty;

                    configuration.ExtendedConfiguration.Add("AclDefinitions", aclDefinitions);
                    if (!string.IsNullOrEmpty(policyDefinitions))
                    {
                        configuration.ExtendedConfiguration.Add("PolicyDefinitions", policyDefinitions);
                    }

                    if (!string.IsNullOrEmpty(serviceProfile))
                    {
                        configuration.ExtendedConfiguration.Add("ServiceProfile", serviceProfile);
                    }
                }

                return configuration;
            }

            return null;
        }

        private static bool WildcardMatch(string input, string wildcard, bool caseSensitive)
        {
            // The pattern is escaped first so that only '*' and '?' act as wildcards. '*' matches
            // any run of characters and '?' matches exactly one. The anchors make the pattern
            // match the whole input.
            string regexMatch = Regex.Escape(wildcard)
                .Replace(@"\*", ".*", System.StringComparison.Ordinal)
                .Replace(@"\?", ".", System.StringComparison.Ordinal);

            StringBuilder pattern = StringBuilderPool.Allocate();
            try
            {
                pattern.AppendFormat(CultureInfo.InvariantCulture, "^{0}$", regexMatch);
                Regex r = new Regex(pattern.ToString(), caseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase);
                return r.IsMatch(input);
            }
            finally
            {
                // The builder is returned to the pool even when the regex throws.
                StringBuilderPool.Free(pattern);
            }
        }

        internal static IPrincipal ServiceNameToPrincipal(this string serviceName, string authProvider)
        {
            // The name is lower-cased to match the lower-cased keys used during access checks. The
            // principal has no roles.
            return new GenericPrincipal(new GenericIdentity(serviceName.ToLowerInvariant(), authProvider), null);
        }
    }
}
