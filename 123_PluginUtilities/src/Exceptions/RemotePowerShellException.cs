using System;
using System.Runtime.Serialization;

namespace PluginUtilities.Exceptions
{
    /// <summary>
    ///     Exception thrown when an error occurs while attempting to execute a
    ///     command remotely using PowerShell.
    /// </summary>
    [Serializable]
    public sealed class RemotePowerShellException : ManagedMachineException
    {
        /// <summary>Default exception constructor.</summary>
        public RemotePowerShellException()
            : base()
        {
        }

        /// <summary>Base exception constructor.</summary>
        /// <param name="description">Error message string.</param>
        public RemotePowerShellException(string description)
            : base(description)
        {
        }

        /// <summary>Base exception constructor.</summary>
        /// <param name="message">Error message string.</param>
        /// <param name="innerException">The inner exception reference.</param>
        public RemotePowerShellException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>Serialization constructor.</summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming context.</param>
        private RemotePowerShellException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
