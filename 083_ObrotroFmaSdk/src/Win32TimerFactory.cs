/*
 * Implements the timer factory by delegating to the framework clock, sleeping, manual-reset events
 * and System.Threading.Timer. Every handle and timer it creates is wrapped in a Disposable
 * adapter, which owns the inner object and disposes it with the wrapper. SignalAndWait unwraps its
 * arguments by casting them back to Win32EventWaitHandle, so it works only with handles that this
 * factory created.
 */
using System;
using System.Threading;

namespace Obrotro.Fma.Sdk
{
#pragma warning disable 0618
    /// <summary>
    /// <see cref="ITimerFactory"/> over the system clock, Thread.Sleep, ManualResetEvent and
    /// System.Threading.Timer.
    /// </summary>
    [Obsolete("This functionality has been migrated to the Utilities SDK")]
    internal class Win32TimerFactory : ITimerFactory
    {
        /// <summary>
        /// Now is local time and UtcNow is UTC, so differences between Now values can jump when the
        /// local offset changes.
        /// </summary>
        public DateTime Now => DateTime.Now;

        public DateTime UtcNow => DateTime.UtcNow;

        public void Sleep(int milliseconds) => Thread.Sleep(milliseconds);

        public void Sleep(TimeSpan duration) => Thread.Sleep(duration);

        /// <summary>
        /// A manual-reset event stays signalled after Set until Reset is called, releasing every
        /// waiter in the meantime.
        /// </summary>
        public IEventWaitHandle CreateManualResetEvent(bool initialState) => new Win32EventWaitHandle(new ManualResetEvent(initialState));

        /// <summary>
        /// Both handles must be ones CreateManualResetEvent made.
        /// </summary>
        public bool SignalAndWait(IEventWaitHandle signalHandle, IEventWaitHandle waitHandle, int timeoutMillis) =>
            WaitHandle.SignalAndWait(((Win32EventWaitHandle)signalHandle).Wrapped, ((Win32EventWaitHandle)waitHandle).Wrapped, timeoutMillis, false);

        /// <summary>
        /// dueTime and period are in milliseconds. Timeout.Infinite (-1) as dueTime keeps the timer
        /// from starting, and as period makes it fire only once.
        /// </summary>
        public ITimer CreateTimer(TimerCallback callback, object state, long dueTime, long period) => new Win32Timer(new Timer(callback, state, dueTime, period));

        public ITimer CreateTimer(TimerCallback callback, object state, TimeSpan delay, TimeSpan period) => new Win32Timer(new Timer(callback, state, delay, period));
    }

    /// <summary>
    /// Owns the timer; disposing the wrapper stops and releases it.
    /// </summary>
    [Obsolete("This functionality has been migrated to the Utilities SDK")]
    internal class Win32Timer : Disposable<Timer>, ITimer
    {
        public Win32Timer(Timer inner) : base(inner) { }

        /// <summary>
        /// Takes the same units as CreateTimer and restarts the countdown from the moment of the
        /// call.
        /// </summary>
        public void Change(long newDueTime, long newPeriod) => Wrapped.Change(newDueTime, newPeriod);

        public void Change(TimeSpan newDelay, TimeSpan newPeriod) => Wrapped.Change(newDelay, newPeriod);
    }
#pragma warning restore 0618

    /// <summary>
    /// Owns the event; disposing the wrapper closes it.
    /// </summary>
    internal class Win32EventWaitHandle : Disposable<EventWaitHandle>, IEventWaitHandle
    {
        public Win32EventWaitHandle(EventWaitHandle inner) : base(inner) { }

        public bool Set() => Wrapped.Set();

        public bool Reset() => Wrapped.Reset();

        /// <summary>
        /// Returns false when the timeout expires before the event is set. Timeout.Infinite (-1)
        /// waits without limit.
        /// </summary>
        public bool WaitOne(int millisecondsTimeout) => Wrapped.WaitOne(millisecondsTimeout);
    }
}
