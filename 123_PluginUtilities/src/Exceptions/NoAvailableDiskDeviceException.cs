using System;
using System.Runtime.Serialization;

namespace PluginUtilities.Exceptions
{
    /// <summary>
    ///     Exception thrown when no available disk device is found.
    /// </summary>
    [Serializable]
    public sealed class NoAvailableDiskDeviceException : ManagedMachineException
    {
        /// <summary>Default exception constructor.</summary>
        public NoAvailableDiskDeviceException()
            : base()
        {
        }

        /// <summary>Base exception constructor.</summary>
        /// <param name="description">Error message string.</param>
        public NoAvailableDiskDeviceException(string description)
            : base(description)
        {
        }

        /// <summary>Base exception constructor.</summary>
        /// <param name="message">Error message string.</param>
        /// <param name="innerException">The inner exception reference.</param>
        public NoAvailableDiskDeviceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>Serialization constructor.</summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming context.</param>
        private NoAvailableDiskDeviceException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
