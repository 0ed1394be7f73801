/*
 * Defines a distinct exception type whose constructors only pass their arguments to Exception, so
 * callers can catch this failure apart from others.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Obrotro.Xaxd.Authentication.Core
{
    [ExcludeFromCodeCoverage]
    [Serializable]
    public class ControlPlaneSettingsNotFoundException : Exception
    {
        public ControlPlaneSettingsNotFoundException()
        {
        }

        public ControlPlaneSettingsNotFoundException(string message) : base(message)
        {
        }

        public ControlPlaneSettingsNotFoundException(string message, Exception innerException) : base(
            message, innerException)
        {
        }

        /// <summary>
        /// Rebuilds an instance from SerializationInfo for the [Serializable] type; the class adds
        /// no fields, so the base constructor restores all its state.
        /// </summary>
        protected ControlPlaneSettingsNotFoundException(SerializationInfo info, StreamingContext context) : base(
            info, context)
        {
        }
    }
}
