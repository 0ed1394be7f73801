namespace Obrotro.Diagnostics.Tracing
{
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Threading;

    /// <summary>
    /// A MPSC queue.
    /// </summary>
    /// <typeparam name="TItem">The type of the item.</typeparam>
    public abstract class Abq<TItem> : IDisposable where TItem : class
    {
        /// <summary>
        ///  Default size of the ABQ buffer.
        /// </summary>
        public const int DefaultBufferSize = 65536;

        /// <summary>
        /// This is the last valid slot index; a buffer size of 65536 gives slots 0 to 65535.
        /// </summary>
        private readonly int m_maxSlot;

        /// <summary>
        /// Producers always write into m_buffer1; the consumer swaps it with m_buffer2 and drains
        /// the buffer it took out.
        /// </summary>
        private Buffer m_buffer1;
        private Buffer m_buffer2;

        /// <summary>
        /// Counts items enqueued but not yet drained; the producer that raises it from 0 to 1
        /// signals the event.
        /// </summary>
        private int m_pending;
        private Thread m_thread;

        private ThreadPriority m_backgroundPriority = ThreadPriority.Normal;

        /// <summary>
        /// Starts at 1 for the creator; each GetInstance hit adds one, and only the Dispose that
        /// brings it to 0 stops the thread.
        /// </summary>
        private int m_refCount = 1;

        private AutoResetEvent m_event = new AutoResetEvent(false);

        private bool m_autoFlush = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="Abq{TItem}"/> class.
        /// </summary>
        /// <param name="bufferSize">Size of the buffer: should always default to a power of 2.</param>
        /// <param name="autoExitOnDomainUnload">If set to <c>true</c> auto call <see cref="Exit"/> when the parent app domain is being unloaded (e.g. provider service is being removed and unloaded)</param>
        /// <param name="autoExitOnProcessExit">If set to <c>true</c> auto call <see cref="Exit"/> when the process is terminating (e.g. provider service is being removed and unloaded)</param>
        protected Abq(int bufferSize = DefaultBufferSize, bool autoExitOnDomainUnload = false, bool autoExitOnProcessExit = false)
        {
            if (bufferSize <= 0)
            {
                // Any size of zero or less falls back to the default; the size is not checked to
                // be a power of 2.
                bufferSize = DefaultBufferSize;
            }

            m_maxSlot = bufferSize - 1;

            m_buffer1 = new Buffer { m_vector = new TItem[m_maxSlot + 1] };
            m_buffer2 = new Buffer { m_vector = new TItem[m_maxSlot + 1] };

            // Suppressing flow keeps the caller's execution context, including impersonation and
            // logical call context, from being captured by the long-lived consumer thread.
            using (ExecutionContext.SuppressFlow())
            {
                m_thread = new Thread(ConsumerThread)
                {
                    Priority = m_backgroundPriority,
                    IsBackground = true,
                    Name = "ABQ.ConsumerThread",
                };

                m_thread.Start();
            }

            if (autoExitOnDomainUnload)
            {
                // A 1000 ms budget lets pending items drain during unload; exceptions are traced
                // because they must not escape the event handler.
                AppDomain.CurrentDomain.DomainUnload += (sender, e) =>
                {
                    try
                    {
                        Exit(1000);
                    }
                    catch (Exception x)
                    {
                        TraceModules.System.TraceError(x.ToString());
                    }
                };
            }

            if (autoExitOnProcessExit)
            {
                AppDomain.CurrentDomain.ProcessExit += (sender, e) =>
                {
                    try
                    {
                        Exit(1000);
                    }
                    catch (Exception x)
                    {
                        TraceModules.System.TraceError(x.ToString());
                    }
                };
            }
        }

        /// <summary>
        /// Gets the size of the buffer.
        /// </summary>
        public int BufferSize
        {
            get
            {
                return m_maxSlot + 1;
            }
        }

        /// <summary>
        /// Gets an instance of the queue (if needed, creates an instance).
        /// </summary>
        /// <typeparam name="TAbq">The type of the abq.</typeparam>
        /// <param name="instanceHolder">The instance holder reference.</param>
        /// <param name="newInstance">The new instance.</param>
        /// <returns>A ref to the queue instance.</returns>
        public static TAbq GetInstance<TAbq>(ref TAbq instanceHolder, Func<TAbq> newInstance) where TAbq : Abq<TItem>
        {
            var abq = instanceHolder;
            if (abq == null)
            {
                // This is double-checked locking on the type object, and the barrier makes the
                // instance fully built before it is published. A new instance keeps its initial
                // count of 1, while every instance found already present is counted with AddRef.
                lock (typeof(TAbq))
                {
                    abq = instanceHolder;
                    if (abq == null)
                    {
                        abq = newInstance();
                        Thread.MemoryBarrier();
                        instanceHolder = abq;
                    }
                    else
                    {
                        abq.AddRef();
                    }
                }
            }
            else
            {
                abq.AddRef();
            }

            return abq;
        }

        /// <summary>
        /// Gets or sets the background thread priority.
        /// </summary>
        /// <value>The background priority.</value>
        public ThreadPriority BackgroundPriority
        {
            get
            {
                return m_backgroundPriority;
            }

            set
            {
                m_backgroundPriority = value;
                var t = m_thread;
                if (t != null)
                {
                    t.Priority = m_backgroundPriority;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to auto invoke OnFlush().
        /// </summary>
        /// <value><c>true</c> to automatically call OnFlush(); otherwise, <c>false</c>.</value>
        public bool AutoFlush
        {
            get
            {
                return m_autoFlush;
            }

            set
            {
                m_autoFlush = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to throw <see cref="System.ObjectDisposedException"/> after being disposed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [throw on disposed]; otherwise, <c>false</c>.
        /// </value>
        public bool ThrowOnDisposed { get; set; }

        /// <summary>
        /// Called when next item has been dequeued.
        /// </summary>
        /// <param name="item">The item.</param>
        protected abstract void OnItem(TItem item);

        /// <summary>
        /// Exits the background thread.
        /// Once called, thread can no longer be restarted.
        /// </summary>
        /// <param name="millisecondsTimeout">Number of milliseconds to block waiting for thread to exit; Use -1 to wait indefinitely.</param>
        public void Exit(int millisecondsTimeout)
        {
            var thread = m_thread;
            if (thread != null)
            {
                try
                {
                    thread.Priority = ThreadPriority.Normal;
                }
                catch (ThreadStateException)
                {
                    // Ignore failure
                }

                var sleep = 1;
                var sw = Stopwatch.StartNew();
                // Backoff doubles from 1 ms up to a cap of 512 ms between checks of the pending
                // count. Interlocked.Add with 0 forces a fresh read.
                while (Interlocked.Add(ref m_pending, 0) > 0 && sw.ElapsedMilliseconds < millisecondsTimeout)
                {
                    thread.Join(sleep);
                    if (sleep < 512)
                    {
                        sleep *= 2;
                    }
                }

                // The exchange makes sure only one caller, whether Exit or Dispose, goes on to
                // stop the thread.
                thread = Interlocked.Exchange(ref m_thread, null);
                if (thread != null)
                {
                    Stop(thread, millisecondsTimeout);
                }
            }
        }

        /// <summary>
        /// Wait until all entries in the queue have been dispatched.
        /// </summary>
        /// <param name="millisecondsTimeout">Number of milliseconds to block waiting; Use -1 to wait indefinitely.</param>
        public void Wait(int millisecondsTimeout)
        {
            var thread = m_thread;
            if (thread != null)
            {
                // The priority is raised only while waiting for the drain and is restored in the
                // finally block.
                var priority = thread.Priority;
                try
                {
                    thread.Priority = ThreadPriority.Normal;
                }
                catch (ThreadStateException)
                {
                    // Ignore failure
                }

                try
                {
                    var sleep = 1;
                    var sw = Stopwatch.StartNew();
                    while (Interlocked.Add(ref m_pending, 0) > 0 && (millisecondsTimeout < 0 || sw.ElapsedMilliseconds < millisecondsTimeout))
                    {
                        // A consumer that has ended drains nothing more, so an endless wait stops here.
                        if (thread.Join(sleep))
                        {
                            break;
                        }
                        if (sleep < 512)
                        {
                            sleep *= 2;
                        }
                    }
                }
                finally
                {
                    try
                    {
                        thread.Priority = priority;
                    }
                    catch (ThreadStateException)
                    {
                        // Ignore failure
                    }
                }
            }
        }

        private void Stop(Thread t, int millisecondsTimeout)
        {
            // The event is taken out of the field before it is closed, so producers that see null
            // or a closed handle go to their catch blocks, and the consumer's WaitOne throws and
            // ends the loop once nothing is pending.
            var handle = Interlocked.Exchange(ref m_event, null);
            try
            {
                // Setting the event wakes a blocked consumer so that it can see m_thread is null
                // and exit.
                handle.Set();
            }
            catch (Exception x)
            {
                TraceModules.System.TraceError(x.ToString());
            }

            try
            {
                handle.Close();
            }
            catch (Exception x)
            {
                TraceModules.System.TraceError(x.ToString());
            }

            try
            {
                t.Priority = ThreadPriority.Normal;
            }
            catch (ThreadStateException)
            {
                // Ignore failure
            }
            catch (Exception x)
            {
                TraceModules.System.TraceError(x.ToString());
            }

            try
            {
                t.Join(millisecondsTimeout);
            }
            catch (Exception x)
            {
                TraceModules.System.TraceError(x.ToString());
            }
        }

        /// <summary>
        /// Enqueues the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        public void Enqueue(TItem item)
        {
            // This fast path drops the item when the current buffer is already full.
            if (m_buffer1.m_slot > m_maxSlot)
            {
                return;
            }

            int c, n;
            Buffer buffer;
            // The retry covers a race with the consumer: if the buffer was swapped or reset
            // between the read and the increment, n is not greater than c and the reservation is
            // tried again on the current buffer.
            do
            {
                buffer = m_buffer1;
                c = buffer.m_slot;
                n = Interlocked.Increment(ref buffer.m_slot);
            }
            while (n <= c);

            // A full buffer drops the item silently, so under sustained overload items are lost
            // rather than blocking the producer.
            if (n > m_maxSlot)
            {
                return;
            }

            buffer.m_vector[n] = item;
            // Only the transition from zero pending signals, which limits Set calls to one per
            // drain cycle.
            if (Interlocked.Increment(ref m_pending) == 1)
            {
                try
                {
                    m_event.Set();
                }
                catch (ObjectDisposedException x)
                {
                    if (ThrowOnDisposed)
                    {
                        throw new ObjectDisposedException("ABQ", x);
                    }

                    // ignore
                }
                catch (NullReferenceException x)
                {
                    if (ThrowOnDisposed)
                    {
                        if (m_event == null)
                        {
                            throw new ObjectDisposedException("ABQ", x);
                        }

                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Get/invoke queued items in an endless loop.
        /// </summary>
        private void ConsumerThread()
        {
            try
            {
                for (; ; )
                {
                    var n = 0;

                    // it is a sloppy wait (but efficient), so ignore the result
                    try
                    {
                        m_event.WaitOne();
                    }
                    catch
                    {
                        // Once the event is closed, the loop exits only when nothing is pending;
                        // otherwise it drains first.
                        if (Interlocked.Add(ref m_pending, 0) <= 0)
                        {
                            break;
                        }
                    }

                    do
                    {
                        // Producers are switched to the other buffer before this one is sealed, so
                        // new items go to the fresh buffer.
                        m_buffer2 = Interlocked.Exchange(ref m_buffer1, m_buffer2);
                        int v;
                        do
                        {
                            v = m_buffer2.m_slot;
                            // Setting the slot to int.MinValue seals the buffer, so any late
                            // increment gives a value that is not above its earlier read, and that
                            // producer retries on the new buffer.
                            n = Interlocked.CompareExchange(ref m_buffer2.m_slot, int.MinValue, v);
                        }
                        while (v != n);

                        if (n >= 0)
                        {
                            if (n > m_maxSlot)
                            {
                                // Producers can push the slot past m_maxSlot, so the drain is
                                // clamped to the real array bounds.
                                n = m_maxSlot;
                            }

                            var vector = m_buffer2.m_vector;
                            for (var i = 0; ; ++i)
                            {
                                var item = vector[i];
                                // A slot can already be reserved but not yet written, so the
                                // consumer spins briefly (up to 65 spins) for the write to arrive;
                                // if it never does, the item is skipped.
                                if (item == null)
                                {
                                    var spin = new SpinWait();
                                    var j = 0;
                                    do
                                    {
                                        spin.SpinOnce();
                                        item = vector[i];
                                        if (item != null)
                                        {
                                            break;
                                        }
                                    }
                                    while (j++ < 64);
                                }

                                if (item != null)
                                {
                                    // The slot is cleared so that the buffer can be reused; a null
                                    // slot marks it as empty for the next pass.
                                    vector[i] = null;
                                    try
                                    {
                                        OnItem(item);
                                    }
                                    catch (Exception x)
                                    {
                                        TraceModules.System.TraceError(x.ToString());
                                        if (x is NullReferenceException)
                                        {
                                            // A NullReferenceException from OnItem ends the
                                            // consumer thread, and OnExit still runs in the
                                            // finally block.
                                            return;
                                        }
                                    }
                                }

                                if (i == n)
                                {
                                    break;
                                }
                            }
                        }

                        // A slot of -1 marks the buffer as empty, so the next reservation gets
                        // index 0.
                        Interlocked.Exchange(ref m_buffer2.m_slot, -1);
                    }
                    while (Interlocked.Add(ref m_pending, -(n + 1)) > 0);

                    if (m_autoFlush)
                    {
                        OnFlush();
                    }

                    // A null thread field means Exit or Dispose has started, so the consumer stops
                    // after this drain.
                    if (m_thread == null)
                    {
                        break;
                    }
                }
            }
            catch (Exception x)
            {
                // Errors are not traced once the last reference has been released.
                if (m_refCount == 0)
                {
                    return;
                }

                TraceModules.System.TraceError(x.ToString());
            }
            finally
            {
                try
                {
                    OnExit();
                }
                catch (Exception x)
                {
                    TraceModules.System.TraceError(x.ToString());
                }
            }
        }

        /// <summary>
        /// Called before exit of the consumer thread.
        /// </summary>
        protected virtual void OnExit()
        {
        }

        /// <summary>
        /// Add a new reference to the ABQ.
        /// </summary>
        public void AddRef()
        {
            Interlocked.Increment(ref m_refCount);
        }

        /// <summary>
        /// Called before we block waiting for work, allowing any data to be flushed.
        /// </summary>
        protected virtual void OnFlush()
        {
        }

        /// <summary>
        /// true if object has been disposed; otherwise false.
        /// </summary>
        /// <value>update when disposed.</value>
        public bool IsDisposed
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get
            {
                return m_thread == null;
            }
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            if (Interlocked.Decrement(ref m_refCount) == 0)
            {
                try
                {
                    Dispose(true);
                }
                catch (Exception x)
                {
                    TraceModules.System.TraceError(x.ToString());
                }
                finally
                {
                    GC.SuppressFinalize(this);
                }
            }
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="Abq{TItem}"/> class.
        /// </summary>
        ~Abq()
        {
            // The finalizer also takes one reference but passes false, so it never stops the
            // thread.
            if (Interlocked.Decrement(ref m_refCount) == 0)
            {
                try
                {
                    Dispose(false);
                }
                catch (Exception x)
                {
                    TraceModules.System.TraceError(x.ToString());
                }
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }

            try
            {
                // Clearing the field first also makes IsDisposed true.
                var thread = Interlocked.Exchange(ref m_thread, null);
                if (thread != null)
                {
                    Stop(thread, 500);
                }
            }
            catch (Exception x)
            {
                TraceModules.System.TraceError(x.ToString());
            }
        }

        /// <summary>
        /// Buffer
        /// </summary>
        private sealed class Buffer
        {
            public TItem[] m_vector;
            public int m_slot = -1;
        }
    }
}
