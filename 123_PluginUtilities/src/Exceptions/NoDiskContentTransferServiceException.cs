using System;
using System.Runtime.Serialization;

namespace PluginUtilities.Exceptions
{
    /// <summary>Exception thrown when disk content transfer service is not available.</summary>
    [Serializable]
    public sealed class NoDiskContentTransferServiceException : ManagedMachineException
    {
        /// <summary>Base exception constructor.</summary>
        /// <param name="message">Error message string.</param>
        public NoDiskContentTransferServiceException(string message)
            : base(message)
        {
        }

        /// <summary>Base exception constructor.</summary>
        /// <param name="message">Error message string.</param>
        /// <param name="innerException">The inner exception reference.</param>
        public NoDiskContentTransferServiceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>Serialization constructor.</summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming context.</param>
        private NoDiskContentTransferServiceException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
