/*
 * A disposable timer whose due time and period can be changed, either as long values or as
 * TimeSpans.
 */
using System;

namespace Obrotro.Fma.Sdk
{
    [Obsolete("This functionality has been migrated to the Utilities SDK")]
    public interface ITimer : IDisposable
    {
        void Change(long newDueTime, long newPeriod);
        void Change(TimeSpan newDelay, TimeSpan newPeriod);
    }
}
