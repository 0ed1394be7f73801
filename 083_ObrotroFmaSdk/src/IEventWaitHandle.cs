using System;

namespace Obrotro.Fma.Sdk
{
    /// <summary>
    /// A wait handle made by <see cref="ITimerFactory.CreateManualResetEvent"/>; disposable, so
    /// callers must release it after use.
    /// </summary>
    public interface IEventWaitHandle : IDisposable
    {
        bool Set();

        bool Reset();

        bool WaitOne(int millisecondsTimeout);
    }
}
