/*
 * Event data for a database-access-resumed notification; DalContext fills ResumptionTime with
 * DateTime.UtcNow.
 */
using System;

namespace Obrotro.Fma.Sdk.Dal
{
    internal sealed class DalDBAccessResumedEventArgs : EventArgs
    {
        internal DalDBAccessResumedEventArgs(DateTime resumptionTime)
        {
            ResumptionTime = resumptionTime;
        }

        internal DateTime ResumptionTime { get; }
    }
}
