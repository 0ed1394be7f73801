/*
 * Tests how settings or profiles pick a request signer, what headers the signers return, and how
 * common exception types become gRPC RpcException values, checking their status code, detail and
 * trailers. The tests share no state: each builds its own configuration, signer or exception. The
 * last test builds channels from a client configuration and writes a one-day self-signed
 * certificate to a temp file, because the core channel reads its root certificate from that file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Grpc.Core;
using Microsoft.Extensions.Configuration;
using Obrotro.Xaxd.Authentication.Profiles;
using Obrotro.Xaxd.Exceptions.Common;
using Obrotro.Xaxd.Rest.Client.Core;
using Obrotro.Xaxd.Signer.Client;
using Xunit;

namespace Stores.Tests
{
    /// <summary>Signer choice from settings, signature shape, and the gRPC mapping of the common exceptions.</summary>
    public class SignerAndExceptionTests
    {
        [Fact]
        public async Task Settings_choose_the_signer_and_unknown_or_missing_types_sign_nothing()
        {
            // One section has a known signer type and token, one has a type name the factory does
            // not know, and there is no "Missing" section, so one configuration covers all three
            // outcomes.
            var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
            {
                ["Acl:Authentication:Type"] = "StaticToken",
                ["Acl:Authentication:StaticToken"] = "tok-1",
                ["Other:Authentication:Type"] = "NoSuchType",
            }).Build();

            // GetRequestSigner reads the section's Authentication:Type to choose the signer class,
            // and the static token becomes the Authorization value unchanged.
            var signer = config.GetRequestSigner("Acl");
            Assert.IsType<StaticTokenRequestSigner>(signer);
            Assert.Equal("tok-1", (await signer.SignAsync(new Uri("http://127.0.0.1/x"))).Single(h => h.Key == "Authorization").Value);
            // An unknown type gives a signer that returns no headers, and an absent section gives
            // a NullRequestSigner. Neither case throws.
            Assert.Empty(await config.GetRequestSigner("Other").SignAsync(new Uri("http://127.0.0.1/x")));
            Assert.IsType<NullRequestSigner>(config.GetRequestSigner("Missing"));
        }

        [Fact]
        public async Task ObviNex_signature_covers_method_and_url_and_needs_a_credential()
        {
            // Service name, instance and key together form a key credential. The same URL is
            // signed as a GET with a transaction id and as a POST without one.
            var signer = new ObviNexRequestSigner(new ObviNexAuthenticationProfile { ServiceName = "svc", InstanceId = "i", ServiceKey = "k" });
            var get = (await signer.SignAsync(HttpMethod.Get, new Uri("http://127.0.0.1/a"), "tx-9")).ToDictionary(h => h.Key, h => h.Value);
            var post = (await signer.SignAsync(HttpMethod.Post, new Uri("http://127.0.0.1/a"))).Single().Value;
            Assert.StartsWith("CWSAuth service=svc, instance=i, signature=", get["Authorization"]);
            // The two values differ for the same URL, so the HTTP method goes into the signature.
            // The POST has a single header because no transaction id was passed.
            Assert.NotEqual(get["Authorization"], post);
            Assert.Equal("tx-9", get["Obrotro-TransactionId"]);
            // A profile that has only a bearer token gets the fixed bearer form, not a computed
            // signature.
            Assert.Equal("CWSAuth bearer=t", (await new ObviNexRequestSigner(new ObviNexAuthenticationProfile { BearerToken = "t" }).SignAsync(new Uri("http://127.0.0.1/a"))).Single().Value);
            // A service name with no key or token is refused in the constructor.
            Assert.Throws<NotSupportedException>(() => new ObviNexRequestSigner(new ObviNexAuthenticationProfile { ServiceName = "svc" }));
        }

        [Fact]
        public void Anonymous_configuration_signs_nothing_and_a_profile_picks_its_signer()
        {
            var url = new Uri("http://127.0.0.1:1/");
            // The true argument asks for an anonymous configuration, so a null profile is
            // accepted. Without it, the same null profile throws below.
            Assert.IsType<NullRequestSigner>(url.GetClientConfiguration<Obrotro.Xaxd.Cloud.ServiceRegistry.ServiceRegistryClientConfiguration>(null, true).RequestSigner);
            Assert.IsType<BearerTokenRequestSigner>(url.GetClientConfiguration<Obrotro.Xaxd.Cloud.ServiceRegistry.ServiceRegistryClientConfiguration>(new BearerTokenAuthenticationProfile { BearerToken = "b" }).RequestSigner);
            Assert.Throws<ArgumentNullException>(() => url.GetClientConfiguration<Obrotro.Xaxd.Cloud.ServiceRegistry.ServiceRegistryClientConfiguration>(null));
        }

        [Fact]
        public void Exceptions_map_to_grpc_status_and_trailers()
        {
            // ToRpcException puts the given transaction id in the trailers next to an internal
            // status name, alongside the gRPC status code.
            var notFound = new ObjectNotFoundException("gone").ToRpcException("tx-1");
            Assert.Equal(StatusCode.NotFound, notFound.StatusCode);
            Assert.Equal("ObjectNotFound", notFound.Trailers.GetValue(MetadataName.InternalStatusMetadataName));
            Assert.Equal("tx-1", notFound.Trailers.GetValue(MetadataName.TransactionId));

            var upsert = new UpsertFailedException("no").ToRpcException("tx-2");
            Assert.Equal(("UpsertFailed", "tx-2"), (upsert.Trailers.GetValue(MetadataName.InternalStatusMetadataName), upsert.Trailers.GetValue(MetadataName.TransactionId)));

            // GetRpcException also maps base library exceptions: ArgumentException becomes
            // InvalidArgument, and TimeoutException gets its own internal status name.
            Assert.Equal(StatusCode.InvalidArgument, new ArgumentException("bad").GetRpcException("t").StatusCode);
            Assert.Equal("Timeout", new TimeoutException().GetRpcException("t").Trailers.GetValue(MetadataName.InternalStatusMetadataName));

            var header = new RequiredHeaderMissingException("Customer-Id").ToRpcException("t");
            Assert.Equal(StatusCode.InvalidArgument, header.StatusCode);
            Assert.Contains("Customer-Id", header.Status.Detail);
            // Even when it is built from an empty list of validation results, the exception has a
            // non-empty message.
            Assert.False(string.IsNullOrEmpty(new CtxValidationException(new List<ValidationResult>()).Message));
        }

        [Fact]
        public void Extension_method_keeps_the_mapping_an_exception_carries()
        {
            var exists = new ObjectAlreadyExistsException("Exists", "42", "App").GetRpcException("tx-3");
            Assert.Equal(StatusCode.AlreadyExists, exists.StatusCode);
            // The detail adds the object type and id to the message: "Exists" with type App and id
            // 42 gives exactly this string. The id also becomes its own trailer.
            Assert.Equal("Exists (Object type: 'App' Object id: '42')", exists.Status.Detail);
            Assert.Equal(("42", "tx-3"), (exists.Trailers.GetValue(MetadataName.ObjectIdMetadataName), exists.Trailers.GetValue(MetadataName.TransactionId)));

            var notFound = new ObjectNotFoundException("gone").GetRpcException(null);
            Assert.Equal(StatusCode.NotFound, notFound.StatusCode);
            // A null transaction id still produces the trailer, with an empty value.
            Assert.Equal(string.Empty, notFound.Trailers.GetValue(MetadataName.TransactionId));
        }

        [Fact]
        public void Grpc_channel_is_built_from_the_client_configuration()
        {
            var config = new Obrotro.Xaxd.Cloud.ServiceRegistry.ServiceRegistryClientConfiguration { BaseAddress = new Uri("http://127.0.0.1:1/"), RequestSigner = new NullRequestSigner() };
            using var channel = Obrotro.Xaxd.Grpc.Client.Core.ChannelHelper.CreateChannel(config);
            Assert.Equal("127.0.0.1:1", channel.Target);
            // With no RootCertificate entry in ExtendedConfiguration, the core-channel builder
            // throws. That is why the certificate file is written before the second call.
            Assert.Throws<ArgumentNullException>(() => Obrotro.Xaxd.Grpc.Client.Core.ChannelHelper.CreateCoreChannel(config));

            // Grpc.Core's native library (linux-arm64 and linux-x64 are in the package) builds a TLS channel from a root certificate file.
            using var rsa = System.Security.Cryptography.RSA.Create(2048);
            var cert = new System.Security.Cryptography.X509Certificates.CertificateRequest("CN=root", rsa, System.Security.Cryptography.HashAlgorithmName.SHA256, System.Security.Cryptography.RSASignaturePadding.Pkcs1).CreateSelfSigned(DateTimeOffset.UtcNow, DateTimeOffset.UtcNow.AddDays(1));
            var file = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllBytes(file, cert.Export(System.Security.Cryptography.X509Certificates.X509ContentType.Cert));
            // Only the file path is stored. The builder reads the exported certificate bytes from
            // disk.
            config.ExtendedConfiguration["RootCertificate"] = file;
            var core = Obrotro.Xaxd.Grpc.Client.Core.ChannelHelper.CreateCoreChannel(config);
            Assert.Equal("127.0.0.1:1", core.Target);
            core.ShutdownAsync().Wait();
        }
    }
}
