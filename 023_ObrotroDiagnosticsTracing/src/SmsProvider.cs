/*
 * Turns trace calls into single log lines of the form <![LOG[message]LOG]!><time=... date=...
 * component=... type=... thread=... file=...> and hands each one to the inherited WriteFile. Every
 * public Trace* overload stamps the current UTC time, m_moduleName, ProcessId as the file field, a
 * type code of "1", "2" or "3", and the native thread id, then funnels into InternalWrite.
 * Overloads taking a TC add the result of its InternalToString as trailing metadata. ListenerWrite
 * instead picks its code from the static SmsCodes table by category index. The static constructor
 * computes the time zone bias string and fills that table once, so both are read-only shared state
 * by the time any instance writes.
 */
namespace Obrotro.Diagnostics.Tracing
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Writes trace messages to a log file using the SMS log line format.
    /// </summary>
    public class SmsProvider : LogFileProvider, ITraceProvider, ITraceProviderInfo, ICdfProviderBackend
    {
        #region Private Methods

        /// <summary>
        /// Common sink for every write path. It cleans the message, optionally appends metadata,
        /// fills the eight LineFormat placeholders and writes the result. A null message throws a
        /// NullReferenceException at the Replace call before anything is written.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void InternalWrite(DateTime time, string componentName, string source, string smsCode, string message, int currentThreadId, string metadata = null)
        {
            // NUL characters are turned into spaces so none reaches the log file inside the
            // bracketed message.
            message = message.Replace('\0', ' ');

            if (metadata != null)
            {
                // Metadata follows a blank line in square brackets: message "done" with metadata
                // "x" becomes "done", two newlines, then "[x]", all inside the single LOG[...]
                // section.
                message = message + Environment.NewLine + Environment.NewLine + "[" + metadata + "]";
            }

            // The same value feeds both the time ({1}) and date ({3}) placeholders, so the two
            // fields always describe one instant.
            var timePart = time;

            // The bias is already a string, so it is inserted as is. For example, UTC 14:03:07.250
            // with bias "+480" yields time="14:03:07.250+480" and date="MM-dd-yyyy" of that same
            // UTC day. The source argument lands in the file field.
            var log = string.Format(
                CultureInfo.InvariantCulture,
                LineFormat,
                message,
                timePart,
                s_timeZoneBias,
                timePart,
                componentName,
                smsCode,
                currentThreadId,
                source);

            // The formatted line already ends in \r\n, so the base class receives one complete
            // line per call.
            WriteFile(log);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Verbose output uses the information code "1", so in the file it cannot be told apart
        /// from TraceInformation lines by its type field.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(string message)
        {
            InternalWrite(DateTime.UtcNow, m_moduleName, ProcessId, SmsCodeInformation, message, GetCurrentThreadId());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(string format, params object[] args)
        {
            // Formatting happens with the invariant culture before InternalWrite. A null format or
            // a placeholder with no matching argument throws from string.Format, and nothing is
            // written.
            InternalWrite(DateTime.UtcNow, m_moduleName, ProcessId, SmsCodeInformation, string.Format(CultureInfo.InvariantCulture, format, args), GetCurrentThreadId());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(string message)
        {
            InternalWrite(DateTime.UtcNow, m_moduleName, ProcessId, SmsCodeInformation, message, GetCurrentThreadId());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(string format, params object[] args)
        {
            InternalWrite(DateTime.UtcNow, m_moduleName, ProcessId, SmsCodeInformation, string.Format(CultureInfo.InvariantCulture, format, args), GetCurrentThreadId());
        }

        /// <summary>
        /// Warnings are the only calls written with type code "2".
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(string message)
        {
            InternalWrite(DateTime.UtcNow, m_moduleName, ProcessId, SmsCodeWarning, message, GetCurrentThreadId());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(string format, params object[] args)
        {
            InternalWrite(DateTime.UtcNow, m_moduleName, ProcessId, SmsCodeWarning, string.Format(CultureInfo.InvariantCulture, format, args), GetCurrentThreadId());
        }

        /// <summary>
        /// Errors are written with type code "3", the same code that ListenerWrite uses for
        /// category indexes 0 and 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(string message)
        {
            InternalWrite(DateTime.UtcNow, m_moduleName, ProcessId, SmsCodeError, message, GetCurrentThreadId());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(string format, params object[] args)
        {
            InternalWrite(DateTime.UtcNow, m_moduleName, ProcessId, SmsCodeError, string.Format(CultureInfo.InvariantCulture, format, args), GetCurrentThreadId());
        }

        /// <summary>
        /// When called without an argument, the compiler supplies the calling member's name, so the
        /// logged text is just that name, for example "Run".
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit([System.Runtime.CompilerServices.CallerMemberName] string message = "")
        {
            InternalWrite(DateTime.UtcNow, m_moduleName, ProcessId, SmsCodeInformation, message, GetCurrentThreadId());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(string format, params object[] args)
        {
            InternalWrite(DateTime.UtcNow, m_moduleName, ProcessId, SmsCodeInformation, string.Format(CultureInfo.InvariantCulture, format, args), GetCurrentThreadId());
        }

        /// <summary>
        /// Performance messages carry no separate type and are written with the information code
        /// "1".
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(string message)
        {
            InternalWrite(DateTime.UtcNow, m_moduleName, ProcessId, SmsCodeInformation, message, GetCurrentThreadId());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(string format, params object[] args)
        {
            InternalWrite(DateTime.UtcNow, m_moduleName, ProcessId, SmsCodeInformation, string.Format(CultureInfo.InvariantCulture, format, args), GetCurrentThreadId());
        }

        /// <summary>
        /// The context's InternalToString result is computed before the write and passed as
        /// metadata, so it appears in brackets after a blank line following the message.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(TC traceContext, string message)
        {
            InternalWrite(DateTime.UtcNow, m_moduleName, ProcessId, SmsCodeInformation, message, GetCurrentThreadId(), traceContext.InternalToString());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(TC traceContext, string format, params object[] args)
        {
            InternalWrite(DateTime.UtcNow, m_moduleName, ProcessId, SmsCodeInformation, string.Format(CultureInfo.InvariantCulture, format, args), GetCurrentThreadId(), traceContext.InternalToString());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(TC traceContext, string message)
        {
            InternalWrite(DateTime.UtcNow, m_moduleName, ProcessId, SmsCodeInformation, message, GetCurrentThreadId(), traceContext.InternalToString());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(TC traceContext, string format, params object[] args)
        {
            InternalWrite(DateTime.UtcNow, m_moduleName, ProcessId, SmsCodeInformation, string.Format(CultureInfo.InvariantCulture, format, args), GetCurrentThreadId(), traceContext.InternalToString());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(TC traceContext, string message)
        {
            InternalWrite(DateTime.UtcNow, m_moduleName, ProcessId, SmsCodeWarning, message, GetCurrentThreadId(), traceContext.InternalToString());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(TC traceContext, string format, params object[] args)
        {
            InternalWrite(DateTime.UtcNow, m_moduleName, ProcessId, SmsCodeWarning, string.Format(CultureInfo.InvariantCulture, format, args), GetCurrentThreadId(), traceContext.InternalToString());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(TC traceContext, string message)
        {
            InternalWrite(DateTime.UtcNow, m_moduleName, ProcessId, SmsCodeError, message, GetCurrentThreadId(), traceContext.InternalToString());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(TC traceContext, string format, params object[] args)
        {
            InternalWrite(DateTime.UtcNow, m_moduleName, ProcessId, SmsCodeError, string.Format(CultureInfo.InvariantCulture, format, args), GetCurrentThreadId(), traceContext.InternalToString());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(TC traceContext, [System.Runtime.CompilerServices.CallerMemberName] string message = "")
        {
            InternalWrite(DateTime.UtcNow, m_moduleName, ProcessId, SmsCodeInformation, message, GetCurrentThreadId(), traceContext.InternalToString());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(TC traceContext, string format, params object[] args)
        {
            InternalWrite(DateTime.UtcNow, m_moduleName, ProcessId, SmsCodeInformation, string.Format(CultureInfo.InvariantCulture, format, args), GetCurrentThreadId(), traceContext.InternalToString());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(TC traceContext, string message)
        {
            InternalWrite(DateTime.UtcNow, m_moduleName, ProcessId, SmsCodeInformation, message, GetCurrentThreadId(), traceContext.InternalToString());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(TC traceContext, string format, params object[] args)
        {
            InternalWrite(DateTime.UtcNow, m_moduleName, ProcessId, SmsCodeInformation, string.Format(CultureInfo.InvariantCulture, format, args), GetCurrentThreadId(), traceContext.InternalToString());
        }

        /// <summary>
        /// Hides the base Create and delegates to the base factory, passing a lambda that
        /// constructs the instance with the given name. The nullable settings are forwarded
        /// unchanged, so a null leaves the choice to the base factory. The last two base parameters
        /// are passed as null.
        /// </summary>
        public new static SmsProvider Create(string name, string baseFileName = null, bool? appendMode = null, int? sizeLimit = null, int? trailCount = null, bool? processSafe = null)
        {
            return LogFileProvider.Create(
                    () =>
                    {
                        return new SmsProvider(name);
                    },
                    name,
                    baseFileName,
                    appendMode,
                    sizeLimit,
                    trailCount,
                    processSafe,
                    null,
                    null);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SmsProvider"/> class.
        /// </summary>
        public SmsProvider()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SmsProvider"/> class
        /// specifying the name.
        /// </summary>
        /// <param name="name">The name of the provider.</param>
        public SmsProvider(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Listener path: InitializeListenerIfNeeded runs first so the base is ready before
        /// writing. traceCategory.Index selects the code, so index 2 writes "2" and index 5 writes
        /// "1". An index outside 0 to 11 throws IndexOutOfRangeException. Here source, not
        /// ProcessId, fills the file field, and no metadata is added.
        /// </summary>
        public override void ListenerWrite(TraceEventCache eventCache, string source, TraceCategory traceCategory, string message)
        {
            InitializeListenerIfNeeded();

            InternalWrite(DateTime.UtcNow, m_moduleName, source, SmsCodes[traceCategory.Index], message, GetCurrentThreadId());
        }

        #endregion

        #region Private Fields
        /// <summary>
        /// Maps TraceCategory.Index to a type code. Its twelve slots are filled by Mapping.Init
        /// from the static constructor and are only read afterwards.
        /// </summary>
        private static readonly string[] SmsCodes = new string[12];
        private const string SmsCodeError = "3";
        private const string SmsCodeWarning = "2";
        private const string SmsCodeInformation = "1";
        /// <summary>
        /// Signed offset text written right after the milliseconds. It is assigned once in the
        /// static constructor, for example "+480", "-60" or the fallback "+000".
        /// </summary>
        private static readonly string s_timeZoneBias;
        /// <summary>
        /// {1} and {3} receive the same DateTime, {2} the bias string, {5} the type code, {6} the
        /// thread id and {7} the source. The context attribute is always empty.
        /// </summary>
        private const string LineFormat = "<![LOG[{0}]LOG]!>" +
            "<time=\"{1:HH:mm:ss.fff}{2:0000}\" date=\"{3:MM-dd-yyyy}\" component=\"{4}\" " +
            "context=\"\" type=\"{5}\" thread=\"{6}\" file=\"{7}\">\r\n";
        #endregion

        #region Platform Detection

        /// <summary>
        /// Returns the native Win32 thread id on Windows, not the managed thread id. On every other
        /// platform it returns 0, so all lines there show thread="0".
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static int GetCurrentThreadId()
        {
            if (Os.IsWindows)
            {
                return NativeMethods.GetCurrentThreadId();
            }
            return 0;
        }
        #endregion

        [SuppressUnmanagedCodeSecurity]
        private class NativeMethods
        {
            /// <summary>
            /// Sequential Unicode layout matching the Win32 TIME_ZONE_INFORMATION structure, with
            /// the names marshalled as fixed 32-character strings. Bias is in minutes, with UTC
            /// equal to local time plus Bias, so a UTC-8 zone reports 480.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
            public struct TIME_ZONE_INFORMATION
            {
                [MarshalAs(UnmanagedType.I4)]
                public int Bias;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
                public string StandardName;
                public SYSTEMTIME StandardDate;
                [MarshalAs(UnmanagedType.I4)]
                public int StandardBias;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
                public string DaylightName;
                public SYSTEMTIME DaylightDate;
                [MarshalAs(UnmanagedType.I4)]
                public int DaylightBias;
            }

            /// <summary>
            /// Plain sequential field order matching the Win32 SYSTEMTIME structure, used only as
            /// part of TIME_ZONE_INFORMATION.
            /// </summary>
            public struct SYSTEMTIME
            {
                public ushort wYear;
                public ushort wMonth;
                public ushort wDayOfWeek;
                public ushort wDay;
                public ushort wHour;
                public ushort wMinute;
                public ushort wSecond;
                public ushort wMilliseconds;
            }

            public const UInt32 TIME_ZONE_ID_UNKNOWN = 0;
            public const UInt32 TIME_ZONE_ID_STANDARD = 1;
            public const UInt32 TIME_ZONE_ID_DAYLIGHT = 2;
            public const UInt32 TIME_ZONE_ID_INVALID = 0xFFFFFFFF;

            /// <summary>
            /// Fills the structure and returns a zone id. The static constructor compares the
            /// result only against TIME_ZONE_ID_INVALID.
            /// </summary>
            [DllImport("kernel32.dll", EntryPoint = "GetTimeZoneInformation")]
            public static extern UInt32 GetTimeZoneInformation(
                out TIME_ZONE_INFORMATION lpTimeZoneInformation
            );

            [DllImport("Kernel32.dll", EntryPoint = "GetCurrentThreadId")]
            public static extern int GetCurrentThreadId();
        }

        /// <summary>
        /// Runs once before the type is first used. It must finish before any write, because
        /// InternalWrite reads s_timeZoneBias and ListenerWrite reads SmsCodes.
        /// </summary>
        static SmsProvider()
        {
            if (Os.IsWindows)
            {
                NativeMethods.TIME_ZONE_INFORMATION lpTimeZoneInformation;

                // Only TIME_ZONE_ID_INVALID means failure; 0 (TIME_ZONE_ID_UNKNOWN) is the success
                // value for a zone without daylight saving time. On failure the error is traced and
                // the bias falls back to "+000", so the type initializer never throws on this path.
                if (NativeMethods.GetTimeZoneInformation(out lpTimeZoneInformation) == NativeMethods.TIME_ZONE_ID_INVALID)
                {
                    // The failure is reported through System.Diagnostics.Trace rather than thrown,
                    // and initialization then continues with the fallback bias.
                    Trace.TraceError(new System.ComponentModel.Win32Exception().ToString());
                    s_timeZoneBias = "+000";
                }
                else
                {
                    // "G" formatting gives the bare minute count, so 480 becomes "480" and -60
                    // becomes "-60".
                    s_timeZoneBias = lpTimeZoneInformation.Bias.ToString("G", CultureInfo.InvariantCulture);
                    // Non-negative values get an explicit sign: 480 becomes "+480" and 0 becomes
                    // "+0". Negative values already start with '-'.
                    if (s_timeZoneBias[0] != '-')
                    {
                        s_timeZoneBias = "+" + s_timeZoneBias;
                    }
                }
            }
            else
            {
                // Non-Windows platforms never query the zone and always log the fixed offset
                // "+000".
                s_timeZoneBias = "+000";
            }
            // Fills the category table last, still inside the type initializer, so no writer can
            // observe an empty slot.
            Mapping.Init();
        }

        /// <summary>
        /// Category indexes 0 and 1 map to the error code "3", index 2 to the warning code "2", and
        /// indexes 3 through 11 to the information code "1".
        /// </summary>
        private static class Mapping
        {
            public static void Init()
            {
                SmsCodes[0] = SmsCodeError;
                SmsCodes[1] = SmsCodeError;
                SmsCodes[2] = SmsCodeWarning;
                SmsCodes[3] = SmsCodeInformation;
                SmsCodes[4] = SmsCodeInformation;
                SmsCodes[5] = SmsCodeInformation;
                SmsCodes[6] = SmsCodeInformation;
                SmsCodes[7] = SmsCodeInformation;
                SmsCodes[8] = SmsCodeInformation;
                SmsCodes[9] = SmsCodeInformation;
                SmsCodes[10] = SmsCodeInformation;
                SmsCodes[11] = SmsCodeInformation;
            }
        }
    }
}
