using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Obrotro.CloudServices.Security.CCAuth;
using Obrotro.CloudServices.Security.CCAuth.Cryptography;
using Obrotro.CloudServices.Security.CCAuth.Net;
using Obrotro.Xaxd.Authentication.AspNetCore.ObviNex;
using Obrotro.Xaxd.Authentication.Core;
using CloudStandIn.Tests;
using Xunit;

namespace AuthHandlers.Tests
{
    /// <summary>
    /// The cloud stand-in with three registered services (two RSA keys, one HMAC secret), and a web
    /// service whose /whoami needs the CWSAuth scheme (041), both on free loopback ports.
    /// </summary>
    public sealed class StandIn : IAsyncLifetime
    {
        /// <summary>
        /// HmacKey is registered as a shared secret, unlike the two RSA services, which register
        /// PEM private keys.
        /// </summary>
        public const string Caller = "callersvc", Other = "othersvc", HmacService = "hmacsvc", HmacKey = "aG9kCn8oCQWvCUJ=";
        /// <summary>
        /// Each fixture instance generates new 2048-bit RSA keys, exported as PKCS#1 PEM text.
        /// </summary>
        public readonly string CallerKey = NewKey(), OtherKey = NewKey();
        private readonly CloudStandInHost _cloud = new CloudStandInHost();
        private WebApplication _service;

        public Uri CloudUri => new Uri(_cloud.BaseUri);
        public Uri ServiceUri { get; private set; }
        public string RouteTemplate => CloudUri + "[service]/[customer]/";
        public CwcControlPlaneSettings ControlPlane => CwcSettings.ForOnPrem("ddc-1", "xaxd", string.Empty, RouteTemplate).DefaultControlPlane;

        public async Task InitializeAsync()
        {
            foreach (var (name, key) in new[] { (Caller, CallerKey), (Other, OtherKey), (HmacService, HmacKey) })
            {
                _cloud.RegisterServiceKey(name, key);
            }

            // The port has to be known before building, because UseUrls takes the full URL.
            var port = FreePort();
            var builder = WebApplication.CreateBuilder();
            builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
            // The CWC scheme is made the default, so RequireAuthorization on /whoami challenges
            // with it when no valid header is present.
            builder.Services.AddAuthentication(CwcAuthOptions.Scheme).AddCwcAuthentication(o =>
            {
                o.Enabled = true;
                o.CwcSettings = CwcSettings.ForOnPrem("ddc-1", "xaxd", string.Empty, RouteTemplate);
            });
            builder.Services.AddAuthorization();
            _service = builder.Build();
            // Authentication must run before authorization so the user is set before the policy
            // checks it.
            _service.UseAuthentication();
            _service.UseAuthorization();
            // The endpoint returns the authenticated identity's name, which shows which caller the
            // handler accepted.
            _service.MapGet("/whoami", (HttpContext context) => context.User.Identity.Name).RequireAuthorization();
            await _service.StartAsync();
            ServiceUri = new Uri($"http://127.0.0.1:{port}/");
        }

        public async Task DisposeAsync()
        {
            await _service.DisposeAsync();
            _cloud.Dispose();
        }

        /// <summary>The header a service signs a request with, as 071's RestClient makes it.</summary>
        public static string Sign(string service, string key, HttpMethod method, Uri uri)
        {
            using var signer = new RSASigner(key);
            using var handle = new CCAuthHandle(new CCAuthHandleOptions
            {
                ConfigurationOptions = new CCAuthOptions { ServiceName = service, ServiceInstanceId = "i-1" },
                Signer = signer,
            });
            // Enum.Parse is case-sensitive by default, so parsing works only if RequestMethod has
            // a member spelled exactly like HttpMethod's name, for example GET.
            using var message = new RequestMessage { Uri = uri.AbsoluteUri, Method = Enum.Parse<RequestMethod>(method.Method) };
            // The signed key is wrapped as CWSAuth Service="...", which is the form the scheme
            // expects.
            return "CWSAuth Service=\"" + handle.CreateServiceKey(message) + "\"";
        }

        private static string NewKey()
        {
            using var rsa = RSA.Create(2048);
            return rsa.ExportRSAPrivateKeyPem();
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
