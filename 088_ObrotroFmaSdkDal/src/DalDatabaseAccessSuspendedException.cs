/*
 * Signals suspended database access; the internal constructor limits creation to this assembly.
 */
using System;

namespace Obrotro.Fma.Sdk.Dal
{
    public class DalDatabaseAccessSuspendedException : DalException
    {
        internal DalDatabaseAccessSuspendedException(String message)
            : base(message)
        {
        }
    }
}
