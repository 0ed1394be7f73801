/*
 * Wraps an inner exception as an invalid connection string error with a fixed message.
 */
using System;

namespace Obrotro.Fma.Sdk.Dal
{
    public class DalInvalidConnectionStringException : DalException
    {
        public DalInvalidConnectionStringException(Exception inner)
            : base(inner, "Invalid connection string")
        {
        }
    }
}
