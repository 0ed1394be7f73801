// Stand-in for the cloud sign-in client's handle (CCAuthHandle), written from its callers (041, 042
// CCAuthHandleWrapper, 071 RestClient, 093, 095 CwsAuthentication). It makes and checks the CWSAuth
// Authorization header against the cloud stand-in (stubs/CloudStandIn, Trust/TrustRoutes.cs):
//  * A service's key is registered once with the stand-in (PUT /api/trust/v1/service_keys/{name}
//    {"serviceKey": K, "isMultiTenantService": b, "serviceProfile": p}); the key itself stays there.
//  * Service-key token (CreateServiceKey), sent as 'CWSAuth service="TOKEN"': base64 of the JSON
//    {Service, Instance, Method, Uri, Time (unix seconds)} + "." + base64 of its RSA-SHA256 signature
//    under the RSASigner's private key. It is valid when it was made for the request being checked
//    (method and absolute URI), less than 5 minutes ago, and its signature verifies under a public key
//    the stand-in serves for the named service (GET {trust}/servicekeys/{name}).
//  * HMAC header of 064/015, 'CWSAuth service=S, instance=I, signature=B64' (HMAC-SHA256 of "METHOD
//    absolute-uri" under S's key): only the stand-in holds the key, so it is asked
//    (POST {trust}/servicekeys/{S}/verify).
//  * Bearer token, 'CWSAuth bearer=T': the stand-in that issued T is asked (POST {trust}/tokens/validate);
//    T must be live and issued for the request's customer. The claims asked for are filled from what
//    the stand-in issued T with: FetchUserClaims gives UserClaims (the user's Oid, Sid, Upn, Email; the
//    Oid is the client id for a user the stand-in's directory does not hold) and UserPrincipal (the
//    Upn, else the client id), FetchUserGroups gives UserGroups ("OID:x"/"SID:x"), FetchDirectoryClaims
//    gives DirectoryClaims. With FetchAdminClaims the user's policies are read from the policy-sets
//    service (POST {policysets}/policySets/query) into AdminClaims, with the user's groups as its Groups.
//  {trust} and {policysets} are RouteTemplate with [service] = trust/policysets and [customer] = the
//  request's customer (root when none). Anything else is refused with a non-Ok AuthorizationCode.
//  CheckAccess grants when one of the AdminClaims' policies covers every required permission and
//  scope, compared segment by segment (':'), ignoring case; a granted "*" or a required "ANY" matches
//  any segment.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Obrotro.CloudServices.Security.CCAuth.Cryptography;
using Obrotro.CloudServices.Security.CCAuth.Logging;
using Obrotro.CloudServices.Security.CCAuth.Net;
using Obrotro.CloudServices.Security.CCAuth.Security;

namespace Obrotro.CloudServices.Security.CCAuth
{
    public sealed class CCAuthHandle : IDisposable
    {
        private const string Scheme = "CWSAuth";
        private static readonly TimeSpan MaxAge = TimeSpan.FromMinutes(5);
        private static readonly JsonSerializerOptions Json = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };

        private readonly CCAuthHandleOptions _options;
        private readonly CCAuthOptions _config;
        private readonly IRequestHandler _requestHandler;
        private readonly bool _disposeRequestHandler;

        public CCAuthHandle(CCAuthOptions options)
            : this(new CCAuthHandleOptions { ConfigurationOptions = options })
        {
        }

        public CCAuthHandle(CCAuthHandleOptions options)
        {
            _options = options ?? throw new ArgumentNullException(nameof(options));
            _config = options.ConfigurationOptions ?? new CCAuthOptions();
            _requestHandler = options.RequestHandler ?? new HttpRequestHandler(new HttpClientHandler(), true);
            _disposeRequestHandler = options.RequestHandler == null || options.DisposeRequestHandler;
        }

        // ----- creating headers -----

        /// <summary>Signs the request (service, instance, method, URI, time) with the handle's signer.</summary>
        public string CreateServiceKey(RequestMessage request)
        {
            if (_options.Signer == null || string.IsNullOrEmpty(_config.ServiceName))
            {
                throw new InvalidOperationException("A service key needs a signer and a service name.");
            }

            var payload = JsonSerializer.SerializeToUtf8Bytes(new KeyPayload
            {
                Service = _config.ServiceName,
                Instance = _config.ServiceInstanceId,
                Method = MethodOf(request.Method),
                Uri = new Uri(request.Uri).AbsoluteUri,
                Time = DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
            });
            return Convert.ToBase64String(payload) + "." + Convert.ToBase64String(_options.Signer.Sign(payload));
        }

        /// <summary>"CWSAuth bearer=T, service="K"" with the parts given.</summary>
        public string CreateAuthorizationHeader(string bearerToken, string serviceKey)
        {
            var parts = new List<string>();
            if (!string.IsNullOrEmpty(bearerToken))
            {
                parts.Add("bearer=" + bearerToken);
            }

            if (!string.IsNullOrEmpty(serviceKey))
            {
                parts.Add("service=\"" + serviceKey + "\"");
            }

            return Scheme + " " + string.Join(", ", parts);
        }

        // ----- reading headers -----

        /// <summary>The bearer token and the service-key credential (a token, or an HMAC header's field list) of a CWSAuth header.</summary>
        public void ParseAuthorizationHeader(string header, out string bearerToken, out string serviceKey)
        {
            var fields = Fields(header);
            bearerToken = fields?.GetValueOrDefault("bearer");
            serviceKey = fields == null ? null : fields.ContainsKey("signature") ? header.Trim().Substring(Scheme.Length).Trim() : fields.GetValueOrDefault("service");
        }

        /// <summary>The service and instance a service-key credential names (not checked).</summary>
        public ServiceKey DecodeServiceKey(string serviceKey)
        {
            if (serviceKey.Contains("signature=", StringComparison.OrdinalIgnoreCase))
            {
                var fields = Fields(Scheme + " " + serviceKey);
                return new ServiceKey { ServiceName = fields.GetValueOrDefault("service"), InstanceId = fields.GetValueOrDefault("instance") };
            }

            var payload = JsonSerializer.Deserialize<KeyPayload>(Convert.FromBase64String(serviceKey.Split('.')[0]), Json);
            return new ServiceKey { ServiceName = payload.Service, InstanceId = payload.Instance };
        }

        // ----- validation -----

        public IIdentityValidationResult ValidateIdentity(string authorizationHeader, RequestMessage requestMessage, IdentityValidationContext validationContext)
            => ValidateIdentityAsync(authorizationHeader, requestMessage, validationContext).GetAwaiter().GetResult();

        public Task<IIdentityValidationResult> ValidateIdentityAsync(string authorizationHeader, IdentityValidationContext validationContext, CancellationToken token = default)
            => ValidateIdentityAsync(authorizationHeader, null, validationContext, token);

        public async Task<IIdentityValidationResult> ValidateIdentityAsync(string authorizationHeader, RequestMessage requestMessage, IdentityValidationContext validationContext, CancellationToken token = default)
        {
            var context = validationContext ?? new IdentityValidationContext();
            var result = new IdentityValidationResult { CustomerId = context.CustomerId };
            var fields = Fields(authorizationHeader);
            try
            {
                if (fields == null)
                {
                    Reject(result, AuthorizationCode.InvalidUser, "The Authorization header is not a CWSAuth header.");
                }
                else if (fields.TryGetValue("bearer", out var bearer))
                {
                    await ValidateBearerAsync(bearer, context, result, token).ConfigureAwait(false);
                }
                else if (fields.TryGetValue("service", out var service) && fields.TryGetValue("signature", out var signature))
                {
                    await ValidateSignatureAsync(service, fields.GetValueOrDefault("instance"), signature, requestMessage, context, result, token).ConfigureAwait(false);
                    result.ServiceKey = authorizationHeader.Trim().Substring(Scheme.Length).Trim();
                }
                else if (service != null)
                {
                    await ValidateServiceKeyAsync(service, requestMessage, context, result, token).ConfigureAwait(false);
                }
                else
                {
                    Reject(result, AuthorizationCode.InvalidServiceKey, "The CWSAuth header names neither a bearer token nor a service key.");
                }
            }
            catch (Exception e) when (e is HttpRequestException || e is OperationCanceledException || e is JsonException || e is InvalidOperationException)
            {
                result.AuthorizationCode = AuthorizationCode.ServiceUnavailable;
                Log(LoggingLevel.Error, "The trust service could not be asked: " + e.Message);
            }

            return result;
        }

        private async Task ValidateServiceKeyAsync(string token, RequestMessage request, IdentityValidationContext context, IdentityValidationResult result, CancellationToken cancellationToken)
        {
            result.ServiceKey = token;
            var parts = token.Split('.');
            KeyPayload payload;
            byte[] body, signature;
            try
            {
                body = Convert.FromBase64String(parts[0]);
                signature = parts.Length == 2 ? Convert.FromBase64String(parts[1]) : throw new FormatException();
                payload = JsonSerializer.Deserialize<KeyPayload>(body, Json) ?? throw new FormatException();
            }
            catch (Exception e) when (e is FormatException || e is JsonException)
            {
                Reject(result, AuthorizationCode.InvalidServiceKey, "The service key is malformed.");
                return;
            }

            if (request != null && (payload.Method != MethodOf(request.Method) || payload.Uri != new Uri(request.Uri).AbsoluteUri))
            {
                Reject(result, AuthorizationCode.InvalidServiceKey, $"The service key of {payload.Service} was made for {payload.Method} {payload.Uri}.");
                return;
            }

            if ((DateTimeOffset.UtcNow - DateTimeOffset.FromUnixTimeSeconds(payload.Time)).Duration() > MaxAge)
            {
                Reject(result, AuthorizationCode.InvalidServiceKey, $"The service key of {payload.Service} has expired.");
                return;
            }

            var response = await SendAsync(RequestMethod.GET, Route("trust", context.CustomerId) + "/servicekeys/" + Uri.EscapeDataString(payload.Service ?? string.Empty), null, cancellationToken).ConfigureAwait(false);
            var keys = Read<ServiceKeyInfo>(response, result, AuthorizationCode.InvalidServiceKey, $"No key is registered for service {payload.Service}.");
            if (keys == null)
            {
                return;
            }

            if (!(keys.Items ?? Enumerable.Empty<string>()).Any(key => Verifies(key, body, signature)))
            {
                Reject(result, AuthorizationCode.InvalidServiceKey, $"The service key's signature does not verify for service {payload.Service}.");
                return;
            }

            Accept(result, payload.Service, payload.Instance, keys);
        }

        private async Task ValidateSignatureAsync(string service, string instance, string signature, RequestMessage request, IdentityValidationContext context, IdentityValidationResult result, CancellationToken cancellationToken)
        {
            if (request == null)
            {
                Reject(result, AuthorizationCode.InvalidServiceKey, "A signed header is checked against its request, and none was given.");
                return;
            }

            var url = Route("trust", context.CustomerId) + "/servicekeys/" + Uri.EscapeDataString(service) + "/verify";
            var response = await SendAsync(RequestMethod.POST, url, new { Method = MethodOf(request.Method), Uri = new Uri(request.Uri).AbsoluteUri, Signature = signature }, cancellationToken).ConfigureAwait(false);
            var keys = Read<ServiceKeyInfo>(response, result, AuthorizationCode.InvalidServiceKey, $"The signature does not verify for service {service}.");
            if (keys != null)
            {
                Accept(result, service, instance, keys);
            }
        }

        private async Task ValidateBearerAsync(string bearer, IdentityValidationContext context, IdentityValidationResult result, CancellationToken cancellationToken)
        {
            result.BearerToken = bearer;
            var response = await SendAsync(RequestMethod.POST, Route("trust", context.CustomerId) + "/tokens/validate", new { Token = bearer }, cancellationToken).ConfigureAwait(false);
            var token = Read<TokenInfo>(response, result, AuthorizationCode.InvalidBearerToken, "The bearer token is unknown or expired.");
            if (token == null)
            {
                return;
            }

            if (!string.IsNullOrEmpty(context.CustomerId) && !string.Equals(context.CustomerId, token.CustomerId, StringComparison.OrdinalIgnoreCase))
            {
                Reject(result, AuthorizationCode.InvalidCustomer, $"The bearer token was issued for customer {token.CustomerId}, not {context.CustomerId}.");
                return;
            }

            result.CustomerId = token.CustomerId;
            result.UserId = token.ClientId;
            if (context.FetchUserClaims)
            {
                result.UserClaims = token.User ?? new UserClaims { Oid = token.ClientId };
                result.UserPrincipal = token.User?.Upn ?? token.ClientId;
            }

            result.UserGroups = context.FetchUserGroups ? token.Groups ?? new List<string>() : null;
            result.DirectoryClaims = context.FetchDirectoryClaims ? token.Directory : null;
            if (context.FetchAdminClaims)
            {
                var query = new { Identities = new[] { new { Id = token.ClientId, Type = "User" } } };
                response = await SendAsync(RequestMethod.POST, Route("policysets", token.CustomerId) + "/policySets/query", query, cancellationToken).ConfigureAwait(false);
                var policies = response.IsSuccessStatusCode ? JsonSerializer.Deserialize<PolicySetsQuery>(response.Content, Json) : throw new HttpRequestException($"Policy sets answered {response.StatusCode}.");
                result.AdminClaims = new AdminClaims { Groups = token.Groups ?? new List<string>(), Policies = policies?.Policies ?? new List<AccessPolicy>() };
                result.AdministratorType = result.AdminClaims.Policies.Count > 0 ? AdministratorType.Customer : AdministratorType.None;
            }

            result.AuthorizationCode = AuthorizationCode.Ok;
        }

        private static void Accept(IdentityValidationResult result, string service, string instance, ServiceKeyInfo keys)
        {
            result.ServiceName = service;
            result.ServiceInstanceId = instance;
            result.IsMultiTenantService = keys.IsMultiTenantService;
            result.ServiceProfile = keys.ServiceProfile;
            result.AuthorizationCode = AuthorizationCode.Ok;
        }

        /// <summary>The answer's body; a 401/403/404 refuses with the code given, any other failure is ServiceUnavailable.</summary>
        private T Read<T>(ResponseMessage response, IdentityValidationResult result, AuthorizationCode refusal, string reason)
            where T : class
        {
            if (response.StatusCode == 401 || response.StatusCode == 403 || response.StatusCode == 404)
            {
                Reject(result, refusal, reason);
                return null;
            }

            return response.IsSuccessStatusCode
                ? JsonSerializer.Deserialize<T>(response.Content, Json)
                : throw new HttpRequestException($"The trust service answered {response.StatusCode}.");
        }

        private static bool Verifies(string publicKey, byte[] data, byte[] signature)
        {
            using var rsa = RSA.Create();
            try
            {
                if (publicKey.Contains("-----BEGIN", StringComparison.Ordinal))
                {
                    rsa.ImportFromPem(publicKey);
                }
                else
                {
                    rsa.ImportSubjectPublicKeyInfo(Convert.FromBase64String(publicKey), out _);
                }

                return rsa.VerifyData(data, signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            }
            catch (Exception e) when (e is CryptographicException || e is FormatException || e is ArgumentException)
            {
                return false;
            }
        }

        // ----- access policies -----

        public AccessPolicy GetRequiredPolicy(AccessPolicy accessPolicy, string customerId) => GetRequiredPolicy(accessPolicy, customerId, null, null);

        /// <summary>The template with [customer], [service] and [serviceProfile] filled in where values are given.</summary>
        public AccessPolicy GetRequiredPolicy(AccessPolicy accessPolicy, string customerId, string serviceName, string serviceProfile)
        {
            string Fill(string text) => new[] { ("[customer]", customerId), ("[service]", serviceName), ("[serviceProfile]", serviceProfile) }
                .Where(p => p.Item2 != null)
                .Aggregate(text, (s, p) => s.Replace(p.Item1, p.Item2, StringComparison.OrdinalIgnoreCase));
            return new AccessPolicy
            {
                Permissions = accessPolicy.Permissions?.Select(Fill).ToArray(),
                Scopes = accessPolicy.Scopes?.Select(Fill).ToArray(),
            };
        }

        public bool CheckAccess(AccessPolicy accessPolicy, AccessQueryContext context)
            => accessPolicy != null && context?.AdminClaims?.Policies?.Any(granted => Covers(granted.Permissions, accessPolicy.Permissions) && Covers(granted.Scopes, accessPolicy.Scopes)) == true;

        public Task<bool> CheckAccessAsync(IList<AccessPolicy> requiredPolicies, AccessQueryContext context, CancellationToken token = default)
            => Task.FromResult(requiredPolicies.All(policy => CheckAccess(policy, context)));

        public Task<bool> CheckAccessAsync(AccessPolicy requiredPolicy, AccessQueryContext context, CancellationToken token = default)
            => Task.FromResult(CheckAccess(requiredPolicy, context));

        private static bool Covers(IEnumerable<string> granted, IEnumerable<string> required)
            => (required ?? Enumerable.Empty<string>()).All(r => (granted ?? Enumerable.Empty<string>()).Any(g => Matches(g.Split(':'), r.Split(':'))));

        private static bool Matches(string[] granted, string[] required)
            => granted.Length == required.Length && granted.Zip(required).All(p =>
                p.First == "*" || p.Second.Equals("ANY", StringComparison.OrdinalIgnoreCase) || p.First.Equals(p.Second, StringComparison.OrdinalIgnoreCase));

        // ----- helpers -----

        /// <summary>The name=value fields of a CWSAuth header (names ignore case, quotes dropped), or null.</summary>
        private static Dictionary<string, string> Fields(string header)
        {
            var text = header?.Trim();
            if (text == null || !text.StartsWith(Scheme + " ", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return text.Substring(Scheme.Length).Split(',')
                .Select(part => part.Trim().Split('=', 2))
                .Where(pair => pair.Length == 2)
                .GroupBy(pair => pair[0].Trim(), StringComparer.OrdinalIgnoreCase)
                .ToDictionary(g => g.Key, g => g.First()[1].Trim().Trim('"'), StringComparer.OrdinalIgnoreCase);
        }

        private static string MethodOf(RequestMethod method) => method.ToString().ToUpperInvariant();

        private string Route(string service, string customer)
        {
            if (string.IsNullOrEmpty(_config.RouteTemplate))
            {
                throw new InvalidOperationException("No RouteTemplate names the cloud's services.");
            }

            return _config.RouteTemplate
                .Replace("[service]", service, StringComparison.OrdinalIgnoreCase)
                .Replace("[customer]", string.IsNullOrEmpty(customer) ? "root" : customer, StringComparison.OrdinalIgnoreCase)
                .TrimEnd('/');
        }

        private async Task<ResponseMessage> SendAsync(RequestMethod method, string url, object body, CancellationToken cancellationToken)
        {
            using var timeout = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            if (_config.RequestTimeout > 0)
            {
                timeout.CancelAfter(TimeSpan.FromSeconds(_config.RequestTimeout));
            }

            using var request = new RequestMessage { Method = method, Uri = url, Content = body == null ? null : JsonSerializer.Serialize(body) };
            return await _requestHandler.SendAsync(request, timeout.Token).ConfigureAwait(false);
        }

        private void Reject(IdentityValidationResult result, AuthorizationCode code, string reason)
        {
            result.AuthorizationCode = code;
            Log(LoggingLevel.Warning, reason);
        }

        private void Log(LoggingLevel level, string message)
        {
            if (_options.Logger != null && level <= _options.LoggingLevel)
            {
                _options.Logger.Write(level, message);
            }
        }

        public void Dispose()
        {
            if (_options.DisposeSigner)
            {
                _options.Signer?.Dispose();
            }

            if (_disposeRequestHandler)
            {
                (_requestHandler as IDisposable)?.Dispose();
            }
        }

        private sealed class KeyPayload
        {
            public string Service { get; set; }
            public string Instance { get; set; }
            public string Method { get; set; }
            public string Uri { get; set; }
            public long Time { get; set; }
        }

        /// <summary>What the trust stand-in tells of a service: its public keys and tenancy.</summary>
        private sealed class ServiceKeyInfo
        {
            public bool IsMultiTenantService { get; set; }
            public string ServiceProfile { get; set; }
            public List<string> Items { get; set; }
        }

        private sealed class TokenInfo
        {
            public string CustomerId { get; set; }
            public string ClientId { get; set; }
            public UserClaims User { get; set; }
            public DirectoryClaims Directory { get; set; }
            public List<string> Groups { get; set; }
        }

        private sealed class UserClaims : IUserClaims
        {
            public string Oid { get; set; }
            public string Sid { get; set; }
            public string Upn { get; set; }
            public string Email { get; set; }
        }

        private sealed class DirectoryClaims : IDirectoryClaims
        {
            public string Forest { get; set; }
            public string Domain { get; set; }
            public string Tenant { get; set; }
            public string IdentityProvider { get; set; }
        }

        private sealed class PolicySetsQuery
        {
            public List<AccessPolicy> Policies { get; set; }
        }
    }
}
