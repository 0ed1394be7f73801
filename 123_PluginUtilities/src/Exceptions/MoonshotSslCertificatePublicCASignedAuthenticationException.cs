using System;
using System.Runtime.Serialization;

namespace PluginUtilities.Exceptions
{
    /// <summary>Exception thrown when certificate authentication cannot be performed when using SSL.</summary>
    [Serializable]
    public class MoonshotSslCertificatePublicCASignedAuthenticationException : MoonshotSslCertificateAuthenticationException
    {
        /// <summary>Default exception constructor.</summary>
        public MoonshotSslCertificatePublicCASignedAuthenticationException()
            : base()
        {
        }

        /// <summary>Base exception constructor.</summary>
        /// <param name="description">Error message string.</param>
        public MoonshotSslCertificatePublicCASignedAuthenticationException(string description)
            : base(description)
        {
        }

        /// <summary>Base exception constructor.</summary>
        /// <param name="description">Error message string.</param>
        /// <param name="innerException">The inner exception reference.</param>
        public MoonshotSslCertificatePublicCASignedAuthenticationException(string description, Exception innerException)
            : base(description, innerException)
        {
        }

        /// <summary>Serialization constructor.</summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming context.</param>
        private MoonshotSslCertificatePublicCASignedAuthenticationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
