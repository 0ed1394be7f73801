using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using Google.Protobuf;
using Grpc.Core;
using ControllerStandIn;
using ControllerStandIn.Engine;
using Microsoft.AspNetCore.Builder;
using ICommonCmdlets = Obrotro.Fma.Sdk.CommonCmdlets.ICommonCmdlets;
using ServiceStatus = Obrotro.Fma.Sdk.CommonCmdlets.ServiceStatus;
using Obrotro.Fma.Sdk.InterServiceManager.ServiceDiscovery;
using Obrotro.Fma.Sdk.InterServiceManager.Types;
using Obrotro.Fma.Sdk.ServiceCommon.Ism;
using Obrotro.Fma.Sdk.ServiceCommon.ServiceDiscovery;
using Obrotro.Fma.Sdk.ServiceCommon.Settings;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Authentication.Profiles;
using Obrotro.Xaxd.Signer.Client;
using CloudStandIn.Tests;
using Xunit;
using G = Obrotro.Xaxd.Cloud.ServiceRegistry.Grpc;

namespace Ism.Tests
{
    /// <summary>The cloud stand-in on a free loopback port, with the test service's key registered.</summary>
    public sealed class RegistryStandIn : CloudStandInHost
    {
        /// <summary>
        /// Registers the key under the service name that the signer and OBVINEX_TRUST_SETTINGS also
        /// use, so signed requests verify.
        /// </summary>
        public RegistryStandIn() => RegisterServiceKey("ismtest", "c2VjcmV0");

        /// <summary>Registers an instance the way a service registers itself (signed PUT).</summary>
        public async Task RegisterAsync(string registry, Guid instance, Uri address, params string[] endpointNames)
        {
            // The path is appended to BaseUri's text as it stands, so BaseUri is expected to end
            // in a slash.
            var uri = new Uri(BaseUri + $"api/service_registry/v1/registry/{registry}/instance/{instance}");
            // Each endpoint name becomes one endpoint with the address's scheme, port and path,
            // minus its leading slash; for the first test that is protocol http and port 8080. The
            // two tags later surface as metadata and as the instance's service account SID.
            var body = "{\"info\":{\"hostName\":\"" + address.Host + "\",\"endpoints\":[" + string.Join(",", endpointNames.Select(n =>
                $"{{\"endpointName\":\"{n}\",\"protocol\":\"{address.Scheme}\",\"port\":{address.Port},\"relativeUri\":\"{address.AbsolutePath.TrimStart('/')}\"}}")) +
                "],\"tags\":[{\"key\":\"ServiceHostingMode\",\"value\":\"Console\"},{\"key\":\"ServiceAccountSid\",\"value\":\"S-1-5-20\"}]}}";
            using var request = new HttpRequestMessage(HttpMethod.Put, uri) { Content = new StringContent(body, Encoding.UTF8, "application/json") };
            // Signs with the same key and service name that the constructor registered.
            // TryAddWithoutValidation keeps the signer's header values exactly as produced.
            var signer = new ObviNexRequestSigner(new ObviNexAuthenticationProfile { ServiceKey = "c2VjcmV0", ServiceName = "ismtest", InstanceId = "i-1", InMemoryOnly = true });
            foreach (var header in await signer.SignAsync(HttpMethod.Put, uri))
            {
                request.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }
            (await Http.SendAsync(request)).EnsureSuccessStatusCode();
        }
    }

    public class CloudDiscoveryTests : IClassFixture<RegistryStandIn>
    {
        private readonly RegistryStandIn _standIn;

        public CloudDiscoveryTests(RegistryStandIn standIn) => _standIn = standIn;

        [Fact]
        public async Task Job_cloud_discovery_from_the_service_registry_with_signed_requests()
        {
            var instance = Guid.NewGuid();
            // The second name does not have four colon-separated parts, and the single result
            // below shows it is not returned.
            await _standIn.RegisterAsync("vs-job", instance, new Uri("http://127.0.0.1:8080/Obrotro/Host/v1"), "Hyp:wcf:InterService:1", "not-four-parts");
            // Discovery reads its settings from the environment, so they are set before the
            // manager is created.
            IsmEnvironment.Set(cloud: true, $"svcregistry:enabled=true,url={_standIn.BaseUri}");
            using var ism = IsmFactory.Create(FmaNullLog.Instance, IsmEnvironment.Sid, Guid.Empty);

            using var discovery = IsmFactory.CreateServiceDiscovery(ism, null);

            // The query parts match the first registered name, Hyp:wcf:InterService:1.
            var found = Assert.Single(discovery.GetServiceInstances("vs-job", "Hyp", "wcf", "InterService", 1));
            // Address is rebuilt from scheme, host, port and relative path. The SID comes from the
            // ServiceAccountSid tag.
            Assert.Equal(("http://127.0.0.1:8080/Obrotro/Host/v1", instance, "S-1-5-20"), (found.Address, found.ServiceInstanceUid, found.ServiceAccountSid));
            Assert.Equal("Console", found.MetadataMap["ServiceHostingMode"]);
            Assert.True(discovery.Initialized);
            // Nothing registered under this name: the registry's earlier answers come back from the cache.
            Assert.Equal(found, Assert.Single(discovery.GetServiceInstances("vs-job", "Acct", "wcf", "InterService", 1)));
        }

        [Fact]
        public async Task Job_cloud_trust_manager_calls_a_peer_found_in_the_service_registry()
        {
            // Port 0 lets the peer take a free port. Its real address is then used for the
            // registration.
            await using var peer = StandInHost.Build(0, Contracts.Services(), Contracts.CommonContracts, Contracts.CommonHandlers);
            await peer.StartAsync();
            var site = Guid.NewGuid();
            // The registry name is the site Guid, and the same site is passed to the cloud-trust
            // manager below.
            await _standIn.RegisterAsync(site.ToString(), Guid.NewGuid(), new Uri(StandInHost.Address(peer), "Obrotro/AdIdentityContract/v2"), "Acct:wcf:SDK:2");
            IsmEnvironment.Set(cloud: true, $"svcregistry:enabled=true,url={_standIn.BaseUri}");
            using var ism = IsmFactory.Create(FmaNullLog.Instance, IsmEnvironment.Sid, InterServiceManagerType.IsmCloudTrust, site, 120, 20, 300, 10, 150);
            IsmFactory.Initialize(ism, Guid.Empty, null);

            var status = ism.GetClient<ICommonCmdlets>("Acct", "SDK", 2, 2).CallAndRetry(c =>
            {
                c.GetServiceStatus(out var s, out _);
                return s;
            });

            Assert.Equal(ServiceStatus.DBUnconfigured, status);
        }

        [Fact]
        public void Anonymous_registry_calls_are_refused_and_give_nothing()
        {
            IsmEnvironment.Set(cloud: true);
            var settings = (ServiceRegistryDiscoverySettings)ServiceRegistryDiscoverySettings.Parse($"enabled=true,anonymous=true,url={_standIn.BaseUri}").Single();
            using var discovery = new ServiceRegistryDiscovery(settings, ObviNexTrustSettings.Get(null));

            Assert.Empty(discovery.GetServiceInstances("vs-job", "Hyp", "wcf", "InterService", 1));
            Assert.False(discovery.Initialized);
        }

        [Fact]
        public void Factory_picks_the_discovery_from_the_environment_and_settings()
        {
            IsmEnvironment.Set(cloud: false);
            using var ism = IsmFactory.Create(FmaNullLog.Instance, IsmEnvironment.Sid, Guid.Empty);
            // Outside the cloud, an enabled no-op setting gives no discovery at all.
            Assert.Null(ServiceDiscoveryFactory.GetServiceDiscovery(ism, null, new[] { new NoOpDiscoverySettings(true) }, null));

            var file = IsmEnvironment.WriteEndpointsFile();
            // Sections are split by '|', and each has the form name:key=value,... With the static
            // section enabled, the factory returns StaticServiceDiscovery.
            IsmEnvironment.Set(cloud: true, $"static:Enabled=true,FmaServicesEndpoints={file}|no-op:Enabled=false");
            Assert.IsType<StaticServiceDiscovery>(ServiceDiscoveryFactory.GetServiceDiscovery(ism, null));
            // An empty list, or a list holding only a disabled no-op, falls back to
            // CcServiceDiscovery. Two enabled entries combine into UnifiedServiceDiscovery.
            Assert.IsType<CcServiceDiscovery>(ServiceDiscoveryFactory.GetServiceDiscovery(ism, null, Array.Empty<IServiceDiscoverySettings>(), null));
            Assert.IsType<CcServiceDiscovery>(ServiceDiscoveryFactory.GetServiceDiscovery(ism, null, new[] { new NoOpDiscoverySettings(false) }, null));
            Assert.IsType<UnifiedServiceDiscovery>(ServiceDiscoveryFactory.GetServiceDiscovery(ism, null,
                new IServiceDiscoverySettings[] { new NoOpDiscoverySettings(true), new CcsDiscoverySettings(true) }, null));
            Assert.Throws<ArgumentOutOfRangeException>(() => ServiceDiscoveryFactory.GetServiceDiscovery(ism, null, new[] { new OtherSettings() }, null));
        }

        [Fact]
        public void Discovery_settings_text_names_each_discovery()
        {
            // The urls value lists two addresses separated by ';', and each becomes its own
            // svcregistry setting, so three sections give four settings.
            IsmEnvironment.Set(cloud: true, "svcregistry:enabled=true,urls=http://127.0.0.1:1/;http://127.0.0.1:2/|static:Enabled=true|configsvc:Enabled=false");
            var settings = ServiceDiscoverySettingsFactory.Get().ToList();
            Assert.Equal(new[] { "svcregistry", "svcregistry", "static", "configsvc" }, settings.Select(s => s.Name));
            Assert.Equal(new[] { true, true, true, false }, settings.Select(s => s.Enabled));

            // A section without ':' raises FormatException. An unknown discovery name raises
            // ArgumentOutOfRangeException.
            IsmEnvironment.Set(cloud: true, "static");
            Assert.Throws<FormatException>(() => ServiceDiscoverySettingsFactory.Get());
            IsmEnvironment.Set(cloud: true, "dns:Enabled=true");
            Assert.Throws<ArgumentOutOfRangeException>(() => ServiceDiscoverySettingsFactory.Get());
        }

        [Fact]
        public void Ism_type_setting_picks_the_legacy_or_cloud_trust_manager()
        {
            IsmEnvironment.Set(cloud: true);
            using var trust = IsmFactory.Create(FmaNullLog.Instance, IsmEnvironment.Sid, InterServiceManagerType.IsmCloudTrust, Guid.Empty, 120, 20, 300, 10, 150);
            Assert.Equal(InterServiceManagerType.IsmCloudTrust, trust.IsmType);

            // With type=IsmLegacy, the create call that passes no explicit type builds the legacy
            // manager.
            Environment.SetEnvironmentVariable("ISM_SETTINGS", "type=IsmLegacy");
            using var legacy = IsmFactory.Create(FmaNullLog.Instance, IsmEnvironment.Sid, Guid.Empty);
            Assert.Equal(InterServiceManagerType.IsmLegacy, legacy.IsmType);
            Environment.SetEnvironmentVariable("ISM_SETTINGS", null);
        }

        [Fact]
        public async Task Grpc_registry_discovery_signs_each_call_and_reads_the_reply()
        {
            IsmEnvironment.Set(cloud: true);
            // A gRPC registry on 127.0.0.1 (Grpc.Core server, TLS with a throwaway self-signed certificate).
            using var rsa = RSA.Create(2048);
            var request = new CertificateRequest("CN=127.0.0.1", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            var san = new SubjectAlternativeNameBuilder();
            san.AddIpAddress(IPAddress.Loopback);
            request.CertificateExtensions.Add(san.Build());
            // Valid from five minutes ago, so small clock differences do not reject it.
            using var cert = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddMinutes(-5), DateTimeOffset.UtcNow.AddHours(1));
            var certFile = Path.Combine(Path.GetTempPath(), $"ism-grpc-{Guid.NewGuid():N}.cer");
            // The certificate is written to a file because the settings take the root certificate
            // as a path in grpc_root_cert.
            File.WriteAllBytes(certFile, cert.Export(X509ContentType.Cert));
            string authorization = null;
            // Describes the unary registry method by hand with protobuf marshallers, so the server
            // needs no generated base class.
            var method = new Method<G.QueryServiceInstanceByEndpointRequestV1, G.QueryServiceInstanceByEndpointReplyV1>(MethodType.Unary, "ServiceRegistryV1", "QueryServiceInstanceByEndpoint",
                Marshallers.Create(m => m.ToByteArray(), G.QueryServiceInstanceByEndpointRequestV1.Parser.ParseFrom),
                Marshallers.Create(m => m.ToByteArray(), G.QueryServiceInstanceByEndpointReplyV1.Parser.ParseFrom));
            var service = ServerServiceDefinition.CreateBuilder().AddMethod(method, (query, context) =>
            {
                // Captured so the test can check that the client signed the call.
                authorization = context.RequestHeaders.GetValue("authorization");
                var info = new G.InstanceCoreV1 { HostName = "127.0.0.1" };
                info.Endpoints.Add(new G.EndpointInfoV1 { EndpointName = query.EndpointName, Protocol = "https", Port = 9443, RelativeUri = query.ServiceRegistryId });
                // This tag appears in MetadataMap on the found instance.
                info.Tags.Add(new Obrotro.Xaxd.Grpc.Common.TagV1 { Key = "ServiceVersion", Value = "7.1" });
                var reply = new G.QueryServiceInstanceByEndpointReplyV1();
                reply.InstanceInfos.Add(new G.InstanceV1 { InstanceId = Guid.Empty.ToString(), Info = info });
                return Task.FromResult(reply);
            }).Build();
            // Port 0 binds a free port. BoundPort then gives the real port for the url.
            var server = new Server { Services = { service }, Ports = { new ServerPort("127.0.0.1", 0, new SslServerCredentials(new[] { new KeyCertificatePair(cert.ExportCertificatePem(), rsa.ExportRSAPrivateKeyPem()) })) } };
            server.Start();
            try
            {
                var settings = (ServiceRegistryDiscoverySettings)ServiceRegistryDiscoverySettings.Parse(
                    $"enabled=true,use_grpc=true,grpc_root_cert={certFile},url=https://127.0.0.1:{server.Ports.Single().BoundPort}/").Single();
                using var discovery = new ServiceRegistryDiscovery(settings, ObviNexTrustSettings.Get(null));

                var found = Assert.Single(discovery.GetServiceInstances("vs-grpc", "Hyp", "wcf", "InterService", 1));
                Assert.Equal(("https://127.0.0.1:9443/vs-grpc", "7.1"), (found.Address, found.MetadataMap["ServiceVersion"]));
                Assert.StartsWith("CWSAuth service=ismtest, instance=i-1, signature=", authorization);
            }
            finally
            {
                // Shut down in finally so that a failed assertion does not leave the server
                // running.
                await server.ShutdownAsync();
            }
        }

        /// <summary>
        /// A settings type the factory does not recognize, used to make it throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private sealed class OtherSettings : IServiceDiscoverySettings
        {
            public bool Enabled => true;
            public string Name => "other";
            public int TimeoutInSec => 1;
        }
    }
}
