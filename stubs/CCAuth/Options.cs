// Stand-in for the cloud sign-in client's options, signer and logging hooks, written from their
// callers (041, 042 CCAuthHandleWrapper, 071 RestClient, 093, 095 CwsAuthentication). Only the
// members callers use.
using System;
using System.Security.Cryptography;
using Obrotro.CloudServices.Security.CCAuth.Cryptography;
using Obrotro.CloudServices.Security.CCAuth.Interop;
using Obrotro.CloudServices.Security.CCAuth.Logging;
using Obrotro.CloudServices.Security.CCAuth.Net;

namespace Obrotro.CloudServices.Security.CCAuth
{
    /// <summary>How a <see cref="CCAuthHandle"/> reaches the cloud and who it signs as.</summary>
    public class CCAuthOptions
    {
        /// <summary>The calling service, named in the service keys this handle creates.</summary>
        public string ServiceName { get; set; }
        public string ServiceInstanceId { get; set; }
        /// <summary>The cloud's URI template; "[service]" and "[customer]" are filled in per request.</summary>
        public string RouteTemplate { get; set; }
        /// <summary>Request timeout in seconds (0: none).</summary>
        public int RequestTimeout { get; set; }
        public bool AllowCustomAdministrators { get; set; }
        public bool RefreshPublicKeysOnFailure { get; set; }
        public bool RefreshCacheAsynchronously { get; set; }
        public CircuitBreakerRequirement CircuitBreakerRequirement { get; set; }
        public NativeLibrary NativeLibrary { get; set; }
    }

    /// <summary>Circuit-breaker settings for calls to the cloud; this stand-in accepts them and calls the cloud every time.</summary>
    public class CircuitBreakerRequirement
    {
        public int FailureThreshold { get; set; }
        public int SuccessThreshold { get; set; }
        public TimeSpan ResetTimeout { get; set; }
    }

    public class CCAuthHandleOptions
    {
        public CCAuthOptions ConfigurationOptions { get; set; }
        public DelegatingLogger Logger { get; set; }
        /// <summary>Messages up to this level are logged (Disabled: none).</summary>
        public LoggingLevel LoggingLevel { get; set; }
        public ISigner Signer { get; set; }
        public bool DisposeSigner { get; set; }
        public IRequestHandler RequestHandler { get; set; }
        public bool DisposeRequestHandler { get; set; }
    }
}

namespace Obrotro.CloudServices.Security.CCAuth.Interop
{
    /// <summary>Which crypto library the client uses; this stand-in always uses .NET's own.</summary>
    public enum NativeLibrary
    {
        None,
        Managed
    }
}

namespace Obrotro.CloudServices.Security.CCAuth.Cryptography
{
    public interface ISigner : IDisposable
    {
        byte[] Sign(byte[] data);
    }

    /// <summary>
    /// Signs with a service's RSA private key (PEM, or base64 PKCS#1/PKCS#8 DER): RSA-SHA256, PKCS#1 v1.5.
    /// </summary>
    public sealed class RSASigner : ISigner
    {
        private readonly RSA _rsa = RSA.Create();

        public RSASigner(string key, NativeLibrary nativeLibrary = NativeLibrary.None)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                throw new ArgumentNullException(nameof(key));
            }

            if (key.Contains("-----BEGIN", StringComparison.Ordinal))
            {
                _rsa.ImportFromPem(key);
                return;
            }

            var der = Convert.FromBase64String(key);
            try
            {
                _rsa.ImportRSAPrivateKey(der, out _);
            }
            catch (CryptographicException)
            {
                _rsa.ImportPkcs8PrivateKey(der, out _);
            }
        }

        public byte[] Sign(byte[] data) => _rsa.SignData(data, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);

        public void Dispose() => _rsa.Dispose();
    }
}

namespace Obrotro.CloudServices.Security.CCAuth.Logging
{
    /// <summary>
    /// Message levels, least to most detailed. 042 names them Error/Warning/Info/Debug/Verbose, 095
    /// Disabled/Error/Warning/Informational/Trace: both spellings. The handle writes only Error and
    /// Warning messages, which both callers map.
    /// </summary>
    public enum LoggingLevel
    {
        Disabled,
        Error,
        Warning,
        Info,
        Debug,
        Verbose,
        Informational = Info,
        Trace = Debug,
    }

    /// <summary>Hands the handle's log messages to a callback.</summary>
    public sealed class DelegatingLogger
    {
        private readonly Action<LoggingLevel, string> _write;

        private DelegatingLogger(Action<LoggingLevel, string> write)
        {
            _write = write;
        }

        public static DelegatingLogger Wrap(Action<LoggingLevel, string> write) => new DelegatingLogger(write ?? throw new ArgumentNullException(nameof(write)));

        public void Write(LoggingLevel level, string message) => _write(level, message);
    }
}
