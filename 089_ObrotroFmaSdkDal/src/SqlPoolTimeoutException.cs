using System;

namespace Obrotro.Fma.Sdk.Dal
{
    /// <summary>
    /// A connection could not be taken from the pool in time. Deliberately not a DalException, so
    /// GetExceptionCategory sees it as it is and reports ConnectionPoolTimeout.
    /// </summary>
    internal sealed class SqlPoolTimeoutException : Exception
    {
        internal SqlPoolTimeoutException(DalContext dalContext, Exception ex)
            : base(Util.Format("Timed out waiting for a pooled database connection ({0} active connections)", dalContext.ActiveConnections), ex)
        {
        }
    }
}
