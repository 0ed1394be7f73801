/*
 * Exception for a missing schema or stored procedure, wrapping the cause and CdsTx.
 */
using System;

namespace Obrotro.Fma.Sdk.Dal
{
    public class DalProcedureNotFoundException : DalDataStoreException
    {
        internal DalProcedureNotFoundException(Exception ex, CdsTx tx)
            : base("Schema or stored procedure not found", ex, tx)
        {
        }
    }
}
