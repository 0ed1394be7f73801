using System;
using System.Globalization;

namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// Options for the configuration of CDF Capture trace session.
    /// </summary>
    public sealed class CdfCaptureOptions
    {
        /// <summary>
        /// Default file mode.
        /// </summary>
        public const CdfCaptureFileMode DefaultFileMode = CdfCaptureFileMode.CircularLog;

        /// <summary>
        /// Default maximum file size in megabytes.
        /// </summary>
        public const int DefaultMaximumFileSize = 200;

        /// <summary>
        /// Default value of AppendToExistingFile flag.
        /// </summary>
        public const bool DefaultAppendToExistingFile = false;

        /// <summary>
        /// Default value of PreAllocateFile flag.
        /// </summary>
        public const bool DefaultPreAllocateFile = false;

        /// <summary>
        /// Default value of DelayOpenFile flag.
        /// </summary>
        public const bool DefaultDelayOpenFile = false;

        /// <summary>
        /// Default value of PrivateInProc flag.
        /// </summary>
        public const bool DefaultPrivateInProc = false;

        /// <summary>
        /// Default clock type.
        /// </summary>
        public const CdfCaptureClockType DefaultClockType = CdfCaptureClockType.HighResolution;

        /// <summary>
        /// Default flags.
        /// </summary>
        public const int DefaultFlags = -1;

        /// <summary>
        /// Default level.
        /// </summary>
        public const int DefaultLevel = 255;

        /// <summary>
        /// Default buffer size in kilobytes.
        /// </summary>
        public const int DefaultBufferSize = 256;

        /// <summary>
        /// Default minimum buffer count.
        /// </summary>
        public const int DefaultMinimumBuffers = 512;

        /// <summary>
        /// Default maximum buffer count.
        /// </summary>
        public const int DefaultMaximumBuffers = 1024;

        /// <summary>
        /// Default flush interval in seconds.
        /// 
        /// 0 = DISABLED
        /// </summary>
        public const int DefaultFlushTimer = 0;

        /// <summary>
        /// Default known viewer session names as comma-separated list.
        /// </summary>
        public const string DefaultKnownViewerSessionNames = "CdfCaptureService, CDFCONTROL_TRACE_SESSION";

        /// <summary>
        /// Used by ToLogFileMode: when a handler is set, the session becomes real-time and every
        /// file-related option below is left out of the mode bits.
        /// </summary>
        private ICdfCaptureTraceRecordHandler m_traceRecordHandler;
        private bool m_disposeTraceRecordHandler;

        /// <summary>
        /// Null means no log file. The setter turns an empty string into null, so callers only need
        /// to test for null.
        /// </summary>
        private string m_logFileName;
        private CdfCaptureFileMode m_fileMode = DefaultFileMode;
        private bool m_appendToExistingFile;
        private int m_maximumFileSize = DefaultMaximumFileSize;
        private bool m_preAllocateFile;
        private bool m_delayOpenFile;
        private bool m_privateInProc;
        /// <summary>
        /// Starts at HighResolution like DefaultClockType. Setting AppendToExistingFile to true
        /// overwrites it with SystemTime.
        /// </summary>
        private CdfCaptureClockType m_clockType = CdfCaptureClockType.HighResolution;
        private int m_flags = DefaultFlags;
        private int m_level = DefaultLevel;
        private int m_bufferSize = DefaultBufferSize;
        private int m_minimumBuffers = DefaultMinimumBuffers;
        private int m_maximumBuffers = DefaultMaximumBuffers;
        /// <summary>
        /// Zero by default, matching DefaultFlushTimer. No setter checks the range, so any int is
        /// stored.
        /// </summary>
        private int m_flushInterval;
        private string m_knownViewerSessionNames = DefaultKnownViewerSessionNames;

        /// <summary>
        /// Once true, every setter throws InvalidOperationException and only the getters still
        /// work. There is no reset here, so a locked instance stays locked.
        /// </summary>
        internal bool m_isReadOnly;

        /// <summary>
        /// Gets or sets custom trace record handler.
        /// </summary>
        public ICdfCaptureTraceRecordHandler TraceRecordHandler
        {
            get { return m_traceRecordHandler; }
            set
            {
                ThrowIfReadonly();
                m_traceRecordHandler = value;
            }
        }

        /// <summary>
        /// Gets or sets disposal behavior of custom trace record handler.
        /// </summary>
        public bool DisposeTraceRecordHandler
        {
            get { return m_disposeTraceRecordHandler; }
            set
            {
                ThrowIfReadonly();
                m_disposeTraceRecordHandler = value;
            }
        }

        /// <summary>
        /// The name of the file to which the trace data will be logged. If this parameter is null, the trace session is a real-time session.
        /// </summary>
        public String LogFileName
        {
            get { return m_logFileName; }
            set
            {
                ThrowIfReadonly();
                // Empty and null are both stored as null, so an empty name also selects a
                // real-time session.
                m_logFileName = String.IsNullOrEmpty(value) ? null : value;
            }
        }

        /// <summary>
        /// The file mode controlling how the log file is generated.
        /// 
        /// Use together with the LogFileName property.
        /// </summary>
        public CdfCaptureFileMode FileMode
        {
            get { return m_fileMode; }
            set
            {
                ThrowIfReadonly();
                // The new mode is stored before the check below, so the check reads the updated
                // value.
                m_fileMode = value;
                // Append is only valid with SequentialLog. When switching to
                // any other mode it is cleared here instead of throwing. Setting it to
                // false skips every check in that setter, so this call cannot fail.
                if (m_fileMode != CdfCaptureFileMode.SequentialLog && m_appendToExistingFile)
                {
                    AppendToExistingFile = false;
                }
            }
        }

        /// <summary>
        /// Select this mode for appending all new events to an existing log file, if the file size does 
        /// not exceed the specified by MaximumFileSize value.
        /// 
        /// AppendToExistingFile and PrivateInProc are mutually exclusive.
        /// AppendToExistingFile can be true only for the mode CdfCaptureFileMode.SequentialLog and forces the
        /// clock type to CdfCaptureClockType.SystemTime.
        /// </summary>
        public bool AppendToExistingFile
        {
            get { return m_appendToExistingFile; }
            set
            {
                ThrowIfReadonly();
                // The checks apply only when turning append on. Setting it to false is always
                // accepted, whatever the mode.
                if (value)
                {
                    if (m_fileMode != CdfCaptureFileMode.SequentialLog)
                    {
                        throw new ArgumentException("AppendToExistingFile is only allowed when FileMode == SequentialLog.");
                    }
                    // The clock is switched before the PrivateInProc check. If that check throws,
                    // ClockType has already changed while the append flag is unchanged.
                    m_clockType = CdfCaptureClockType.SystemTime;
                    if (m_privateInProc)
                    {
                        throw new ArgumentException("AppendToExistingFile and PrivateInProc are mutually exclusive.");
                    }
                }
                // Only reached when every check passed, so a true value here implies SequentialLog
                // mode.
                m_appendToExistingFile = value;
            }
        }

        /// <summary>
        /// The maximum allowable file size in megabytes.
        /// </summary>
        public int MaximumFileSize
        {
            get { return m_maximumFileSize; }
            set
            {
                ThrowIfReadonly();
                // Megabytes. Zero is allowed only in SequentialLog mode. For example, 0 with
                // CircularLog throws, and 0 with SequentialLog is stored.
                if (value < 0)
                {
                    throw new ArgumentException("MaximumFileSize cannot be negative.");
                }
                // The mode is read now. Changing FileMode later does not re-check a stored 0.
                if (value == 0 && m_fileMode != CdfCaptureFileMode.SequentialLog)
                {
                    throw new ArgumentException("MaximumFileSize can be 0 only when FileMode == SequentialLog.");
                }
                m_maximumFileSize = value;
            }
        }
        
        /// <summary>
        /// Causes the disk space for a log file to be spooled out when the file is created.
        /// 
        /// PreAllocateFile and PrivateInProc are mutually exclusive.
        /// </summary>
        public bool PreAllocateFile
        {
            get { return m_preAllocateFile; }
            set
            {
                ThrowIfReadonly();
                // Checked only on this side. Setting PrivateInProc later does not re-check
                // PreAllocateFile or AppendToExistingFile.
                if (value && m_privateInProc)
                {
                    throw new ArgumentException("PreAllocateFile and PrivateInProc are mutually exclusive.");
                }
                m_preAllocateFile = value;
            }
        }

        /// <summary>
        /// Delays the opening of the file until the first event is logged.
        /// </summary>
        public bool DelayOpenFile
        {
            get { return m_delayOpenFile; }
            set
            {
                ThrowIfReadonly();
                m_delayOpenFile = value;
            }
        }

        /// <summary>
        /// Logger session writes to its own buffers rather than sharing buffers with NT Kernel Logger.
        /// 
        /// This is sometimes called a private session created by NT Kernel Logger controller.
        /// PrivateInProc and PreAllocateFile are mutually exclusive.
        /// </summary>
        public bool PrivateInProc
        {
            get { return m_privateInProc; }
            set
            {
                ThrowIfReadonly();
                // Stored without checking PreAllocateFile or AppendToExistingFile. The exclusivity
                // rules are only enforced when those two are set after this one.
                m_privateInProc = value;
            }
        }

        /// <summary>
        /// The resolution of the clock.
        /// </summary>
        public CdfCaptureClockType ClockType
        {
            get { return m_clockType; }
            set
            {
                ThrowIfReadonly();
                m_clockType = value;
            }
        }

        /// <summary>
        /// The kind of logging requested. Use CdfCaptureFlags for names of flag bits.
        /// </summary>
        public int Flags
        {
            get { return m_flags; }
            set 
            {
                ThrowIfReadonly();
                // The default -1 has every bit set, so all flag bits are requested.
                m_flags = value; 
            }
        }

        /// <summary>
        /// The level of event logging requested.
        /// </summary>
        public int Level
        {
            get { return m_level; }
            set 
            {
                ThrowIfReadonly();
                m_level = value; 
            }
        }

        /// <summary>
        /// The buffer size in kilobytes.
        /// </summary>
        public int BufferSize
        {
            get { return m_bufferSize; }
            set 
            {
                ThrowIfReadonly();
                // Kilobytes. BufferSize and the buffer counts are stored without range checks, and
                // MinimumBuffers is not compared with MaximumBuffers.
                m_bufferSize = value; 
            }
        }

        /// <summary>
        /// The minimum number of buffers to be reserved for buffer pooling.
        /// </summary>
        public int MinimumBuffers
        {
            get { return m_minimumBuffers; }
            set 
            {
                ThrowIfReadonly();
                m_minimumBuffers = value; 
            }
        }
  
        /// <summary>
        /// The maximum number of buffers to allocate for buffer pooling.
        /// </summary>
        public int MaximumBuffers
        {
            get { return m_maximumBuffers; }
            set 
            {
                ThrowIfReadonly();
                m_maximumBuffers = value; 
            }
        }

        /// <summary>
        /// The interval at which the trace session buffers will be flushed to disk in seconds.
        /// </summary>
        public int FlushTimer
        {
            get { return m_flushInterval; }
            set 
            {
                ThrowIfReadonly();
                m_flushInterval = value; 
            }
        }

        /// <summary>
        /// Comma-separated list of known trace session names used by viewers.
        /// </summary>
        public String KnownViewerSessionNames
        {
            get { return m_knownViewerSessionNames; }
            set
            {
                ThrowIfReadonly();
                // Empty becomes null, just like LogFileName. A null list cannot be split by
                // callers without a null check.
                m_knownViewerSessionNames = String.IsNullOrEmpty(value) ? null : value;
            }
        }

        /// <inheritdoc />
        public override string ToString()
        {
            // InvariantCulture keeps the numbers the same on every machine locale. The handler and
            // KnownViewerSessionNames are not included.
            return string.Format(CultureInfo.InvariantCulture,
                "LogFileName={0}, FileMode={1}, AppendToExistingFile={2}, MaximumFileSize={3}, " + 
                "PreAllocateFile={4}, DelayOpenFile={5}, PrivateInProc={6}, ClockType={7}, Flags={8}, " + 
                "Level={9}, BufferSize={10}, MinimumBuffers={11}, MaximumBuffers={12}, FlushTimer={13}",
                LogFileName, FileMode, AppendToExistingFile, MaximumFileSize, PreAllocateFile, DelayOpenFile,
                PrivateInProc, ClockType, Flags, Level, BufferSize, MinimumBuffers, MaximumBuffers, FlushTimer);
        }
  
        /// <summary>
        /// Builds the mode bits for the session. Example: SequentialLog with append and delay-open
        /// gives the file mode value | 0x4 | 0x200. With a handler, the result is always 0x100 and
        /// nothing else.
        /// </summary>
        internal uint ToLogFileMode()
        {
            uint logFileMode;
            if (m_traceRecordHandler == null)
            {
                // The enum's numeric value is used directly as the base bits, so the
                // CdfCaptureFileMode values must equal the native mode constants.
                logFileMode = (uint)m_fileMode;
                if (m_appendToExistingFile)
                {
                    // EVENT_TRACE_FILE_MODE_APPEND
                    logFileMode |= 0x4u;
                }
                if (m_preAllocateFile)
                {
                    // EVENT_TRACE_FILE_MODE_PREALLOCATE
                    logFileMode |= 0x20u;
                }
                if (m_delayOpenFile)
                {
                    // EVENT_TRACE_DELAY_OPEN_FILE_MODE
                    logFileMode |= 0x200u;
                }
                // Sets two bits at once: 0x800 for the private logger and 0x20000 for in-proc.
                if (m_privateInProc)
                {
                    // EVENT_TRACE_PRIVATE_LOGGER_MODE | EVENT_TRACE_PRIVATE_IN_PROC
                    logFileMode |= 0x20800u;
                }
            }
            else
            {
                // EVENT_TRACE_REAL_TIME_MODE
                logFileMode = 0x100u;
            }
            return logFileMode;
        }

        private void ThrowIfReadonly()
        {
            if (m_isReadOnly) throw new InvalidOperationException("Options are read-only.");
        }
    }
}
