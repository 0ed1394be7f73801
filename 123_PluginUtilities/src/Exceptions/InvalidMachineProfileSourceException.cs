using System;
using System.Runtime.Serialization;

namespace PluginUtilities.Exceptions
{
    /// <summary>
    ///     Exception thrown when the data in a plugin's 'source' parameter is not acceptable.
    /// </summary>
    [Serializable]
    public sealed class InvalidMachineProfileSourceException : ManagedMachineException
    {
        /// <summary>Base exception constructor.</summary>
        /// <param name="message">Error message string.</param>
        public InvalidMachineProfileSourceException(string message)
            : base(message)
        {
        }

        /// <summary>Base exception constructor.</summary>
        /// <param name="message">Error message string.</param>
        /// <param name="innerException">The inner exception reference.</param>
        public InvalidMachineProfileSourceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>Serialization constructor.</summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming context.</param>
        private InvalidMachineProfileSourceException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
