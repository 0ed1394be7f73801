/*
 * Declares an exception type whose three constructors pass an optional message and inner exception
 * straight to the base Exception.
 */
using System;

namespace Obrotro.RalveVan.Cloud.DataStore.Client.exceptions
{
    public class ConditionalUpdateException : Exception
    {
        public ConditionalUpdateException() { }

        public ConditionalUpdateException(string message) : base(message) { }

        public ConditionalUpdateException(string message, Exception innerException) : base(message, innerException) { }
    }
}
