/*
 * Turns trace calls into CSV lines and passes each finished line to the base log file provider's
 * WriteFile. Three entry paths feed it: ListenerWrite for trace-listener output, OnHandleRecord
 * for captured CDF records, and the Trace* and ITraceWriter methods for direct calls. All of them
 * end in InternalWrite, which builds the line in a per-thread builder and quotes text fields
 * through AppendField. A static counter shared by every instance numbers the lines that originate
 * in this process. Breaks inside a field get the configured indent only after InitializeProvider
 * has read the newLineEncoding attribute; until then they are written as a plain
 * Environment.NewLine.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Threading;

namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// Log file provider that writes one CSV line per trace:
    /// sequence, time, cpu, thread, process, session, module, file, line, method, level, category,
    /// message, metadata. A field holding a comma, a double quote or a line break is quoted, with
    /// inner quotes doubled. The newLineEncoding setting is the number of spaces written after each
    /// line break inside a field, so continuation lines are indented.
    /// </summary>
    public class CsvProvider : LogFileProvider, ITraceProvider, ITraceProviderInfo, ICdfProviderBackend, ICdfCaptureTraceRecordHandler, ITraceWriter
    {
        /// <summary>
        /// InitializeProvider reads this attribute. Only a positive integer has an effect; a
        /// missing, zero, negative or non-numeric value leaves line breaks inside fields
        /// unindented.
        /// </summary>
        public const string NewLineEncodingAttribute = "newLineEncoding";

        /// <summary>
        /// Hides the base list so that GetSupportedAttributes can report the base attributes plus
        /// newLineEncoding for this provider.
        /// </summary>
        internal static new string[] SupportedAttributes = {
            EnabledAttribute,
            AppendModeAttribute,
            SizeLimitAttribute,
            TrailCountAttribute,
            BaseFilenameAttribute,
            ProcessSafeAttribute,
            BufferSizeAttribute,
            NewLineEncodingAttribute
        };

        /// <summary>Terminal-services session of this process, written in the session column.</summary>
        public static readonly int CurrentSessionId = GetSessionId();

        /// <summary>
        /// One counter for every CsvProvider in the process. Interlocked.Increment makes the
        /// numbers unique across threads. The unchecked cast to uint keeps them non-negative after
        /// the int wraps: int.MinValue becomes 2147483648.
        /// </summary>
        private static int s_sequence;

        /// <summary>The line break that ends each line; a break inside a field is followed by the configured indent.</summary>
        protected string m_newLineEncoding = Environment.NewLine;

        /// <summary>
        /// Text written in place of a line break found inside a quoted field. It starts as a plain
        /// break and gains the indent in InitializeProvider.
        /// </summary>
        private string m_fieldNewLine = Environment.NewLine;

        protected internal override string DefaultFileExtension => ".csv";

        public CsvProvider()
        {
        }

        public CsvProvider(string name) : base(name)
        {
        }

        /// <summary>
        /// Returns the static list above, so newLineEncoding counts as a valid attribute for CSV
        /// providers.
        /// </summary>
        protected override string[] GetSupportedAttributes()
        {
            return SupportedAttributes;
        }

        public static new CsvProvider Create(string name,
                        string baseFileName = null,
                        bool? appendMode = null,
                        int? sizeLimit = null,
                        int? trailCount = null,
                        bool? processSafe = null,
                        int? bufferSize = null)
        {
            // Hands the generic Create a delegate that builds a CsvProvider, so the shared setup
            // creates this type rather than a plain LogFileProvider.
            return Create(() => new CsvProvider(name), name, baseFileName, appendMode, sizeLimit, trailCount, processSafe, bufferSize);
        }

        protected static new TProvider Create<TProvider>(
                        ValueAction<TProvider> construct,
                        string name,
                        string baseFilename = null,
                        bool? appendMode = null,
                        int? sizeLimit = null,
                        int? trailCount = null,
                        bool? processSafe = null,
                        int? bufferSize = null,
                        SettingGetter settingGetter = null)
            where TProvider : LogFileProvider
        {
            // Forwards every argument unchanged, including settingGetter. Derived providers can
            // therefore reach the base factory through CsvProvider.
            return LogFileProvider.Create(construct, name, baseFilename, appendMode, sizeLimit, trailCount, processSafe, bufferSize, settingGetter);
        }

        protected internal override CtxTraceListener InitializeProvider(SettingGetterContext context, bool isListener)
        {
            // A null context is rejected before the lock is taken.
            if (context == null)
                throw new ArgumentNullException(nameof(context));

            // The initialized check and the setup run under SyncRoot, so concurrent callers do not
            // both compute the indent and initialize the base.
            lock (SyncRoot)
            {
                // Once the provider is initialized, this returns without reading the attribute
                // again.
                if (m_initialized)
                    return this;

                string value = context.GetAttribute(NewLineEncodingAttribute);
                // The value is parsed with the invariant culture. For example, newLineEncoding="4"
                // makes m_fieldNewLine a line break followed by four spaces, while "0", "-2",
                // "abc" or a missing attribute keep a plain break.
                if (value != null && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int indent) && indent > 0)
                {
                    // The indent follows the same break that ends each line, so continuation lines
                    // start under the field at a fixed offset.
                    m_fieldNewLine = m_newLineEncoding + new string(' ', indent);
                }

                // The base is initialized after the indent is set, so the field break is already
                // in place when base initialization completes.
                base.InitializeProvider(context, isListener);
            }
            return this;
        }

        public override void ListenerWrite(TraceEventCache eventCache, string source, TraceCategory traceCategory, string message)
        {
            // This path makes sure the provider is set up before it writes, because listener calls
            // may arrive before anything else has initialized it.
            InitializeListenerIfNeeded();
            GetCaller(out int processorNumber, out int threadId);
            // A listener write has no trace context, so the file, line, method and metadata
            // columns are empty. The category index goes in the level column and the category name
            // in the category column.
            InternalWrite(unchecked((uint)Interlocked.Increment(ref s_sequence)), DateTime.UtcNow, processorNumber, threadId, ProcessId, CurrentSessionId,
                m_moduleName, null, null, null, traceCategory.Index, traceCategory.Name, message, null);
        }

        /// <summary>
        /// Writes a captured CDF record with that record's own number, time, CPU, thread, process
        /// and session instead of this process's values. It does not advance s_sequence.
        /// </summary>
        public virtual void OnHandleRecord(ICdfTraceRecord traceRecord)
        {
            // The process id and line number are turned into text with the invariant culture. The
            // record's class supplies the category column through ToString.
            InternalWrite(traceRecord.TraceNumber, traceRecord.Time, traceRecord.Cpu, traceRecord.ThreadId, traceRecord.ProcessId.ToString(CultureInfo.InvariantCulture), traceRecord.SessionId, traceRecord.ModuleName,
                          traceRecord.File, traceRecord.Line.ToString(CultureInfo.InvariantCulture), traceRecord.Method, traceRecord.Level, traceRecord.Class.ToString(), traceRecord.Message, traceRecord.Comment);
        }

        /// <summary>
        /// The ITraceWriter methods take the time, thread and processor from the caller, so records
        /// gathered elsewhere keep their original stamps. They skip GetCaller and DateTime.UtcNow.
        /// </summary>
        void ITraceWriter.TraceVerbose(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
        {
            Write(traceContext, TraceCategory.Verbose, message, time, threadId, processorNumber);
        }

        void ITraceWriter.TraceInformation(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
        {
            Write(traceContext, TraceCategory.Information, message, time, threadId, processorNumber);
        }

        void ITraceWriter.TraceWarning(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
        {
            Write(traceContext, TraceCategory.Warning, message, time, threadId, processorNumber);
        }

        void ITraceWriter.TraceError(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
        {
            Write(traceContext, TraceCategory.Error, message, time, threadId, processorNumber);
        }

        /// <summary>
        /// These overloads hide the base ones and pass a null context, so only the message and
        /// category are filled in. Format overloads use the invariant culture.
        /// </summary>
        public new void TraceVerbose(string message) => Write(null, TraceCategory.Verbose, message);
        public new void TraceVerbose(string format, params object[] args) => Write(null, TraceCategory.Verbose, string.Format(CultureInfo.InvariantCulture, format, args));
        public new void TraceInformation(string message) => Write(null, TraceCategory.Information, message);
        public new void TraceInformation(string format, params object[] args) => Write(null, TraceCategory.Information, string.Format(CultureInfo.InvariantCulture, format, args));
        public new void TraceWarning(string message) => Write(null, TraceCategory.Warning, message);
        public new void TraceWarning(string format, params object[] args) => Write(null, TraceCategory.Warning, string.Format(CultureInfo.InvariantCulture, format, args));
        public new void TraceError(string message) => Write(null, TraceCategory.Error, message);
        public new void TraceError(string format, params object[] args) => Write(null, TraceCategory.Error, string.Format(CultureInfo.InvariantCulture, format, args));
        /// <summary>
        /// With no argument, the compiler supplies the calling member's name as the message.
        /// </summary>
        public new void TraceEntryExit([System.Runtime.CompilerServices.CallerMemberName] string message = "") => Write(null, TraceCategory.EntryExit, message);
        public new void TraceEntryExit(string format, params object[] args) => Write(null, TraceCategory.EntryExit, string.Format(CultureInfo.InvariantCulture, format, args));
        public new void TracePerformance(string message) => Write(null, TraceCategory.Performance, message);
        public new void TracePerformance(string format, params object[] args) => Write(null, TraceCategory.Performance, string.Format(CultureInfo.InvariantCulture, format, args));

        /// <summary>
        /// Same set with a trace context. The context's metadata fills the method, file, line and
        /// metadata columns.
        /// </summary>
        public new void TraceVerbose(TC traceContext, string message) => Write(traceContext, TraceCategory.Verbose, message);
        public new void TraceVerbose(TC traceContext, string format, params object[] args) => Write(traceContext, TraceCategory.Verbose, string.Format(CultureInfo.InvariantCulture, format, args));
        public new void TraceInformation(TC traceContext, string message) => Write(traceContext, TraceCategory.Information, message);
        public new void TraceInformation(TC traceContext, string format, params object[] args) => Write(traceContext, TraceCategory.Information, string.Format(CultureInfo.InvariantCulture, format, args));
        public new void TraceWarning(TC traceContext, string message) => Write(traceContext, TraceCategory.Warning, message);
        public new void TraceWarning(TC traceContext, string format, params object[] args) => Write(traceContext, TraceCategory.Warning, string.Format(CultureInfo.InvariantCulture, format, args));
        public new void TraceError(TC traceContext, string message) => Write(traceContext, TraceCategory.Error, message);
        public new void TraceError(TC traceContext, string format, params object[] args) => Write(traceContext, TraceCategory.Error, string.Format(CultureInfo.InvariantCulture, format, args));
        public new void TraceEntryExit(TC traceContext, [System.Runtime.CompilerServices.CallerMemberName] string message = "") => Write(traceContext, TraceCategory.EntryExit, message);
        public new void TraceEntryExit(TC traceContext, string format, params object[] args) => Write(traceContext, TraceCategory.EntryExit, string.Format(CultureInfo.InvariantCulture, format, args));
        public new void TracePerformance(TC traceContext, string message) => Write(traceContext, TraceCategory.Performance, message);
        public new void TracePerformance(TC traceContext, string format, params object[] args) => Write(traceContext, TraceCategory.Performance, string.Format(CultureInfo.InvariantCulture, format, args));

        private void Write(TC traceContext, TraceCategory traceCategory, string message)
        {
            // Stamps the line with the calling thread's processor and thread id and, below, the
            // current UTC time.
            GetCaller(out int processorNumber, out int threadId);
            Write(traceContext, traceCategory, message, DateTime.UtcNow, threadId, processorNumber);
        }

        private void Write(TC traceContext, TraceCategory traceCategory, string message, DateTime time, int threadId, int processorNumber)
        {
            string method = null, file = null, line = null, comment = null;
            // Without a context, all four values stay null and their columns are written empty.
            if (traceContext != null)
            {
                // Parse takes the caller's method, file and line out of the metadata. Only the
                // remaining text becomes the metadata column.
                comment = traceContext.Parse(out method, out file, out line);
            }
            InternalWrite(unchecked((uint)Interlocked.Increment(ref s_sequence)), time, processorNumber, threadId, ProcessId, CurrentSessionId,
                m_moduleName, file, line, method, traceCategory.Index, traceCategory.Name, message, comment);
        }

        /// <summary>Processor and native thread id of the calling thread.</summary>
        internal static unsafe void GetCaller(out int processorNumber, out int threadId)
        {
            // Windows uses kernel32 calls. Other platforms use libc's sched_getcpu and the gettid
            // wrapper in NativeMethods.
            if (Os.IsWindows)
            {
                NativeMethods.PROCESSOR_NUMBER processorNumberStruct;
                NativeMethods.GetCurrentProcessorNumberEx(&processorNumberStruct);
                // Number is the processor's index within its group; the Group value is not
                // written.
                processorNumber = processorNumberStruct.Number;
                threadId = NativeMethods.GetCurrentThreadId();
            }
            else
            {
                processorNumber = NativeMethods.sched_getcpu();
                // The syscall wrapper below decides whether 186 is issued as a raw call or
                // replaced by gettid().
                threadId = NativeMethods.syscall(186); // gettid
            }
        }

        /// <summary>Writes one CSV line.</summary>
        protected internal void InternalWrite(long sequence, DateTime time, int processorNumber, int threadId, string processId, int sessionId, string moduleName,
                                              string sourceFile, string lineNumber, string functionName, int level, string traceCategory, string message, string comment)
        {
            // The line is built in a per-thread builder from ThreadStaticStringBuilder, seeded
            // with the sequence number as the first column and a capacity of 512.
            // ReleaseLocalToString at the end produces the finished text.
            StringBuilder builder = ThreadStaticStringBuilder.GetLocal(sequence.ToString(CultureInfo.InvariantCulture), 512);
            // The time is written as given, without conversion. Seven fraction digits keep the
            // full 100 ns tick resolution of DateTime.
            builder.Append(',').Append(time.ToString("yyyy/MM/dd HH:mm:ss.fffffff", CultureInfo.InvariantCulture));
            // The numeric columns and the process id are appended without quoting, because they
            // are expected to hold no comma, quote or line break.
            builder.Append(',').Append(processorNumber.ToString(CultureInfo.InvariantCulture));
            builder.Append(',').Append(threadId.ToString(CultureInfo.InvariantCulture));
            builder.Append(',').Append(processId);
            builder.Append(',').Append(sessionId.ToString(CultureInfo.InvariantCulture));
            // Text columns go through AppendField, which quotes only when needed. A null or empty
            // value gives an empty column.
            AppendField(builder, moduleName);
            AppendField(builder, sourceFile);
            AppendField(builder, lineNumber);
            AppendField(builder, functionName);
            // The level is written as a number, so a listener write puts the category index here.
            builder.Append(',').Append(level.ToString(CultureInfo.InvariantCulture));
            AppendField(builder, traceCategory);
            AppendField(builder, message);
            AppendField(builder, comment);
            // The line ends with the plain break and never the indented one, so every record
            // starts at column one.
            builder.Append(m_newLineEncoding);
            WriteFile(ThreadStaticStringBuilder.ReleaseLocalToString(builder));
        }

        /// <summary>
        /// Every call writes exactly one leading comma. Each line therefore always has 14 columns,
        /// even when fields are null.
        /// </summary>
        private void AppendField(StringBuilder builder, string value)
        {
            builder.Append(',');
            if (string.IsNullOrEmpty(value))
                return;
            // Fast path: text without a comma, quote or line break is copied as is.
            if (value.IndexOfAny(s_quoteChars) < 0)
            {
                builder.Append(value);
                return;
            }
            // Quoting example: the text say "hi" is written as "say ""hi""". The text a followed
            // by CRLF and b, with an indent of 2, is written as a quote, a, a line break, two
            // spaces, b and a closing quote.
            builder.Append('"');
            for (int i = 0; i < value.Length; i++)
            {
                char ch = value[i];
                if (ch == '"')
                {
                    // A doubled quote is how CSV readers recognise a literal quote inside a quoted
                    // field.
                    builder.Append("\"\"");
                }
                else if (ch == '\r' || ch == '\n')
                {
                    // "\r\n" counts as one break.
                    if (ch == '\r' && i + 1 < value.Length && value[i + 1] == '\n')
                        i++;
                    // Each break, whether CR, LF or CRLF, becomes the configured field break, so
                    // the break style in the file stays uniform.
                    builder.Append(m_fieldNewLine);
                }
                else
                {
                    builder.Append(ch);
                }
            }
            // Closing quote. The field is complete here, and the next AppendField call starts with
            // its comma.
            builder.Append('"');
        }

        /// <summary>
        /// Only these four characters cause quoting. A tab or any other control character is
        /// written unquoted.
        /// </summary>
        private static readonly char[] s_quoteChars = { ',', '"', '\r', '\n' };

        /// <summary>
        /// Read once, when the static field CurrentSessionId is initialized.
        /// </summary>
        private static int GetSessionId()
        {
            try
            {
                return Process.GetCurrentProcess().SessionId;
            }
            catch (Exception)
            {
                // If the session cannot be read, 0 is written in the session column.
                return 0;
            }
        }

        /// <summary>Processor, thread and console calls; the Windows ones are used only when Os.IsWindows.</summary>
        [SuppressUnmanagedCodeSecurity]
        internal static class NativeMethods
        {
            /// <summary>
            /// Sequential layout matching the Windows structure: a 16-bit group followed by two
            /// bytes.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            public struct PROCESSOR_NUMBER
            {
                public ushort Group;
                public byte Number;
                public byte Reserved;
            }

            /// <summary>
            /// Fills the struct through a pointer, so the caller keeps it on the stack in unsafe
            /// code.
            /// </summary>
            [DllImport("kernel32.dll")]
            public static extern unsafe void GetCurrentProcessorNumberEx(PROCESSOR_NUMBER* processorNumber);

            [DllImport("kernel32.dll")]
            public static extern int GetCurrentThreadId();

            [DllImport("kernel32.dll", SetLastError = true)]
            public static extern IntPtr GetStdHandle(int nStdHandle);

            [DllImport("kernel32.dll", SetLastError = true)]
            public static extern bool GetConsoleMode(IntPtr hConsoleHandle, out uint lpMode);

            [DllImport("kernel32.dll", SetLastError = true)]
            public static extern unsafe bool WriteFile(IntPtr hFile, byte* lpBuffer, int nNumberOfBytesToWrite, IntPtr lpNumberOfBytesWritten, IntPtr lpOverlapped);

            /// <summary>
            /// Returns the CPU the calling thread is currently running on.
            /// </summary>
            [DllImport("libc", SetLastError = true)]
            public static extern int sched_getcpu();

            /// <summary>
            /// Callers pass 186, the x86-64 number of gettid; on other architectures that number
            /// means another call, so there the thread id comes from gettid() itself.
            /// </summary>
            public static int syscall(int number)
            {
                // On x64, 186 is the raw gettid call number. On other architectures the libc
                // gettid function is used instead.
                if (number == 186 && RuntimeInformation.ProcessArchitecture != Architecture.X64)
                    return gettid();
                // Any other number is passed straight to libc syscall.
                return sys_call(number);
            }

            [DllImport("libc", EntryPoint = "syscall", SetLastError = true)]
            private static extern int sys_call(int number);

            [DllImport("libc", SetLastError = true)]
            private static extern int gettid();
        }
    }
}
