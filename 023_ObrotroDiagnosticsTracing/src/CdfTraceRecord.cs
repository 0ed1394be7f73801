using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
// ReSharper disable once CheckNamespace


namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// This represents a trace record
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Needed to inherit from ISerializable")]
    [Serializable]
    public sealed class CdfTraceRecord : ICdfTraceRecord, ICdfTraceRecordRW, ISerializable, IEventTrace
    {
        /// <summary>
        /// SourceType and Version back IEventTrace only. Clone, the copy constructor and
        /// serialization all leave them out, so they start as null on every new, cloned or
        /// deserialized record.
        /// </summary>
        private string m_splunkSourceType = null;

        private string m_splunkVersion = null;

        /// <summary>
        /// This is the original TraceNumber of the source trace.
        /// </summary>
        internal long m_traceNumber;

        /// <summary>
        /// Time of the timestamp when the trace was created (in UTC time).
        /// </summary>
        internal DateTime m_time;

        /// <summary>
        /// The session id of the process that created the trace.
        /// </summary>
        internal Int32 m_sessionId;

        /// <summary>
        /// The id of our process that created the trace.
        /// </summary>
        internal Int32 m_processId;

        /// <summary>
        /// The id of our thread that created the trace.
        /// </summary>
        internal Int32 m_threadId;

        /// <summary>
        /// The cpu that run our thread that generates the current trace output.
        /// </summary>
        internal Int32 m_cpu;

        /// <summary>
        /// The name of the module.
        /// </summary>
        internal String m_moduleName;

        /// <summary>
        /// The raw trace class.
        /// </summary>
        internal CdfClass m_class;

        /// <summary>
        /// The raw trace level.
        /// </summary>
        internal Int32 m_level;

        /// <summary>
        /// The trace text message.
        /// </summary>
        internal String m_message;

        /// <summary>
        /// The method name this trace belongs to.
        /// </summary>
        internal String m_method;

        /// <summary>
        /// The file name this trace belongs to.
        /// </summary>
        internal String m_file;

        /// <summary>
        /// The line this trace belongs to.
        /// </summary>
        internal Int32 m_line;

        /// <summary>
        /// The comment field this trace belongs to.
        /// </summary>
        internal String m_comment;

        /// <summary>
        /// Parsed form of m_comment, built lazily by Metadata. It is not serialized; a deserialized
        /// record rebuilds it from the comment on first access. The Comment setter clears it, but
        /// assigning m_comment directly leaves the cache as it was.
        /// </summary>
        [NonSerialized] 
        TraceContextMetadata m_metadata;

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CdfTraceRecord"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "1", Justification = "We let the exception out")]
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public CdfTraceRecord(ICdfTraceRecord iCdfTraceRecord)
        {
            // Copies field values only. The metadata cache and the SourceType/Version values are
            // not carried over.
            if (iCdfTraceRecord == null)
            {
                throw new System.ArgumentNullException("iCdfTraceRecord");
            }

            m_traceNumber = iCdfTraceRecord.TraceNumber;
            m_time = iCdfTraceRecord.Time;
            m_sessionId = iCdfTraceRecord.SessionId;
            m_processId = iCdfTraceRecord.ProcessId;
            m_threadId = iCdfTraceRecord.ThreadId;
            m_cpu = iCdfTraceRecord.Cpu;
            m_moduleName = iCdfTraceRecord.ModuleName;
            m_class = iCdfTraceRecord.Class;
            m_level = iCdfTraceRecord.Level;
            m_message = iCdfTraceRecord.Message;
            m_method = iCdfTraceRecord.Method;
            m_file = iCdfTraceRecord.File;
            m_line = iCdfTraceRecord.Line;
            m_comment = iCdfTraceRecord.Comment;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CdfTraceRecord"/> class.
        /// </summary>
        /// <param name="traceNumber">The trace number.</param>
        /// <param name="time">The time.</param>
        /// <param name="sessionId">The session id.</param>
        /// <param name="processId">The process id.</param>
        /// <param name="threadId">The thread id.</param>
        /// <param name="cpu">The cpu id.</param>
        /// <param name="moduleName">Name of the module.</param>
        /// <param name="cdfClass">The CDF class.</param>
        /// <param name="level">The level.</param>
        /// <param name="message">The message.</param>
        /// <param name="method">The method.</param>
        /// <param name="file">The file.</param>
        /// <param name="line">The line.</param>
        /// <param name="comment">The comment.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public CdfTraceRecord(long traceNumber, DateTime time, Int32 sessionId, Int32 processId, Int32 threadId, Int32 cpu, String moduleName, CdfClass cdfClass, Int32 level, String message, String method, String file, Int32 line, String comment)
        {
            m_traceNumber = traceNumber;
            m_time = time;
            m_sessionId = sessionId;
            m_processId = processId;
            m_threadId = threadId;
            m_cpu = cpu;
            m_moduleName = moduleName;
            m_class = cdfClass;
            m_level = level;
            m_message = message;
            m_method = method;
            m_file = file;
            m_line = line;
            m_comment = comment;
        }
        #endregion constructors

        /// <summary>
        /// Initializes an empty instance; used by the serialization constructor.
        /// </summary>
        internal CdfTraceRecord()
        {
        }

        /// <summary>
        /// This the original TraceNumber of the source trace.
        /// </summary>
        /// <value>The trace number.</value>
        public long TraceNumber
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return m_traceNumber; }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set { m_traceNumber = value; }
        }


        /// <summary>
        /// Gets or sets the class the trace belongs to.
        /// </summary>
        /// <remarks>Keep this in sync with <see cref="Category"/>.</remarks>
        /// <value>The class.</value>
        public CdfClass Class
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return m_class; }

            // Changes only the class and leaves Level as it was. Set Category instead when class
            // and level must match.
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set { m_class = value; }
        }

        /// <summary>
        /// Gets or sets the category the trace belongs to.
        /// </summary>
        /// <remarks>Keep this in sync with <see cref="Class"/>.</remarks>
        /// <value>The category.</value>
        public TraceCategoryIds Category
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get
            {
                // Any CdfClass not listed here, including None, reads back as
                // TraceCategoryIds.None.
                switch (m_class)
                {
                    case CdfClass.Error:
                        return TraceCategoryIds.Error;

                    case CdfClass.Warning:
                        return TraceCategoryIds.Warning;

                    case CdfClass.Information:
                        return TraceCategoryIds.Information;

                    case CdfClass.Verbose:
                        return TraceCategoryIds.Verbose;

                    case CdfClass.EntryExit:
                        return TraceCategoryIds.EntryExit;

                    case CdfClass.Performance:
                        return TraceCategoryIds.Performance;
                }
                return TraceCategoryIds.None;
            }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set
            {
                // Unlike the Class setter, this also overwrites Level with a fixed value per
                // category: Error 1, Warning 2, Information 3, Verbose 4, Performance 10,
                // EntryExit 11.
                switch (value)
                {
                    case TraceCategoryIds.Error:
                        m_class = CdfClass.Error;
                        m_level = 1;
                        break;

                    case TraceCategoryIds.Warning:
                        m_class = CdfClass.Warning;
                        m_level = 2;
                        break;

                    case TraceCategoryIds.Information:
                        m_class = CdfClass.Information;
                        m_level = 3;
                        break;

                    case TraceCategoryIds.Verbose:
                        m_class = CdfClass.Verbose;
                        m_level = 4;
                        break;

                    case TraceCategoryIds.EntryExit:
                        m_class = CdfClass.EntryExit;
                        m_level = 11;
                        break;

                    case TraceCategoryIds.Performance:
                        m_class = CdfClass.Performance;
                        m_level = 10;
                        break;

                    // Any other value, including None, resets the class to None and the level to
                    // 0.
                    default:
                        m_class = CdfClass.None;
                        m_level = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Gets or sets the level.
        /// </summary>
        /// <value>The level.</value>
        public Int32 Level
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return m_level; }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set { m_level = value; }
        }


        /// <summary>
        /// Gets or sets the session id. This is equivalent the terminal services session.
        /// </summary>
        /// <value>The session id.</value>
        public Int32 SessionId
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return m_sessionId; }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set { m_sessionId = value; }
        }


        /// <summary>
        /// Gets or sets the process id of the process that created the trace.
        /// </summary>
        /// <value>The process id.</value>
        public Int32 ProcessId
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return m_processId; }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set { m_processId = value; }
        }


        /// <summary>
        /// Gets or sets the thread id of the thread that created the trace.
        /// </summary>
        /// <value>The thread id.</value>
        public Int32 ThreadId
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return m_threadId; }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set { m_threadId = value; }
        }


        /// <summary>
        /// Gets or sets the cpu id.
        /// </summary>
        /// <value>The cpu id.</value>
        public Int32 Cpu
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return m_cpu; }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set { m_cpu = value; }
        }


        /// <summary>
        /// Gets or sets the time stamp in UTC time when the trace was created.
        /// </summary>
        /// <value>The time.</value>
        public DateTime Time
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return m_time; }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set { m_time = value; }
        }


        /// <summary>
        /// Gets or sets the name of the module.
        /// </summary>
        /// <value>The name of the module.</value>
        public String ModuleName
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return m_moduleName; }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set { m_moduleName = value; }
        }

        /// <summary>
        /// Gets or sets the trace message.
        /// </summary>
        /// <value>The message.</value>
        public String Message
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return m_message; }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set { m_message = value; }
        }

        /// <summary>
        /// Gets or sets the method name this trace belongs to.
        /// </summary>
        /// <value>The method.</value>
        public String Method
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return m_method; }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set { m_method = value; }
        }

        /// <summary>
        /// Gets or sets the file name the trace belongs to.
        /// </summary>
        /// <value>The file.</value>
        public String File
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return m_file; }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set { m_file = value; }
        }

        /// <summary>
        /// Gets or sets the line of the file the trace belongs to.
        /// </summary>
        /// <value>The line.</value>
        public Int32 Line
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return m_line; }

            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set { m_line = value; }
        }

        /// <summary>
        /// Gets or sets the comment.
        /// </summary>
        /// <value>The comment.</value>
        public String Comment
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return m_comment; }

            // Clearing the cache forces Metadata to parse the new comment on its next read.
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set { m_comment = value; m_metadata = null; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has metadata comment.
        /// The value could be true even if there is no Metadata at all.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has metadata comment; otherwise, <c>false</c>.
        /// </value>
        public bool HasMetadata
        {
            // True for any non-null comment, even an empty one or one without key/value pairs.
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return m_comment != null; }
        }

        /// <summary>
        /// Gets the metadata read from the *comment* attached to this trace.
        /// </summary>
        /// <value>The metadata - if found, or an empty instance - otherwise.</value>
        ///
        /// <remarks>This read-only property returns the already parse metadata, or creates a new set and caches it for the 
        /// next read access.</remarks>
        public TraceContextMetadata Metadata
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get
            {
                if (m_metadata != null)
                {
                    return m_metadata;
                }

                // With no comment, an empty set is stored in the cache just like a parsed one.
                if (m_comment == null)
                {
                    //
                    // If the comment is empty, there is no metadata.
                    //
                    return m_metadata = new TraceContextMetadata();
                }

                //
                // Try atomic assignment of the created list in case someone else is accessing this property at the 
                // *very same* time. If not, just return what we already have without creating a new context.
                //
                return Interlocked.CompareExchange(ref m_metadata, new TraceContextMetadata(m_comment, false), null) ?? m_metadata;
            }
        }

        #region Methods

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>A copy of the current object.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public ICdfTraceRecord Clone()
        {
            // Field copy only. Strings are shared, and the clone starts without cached metadata,
            // SourceType or Version, so it parses its comment again when Metadata is read.
            return new CdfTraceRecord(m_traceNumber, m_time, m_sessionId, m_processId, m_threadId, m_cpu, m_moduleName, m_class, m_level, m_message, m_method, m_file, m_line, m_comment);
        }

        /// <summary>
        /// Returns a <see cref="String"/> that represents the current <see cref="Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="String"/> that represents the current <see cref="Object"/>.
        /// </returns>
        public override String ToString()
        {
            // Invariant culture keeps the text independent of the thread culture. Seven fractional
            // digits keep the full 100 ns tick precision of the time.
            StringBuilder builder = ThreadStaticStringBuilder.GetLocal(m_traceNumber.ToString(CultureInfo.InvariantCulture), 512)
               .Append(", Time=").Append(m_time.ToString("yyyy/MM/dd HH:mm:ss.fffffff", CultureInfo.InvariantCulture))
               .Append(", Session=").Append(m_sessionId.ToString(CultureInfo.InvariantCulture))
               .Append(", ProcessId=").Append(m_processId.ToString(CultureInfo.InvariantCulture))
               .Append(", ThreadId=").Append(m_threadId.ToString(CultureInfo.InvariantCulture))
               .Append(", Cpu=").Append(m_cpu.ToString(CultureInfo.InvariantCulture))
               .Append(", Module=").Append(m_moduleName)
               .Append(", Level=").Append(m_level.ToString(CultureInfo.InvariantCulture))
               .Append(", Class=").Append(m_class.ToString())
               .Append("] ").Append(m_message);

            // Method and line are printed only when a file is set, so a method name without a file
            // is omitted.
            if (m_file != null)
            {
                builder.Append(" [Method=").Append(m_method)
                   .Append(", File=").Append(m_file)
                   .Append(", Line=").Append(m_line.ToString(CultureInfo.InvariantCulture))
                   .Append(']');
            }
            if (m_comment != null)
            {
                builder.Append(" [").Append(m_comment)
                   .Append("] ");
            }
            return ThreadStaticStringBuilder.ReleaseLocalToString(builder);
        }

        /// <summary>
        /// Returns a <see cref="String"/> that represents the current <see cref="ICdfTraceRecord"/>.
        /// </summary>
        /// <param name="cdfTraceRecord">The CDF trace record whose content should be used for the string representation.</param>
        /// <returns>
        /// A <see cref="String"/> that represents the current <see cref="ICdfTraceRecord"/>.
        /// </returns>
        public static String ToString(ICdfTraceRecord cdfTraceRecord)
        {
            // Produces the same format as the instance ToString; change both together.
            StringBuilder builder = ThreadStaticStringBuilder.GetLocal(cdfTraceRecord.TraceNumber.ToString(CultureInfo.InvariantCulture), 512)
               .Append(", Time=").Append(cdfTraceRecord.Time.ToString("yyyy/MM/dd HH:mm:ss.fffffff", CultureInfo.InvariantCulture))
               .Append(", Session=").Append(cdfTraceRecord.SessionId.ToString(CultureInfo.InvariantCulture))
               .Append(", ProcessId=").Append(cdfTraceRecord.ProcessId.ToString(CultureInfo.InvariantCulture))
               .Append(", ThreadId=").Append(cdfTraceRecord.ThreadId.ToString(CultureInfo.InvariantCulture))
               .Append(", Cpu=").Append(cdfTraceRecord.Cpu.ToString(CultureInfo.InvariantCulture))
               .Append(", Module=").Append(cdfTraceRecord.ModuleName.ToString(CultureInfo.InvariantCulture))
               .Append(", Level=").Append(cdfTraceRecord.Level.ToString(CultureInfo.InvariantCulture))
               .Append(", Class=").Append(cdfTraceRecord.Class.ToString())
               .Append("] ").Append(cdfTraceRecord.Message);

            if (cdfTraceRecord.File != null)
            {
                builder.Append(" [Method=").Append(cdfTraceRecord.Method)
                   .Append(", File=").Append(cdfTraceRecord.File)
                   .Append(", Line=").Append(cdfTraceRecord.Line.ToString(CultureInfo.InvariantCulture))
                   .Append(']');
            }
            if (cdfTraceRecord.Comment != null)
            {
                builder.Append(" [").Append(cdfTraceRecord.Comment)
                   .Append("] ");
            }
            return ThreadStaticStringBuilder.ReleaseLocalToString(builder);
        }

        #endregion methods


        #region IEventTrace implementation

        DateTime IEventTrace.Time
        {
            get
            {
                return m_time;
            }
        }

        string IEventTrace.Source
        {
            get
            {
                return m_moduleName;
            }
        }

        string IEventTrace.SourceType
        {
            get
            {
                return m_splunkSourceType;
            }

            set
            {
                m_splunkSourceType = value;
            }
        }

        string IEventTrace.Version
        {
            get
            {
                return m_splunkVersion;
            }

            set
            {
                m_splunkVersion = value;
            }
        }

        string IEventTrace.TraceCategory
        {
            get
            {
                return this.Category.ToString();
            }
        }

        string IEventTrace.Message
        {
            get
            {
                return m_message;
            }
        }

        /// <summary>
        /// Builds a new TraceContext on every call; nothing is cached on the record.
        /// </summary>
        TC IEventTrace.TraceContext
        {
            get
            {
                //
                // Initialize the new L4 TraceContext class: take the already parsed metadata, or let the context parse the comment string.
                //
                TC thisTraceContext;
                // Already parsed metadata is reused instead of parsing again. It exists only after
                // Metadata has been read and the comment has not been replaced since.
                if (m_metadata != null)
                {
                    thisTraceContext = new TC(default(TC.Empty));
                    foreach (KeyValuePair<string, string> item in m_metadata)
                    {
                        thisTraceContext.Add(item.Key, item.Value);
                    }
                }
                else if (m_comment != null)
                {
                    thisTraceContext = new TC(default(TC.Empty), m_comment);
                }
                else
                {
                    thisTraceContext = new TC(default(TC.Empty));
                }

                //
                // Add all the measurement data, a trace provider needs to know. Conditional add is crucial here since the trace context on
                // large scale is **very expensive** to process in a provider.
                //
                if (m_traceNumber > 0)
                {
                    // Only positive trace numbers are added; zero and negative numbers count as
                    // absent.
                    thisTraceContext.Add("TraceNumber", m_traceNumber.ToString(CultureInfo.InvariantCulture));
                }
                // Record fields are added after the keys from the comment, always in this order:
                // Cpu, ThreadId, ProcessId, SessionId, Category, Level.
                thisTraceContext.Add("Cpu", m_cpu.ToString(CultureInfo.InvariantCulture));
                thisTraceContext.Add("ThreadId", m_threadId.ToString(CultureInfo.InvariantCulture));
                thisTraceContext.Add("ProcessId", m_processId.ToString(CultureInfo.InvariantCulture));
                thisTraceContext.Add("SessionId", m_sessionId.ToString(CultureInfo.InvariantCulture));
                // Category is added as its enum name (for example "Error"), while Level is added
                // as the raw number.
                thisTraceContext.Add("Category", this.Category.ToString());
                thisTraceContext.Add("Level", m_level.ToString(CultureInfo.InvariantCulture));
                // Source location keys are added only when present: method and file when non-null,
                // line when above zero.
                if (m_method != null)
                    thisTraceContext.Add("✹Method", m_method);
                if (m_file != null)
                    thisTraceContext.Add("✹File", m_file);
                if (m_line > 0)
                    thisTraceContext.Add("✹Line", m_line.ToString(CultureInfo.InvariantCulture));

                return thisTraceContext;
            }
        }

        string IEventTrace.Environment
        {
            get
            {
                // Environment, Geo and Product are always null for this record type.
                return null;
            }
        }

        string IEventTrace.Geo
        {
            get
            {
                return null;
            }
        }

        string IEventTrace.Product
        {
            get
            {
                return null;
            }
        }

        string IEventTrace.Component
        {
            get
            {
                // Returns the same value as SourceType.
                return m_splunkSourceType;
            }
        }
       
        #endregion IEventTrace implementation


        #region Serializable (generated) members

        /// <summary>
        /// Required by ISerializable. The key names read here must match the ones written in
        /// GetObjectData exactly.
        /// </summary>
        private CdfTraceRecord(SerializationInfo info, StreamingContext context) : this()
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            m_traceNumber = info.GetInt64("TraceNumber");
            m_time = info.GetDateTime("Time");
            m_sessionId = info.GetInt32("SessionId");
            m_processId = info.GetInt32("ProcessId");
            m_threadId = info.GetInt32("ThreadId");
            m_cpu = info.GetInt32("Cpu");
            m_moduleName = info.GetString("ModuleName");
            // Class is stored by name. Renaming a CdfClass member makes Enum.Parse throw
            // ArgumentException for data written before the rename; adding members has no such
            // effect.
            m_class = (CdfClass)Enum.Parse(typeof(CdfClass), info.GetString("Class"));
            m_level = info.GetInt32("Level");
            m_message = info.GetString("Message");
            m_method = info.GetString("Method");
            m_file = info.GetString("File");
            m_line = info.GetInt32("Line");
            m_comment = info.GetString("Comment");
        }

        /// <summary>
        /// Writes every field except SourceType, Version and the metadata cache. String values may
        /// be null.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue("TraceNumber", m_traceNumber);
            info.AddValue("Time", m_time);
            info.AddValue("SessionId", m_sessionId);
            info.AddValue("ProcessId", m_processId);
            info.AddValue("ThreadId", m_threadId);
            info.AddValue("Cpu", m_cpu);
            info.AddValue("ModuleName", m_moduleName);
            // Written as the enum name rather than its number, to pair with the Enum.Parse in the
            // deserialization constructor.
            info.AddValue("Class", m_class.ToString());
            info.AddValue("Level", m_level);
            info.AddValue("Message", m_message);
            info.AddValue("Method", m_method);
            info.AddValue("File", m_file);
            info.AddValue("Line", m_line);
            info.AddValue("Comment", m_comment);
        }
        #endregion DphCdfTraceRecord serialization
    }
}
