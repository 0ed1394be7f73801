/*
 * A serializable exception base for plugin errors, whose constructors pass the message and inner
 * exception straight to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace PluginUtilities.Exceptions
{
    /// <summary>Base of the exceptions plugins raise; serializable so it crosses plugin boundaries.</summary>
    [Serializable]
    public class ManagedMachineException : Exception
    {
        public ManagedMachineException()
        {
        }

        public ManagedMachineException(string message)
            : base(message)
        {
        }

        public ManagedMachineException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Called when the exception is deserialized, to restore the base Exception state from
        /// SerializationInfo.
        /// </summary>
        protected ManagedMachineException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
