/*
 * Exception for an SDK query timeout; unlike its siblings it carries no CdsTx.
 */
using System;

namespace Obrotro.Fma.Sdk.Dal
{
    public class DalSdkQueryExecutionTimeoutException : DalDataStoreException
    {
        internal DalSdkQueryExecutionTimeoutException(Exception ex)
            : base("SDK query execution timeout", ex)
        {
        }
    }
}
