using System;
using System.Runtime.Serialization;

namespace PluginUtilities.Exceptions
{
    /// <summary>Exception thrown when certificate authentication cannot be performed when using SSL.</summary>
    [Serializable]
    public sealed class CloudStackSslCertificateAuthenticationException : ManagedMachineException
    {
        /// <summary>Default exception constructor.</summary>
        public CloudStackSslCertificateAuthenticationException()
            : base()
        {
        }

        /// <summary>Base exception constructor.</summary>
        /// <param name="description">Error message string.</param>
        public CloudStackSslCertificateAuthenticationException(string description)
            : base(description)
        {
        }

        /// <summary>Base exception constructor.</summary>
        /// <param name="description">Error message string.</param>
        /// <param name="innerException">The inner exception reference.</param>
        public CloudStackSslCertificateAuthenticationException(string description, Exception innerException)
            : base(description, innerException)
        {
        }

        /// <summary>Serialization constructor.</summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming context.</param>
        private CloudStackSslCertificateAuthenticationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
