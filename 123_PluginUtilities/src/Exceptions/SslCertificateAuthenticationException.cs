using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security;

namespace PluginUtilities.Exceptions
{
    /// <summary>
    /// Certificate and TLS details live only in Message as ";Key=value" segments, so they travel
    /// wherever the message does; the class adds no fields of its own.
    /// </summary>
    [Serializable]
    public abstract class SslCertificateAuthenticationException : ManagedMachineException
    {
        /// <summary>
        /// These key names must match the literal markers searched for in SslCertificateData and
        /// SslCertificateTlsMessage, because the getters use the literals and not these constants.
        /// </summary>
        public const string Base64CertificateConst = "Base64Certificate";

        public const string ThumbprintConst = "Thumbprint";

        public const string TlsMessageConst = "TlsMessage";

        /// <summary>Base exception constructor.</summary>
        protected SslCertificateAuthenticationException()
            : base()
        {
        }

        /// <summary>Base exception constructor.</summary>
        /// <param name="description">Error message string.</param>
        protected SslCertificateAuthenticationException(string description)
            : base(description)
        {
        }

        /// <summary>Base exception constructor.</summary>
        /// <param name="description">Error message string.</param>
        /// <param name="innerException">The inner exception reference.</param>
        protected SslCertificateAuthenticationException(string description, Exception innerException)
            : base(description, innerException)
        {
        }

        /// <summary>Base exception constructor.</summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming context.</param>
        protected SslCertificateAuthenticationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        ///     Extracts the SslCertificateData from the exception message as a Tuple.
        ///     The format in the message is expected to be:
        ///     ";Base64Certificate={0};Thumbprint={1}"
        ///     Item1: Base64 encoded certificate.
        ///     Item2: Certificate thumbprint.
        ///     If no certificate data exists in the exception message, returns null.
        /// </summary>
        /// <returns>
        ///     The cert information ie: {base64Certificate,thumbprint}. Returns
        ///     null if no certificate data exists.
        /// </returns>
        public Tuple<string, string> SslCertificateData
        {
            get
            {
                if (string.IsNullOrEmpty(Message))
                {
                    return null;
                }
                // Expected format:
                // ";Base64Certificate={0};Thumbprint={1}
                int base64CertStartIndex = Message.IndexOf(";Base64Certificate=", StringComparison.OrdinalIgnoreCase);
                // Markers match case-insensitively and the first occurrence wins. The thumbprint
                // runs to the end of Message, so it must be the last segment; anything appended
                // after it becomes part of the thumbprint.
                int thumbprintStartIndex = Message.IndexOf(";Thumbprint=", StringComparison.OrdinalIgnoreCase);
                // Example: "x;Base64Certificate=AB;Thumbprint=CD" has the certificate marker at 1
                // (length 19) and the thumbprint marker at 22 (length 12), giving lengths 22-1-19
                // = 2 and 36-22-12 = 2, so the result is ("AB", "CD").
                int base64CertLength = thumbprintStartIndex - base64CertStartIndex - ";Base64Certificate=".Length;
                int thumbprintLength = Message.Length - thumbprintStartIndex - ";Thumbprint=".Length;
                // Lengths are computed before the -1 checks, so this guard must stay ahead of
                // Substring. A non-positive length also rejects an empty value or a thumbprint
                // placed before the certificate.
                if (base64CertStartIndex == -1 ||
                    base64CertLength <= 0 ||
                    thumbprintStartIndex == -1 ||
                    thumbprintLength <= 0)
                {
                    return null;
                }
                string base64Cert = Message.Substring(
                    base64CertStartIndex + ";Base64Certificate=".Length,
                    base64CertLength);
                string thumbprint = Message.Substring(
                    thumbprintStartIndex + ";Thumbprint=".Length,
                    thumbprintLength);
                return new Tuple<string, string>(base64Cert, thumbprint);
            }
        }

        /// <summary>
        ///     Gets the TlsMessage in the exception message if present. If the format
        ///     is not expected or not present returns null.
        ///     The format expected is:
        ///     ";TlsMessage={0};Base64Certificate={1};Thumbprint={2}"
        /// </summary>
        public string SslCertificateTlsMessage
        {
            get
            {
                if (string.IsNullOrEmpty(Message))
                {
                    return null;
                }
                // The TLS text ends where ";Base64Certificate=" begins; if that marker is missing
                // or comes first, the length is not positive and null is returned.
                int tlsMessageStartIndex = Message.IndexOf(";TlsMessage=", StringComparison.OrdinalIgnoreCase);
                int tlsMessageLength =
                    Message.IndexOf(";Base64Certificate=", StringComparison.OrdinalIgnoreCase) -
                    tlsMessageStartIndex -
                    ";TlsMessage=".Length;

                if (tlsMessageStartIndex != -1 && tlsMessageLength > 0)
                {
                    return Message.Substring(
                    tlsMessageStartIndex + ";TlsMessage=".Length,
                    tlsMessageLength);
                }
                return null;
            }
        }

        /// <summary>
        /// Appends the ssl certificate data to message.
        /// </summary>
        /// <param name="originalMessage">The original message.</param>
        /// <param name="base64Certificate">The base64 certificate.</param>
        /// <param name="thumbprint">The thumbprint.</param>
        /// <returns></returns>
        public static string AppendSslCertificateDataToMessage(
            string originalMessage,
            string base64Certificate,
            string thumbprint)
        {
            // Without both certificate values nothing is appended, so the getters return null;
            // originalMessage comes back unchanged, even when it is null.
            if (string.IsNullOrEmpty(base64Certificate) || string.IsNullOrEmpty(thumbprint))
            {
                return originalMessage;
            }

            if (originalMessage == null)
            {
                originalMessage = string.Empty;
            }

            // Appending at the end keeps the thumbprint last, as SslCertificateData requires.
            return originalMessage + string.Format(
                CultureInfo.InvariantCulture,
                ";{0}={1};{2}={3}",
                Base64CertificateConst,
                base64Certificate,
                ThumbprintConst,
                thumbprint);
        }

        /// <summary>
        /// Appends the ssl certificate data to message.
        /// </summary>
        /// <param name="originalMessage">The original message.</param>
        /// <param name="base64Certificate">The base64 certificate.</param>
        /// <param name="thumbprint">The thumbprint.</param>
        /// <param name="tlsMessage">The tls message.</param>
        /// <returns></returns>
        public static string AppendSslCertificateDataToMessage(
            string originalMessage,
            string base64Certificate,
            string thumbprint,
            string tlsMessage)
        {
            if (string.IsNullOrEmpty(base64Certificate) || string.IsNullOrEmpty(thumbprint))
            {
                return originalMessage;
            }

            if (originalMessage == null)
            {
                originalMessage = string.Empty;
            }

            return originalMessage + string.Format(
                CultureInfo.InvariantCulture,
                ";{0}={1};{2}={3};{4}={5}",
                TlsMessageConst,
                string.IsNullOrEmpty(tlsMessage) ? "None" : tlsMessage,
                Base64CertificateConst,
                base64Certificate,
                ThumbprintConst,
                thumbprint);
        }

        /// <summary>
        /// Populates exception data to serialization infor store for.NET Remoting infrastructure.
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming context.</param>
        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // No state exists beyond Message, so the base serialization carries everything.
            base.GetObjectData(info, context);
        }
    }

    /// <summary>Exception thrown when certificate authentication cannot be performed when using SSL.</summary>
    [Serializable]
    public sealed class XenServerSslCertificateAuthenticationException : SslCertificateAuthenticationException
    {
        /// <summary>Default exception constructor.</summary>
        public XenServerSslCertificateAuthenticationException()
            : base()
        {
        }

        /// <summary>Base exception constructor.</summary>
        /// <param name="description">Error message string.</param>
        public XenServerSslCertificateAuthenticationException(string description)
            : base(description)
        {
        }

        /// <summary>Base exception constructor.</summary>
        /// <param name="description">Error message string.</param>
        /// <param name="innerException">The inner exception reference.</param>
        public XenServerSslCertificateAuthenticationException(string description, Exception innerException)
            : base(description, innerException)
        {
        }

        /// <summary>Serialization constructor.</summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming context.</param>
        private XenServerSslCertificateAuthenticationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
