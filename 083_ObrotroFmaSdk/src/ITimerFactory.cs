/*
 * Abstracts clock reads, sleeping, wait handles and timers, so time-dependent code goes through
 * one replaceable service.
 */
using System;
using System.Threading;

namespace Obrotro.Fma.Sdk
{
    [Obsolete("This functionality has been migrated to the Utilities SDK")]
    public interface ITimerFactory
    {
        DateTime Now { get; }
        DateTime UtcNow { get; }

        void Sleep(int milliseconds);
        void Sleep(TimeSpan duration);

        IEventWaitHandle CreateManualResetEvent(bool initialState);

        /// <summary>
        /// Signals one handle and waits on the other, within a timeout given in milliseconds.
        /// </summary>
        bool SignalAndWait(IEventWaitHandle signalHandle, IEventWaitHandle waitHandle, int timeoutMillis);

        /// <summary>
        /// Both overloads take a System.Threading TimerCallback and the state object passed to it.
        /// </summary>
        ITimer CreateTimer(TimerCallback callback, object state, long dueTime, long period);
        ITimer CreateTimer(TimerCallback callback, object state, TimeSpan delay, TimeSpan period);
    }
}
