/*
 * Turns trace events into indented multi-line text blocks for the console. There are four ways in:
 * the explicit ITraceWriter methods, which receive their time, thread and CPU from the caller; the
 * public Trace* overloads, which read the current thread and CPU through native calls and stamp
 * DateTime.UtcNow; listener writes; and captured trace records. The first three paths build their
 * block in InternalWrite and pass the finished text to WriteFile, and IndentMessage lays out
 * messages that span several lines. One static sequence counter is shared by every instance. The
 * three display flags change only when InitializeProvider reads them, so until then their defaults
 * apply.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Threading;
//
// Console logging provider
//

namespace Obrotro.Diagnostics.Tracing
{
    public class ConsoleProvider : StdOutCsvProvider, ITraceProvider, ITraceProviderInfo, ICdfProviderBackend, ICdfCaptureTraceRecordHandler, ITraceWriter
    {
        public ConsoleProvider() : base()
        {

        }

        public ConsoleProvider(string name) : base(name)
        {

        }

        /// <summary>
        /// Adds the names of the three display options of this class to the enabled and buffer-size
        /// settings, giving five recognized attributes.
        /// </summary>
        protected override string[] GetSupportedAttributes()
        {
            return new string[] { EnabledAttribute, BufferSizeAttribute, ShowLevelAttribute, ShowSessionAndProcessAttribute, IndentMessageAttribute };
        }

        /// <summary>
        /// Initializes once under SyncRoot; later calls return early and do not reread any
        /// attribute. The base class gets a copy of the settings in which BaseFilename is forced to
        /// "Console" and NewLineEncoding is set to the indent width as invariant text.
        /// </summary>
        protected internal override CtxTraceListener InitializeProvider(SettingGetterContext context, bool isListener)
        {
            if (context == null)
            {
                throw new System.ArgumentNullException(nameof(context));
            }

            lock (SyncRoot)
            {
                if (m_initialized == true)
                {
                    return this;
                }

                const string name = "Console";

                base.InitializeProvider(new SettingGetterContext(context.Provider, context.SettingGetter.With(BaseFilenameAttribute, name).With(NewLineEncodingAttribute, c_messageIndent.ToString(CultureInfo.InvariantCulture))), isListener);

                // Each display flag changes only when its attribute is present and bool.TryParse
                // accepts it, so a missing or malformed value keeps the field default (showLevel
                // false, showSessionAndProcess false, indentMessage true).
                string attribute = context.GetAttribute(ShowLevelAttribute);
                if (attribute != null && bool.TryParse(attribute, out bool showLevel) == true)
                {
                    m_showLevel = showLevel;
                }

                attribute = context.GetAttribute(ShowSessionAndProcessAttribute);
                if (attribute != null && bool.TryParse(attribute, out bool showSessionAndProcess) == true)
                {
                    m_showSessionAndProcess = showSessionAndProcess;
                }

                attribute = context.GetAttribute(IndentMessageAttribute);
                if (attribute != null && bool.TryParse(attribute, out bool indentMessage) == true)
                {
                    m_indentMessage = indentMessage;
                }

                return this;
            }
        }

        protected internal override string DefaultFileExtension => null;

        /// <summary>
        /// Factory that hands a constructor delegate, the name and "Console" to the base Create
        /// with fixed values for the remaining options; only the buffer size can be chosen by the
        /// caller.
        /// </summary>
        public static ConsoleProvider Create(string name, int? bufferSize = default)
        {
            return Create(() => new ConsoleProvider(name), name, "Console", false, 0, 0, false, bufferSize, null);
        }

        /// <summary>
        /// Returns true on every non-Windows system without probing. On Windows it needs the
        /// standard output handle to accept GetConsoleMode and to have the virtual terminal
        /// processing bit set. For example, output redirected away from a console makes
        /// GetConsoleMode fail, so the method returns false.
        /// </summary>
        public static bool IsConsoleAnsiSupported()
        {
            if (Os.IsWindows == false)
            {
                return true;
            }

            const int STD_OUTPUT_HANDLE = -11;
            const int CONSOLE_VIRTUAL_TERMINAL_PROCESSING = 4;
            IntPtr stdOutHandle = NativeMethods.GetStdHandle(STD_OUTPUT_HANDLE);
            if (NativeMethods.GetConsoleMode(stdOutHandle, out uint outConsoleMode) == false || (outConsoleMode & CONSOLE_VIRTUAL_TERMINAL_PROCESSING) == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Makes sure the listener side is initialized before the write, then stamps the entry with
        /// the current thread, CPU and time like the direct Trace* calls do.
        /// </summary>
        public override void ListenerWrite(TraceEventCache eventCache, string source, TraceCategory traceCategory, string message)
        {
            InitializeListenerIfNeeded();
            InternalWrite(traceCategory, message);
        }

        /// <summary>
        /// Uses the caller's time, thread and processor instead of sampling them, and splits the
        /// trace context into function, file and line plus a leftover comment. Like every locally
        /// numbered path, it takes the next value of the shared counter.
        /// </summary>
        void ITraceWriter.TraceVerbose(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
        {
            string comment = traceContext.Parse(out string functionName, out string sourceFile, out string lineNumber);

            InternalWrite((uint)Interlocked.Increment(ref s_sequence), time, processorNumber, threadId, ProcessId, CurrentSessionId, m_moduleName, sourceFile, lineNumber, functionName, TraceCategory.Verbose, message, comment);
        }

        void ITraceWriter.TraceInformation(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
        {
            string comment = traceContext.Parse(out string functionName, out string sourceFile, out string lineNumber);

            InternalWrite((uint)Interlocked.Increment(ref s_sequence), time, processorNumber, threadId, ProcessId, CurrentSessionId, m_moduleName, sourceFile, lineNumber, functionName, TraceCategory.Information, message, comment);
        }

        void ITraceWriter.TraceWarning(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
        {
            string comment = traceContext.Parse(out string functionName, out string sourceFile, out string lineNumber);

            InternalWrite((uint)Interlocked.Increment(ref s_sequence), time, processorNumber, threadId, ProcessId, CurrentSessionId, m_moduleName, sourceFile, lineNumber, functionName, TraceCategory.Warning, message, comment);
        }

        void ITraceWriter.TraceError(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
        {
            string comment = traceContext.Parse(out string functionName, out string sourceFile, out string lineNumber);

            InternalWrite((uint)Interlocked.Increment(ref s_sequence), time, processorNumber, threadId, ProcessId, CurrentSessionId, m_moduleName, sourceFile, lineNumber, functionName, TraceCategory.Error, message, comment);
        }

        /// <summary>
        /// The plain-message overloads pass the text through unchanged, while the format overloads
        /// run string.Format with the invariant culture, so a bad format string throws before
        /// anything is written.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(string message)
        {
            InternalWrite(TraceCategory.Verbose, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(string format, params object[] args)
        {
            InternalWrite(TraceCategory.Verbose, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(string message)
        {
            InternalWrite(TraceCategory.Information, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(string format, params object[] args)
        {
            InternalWrite(TraceCategory.Information, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(string message)
        {
            InternalWrite(TraceCategory.Warning, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(string format, params object[] args)
        {
            InternalWrite(TraceCategory.Warning, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(string message)
        {
            InternalWrite(TraceCategory.Error, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(string format, params object[] args)
        {
            InternalWrite(TraceCategory.Error, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// With no argument, CallerMemberName makes the message the name of the calling member.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit([CallerMemberName] string message = "")
        {
            InternalWrite(TraceCategory.EntryExit, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(string format, params object[] args)
        {
            InternalWrite(TraceCategory.EntryExit, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(string message)
        {
            InternalWrite(TraceCategory.Performance, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(string format, params object[] args)
        {
            InternalWrite(TraceCategory.Performance, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// These overloads add a trace context, which InternalWrite parses for function, file, line
        /// and comment.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(TC traceContext, string message)
        {
            InternalWrite(TraceCategory.Verbose, traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(TC traceContext, string format, params object[] args)
        {
            InternalWrite(TraceCategory.Verbose, traceContext, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(TC traceContext, string message)
        {
            InternalWrite(TraceCategory.Information, traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(TC traceContext, string format, params object[] args)
        {
            InternalWrite(TraceCategory.Information, traceContext, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(TC traceContext, string message)
        {
            InternalWrite(TraceCategory.Warning, traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(TC traceContext, string format, params object[] args)
        {
            InternalWrite(TraceCategory.Warning, traceContext, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(TC traceContext, string message)
        {
            InternalWrite(TraceCategory.Error, traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(TC traceContext, string format, params object[] args)
        {
            InternalWrite(TraceCategory.Error, traceContext, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(TC traceContext, [CallerMemberName] string message = "")
        {
            InternalWrite(TraceCategory.EntryExit, traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(TC traceContext, string format, params object[] args)
        {
            InternalWrite(TraceCategory.EntryExit, traceContext, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(TC traceContext, string message)
        {
            InternalWrite(TraceCategory.Performance, traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(TC traceContext, string format, params object[] args)
        {
            InternalWrite(TraceCategory.Performance, traceContext, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// Writes a captured record with its own trace number rather than the shared counter. The
        /// process id and line are converted to invariant text, and the class is passed as a string
        /// alongside the level.
        /// </summary>
        public override void OnHandleRecord(ICdfTraceRecord traceRecord)
        {
            InternalWrite(traceRecord.TraceNumber, traceRecord.Time, traceRecord.Cpu, traceRecord.ThreadId, traceRecord.ProcessId.ToString(CultureInfo.InvariantCulture), traceRecord.SessionId, traceRecord.ModuleName,
                          traceRecord.File, traceRecord.Line.ToString(CultureInfo.InvariantCulture), traceRecord.Method, traceRecord.Level, traceRecord.Class.ToString(), traceRecord.Message, traceRecord.Comment);
        }

        /// <summary>
        /// Samples where the call runs. On Windows only the Number member of PROCESSOR_NUMBER is
        /// kept, so the processor group is not written. Elsewhere sched_getcpu and the thread-id
        /// syscall are used.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        unsafe void InternalWrite(TraceCategory traceCategory, string message)
        {
            int processorNumber;
            int threadId;

            if (Os.IsWindows == true)
            {
                NativeMethods.PROCESSOR_NUMBER processorNumberStruct;
                NativeMethods.GetCurrentProcessorNumberEx(&processorNumberStruct);

                processorNumber = processorNumberStruct.Number;
                threadId = NativeMethods.GetCurrentThreadId();
            }
            else
            {
                processorNumber = NativeMethods.sched_getcpu();
                threadId = NativeMethods.syscall(186); // gettid
            }

            // Interlocked keeps the numbers unique across threads. The uint cast keeps them
            // non-negative after the int counter wraps: int.MaxValue + 1 becomes 2147483648 rather
            // than a negative number.
            InternalWrite((uint)Interlocked.Increment(ref s_sequence), DateTime.UtcNow, processorNumber, threadId, ProcessId, CurrentSessionId, m_moduleName, null, null, null, traceCategory, message, null);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        unsafe void InternalWrite(TraceCategory traceCategory, TC traceContext, string message)
        {
            int processorNumber;
            int threadId;

            if (Os.IsWindows == true)
            {
                NativeMethods.PROCESSOR_NUMBER processorNumberStruct;
                NativeMethods.GetCurrentProcessorNumberEx(&processorNumberStruct);

                processorNumber = processorNumberStruct.Number;
                threadId = NativeMethods.GetCurrentThreadId();
            }
            else
            {
                processorNumber = NativeMethods.sched_getcpu();
                threadId = NativeMethods.syscall(186); // gettid
            }

            string comment = traceContext.Parse(out string functionName, out string sourceFile, out string lineNumber);

            InternalWrite((uint)Interlocked.Increment(ref s_sequence), DateTime.UtcNow, processorNumber, threadId, ProcessId, CurrentSessionId, m_moduleName, sourceFile, lineNumber, functionName, traceCategory, message, comment);
        }

        /// <summary>
        /// Builds one block from the parts in a fixed order: the category and module, the level
        /// column, the sequence number, the time and thread details, then an optional call site, an
        /// optional comment line and the message. A final NewLineEncoding closes the block. The
        /// time is formatted as given, with no time zone conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected internal void InternalWrite(long sequence, DateTime localTime, int processorNumber, int threadId, string processId, int sessionId, string moduleName,
                                              string sourceFile, string lineNumber, string functionName, TraceCategory traceCategory, string message, string comment)
        {
            var builder = ThreadStaticStringBuilder.GetLocal(traceCategory.ColoredName, 512);
            // Pads the colored category name to the 10-column indent, which assumes
            // ColoredNameLength is at most c_messageIndent; a longer name would make the repeat
            // count negative.
            builder.Append(' ', c_messageIndent - traceCategory.ColoredNameLength);
            builder.Append(moduleName);
            builder.Append(m_newLineEncoding);
            if (m_showLevel == true)
            {
                // For example, level "4" is written as "4" followed by 9 spaces, keeping the
                // sequence number in the same column as when the level is hidden.
                var level = traceCategory.Level.ToString(CultureInfo.InvariantCulture);
                builder.Append(level);
                builder.Append(' ', c_messageIndent - level.Length);
            }
            else
            {
                builder.Append(' ', c_messageIndent);
            }
            builder.Append('#');
            builder.Append(sequence.ToString(CultureInfo.InvariantCulture));
            builder.Append(' ');
            // Always five fractional-second digits, whatever the current culture.
            builder.Append(localTime.ToString("yyyy/MM/dd HH:mm:ss.fffff", CultureInfo.InvariantCulture));
            if (m_showSessionAndProcess == true)
            {
                builder.Append(" session=");
                builder.Append(sessionId.ToString(CultureInfo.InvariantCulture));
                builder.Append(" proc=");
                builder.Append(processId);
            }
            builder.Append(" thread=");
            builder.Append(threadId.ToString(CultureInfo.InvariantCulture));
            builder.Append(" cpu=");
            builder.Append(processorNumber.ToString(CultureInfo.InvariantCulture));
            // The call site appears only when a function name is present, which is the case for
            // the trace-context paths and not for the plain message paths.
            if (functionName != null)
            {
                builder.Append(' ');
                builder.Append(functionName);
                builder.Append(' ');
                builder.Append(sourceFile);
                builder.Append(" : ");
                builder.Append(lineNumber);
                builder.Append(' ');
            }
            // The comment is escaped by TC.EscapeMetadata and placed on its own indented line.
            if (string.IsNullOrEmpty(comment) == false)
            {
                builder.Append(m_newLineEncoding);
                builder.Append(' ', c_messageIndent);
                builder.Append(TC.EscapeMetadata(comment));
            }
            builder.Append(m_newLineEncoding);
            if (string.IsNullOrEmpty(message) == false)
            {
                // A single-line message is indented here directly; IndentMessage is called only
                // when an end-of-line character exists, with its first position.
                if (m_indentMessage == true)
                {
                    int index = message.IndexOfAny(s_eolChars);
                    if (index == -1)
                    {
                        builder.Append(' ', c_messageIndent);
                        builder.Append(message);
                        builder.Append(m_newLineEncoding);
                    }
                    else
                    {
                        // Passing the index already found spares IndentMessage a second search for
                        // the first line break.
                        IndentMessage(message, index, builder);
                    }
                }
                else
                {
                    builder.Append(message);
                    builder.Append(m_newLineEncoding);
                }
            }
            builder.Append(m_newLineEncoding);

            WriteFile(ThreadStaticStringBuilder.ReleaseLocalToString(builder));
        }

        /// <summary>
        /// Writes each line of the message indented by 10 columns, ending each with
        /// NewLineEncoding. "\r\n" and "\n\r" each count as one line break. A run of further breaks
        /// becomes one blank line, so "a\n\n\nb" is written as the indented "a", one blank line,
        /// then the indented "b".
        /// </summary>
        void IndentMessage(string message, int first, System.Text.StringBuilder sb)
        {
            // When the only break found is the last character, for example "abc\n", only the
            // indented "abc" and one NewLineEncoding are written. A message that is just "\n"
            // writes nothing here.
            if (first + 1 == message.Length)
            {
                if (first > 0)
                {
                    sb.Append(' ', c_messageIndent);
                    sb.Append(message, 0, first);
                    sb.Append(m_newLineEncoding);
                }
                return;
            }

            // The earlier return for a break at the last character makes message[first + 1] a
            // valid index here.
            if (first > 0)
            {
                // There is something before the first EOL

                sb.Append(' ', c_messageIndent);
                sb.Append(message, 0, first);

                char eolChar = message[first + 1];

                if (message[first] == '\n')
                {
                    if (eolChar == '\r') // \n\r
                    {
                        first += 2;
                    }
                    else // \n
                    {
                        first++;
                    }
                }
                else if (eolChar == '\n') // \r\n
                {
                    first += 2;
                }
                else // \r
                {
                    first++;
                }

                if (first == message.Length)
                {
                    return;
                }

                // Extra break characters after the first are skipped all at once and produce a
                // single blank line. If only breaks remain, the method returns.
                if (message[first] == '\n' || message[first] == '\r')
                {
                    do
                    {
                        if ((++first == message.Length))
                        {
                            return;
                        }
                    } while (message[first] == '\n' || message[first] == '\r');

                    sb.Append(m_newLineEncoding);
                }

            }
            else
            {
                // message[first] == '\n' || message[first] == '\r'

                do
                {
                    if ((++first == message.Length))
                    {
                        return;
                    }
                } while (message[first] == '\n' || message[first] == '\r');
            }

            // Ends the first written line, or for leading breaks starts a new line, before the
            // loop writes the remaining lines.
            sb.Append(m_newLineEncoding);

            while (true)
            {
                int index = message.IndexOfAny(s_eolChars, first);

                // No more breaks, so the rest of the message becomes the last indented line.
                if (index == -1)
                {
                    if (first >= message.Length)
                    {
                        break;
                    }

                    sb.Append(' ', c_messageIndent);
                    sb.Append(message, first, message.Length - first);
                    sb.Append(m_newLineEncoding);
                    return;
                }
                else
                {
                    sb.Append(' ', c_messageIndent);
                    sb.Append(message, first, index - first);
                    sb.Append(m_newLineEncoding);

                    // '\0' stands in for "no next character" when the break is the last character,
                    // so a lone '\r' or '\n' at the end counts as one break.
                    char eolChar = index + 1 < message.Length ? message[index + 1] : '\0';

                    if (message[index] == '\n')
                    {
                        if (eolChar == '\r') // \n\r
                        {
                            index += 2;
                        }
                        else // \n
                        {
                            index++;
                        }
                    }
                    else if (eolChar == '\n') // \r\n
                    {
                        index += 2;
                    }
                    else // \r
                    {
                        index++;
                    }

                    if (index == message.Length)
                    {
                        return;
                    }

                    // Lookahead multiple eol versus counting them
                    if (message[index] == '\n' || message[index] == '\r')
                    {
                        do
                        {
                            if ((++index == message.Length))
                            {
                                return;
                            }
                        } while (message[index] == '\n' || message[index] == '\r');

                        sb.Append(m_newLineEncoding);
                    }

                    first = index; // Next indent start
                }
            }
        }

        /// <summary>
        /// The column width used for the category and level padding, for message indentation and
        /// for the NewLineEncoding setting passed at initialization.
        /// </summary>
        const int c_messageIndent = 10;

        /// <summary>
        /// Static, so every ConsoleProvider instance in the process takes its numbers from the same
        /// counter.
        /// </summary>
        static int s_sequence = 0;

        public const string ShowLevelAttribute = "showLevel";
        public const string ShowSessionAndProcessAttribute = "showSessionAndProcess";
        public const string IndentMessageAttribute = "indentMessage";

        bool m_showLevel;
        bool m_showSessionAndProcess;
        /// <summary>
        /// Defaults to true, so multi-line messages are indented unless the indentMessage attribute
        /// turns this off.
        /// </summary>
        bool m_indentMessage = true;
        /// <summary>
        /// The characters that split a message into lines; IndentMessage treats pairs of them as
        /// one break.
        /// </summary>
        static readonly char[] s_eolChars = new[] { '\n', '\r' };
    }
}
