/*
 * Writes trace records as CSV to the process's standard output. Each ITraceWriter method splits
 * the trace context into scope, scope/parent/progress text, activity and parent activity. It then
 * takes a number from a sequence shared by all instances and passes these, with its category, to
 * the inherited InternalWrite. InitializeProvider fixes the file settings before base
 * initialization runs. StartNewFile supplies the stream: a native-handle ConsoleStream on Windows
 * and Console.OpenStandardOutput elsewhere. Dispose releases that stream.
 */
using System;
using System.Threading;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;

namespace Obrotro.Diagnostics.Tracing
{
    public class StdOutCsvProvider : CsvProvider, ITraceWriter, ITraceProviderInfo
    {
        #region Fields

        /// <summary>
        /// Every instance shares this counter, and Interlocked.Increment keeps each number unique
        /// across threads. Past int.MaxValue the counter wraps to int.MinValue, and the unchecked
        /// uint cast turns that into 2147483648. The written sequence therefore keeps rising until
        /// 4294967295 and then restarts at 0.
        /// </summary>
        private static int s_sequence;

        #endregion

        #region Methods

        /// <summary>
        /// The four writer methods differ only in the category index and name they pass. The time,
        /// thread id and processor number from the caller are written as given.
        /// </summary>
        void ITraceWriter.TraceVerbose(TC traceContext, String message, DateTime time, int threadId, int processorNumber)
        {
            String scopeParentProgress;
            String scope = traceContext.Parse(out scopeParentProgress, out var activity, out var parentActivity);

            InternalWrite(unchecked((uint)Interlocked.Increment(ref s_sequence)), time, processorNumber, threadId, ProcessId, CurrentSessionId,
                m_moduleName, activity, parentActivity, scopeParentProgress, TraceCategory.VerboseIndex, TraceCategory.VerboseName, message, scope);
        }

        void ITraceWriter.TraceInformation(TC traceContext, String message, DateTime time, int threadId, int processorNumber)
        {
            String scopeParentProgress;
            String scope = traceContext.Parse(out scopeParentProgress, out var activity, out var parentActivity);

            InternalWrite(unchecked((uint)Interlocked.Increment(ref s_sequence)), time, processorNumber, threadId, ProcessId, CurrentSessionId,
                m_moduleName, activity, parentActivity, scopeParentProgress, TraceCategory.InformationIndex, TraceCategory.InformationName, message, scope);
        }

        void ITraceWriter.TraceWarning(TC traceContext, String message, DateTime time, int threadId, int processorNumber)
        {
            String scopeParentProgress;
            String scope = traceContext.Parse(out scopeParentProgress, out var activity, out var parentActivity);

            InternalWrite(unchecked((uint)Interlocked.Increment(ref s_sequence)), time, processorNumber, threadId, ProcessId, CurrentSessionId,
                m_moduleName, activity, parentActivity, scopeParentProgress, TraceCategory.WarningIndex, TraceCategory.WarningName, message, scope);
        }

        void ITraceWriter.TraceError(TC traceContext, String message, DateTime time, int threadId, int processorNumber)
        {
            String scopeParentProgress;
            String scope = traceContext.Parse(out scopeParentProgress, out var activity, out var parentActivity);

            InternalWrite(unchecked((uint)Interlocked.Increment(ref s_sequence)), time, processorNumber, threadId, ProcessId, CurrentSessionId,
                m_moduleName, activity, parentActivity, scopeParentProgress, TraceCategory.ErrorIndex, TraceCategory.ErrorName, message, scope);
        }

        #endregion
        #region Properties

        /// <summary>
        /// Returns null because StartNewFile opens standard output rather than a path built from a
        /// name.
        /// </summary>
        protected internal override String DefaultFileExtension
        {
            get
            {
                return null;
            }
        }

        #endregion

        /// <summary>
        /// Passes a constructor callback and fixed settings to the inherited Create: base name
        /// "StdOut", no append, no process sharing, zero size limit, zero trail count and no
        /// setting getter. Only the name and an optional buffer size come from the caller.
        /// </summary>
        public static StdOutCsvProvider Create(String name, int? bufferSize = null)
        {
            return Create(() => new StdOutCsvProvider(name), name: name, baseFilename: "StdOut", appendMode: false, sizeLimit: 0, trailCount: 0, processSafe: false,
                          bufferSize: bufferSize, settingGetter: null);
        }

        #region Constructor

        public StdOutCsvProvider()
        { }

        public StdOutCsvProvider(String name)
            : base(name)
        { }

        #endregion

        #region Methods

        #region CtxTraceListener

        /// <summary>
        /// Only these three attributes are offered for configuration. The other file settings are
        /// fixed in InitializeProvider.
        /// </summary>
        protected override String[] GetSupportedAttributes()
        {
            return new[] { EnabledAttribute, NewLineEncodingAttribute, BufferSizeAttribute };
        }

        /// <summary>
        /// A null context throws ArgumentNullException. Under SyncRoot, a call made after
        /// m_initialized is set returns at once. Otherwise the caller's setting getter is wrapped
        /// with fixed values for base name, process safety, append mode, size limit, trail count
        /// and new-line encoding, and then base initialization runs.
        /// </summary>
        protected internal override CtxTraceListener InitializeProvider(SettingGetterContext context, bool isListener)
        {
            if (context == null)
                throw new ArgumentNullException(nameof(context));

            lock (SyncRoot)
            {
                if (m_initialized) return this;

                base.InitializeProvider(new SettingGetterContext(context.Provider, context.SettingGetter
                .With(BaseFilenameAttribute, "StdOut").With(ProcessSafeAttribute, Boolean.FalseString).With(AppendModeAttribute, Boolean.FalseString)
                .With(SizeLimitAttribute, "0").With(TrailCountAttribute, "0").With(NewLineEncodingAttribute, "3")), isListener);

                // This is assigned after base initialization, so it replaces whatever limit the
                // base derived from the "0" size-limit setting.
                m_sizeLimit = -1;
            }
            return this;
        }

        /// <summary>
        /// Always reports success, and isInit is not consulted. On Windows, writes go straight to
        /// the handle through ConsoleStream. On other systems they go through the stream returned
        /// by Console.OpenStandardOutput.
        /// </summary>
        protected override Boolean StartNewFile(Boolean isInit)
        {
            if (Os.IsWindows)
                m_stream = new ConsoleStream();
            else
                m_stream = Console.OpenStandardOutput();

            return true;
        }

        /// <summary>
        /// Base disposal runs first. The stream is disposed only when disposing is true.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            base.Dispose(disposing);
            if (!disposing) return;

            try
            {
                // Interlocked.Exchange hands the stream to exactly one caller and leaves the field
                // null, so a repeated Dispose finds nothing to release.
                Interlocked.Exchange(ref m_stream, null)?.Dispose();
            }
            catch (Exception exception)
            {
                // A failure while closing the stream is reported through the System trace module
                // instead of being thrown.
                TraceModules.System.TraceError(exception.ToString());
            }
        }

        #endregion

        #endregion

        #region Types

        /// <summary>
        /// A <see cref="Stream"/> that writes to the standard output handle of the process.
        /// </summary>
        sealed class ConsoleStream : Stream
        {
            #region Fields

            /// <summary>
            /// Set once by the constructor and zeroed by Dispose.
            /// </summary>
            [SecurityCritical]
            private IntPtr m_handle;

            #endregion
            #region Constructor

            /// <summary>
            /// Gets the handle from NativeMethods.GetStdHandle. A zero or negative handle throws a
            /// Win32Exception, which takes the last Win32 error.
            /// </summary>
            [SecurityCritical]
            internal ConsoleStream()
            {
                m_handle = NativeMethods.GetStdHandle(-11);
                if (m_handle.ToInt64() <= 0L)
                    throw new System.ComponentModel.Win32Exception();
            }

            #endregion

            #region Methods

            /// <summary>
            /// Only zeroes the field; the handle itself is not closed here.
            /// </summary>
            [SecuritySafeCritical]
            protected override void Dispose(Boolean disposing)
            {
                m_handle = IntPtr.Zero;
                base.Dispose(disposing);
            }

            /// <summary>
            /// Writes go straight to the handle with no buffering in this class, so Flush has
            /// nothing to do.
            /// </summary>
            public override void Flush()
            {
                // no-op
            }

            public override void SetLength(Int64 value)
            {
                // no-op
            }

            /// <summary>
            /// The stream is write-only. Read always reports 0 bytes, and Seek, Length and Position
            /// all report 0.
            /// </summary>
            public override Int32 Read([In, Out] Byte[] buffer, Int32 offset, Int32 count)
            {
                return 0;
            }

            public override Int64 Seek(Int64 offset, SeekOrigin origin)
            {
                return 0L;
            }

            /// <summary>
            /// Pins the array with fixed so the native call gets a stable pointer. It then passes
            /// the address offset bytes into the array, together with count.
            /// </summary>
            [SecuritySafeCritical]
            public override unsafe void Write(Byte[] buffer, Int32 offset, Int32 count)
            {
                fixed (Byte* lpBuffer = buffer)
                    NativeMethods.WriteFile(m_handle, lpBuffer + offset, count, IntPtr.Zero, IntPtr.Zero);
            }

            #endregion
            #region Properties

            public override Boolean CanRead
            {
                get
                {
                    return false;
                }
            }

            public override Boolean CanWrite
            {
                get
                {
                    return true;
                }
            }

            public override Boolean CanSeek
            {
                get
                {
                    return false;
                }
            }

            public override Int64 Length
            {
                get
                {
                    return 0L;
                }
            }

            public override Int64 Position
            {
                get
                {
                    return 0L;
                }
                set
                {
                    // no-op
                }
            }

            #endregion
        }

        #endregion
    }
}
