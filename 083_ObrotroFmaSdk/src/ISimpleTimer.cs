/*
 * A disposable timer that can be started and stopped, raises Ticked, and has an adjustable
 * Interval.
 */
using System;

namespace Obrotro.Fma.Sdk
{
    public interface ISimpleTimer : IDisposable
    {
        event EventHandler Ticked;

        int Interval { get; set; }

        void Start();

        void Stop();
    }
}
