/*
 * Exception for a failed database login, wrapping the underlying cause and the CdsTx passed in.
 */
using System;

namespace Obrotro.Fma.Sdk.Dal
{
    public class DalAuthenticationException : DalDataStoreException
    {
        internal DalAuthenticationException(Exception ex, CdsTx tx)
            : base("Database authentication failed", ex, tx)
        {
        }
    }
}
