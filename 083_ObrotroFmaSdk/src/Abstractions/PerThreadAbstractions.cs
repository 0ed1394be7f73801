/*
 * Routes every platform service lookup to a PlatformAbstractions instance registered for the
 * calling thread, so separate threads can run against separate platforms. A thread calls Add
 * before it uses any member and Remove when it is done. Between those calls, each property,
 * Implementation and Register forward to that thread's instance.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using Obrotro.Fma.Sdk.DirectoryServices;

namespace Obrotro.Fma.Sdk.Abstractions
{
    using SdcActiveDirectory = System.DirectoryServices.ActiveDirectory;

    internal class PerThreadAbstractions : PlatformAbstractions
    {
        /// <summary>
        /// Static, so every instance shares one map keyed by Thread. An entry stays until Remove
        /// runs on that same thread.
        /// </summary>
        private static readonly ConcurrentDictionary<Thread, PlatformAbstractions> perThreadPlatforms = new ConcurrentDictionary<Thread, PlatformAbstractions>();

        /// <summary>
        /// Each forwarding member throws KeyNotFoundException if the calling thread has no
        /// registered entry.
        /// </summary>
        public override IStreamWriterFactory StreamWriter => perThreadPlatforms[Thread.CurrentThread].StreamWriter;

#pragma warning disable 0618
        [Obsolete("This functionality has been migrated to the Utilities SDK")]
        public override ITimerFactory Time => perThreadPlatforms[Thread.CurrentThread].Time;
#pragma warning restore 0618

        public override IActiveDirectory ActiveDirectory => perThreadPlatforms[Thread.CurrentThread].ActiveDirectory;

        public override INTAccountSidFactory NTAccountSidFactory => perThreadPlatforms[Thread.CurrentThread].NTAccountSidFactory;

        public override IComputerName ComputerName => perThreadPlatforms[Thread.CurrentThread].ComputerName;

        public override T Implementation<T>() => perThreadPlatforms[Thread.CurrentThread].Implementation<T>();

        public override void Register<T>(Func<T> factory) => perThreadPlatforms[Thread.CurrentThread].Register(factory);

        /// <summary>
        /// A second registration on the same thread is rejected rather than replacing the first, so
        /// Remove must run before Add is called again.
        /// </summary>
        internal void Add(PlatformAbstractions abstractions)
        {
            var currentThread = Thread.CurrentThread;
            if (perThreadPlatforms.ContainsKey(currentThread))
            {
                throw new InvalidOperationException("Platform abstractions already set on this thread");
            }

            perThreadPlatforms[currentThread] = abstractions;
        }

        internal PlatformAbstractions Get() => perThreadPlatforms[Thread.CurrentThread];

        internal bool Remove()
        {
            PlatformAbstractions ignored;
            perThreadPlatforms.TryRemove(Thread.CurrentThread, out ignored);
            // True once the last thread has removed its entry. Removing on a thread with no entry
            // changes nothing.
            return perThreadPlatforms.IsEmpty;
        }
    }
}
