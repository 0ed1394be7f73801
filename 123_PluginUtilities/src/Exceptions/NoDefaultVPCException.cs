using System;
using System.Runtime.Serialization;

namespace PluginUtilities.Exceptions
{
    /// <summary>Exception thrown when api call fails because there is no default vpc in target region.</summary>
    [Serializable]
    public sealed class NoDefaultVPCException : ManagedMachineException
    {
        /// <summary>Base exception constructor.</summary>
        /// <param name="message">Error message string.</param>
        public NoDefaultVPCException(string message)
            : base(message)
        {
        }

        /// <summary>Base exception constructor.</summary>
        /// <param name="message">Error message string.</param>
        /// <param name="innerException">The inner exception reference.</param>
        public NoDefaultVPCException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>Serialization constructor.</summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming context.</param>
        private NoDefaultVPCException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
