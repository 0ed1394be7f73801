/*
 * Represents a duplicate-record failure as a DalException; the internal constructor can only be
 * called within this assembly and keeps the causing exception.
 */
using System;

namespace Obrotro.Fma.Sdk.Dal
{
    public class DalDuplicateRecordException : DalException
    {
        public DalDuplicateRecordException(string message) : base(message)
        {
        }

        internal DalDuplicateRecordException(string message, Exception ex) : base(message, ex)
        {
        }
    }
}
