/*
 * Defines serializable exception types for identity provider and identity lookup failures, all
 * deriving directly from Exception. Seven of them add no state and only forward a message, an
 * optional inner exception, or serialization data to the base class. The credentials exception
 * also carries a CredentialError code and, depending on the constructor, an account name or a
 * SecurityIdentifier. It writes these in GetObjectData and reads them back in its serialization
 * constructor under the same key names, storing the SID as its string form.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Principal;

namespace Obrotro.Fma.Sdk.Identity.Interface
{
    /// <summary>
    /// The next three exceptions share one shape: message, message plus inner exception, and a
    /// deserialization constructor.
    /// </summary>
    [Serializable]
    public class IdentityProviderNotFoundException : Exception
    {
        public IdentityProviderNotFoundException(string message)
            : base(message) { }

        public IdentityProviderNotFoundException(string message, Exception innerEx)
            : base(message, innerEx) { }

        /// <summary>
        /// The formatter calls this when deserializing, and base restores the message and inner
        /// exception; no extra fields exist to read.
        /// </summary>
        public IdentityProviderNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }

    [Serializable]
    public class IdentityProviderInitializationFailedException : Exception
    {
        public IdentityProviderInitializationFailedException(string message)
            : base(message) { }

        public IdentityProviderInitializationFailedException(string message, Exception innerEx)
            : base(message, innerEx) { }

        public IdentityProviderInitializationFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }

    [Serializable]
    public class IdentityProviderNotInitializedException : Exception
    {
        public IdentityProviderNotInitializedException(string message)
            : base(message) { }

        public IdentityProviderNotInitializedException(string message, Exception innerEx)
            : base(message, innerEx) { }

        public IdentityProviderNotInitializedException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }

    /// <summary>
    /// These four follow the same pattern as the provider exceptions above, also with no state of
    /// their own.
    /// </summary>
    [Serializable]
    public class IdentityNotFoundException : Exception
    {
        public IdentityNotFoundException(string message) : base(message) { }
        public IdentityNotFoundException(string message, Exception innerEx)
            : base(message, innerEx) { }
        public IdentityNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }

    [Serializable]
    public class IdentityAlreadyExistsException : Exception
    {
        public IdentityAlreadyExistsException(string message) : base(message) { }
        public IdentityAlreadyExistsException(string message, Exception innerEx)
            : base(message, innerEx) { }
        public IdentityAlreadyExistsException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }

    [Serializable]
    public class IdentityLookupFailureException : Exception
    {
        public IdentityLookupFailureException(string message) : base(message) { }
        public IdentityLookupFailureException(string message, Exception innerEx)
            : base(message, innerEx) { }
        public IdentityLookupFailureException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }

    [Serializable]
    public class IdentityUnauthorizedAccessException : Exception
    {
        public IdentityUnauthorizedAccessException(string message) : base(message) { }
        public IdentityUnauthorizedAccessException(string message, Exception innerEx)
            : base(message, innerEx) { }
        public IdentityUnauthorizedAccessException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }

    /// <summary>
    /// Each constructor sets Error. UserName and Sid are filled by separate overloads, so at most
    /// one of them is non-null unless the object was deserialized from data holding both.
    /// </summary>
    [Serializable]
    public class IdentityCredentialsException : Exception
    {
        /// <summary>
        /// Private setters mean only the constructors, including the deserializing one, assign
        /// these values.
        /// </summary>
        public CredentialError Error { get; private set; }

        public string UserName { get; private set; }

        public SecurityIdentifier Sid { get; private set; }

        public IdentityCredentialsException(CredentialError err, string message)
            : base(message)
        {
            Error = err;
        }

        public IdentityCredentialsException(CredentialError err, string message, Exception innerEx)
            : base(message, innerEx)
        {
            Error = err;
        }

        /// <summary>
        /// A bare null as the third argument matches the string, SecurityIdentifier and Exception
        /// overloads alike and won't compile without a cast.
        /// </summary>
        public IdentityCredentialsException(CredentialError err, string message, string accountName)
            : base(message)
        {
            Error = err;
            UserName = accountName;
        }

        public IdentityCredentialsException(CredentialError err, string message, string accountName, Exception innerEx)
            : base(message, innerEx)
        {
            Error = err;
            UserName = accountName;
        }

        public IdentityCredentialsException(CredentialError err, string message, SecurityIdentifier accountSid)
            : base(message)
        {
            Error = err;
            Sid = accountSid;
        }

        public IdentityCredentialsException(CredentialError err, string message, SecurityIdentifier accountSid, Exception innerEx)
            : base(message, innerEx)
        {
            Error = err;
            Sid = accountSid;
        }

        public IdentityCredentialsException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Keys must match those written in GetObjectData; GetValue and GetString throw
            // SerializationException if a key is absent.
            Error = (CredentialError)info.GetValue("Error", typeof(CredentialError));
            UserName = info.GetString("UserName");
            string sidValue = info.GetString("Sid");
            // The SID travels as its string form, and a stored null becomes a null Sid instead of
            // reaching the SecurityIdentifier constructor.
            Sid = sidValue != null ? new SecurityIdentifier(sidValue) : null;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Calling base first keeps the message, inner exception and stack data that the base
            // deserialization constructor expects.
            base.GetObjectData(info, context);
            info.AddValue("Error", Error, typeof(CredentialError));
            info.AddValue("UserName", UserName);
            // Only the SID's string Value is written, giving null when no SID was set, which the
            // constructor above checks for.
            info.AddValue("Sid", Sid != null ? Sid.Value : null);
        }
    }
}
