// CloudStandIn/Trust: a plain stand-in for the trust (sign-in) service. Tokens, codes and keys live in
// memory; every answer is computed from them. {trust} is any path that starts with /trust (the
// customer segment after it is optional, root when missing):
//   POST {trust}/tokens  {"clientId","clientSecret"}  issues a bearer token to any non-empty client id
//        and secret (Get-XDAuthenticationEx 034, TrustClient.ExchangeSecretAsync); {"token"} exchanges a
//        live token this stand-in issued for that customer for a new one; {"code","clientId","redirectUri"}
//        exchanges a code from the sign-in step below. Answer {"token", "expiresIn": 3600}, else 401.
//        Tokens are JWT-shaped (iss "cc", sub = client id, customer, exp, a unique jti), signed with a per-run secret.
//   GET  /core/connect/authorize?client_id&redirect_uri&state  the sign-in page, with the user's sign-in
//        skipped: redirects to redirect_uri with a one-time code for that client and redirect URI.
//   POST {trust}/tokens/validate {"token"}  -> {"customerId","clientId","expiresAt","user","directory","groups"} for a
//        live token, else 401. A token is issued with the user the stand-in's directory holds for its client id
//        (a document of a ".../users" collection whose Identity has that value): "user" is its Identity,
//        "directory" its DirectoryContext (Forest, Domain, Tenant, IdentityProvider) and "groups" its Groups
//        as "OID:x"/"SID:x"; all three are null for a client the directory does not hold.
//   Service keys are registered with PUT /api/trust/v1/service_keys/{name} {"serviceKey": K,
//        "isMultiTenantService"?, "serviceProfile"?} (noted here, then passed on to Stores/RegistryRoutes).
//        K stays here: GET {trust}/servicekeys/{name} -> {"isMultiTenantService","serviceProfile","items"}
//        serves only the public key of K when K is an RSA private key (PEM or base64 DER); POST
//        {trust}/servicekeys/{name}/verify {"method","uri","signature"} checks an HMAC-SHA256 signature of
//        "METHOD uri" under K (the 064/015 CWSAuth header) and answers like the GET, else 401; 404 for
//        an unknown service. The CCAuth stand-in (stubs/CCAuth) validates headers with these routes.
// Wired in Program.Build by app.UseTrust(store), ahead of the other routes.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.WebUtilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CloudStandIn
{
    internal static class TrustRoutes
    {
        private const int Lifetime = 3600;

        private sealed record Issued(string Customer, string ClientId, DateTimeOffset ExpiresAt, JObject User);

        public static void UseTrust(this WebApplication app, Store store)
        {
            var issued = new ConcurrentDictionary<string, Issued>();
            var codes = new ConcurrentDictionary<string, (string ClientId, string RedirectUri)>();
            var serviceKeys = new ConcurrentDictionary<string, JObject>(StringComparer.OrdinalIgnoreCase);
            var secret = RandomNumberGenerator.GetBytes(32);
            app.Use(async (context, next) =>
            {
                var request = context.Request;
                var parts = (request.Path.Value ?? string.Empty).Trim('/').Split('/');
                var last = parts[^1];
                var last2 = parts.Length > 1 ? parts[^2] : string.Empty;
                if (HttpMethods.IsPut(request.Method) && parts.Length == 5 && parts[0] == "api" && parts[1] == "trust" && parts[3] == "service_keys")
                {
                    request.EnableBuffering();
                    serviceKeys[parts[4]] = await ReadAsync(request) ?? new JObject();
                    request.Body.Position = 0;
                    await next();
                    return;
                }

                if (HttpMethods.IsGet(request.Method) && request.Path.Equals("/core/connect/authorize", StringComparison.OrdinalIgnoreCase))
                {
                    var code = Convert.ToHexString(RandomNumberGenerator.GetBytes(16));
                    codes[code] = (request.Query["client_id"].ToString(), request.Query["redirect_uri"].ToString());
                    context.Response.Redirect(QueryHelpers.AddQueryString(request.Query["redirect_uri"].ToString(), new[]
                    {
                        new System.Collections.Generic.KeyValuePair<string, string>("code", code),
                        new System.Collections.Generic.KeyValuePair<string, string>("state", request.Query["state"].ToString()),
                    }));
                    return;
                }

                if (parts[0] != "trust" || parts.Length < 2)
                {
                    await next();
                    return;
                }

                JObject answer = null;
                var status = StatusCodes.Status401Unauthorized;
                if (HttpMethods.IsPost(request.Method) && last == "tokens")
                {
                    var body = await ReadAsync(request);
                    var customer = parts.Length == 3 ? parts[1] : "root";
                    string clientId = null;
                    if (Text(body, "token") is string token)
                    {
                        clientId = issued.TryRemove(token, out var old) && old.Customer == customer && old.ExpiresAt > DateTimeOffset.UtcNow ? old.ClientId : null;
                    }
                    else if (Text(body, "code") is string code)
                    {
                        clientId = codes.TryRemove(code, out var granted) && granted.ClientId == Text(body, "clientId") && granted.RedirectUri == Text(body, "redirectUri") ? granted.ClientId : null;
                    }
                    else if (!string.IsNullOrEmpty(Text(body, "clientId")) && !string.IsNullOrEmpty(Text(body, "clientSecret")))
                    {
                        clientId = Text(body, "clientId");
                    }

                    if (clientId != null)
                    {
                        var expiresAt = DateTimeOffset.UtcNow.AddSeconds(Lifetime);
                        var newToken = Jwt(secret, new JObject { ["iss"] = "cc", ["sub"] = clientId, ["customer"] = customer, ["exp"] = expiresAt.ToUnixTimeSeconds(), ["jti"] = Guid.NewGuid().ToString("N") });
                        issued[newToken] = new Issued(customer, clientId, expiresAt, DirectoryUser(store, clientId));
                        answer = new JObject { ["token"] = newToken, ["expiresIn"] = Lifetime };
                    }
                }
                else if (HttpMethods.IsPost(request.Method) && last2 == "tokens" && last == "validate")
                {
                    var token = Text(await ReadAsync(request), "token");
                    if (token != null && issued.TryGetValue(token, out var live) && live.ExpiresAt > DateTimeOffset.UtcNow)
                    {
                        var directory = live.User?["DirectoryContext"];
                        var groups = (live.User?["Groups"] as JArray)?.OfType<JObject>().Select(g => g["Oid"] != null ? "OID:" + g["Oid"] : "SID:" + g["Sid"]);
                        answer = new JObject
                        {
                            ["customerId"] = live.Customer, ["clientId"] = live.ClientId, ["expiresAt"] = live.ExpiresAt, ["user"] = live.User?["Identity"],
                            ["directory"] = directory == null ? null : new JObject { ["forest"] = directory["Forest"], ["domain"] = directory["Domain"], ["tenant"] = directory["TenantId"], ["identityProvider"] = directory["IdentityProvider"]?.ToString() },
                            ["groups"] = groups == null ? null : new JArray(groups),
                        };
                    }
                }
                else if ((HttpMethods.IsGet(request.Method) && last2 == "servicekeys") || (HttpMethods.IsPost(request.Method) && last == "verify" && parts.Length > 2 && parts[^3] == "servicekeys"))
                {
                    var name = HttpMethods.IsGet(request.Method) ? last : last2;
                    if (!serviceKeys.TryGetValue(name, out var registered))
                    {
                        status = StatusCodes.Status404NotFound;
                    }
                    else if (HttpMethods.IsGet(request.Method) || HmacVerifies(Text(registered, "serviceKey"), await ReadAsync(request)))
                    {
                        var publicKey = PublicKeyOf(Text(registered, "serviceKey"));
                        answer = new JObject
                        {
                            ["isMultiTenantService"] = registered.GetValue("isMultiTenantService", StringComparison.OrdinalIgnoreCase)?.Value<bool>() ?? false,
                            ["serviceProfile"] = Text(registered, "serviceProfile"),
                            ["items"] = publicKey == null ? new JArray() : new JArray(publicKey),
                        };
                    }
                }
                else
                {
                    await next();
                    return;
                }

                if (answer == null)
                {
                    context.Response.StatusCode = status;
                    return;
                }

                context.Response.ContentType = "application/json";
                await context.Response.WriteAsync(answer.ToString());
            });
        }

        private static async Task<JObject> ReadAsync(HttpRequest request)
        {
            using var reader = new StreamReader(request.Body, Encoding.UTF8, leaveOpen: true);
            try
            {
                return JToken.Parse(await reader.ReadToEndAsync()) as JObject;
            }
            catch (JsonReaderException)
            {
                return null;
            }
        }

        /// <summary>A copy of the directory user whose Identity holds the client id, or null.</summary>
        private static JObject DirectoryUser(Store store, string clientId)
        {
            lock (store.Sync)
            {
                return (JObject)store.Collections("users").FirstOrDefault(u => (u["Identity"] as JObject)?.Properties()
                    .Any(p => string.Equals(p.Value.ToString(), clientId, StringComparison.OrdinalIgnoreCase)) == true)?.DeepClone();
            }
        }

        private static string Text(JObject body, string name) => (string)body?.GetValue(name, StringComparison.OrdinalIgnoreCase);

        private static string Base64Url(byte[] bytes) => Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');

        private static string Jwt(byte[] secret, JObject payload)
        {
            var unsigned = Base64Url(Encoding.UTF8.GetBytes("{\"alg\":\"HS256\",\"typ\":\"JWT\"}")) + "." + Base64Url(Encoding.UTF8.GetBytes(payload.ToString(Formatting.None)));
            return unsigned + "." + Base64Url(HMACSHA256.HashData(secret, Encoding.UTF8.GetBytes(unsigned)));
        }

        /// <summary>Whether the body's signature is HMAC-SHA256 of "METHOD uri" under the key.</summary>
        private static bool HmacVerifies(string key, JObject body)
        {
            try
            {
                var expected = HMACSHA256.HashData(Encoding.UTF8.GetBytes(key ?? string.Empty), Encoding.UTF8.GetBytes(Text(body, "method") + " " + Text(body, "uri")));
                return CryptographicOperations.FixedTimeEquals(expected, Convert.FromBase64String(Text(body, "signature") ?? string.Empty));
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>The PEM public key of an RSA private key (PEM or base64 PKCS#1/PKCS#8 DER), or null for any other key.</summary>
        private static string PublicKeyOf(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }

            using var rsa = RSA.Create();
            try
            {
                if (key.Contains("-----BEGIN", StringComparison.Ordinal))
                {
                    rsa.ImportFromPem(key);
                }
                else
                {
                    var der = Convert.FromBase64String(key);
                    try
                    {
                        rsa.ImportRSAPrivateKey(der, out _);
                    }
                    catch (CryptographicException)
                    {
                        rsa.ImportPkcs8PrivateKey(der, out _);
                    }
                }

                return rsa.ExportSubjectPublicKeyInfoPem();
            }
            catch (Exception e) when (e is CryptographicException || e is FormatException || e is ArgumentException)
            {
                return null;
            }
        }
    }
}
