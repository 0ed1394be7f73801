/*
 * Reports bad database connection details; IsNullConnectionDetails marks the case where the
 * details were absent, as the caller states.
 */
using System;

namespace Obrotro.Fma.Sdk.Dal
{
    public class DalInvalidConnectionDetailsException : DalException
    {
        public bool IsNullConnectionDetails { get; }

        public DalInvalidConnectionDetailsException(string message, bool isNull)
            : base(message)
        {
            IsNullConnectionDetails = isNull;
        }

        public DalInvalidConnectionDetailsException(Exception ex)
            : base("Invalid database connection details", ex)
        {
            // A wrapped inner exception is never treated as null details.
            IsNullConnectionDetails = false;
        }
    }
}
