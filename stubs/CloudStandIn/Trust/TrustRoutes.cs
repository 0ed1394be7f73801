// CloudStandIn/Trust: a plain stand-in for the trust (sign-in) service that Get-XDAuthenticationEx (034)
// asks for bearer tokens: POST /trust/{customerId}/tokens with {"clientId": ..., "clientSecret": ...} issues a
// new random token for any non-empty client id and secret; {"token": ...} exchanges a token this stand-in
// issued for a new one. The answer is {"token": ..., "expiresIn": 3600}; anything else is 401.
// Wired in Program.Build by app.UseTrust(), ahead of the generic handler.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Security.Cryptography;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CloudStandIn
{
    internal static class TrustRoutes
    {
        public static void UseTrust(this WebApplication app)
        {
            var issued = new ConcurrentDictionary<string, string>();
            app.Use(async (context, next) =>
            {
                var parts = (context.Request.Path.Value ?? string.Empty).Trim('/').Split('/');
                if (!HttpMethods.IsPost(context.Request.Method) || parts.Length != 3 || parts[0] != "trust" || parts[2] != "tokens")
                {
                    await next();
                    return;
                }

                JObject body;
                using (var reader = new StreamReader(context.Request.Body))
                {
                    try
                    {
                        body = JToken.Parse(await reader.ReadToEndAsync()) as JObject;
                    }
                    catch (JsonReaderException)
                    {
                        body = null;
                    }
                }

                var customer = parts[1];
                var token = (string)body?["token"];
                var valid = token != null
                    ? issued.TryRemove(token, out var owner) && owner == customer
                    : !string.IsNullOrEmpty((string)body?["clientId"]) && !string.IsNullOrEmpty((string)body?["clientSecret"]);
                if (!valid)
                {
                    context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                    return;
                }

                var newToken = Convert.ToBase64String(RandomNumberGenerator.GetBytes(32));
                issued[newToken] = customer;
                context.Response.ContentType = "application/json";
                await context.Response.WriteAsync(new JObject { ["token"] = newToken, ["expiresIn"] = 3600 }.ToString());
            });
        }
    }
}
