using System;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using Obrotro.Xaxd.Authentication.Profiles;
using Microsoft.Extensions.Logging;

namespace Obrotro.Xaxd.Wcf.Client.Core
{
    /// <summary>
    /// Authenticates each call to a cloud service with the profile's credentials in the HTTP
    /// Authorization header, CWSAuth scheme: the profile's bearer token as "CWSAuth bearer=..", else a
    /// service-key signature "CWSAuth service=.., instance=.., signature=".."" (HMAC-SHA256 under the
    /// service key of "POST &lt;uri&gt;", the form the cloud REST clients sign with; the base64 signature is
    /// quoted, as the HTTP transport accepts no "=" or "/" in an unquoted value).
    /// </summary>
    public sealed class ObviNexAuthClientEndpointBehavior : HeaderInspectorBehavior
    {
        private const string Scheme = "CWSAuth";
        private readonly ObviNexAuthenticationProfile profile;
        private readonly ILogger logger;

        public ObviNexAuthClientEndpointBehavior(ObviNexAuthenticationProfile profile, ILogger<ObviNexAuthClientEndpointBehavior> logger)
        {
            this.profile = profile ?? throw new ArgumentNullException(nameof(profile));
            this.logger = logger;
        }

        protected override void AddHeaders(ref Message request, IClientChannel channel)
        {
            Uri target = channel?.Via ?? request.Headers.To;
            string value = CreateAuthorizationValue(this.profile, "POST", target);
            if (value == null)
            {
                this.logger?.LogWarning("ObviNexAuthClientEndpointBehavior: profile {0} holds neither a bearer token nor a service key; call sent unauthenticated", this.profile.ProfileName);
                return;
            }

            SetHttpHeader(request, "Authorization", value);
        }

        /// <summary>The Authorization header value for a call to <paramref name="target"/>, or null without credentials.</summary>
        public static string CreateAuthorizationValue(ObviNexAuthenticationProfile profile, string method, Uri target)
        {
            if (!string.IsNullOrEmpty(profile.BearerToken))
            {
                return $"{Scheme} bearer={profile.BearerToken}";
            }

            if (string.IsNullOrEmpty(profile.ServiceKey))
            {
                return null;
            }

            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(profile.ServiceKey)))
            {
                var signature = Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(method + " " + target?.AbsoluteUri)));
                return $"{Scheme} service={profile.ServiceName}, instance={profile.InstanceId}, signature=\"{signature}\"";
            }
        }
    }
}
