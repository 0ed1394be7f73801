/*
 * Gives an unknown profile store identifier its own exception type, separate from
 * ProfileNotFoundException, so a catch block can tell a missing store from a missing profile. Its
 * constructors pass straight through to Exception.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Obrotro.Evretor.Authentication.Profiles
{
    /// <summary>
    /// This is thrown by profile stores when they don't find a profile store identifier.
    /// </summary>
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class ProfileStoreNotFoundException : Exception
    {
        public ProfileStoreNotFoundException(string message)
            : base(message)
        {
        }
        /// <summary>
        /// Keeps the underlying failure as InnerException beside the new message.
        /// </summary>
        public ProfileStoreNotFoundException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
        public ProfileStoreNotFoundException()
        {
        }
        protected ProfileStoreNotFoundException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
        }
    }
}
