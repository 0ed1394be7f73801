/*
 * Exception for denied permission on a table or stored procedure, with cause and CdsTx.
 */
using System;

namespace Obrotro.Fma.Sdk.Dal
{
    public class DalPermissionDeniedException : DalDataStoreException
    {
        internal DalPermissionDeniedException(Exception ex, CdsTx tx)
            : base("Permission denied on table or stored procedure", ex, tx)
        {
        }
    }
}
