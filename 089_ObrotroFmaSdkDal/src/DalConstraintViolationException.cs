/*
 * Exception for a database constraint violation, wrapping the original exception and the CdsTx.
 */
using System;

namespace Obrotro.Fma.Sdk.Dal
{
    public class DalConstraintViolationException : DalDataStoreException
    {
        internal DalConstraintViolationException(Exception ex, CdsTx tx)
            : base("Constraint violation occurred", ex, tx)
        {
        }
    }
}
