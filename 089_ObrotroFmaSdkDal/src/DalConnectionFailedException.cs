/*
 * Exception for being unable to reach the database server, keeping the cause and CdsTx.
 */
using System;

namespace Obrotro.Fma.Sdk.Dal
{
    public class DalConnectionFailedException : DalDataStoreException
    {
        public DalConnectionFailedException(Exception ex, CdsTx tx)
            : base("Cannot connect to database server", ex, tx)
        {
        }
    }
}
