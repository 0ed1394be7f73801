/*
 * Signals that suspending the database timed out; created only within this assembly.
 */
using System;

namespace Obrotro.Fma.Sdk.Dal
{
    public class DalSuspendDBTimeoutException : DalException
    {
        internal DalSuspendDBTimeoutException(String message)
            : base(message)
        {
        }
    }
}
