/*
 * Exception type that adds no members of its own; each constructor passes its message, inner
 * exception or serialization data straight to the base Exception.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Obrotro.Xaxd.Authentication.Core
{
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class AuthProviderNotFoundException : Exception
    {
        public AuthProviderNotFoundException()
        {
        }

        public AuthProviderNotFoundException(string message) : base(message)
        {
        }

        public AuthProviderNotFoundException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Rebuilds the exception from SerializationInfo, pairing with the Serializable attribute
        /// above.
        /// </summary>
        protected AuthProviderNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
