using System;
using System.Runtime.Serialization;

namespace PluginUtilities.Exceptions
{
    /// <summary>Exception thrown when the address has an unrecognized format.</summary>
    [Serializable]
    public sealed class AddressFormatInvalidException : ManagedMachineException
    {
        /// <summary>Default exception constructor.</summary>
        public AddressFormatInvalidException()
            : base()
        {
        }

        /// <summary>Base exception constructor.</summary>
        /// <param name="description">Error message string.</param>
        public AddressFormatInvalidException(string description)
            : base(description)
        {
        }

        /// <summary>Serialization constructor.</summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming context.</param>
        private AddressFormatInvalidException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
