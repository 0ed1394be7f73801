/*
 * Gives profile lookups their own exception type to throw and catch. Each constructor passes its
 * arguments to the matching Exception base constructor, and the class adds no state of its own.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Obrotro.Evretor.Authentication.Profiles
{
    /// <summary>
    /// This is thrown by profile stores when they don't find a profile.
    /// </summary>
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class ProfileNotFoundException : Exception
    {
        public ProfileNotFoundException(string message)
            : base(message)
        {
        }
        public ProfileNotFoundException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
        public ProfileNotFoundException()
        {
        }
        /// <summary>
        /// Rebuilds the exception from serialized data; this is the constructor that serialization
        /// of a [Serializable] exception calls.
        /// </summary>
        protected ProfileNotFoundException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
        }
    }
}
