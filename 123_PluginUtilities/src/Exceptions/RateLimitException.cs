using System;
using System.Runtime.Serialization;

namespace PluginUtilities.Exceptions
{
    /// <summary>Exception thrown when api call hit a rate limit error.</summary>
    [Serializable]
    public sealed class RateLimitException : ManagedMachineException
    {
        /// <summary>Base exception constructor.</summary>
        /// <param name="message">Error message string.</param>
        public RateLimitException(string message)
            : base(message)
        {
        }

        /// <summary>Base exception constructor.</summary>
        /// <param name="message">Error message string.</param>
        /// <param name="innerException">The inner exception reference.</param>
        public RateLimitException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>Serialization constructor.</summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming context.</param>
        private RateLimitException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
