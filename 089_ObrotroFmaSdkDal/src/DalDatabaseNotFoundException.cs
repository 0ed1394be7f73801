/*
 * Exception raised when the database is missing or inaccessible, wrapping cause and CdsTx.
 */
using System;

namespace Obrotro.Fma.Sdk.Dal
{
    public class DalDatabaseNotFoundException : DalDataStoreException
    {
        internal DalDatabaseNotFoundException(Exception ex, CdsTx tx)
            : base("Database not found or not accessible", ex, tx)
        {
        }
    }
}
