/*
 * Builds gRPC channels from a ClientConfiguration in two ways: a Grpc.Net.Client channel over a
 * configured HttpClient, and a Grpc.Core channel that combines TLS root certificates with per-call
 * signed headers. For the core channel, the root certificate comes either from a thumbprint looked
 * up in the certificate stores or from a certificate file path, both read from
 * ExtendedConfiguration. The thumbprint wins when both are set. The chosen certificate is rendered
 * as PEM text preceded by comment lines, and that text is passed to SslCredentials as the trusted
 * roots.
 */
namespace Obrotro.Xaxd.Grpc.Client.Core;

using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography.X509Certificates;
using System.Text;

using global::Grpc.Core;
using global::Grpc.Net.Client;

using Obrotro.Xaxd.Rest.Client.Interfaces;
using Obrotro.Xaxd.Rest.Client.Core;
using Obrotro.Xaxd.Utils.Windows;

/// <summary>
/// Provides helper methods for creating a gRPC channel using the specified <see cref="ClientConfiguration" />.
/// </summary>
public static class ChannelHelper
{
    /// <summary>
    /// The HttpClient owns its handler (the true argument) and the channel owns the HttpClient
    /// (DisposeHttpClient), so disposing the channel releases both.
    /// </summary>
    public static GrpcChannel CreateChannel(ClientConfiguration configuration)
    {
        var client = new HttpClient(new HttpClientHandler().ConfigurePipeline(configuration), true);
        client.ConfigureClient(configuration);
        client.Timeout = configuration.Timeout;

        return GrpcChannel.ForAddress(
          configuration.BaseAddress.ToString(),
          new GrpcChannelOptions
          {
              HttpClient = client,
              DisposeHttpClient = true
          });
    }

    public static Channel CreateCoreChannel(ClientConfiguration configuration)
    {
        // Runs on every call. It signs the URL built from the service URL and method name, then
        // writes each returned header into the call metadata, removing an existing entry with that
        // key first so the value is replaced rather than added twice. A null result adds nothing.
        var authProvider = CallCredentials.FromInterceptor(async (context, metadata) =>
        {
            var headers = await configuration.RequestSigner.SignAsync(new Uri(context.ServiceUrl + "/" + context.MethodName)).ConfigureAwait(false);
            if (headers != null)
            {
                foreach (var header in headers)
                {
                    var entry = metadata.Get(header.Key);

                    if (entry != null)
                    {
                        metadata.Remove(entry);
                    }
                    metadata.Add(header.Key, header.Value);
                }
            }
        });
        string certThumbprint = null;
        string rootCertificate = null;
        // A missing key or a non-string value leaves the variable null, which counts as not set
        // below.
        if (configuration.ExtendedConfiguration.ContainsKey("RootCertificateThumbprint"))
        {
            certThumbprint = configuration.ExtendedConfiguration["RootCertificateThumbprint"] as string;
        }
        if (configuration.ExtendedConfiguration.ContainsKey("RootCertificate"))
        {
            rootCertificate = configuration.ExtendedConfiguration["RootCertificate"] as string;
        }

        // The thumbprint is checked before the file path, so it takes precedence when both are
        // present.
        if (!string.IsNullOrEmpty(certThumbprint))
        {
            var channelCredentials =
             ChannelCredentials.Create(new SslCredentials(GetRootCertificates(certThumbprint)), authProvider);
            return new Channel(configuration.BaseAddress.Host, configuration.BaseAddress.Port, channelCredentials);
        }
        else
        {
            if (!string.IsNullOrEmpty(rootCertificate))
            {
                var channelCredentials =
                 ChannelCredentials.Create(new SslCredentials(GetRootCertificates(new X509Certificate2(rootCertificate))), authProvider);
                return new Channel(configuration.BaseAddress.Host, configuration.BaseAddress.Port, channelCredentials);
            }
        }
        // Reached only when neither a thumbprint nor a certificate path is configured.
        throw new ArgumentNullException("The root certificate thumprint or file are needed");
    }

    /// <summary>
    /// Searches the local machine store before the current user store. If neither has the
    /// certificate, null is passed on and the overload throws ArgumentNullException.
    /// </summary>
    private static string GetRootCertificates(string sslThumbprint)
    {
        // read the thumbprint from local machine store
        var sslCertificate = Certificates.LocateCertificate(sslThumbprint, StoreLocation.LocalMachine) ??
                             // read from user store
                             Certificates.LocateCertificate(sslThumbprint, StoreLocation.CurrentUser);

        return GetRootCertificates(sslCertificate);
    }

    private static string GetRootCertificates(X509Certificate2 certificate)
    {
        if (certificate == null)
        {
            throw new ArgumentNullException(nameof(certificate));
        }

        // Each header line ends with "\n" plus the newline from AppendLine, so a blank line
        // follows every entry.
        var sb = new StringBuilder();

        sb.AppendLine("# Issuer: " + certificate.Issuer + "\n");
        sb.AppendLine("# Subject: " + certificate.Subject + "\n");
        sb.AppendLine("# Label: " + certificate.FriendlyName + "\n");
        sb.AppendLine("# Serial: " + certificate.SerialNumber + "\n");
        sb.AppendLine("# SHA1 Fingerprint: " + certificate.GetCertHashString() + "\n");

        sb.AppendLine(ExportToPem(certificate) + "\n");

        return sb.ToString();
    }

    /// <summary>
    /// Exports the certificate as DER and Base64-encodes it with a line break every 76 characters,
    /// then wraps it in PEM BEGIN/END markers.
    /// </summary>
    private static string ExportToPem(X509Certificate cert)
    {
        var builder = new StringBuilder();

        builder.AppendLine("-----BEGIN CERTIFICATE-----");
        builder.AppendLine(
          Convert.ToBase64String(cert.Export(X509ContentType.Cert), Base64FormattingOptions.InsertLineBreaks));
        builder.AppendLine("-----END CERTIFICATE-----");

        return builder.ToString();
    }
}
