/*
 * Stands in for the HTTP endpoints of the authentication service, so key validation can run
 * without a network. Requests are routed by the end of the URI path. The service-key capabilities
 * path returns a fixed algorithm range signed at construction with the given private key. The
 * token block-list query returns false, and the policy-set query grants an admin permission scoped
 * to the first path segment. Every other path returns the single public key with the multi-tenant
 * flag. The fields are set in the constructor and only read afterwards.
 */
using Obrotro.CloudServices.Security.CCAuth.Cryptography;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Obrotro.Xaxd.Authentication.EvleVia
{
    /// <summary>
    /// Mock <see cref="HttpMessageHandler" /> for Obrotro Cloud endpoints.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class MockObviNexAuthHttpMessageHandler : HttpMessageHandler
    {
        private readonly string _publicKey;
        private readonly bool _isMultiTenantService;
        private readonly ServiceKeyCapabilities _serviceKeyCapabilities;

        /// <summary>
        /// Initializes a new instance of the <see cref="MockObviNexAuthHttpMessageHandler" /> class.
        /// </summary>
        /// <param name="privateKey">Key for signing the messages.</param>
        /// <param name="publicKey">Matching key for verification.</param>
        /// <param name="isMultiTenantService">True if the service were multitenant.</param>
        public MockObviNexAuthHttpMessageHandler(string privateKey, string publicKey, bool isMultiTenantService)
        {
            _publicKey = publicKey;
            _isMultiTenantService = isMultiTenantService;
            _serviceKeyCapabilities = new()
            {
                // This is hardcoded to V2 signing with SHA256
                MaxSigningAlgorithm = "CC-RSA-SHA256-2",
                MinSigningAlgorithm = "CC-RSA-SHA256"
            };

            // The signer is disposed once the signature is computed; only the public key and the
            // signed capabilities are kept.
            using (var signer = new RSASigner(privateKey))
            {
                // The signed message is the minimum and maximum algorithm names joined by a
                // newline, in that order, so changing either name or the order changes the
                // signature.
                string message = _serviceKeyCapabilities.MinSigningAlgorithm + "\n" + _serviceKeyCapabilities.MaxSigningAlgorithm;

                // Stored as Base64 of the RSA signature over the UTF-8 bytes of the message.
                _serviceKeyCapabilities.Signature = Convert.ToBase64String(signer.Sign(Encoding.UTF8.GetBytes(message)));
            }
        }

        /// <inheritdoc />
        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // Paths are matched by suffix, ignoring case, and checked in this order, so the first
            // match wins.
            if (request.RequestUri!.AbsolutePath.EndsWith("/capabilities/servicekeys", StringComparison.OrdinalIgnoreCase))
            {
                return Task.FromResult(new HttpResponseMessage()
                {
                    StatusCode = HttpStatusCode.OK,
                    Content = new StringContent(JsonConvert.SerializeObject(_serviceKeyCapabilities))
                });
            }

            // The body is the text "False" from bool.ToString, so every token is reported as not
            // listed.
            if (request.RequestUri!.AbsolutePath.EndsWith("/tokens/blacklist/query", StringComparison.OrdinalIgnoreCase))
            {
                return Task.FromResult(new HttpResponseMessage()
                {
                    StatusCode = HttpStatusCode.OK,
                    Content = new StringContent(false.ToString())
                });
            }

            if (request.RequestUri!.AbsolutePath.EndsWith("/policysets/query", StringComparison.OrdinalIgnoreCase))
            {
                // The first segment of the request path is used as the service in the scope.
                return Task.FromResult(new HttpResponseMessage()
                {
                    StatusCode = HttpStatusCode.OK,
                    Content = new StringContent(JsonConvert.SerializeObject(new PolicySetsQuery()
                    {
                        Policies = new[]
                        {
                            new PolicySetIdentity()
                            {
                                // Example: a request to /svc/policysets/query splits into "",
                                // "svc", "policysets" and "query", giving scope CC:svc:*:*:* with
                                // permission CC:admin:*:*.
                                Permissions = new[]
                                {
                                    "CC:admin:*:*"
                                },
                                Scopes = new[]
                                {
                                    "CC:" + request.RequestUri.AbsolutePath.Split('/').Skip(1).First() + ":*:*:*"
                                }
                            }
                        }
                    }))
                });
            }

            // Every unmatched path lands here; ServiceProfile is never set, so it is serialized as
            // null.
            return Task.FromResult(new HttpResponseMessage()
            {
                StatusCode = HttpStatusCode.OK,
                Content = new StringContent(JsonConvert.SerializeObject(new PublicKeyCollection()
                {
                    IsMultiTenantService = _isMultiTenantService,
                    Items = new List<string>()
                    {
                        _publicKey
                    }
                }))
            });
        }

        /// <summary>
        /// Private response shapes whose property names become the JSON field names of the mocked
        /// replies.
        /// </summary>
        private class PublicKeyCollection
        {
            public bool IsMultiTenantService { get; set; }

            public string? ServiceProfile { get; set; }

            public IEnumerable<string>? Items { get; set; }
        }

        private class ServiceKeyCapabilities
        {
            public string? MaxSigningAlgorithm { get; set; }

            public string? MinSigningAlgorithm { get; set; }

            public string? Signature { get; set; }
        }

        private class PolicySetsQuery
        {
            public IEnumerable<PolicySetIdentity>? Policies { get; set; }
        }

        private class PolicySetIdentity
        {
            public IEnumerable<string>? Permissions { get; set; }

            public IEnumerable<string>? Scopes { get; set; }
        }
    }
}
