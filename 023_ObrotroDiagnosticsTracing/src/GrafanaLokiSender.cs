using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// Queues events and ships them from one worker thread per instance, either as Loki push
    /// batches over HTTP or to local files, depending on the constructor used. Instances are shared
    /// through GetInstance and counted with AddRef and Dispose.
    /// </summary>
    public sealed class GrafanaLokiSender : IDisposable
    {
        /// <summary>
        /// Writes the backlog files to the temp folder with the .GrafanaLokiBacklog extension, one
        /// batch per line.
        /// </summary>
        private class GrafanaLokiBacklogProvider : LogFileProvider
        {
            public static GrafanaLokiBacklogProvider Create(string name, string baseFileName = null, bool? appendMode = null, int? sizeLimit = null, int? trailCount = null, bool? processSafe = null)
            {
                return Create<GrafanaLokiBacklogProvider>(() => { return new GrafanaLokiBacklogProvider(name); }, name, baseFileName: baseFileName, appendMode: appendMode, sizeLimit: sizeLimit, trailCount: trailCount, processSafe: processSafe);
            }

            public GrafanaLokiBacklogProvider(string name)
            : base(name)
            {
            }

            public void WriteBatch(StringBuilder sb)
            {
                // Each batch must end with a line break, because BacklogReader returns one batch
                // per line. This appends to the caller's builder, and the caller clears it
                // afterwards.
                sb.AppendLine();

                WriteFile(sb.ToString());
            }

            public void WriteBatch(string line)
            {
                // Same one-line-per-batch rule, applied to a record handed back by UploadBacklog.
                WriteFile(line + System.Environment.NewLine);
            }

            protected internal override string DefaultFileExtension
            {
                // Must match the *.GrafanaLokiBacklog patterns used by EnumerateBacklogFiles and
                // DeleteOldGrafanaLokiBacklogFiles, or these files are never uploaded or cleaned
                // up.
                get { return ".GrafanaLokiBacklog"; }
            }
        }

        // Struct to compute moving averages efficiently using a circular buffer
        private struct MovingAverage
        {
            private readonly long[] m_data;
            private int m_tail;
            private int m_size;
            private long m_total;

            public MovingAverage(int maxSize)
            {
                m_data = new long[maxSize];
                m_tail = -1;
                // Starting at 1 keeps Average defined before any Record: 0 / 1 = 0. The first
                // Record only moves m_tail from -1 to 0; later ones grow m_size until it reaches
                // the array length.
                m_size = 1; // including current record
                m_total = 0;
            }

            public void Record(long value)
            {
                if (m_size < m_data.Length)
                {
                    if (m_tail >= 0)
                    {
                        m_size++;
                    }
                    m_tail++;
                }
                else
                {
                    // Once the buffer is full, m_size equals m_data.Length, so the oldest slot is
                    // overwritten and its value leaves the running total. With maxSize 3 and
                    // records 10, 20, 30, 40, the total becomes 90 and Average 30.
                    m_tail = (m_tail + 1) % m_size;
                    m_total -= m_data[m_tail];
                }
                m_total += value;
                m_data[m_tail] = value;
            }

            /// <summary>
            /// Integer division truncates: counts of 1 and 2 over two minutes average to 1.
            /// </summary>
            public long Average { get { return m_total / m_size; } }
        }

        // Reader class to iterate through a file with the GrafanaLokiSender backlog data
        private sealed class BacklogReader : IDisposable
        {
            private const string HeaderDelimiter = "✹";
            /// <summary>
            /// The file is taken to begin with a 3-byte UTF-8 byte order mark, with the resume
            /// header right after it.
            /// </summary>
            private const int BomLen = 3;

            private readonly string m_pathname;
            private readonly Decoder m_decoder = Encoding.UTF8.GetDecoder();
            private FileStream m_stream;
            private int m_charPos;
            private int m_charLen;
            private readonly byte[] m_byteBuffer;
            private readonly char[] m_charBuffer;
            private long m_bytePos;

            public string PathName { get { return m_pathname; } }

            public BacklogReader(string pathname)
            {
                m_byteBuffer = new byte[16384];
                // Sized with GetMaxCharCount so one full byte buffer always fits once decoded.
                m_charBuffer = new char[Encoding.UTF8.GetMaxCharCount(16384)];

                m_pathname = pathname;
                // FileShare.None holds the file exclusively until Dispose. ReadWrite access is
                // needed because WriteNextPos updates the header.
                m_stream = new FileStream(m_pathname, FileMode.Open, FileAccess.ReadWrite, FileShare.None, 16384, FileOptions.None);
                ReadNextPos();
            }

            // Read next file position from backlog
            private void ReadNextPos()
            {
                // Without a valid header, reading starts right after the 3-byte BOM. A short file
                // leaves zeros in the buffer, so the second delimiter isn't found and the same
                // default applies.
                long nextPos = BomLen;
                m_stream.Position = nextPos;
                // 25 bytes hold the longest header: two delimiters of three UTF-8 bytes each plus
                // up to 19 digits of a long.
                var buffer = new byte[1 + 23 + 1];
                m_stream.Read(buffer, 0, buffer.Length);
                var header = Encoding.UTF8.GetString(buffer);
                if (header.StartsWith(HeaderDelimiter, StringComparison.Ordinal))
                {
                    var index = header.IndexOf(HeaderDelimiter, 1, StringComparison.Ordinal);

                    if (index > 0)
                    {
                        // The digits between the delimiters are the byte offset of the first
                        // record not yet uploaded. Digits that don't parse make Convert throw out
                        // of the constructor.
                        nextPos = Convert.ToInt64(header.Substring(1, index - 1), CultureInfo.InvariantCulture);
                    }
                }
                m_stream.Position = nextPos;
            }

            // Write next file position to backlog
            public void WriteNextPos()
            {
                var saveStreamPos = m_stream.Position;
                var buffer = Encoding.UTF8.GetBytes(HeaderDelimiter + m_bytePos.ToString() + HeaderDelimiter);
                // The header is written in place at byte 3, the spot ReadNextPos reads. The stream
                // position is then restored so reading carries on where it was.
                m_stream.Position = 3;
                m_stream.Write(buffer, 0, buffer.Length);
                m_stream.Position = saveStreamPos;
            }

            /// <summary>
            /// Returns the next record without its line break; CR, LF and CRLF all end a record. A
            /// final record with no terminator is still returned, and null means end of file.
            /// m_bytePos ends just past the consumed terminator, so WriteNextPos can save it.
            /// </summary>
            public string ReadLine()
            {
                if (m_charPos == m_charLen)
                {
                    if (ReadBuffer() == 0) return null;
                }

                StringBuilder sb = null;
                do
                {
                    var i = m_charPos;
                    do
                    {
                        var ch = m_charBuffer[i];
                        if (ch == '\r' || ch == '\n')
                        {
                            string s;
                            if (sb != null)
                            {
                                s = sb.Append(m_charBuffer, m_charPos, i - m_charPos).ToString();
                            }
                            else
                            {
                                s = new string(m_charBuffer, m_charPos, i - m_charPos);
                            }
                            // Counted in UTF-8 bytes rather than chars because the saved position
                            // is a byte offset: é is one char but two bytes.
                            m_bytePos += Encoding.UTF8.GetByteCount(m_charBuffer, m_charPos, i - m_charPos);

                            m_charPos = i + 1;
                            if (ch == '\r' && (m_charPos < m_charLen || ReadBuffer() > 0))
                            {
                                if (m_charBuffer[m_charPos] == '\n')
                                {
                                    m_bytePos++;
                                    m_charPos++;
                                }
                            }

                            m_bytePos++;
                            return s;
                        }
                        i++;
                    } while (i < m_charLen);

                    i = m_charLen - m_charPos;
                    // When the rest of the buffer holds no line break, the partial record is kept
                    // and reading continues with the next buffer.
                    if (sb == null) sb = new StringBuilder(i + 80);
                    sb.Append(m_charBuffer, m_charPos, i);
                } while (ReadBuffer() > 0);

                return sb.ToString();
            }

            private int ReadBuffer()
            {
                // m_bytePos becomes the byte offset where the new buffer starts. A record spanning
                // two buffers is finished by adding only the bytes taken from this buffer.
                m_bytePos = m_stream.Position;

                int n = 0;
                m_charPos = (m_charLen = 0);
                do
                {
                    int bytesRead = m_stream.Read(m_byteBuffer, 0, m_byteBuffer.Length);
                    if (bytesRead == 0)
                    {
                        return 0;
                    }
                    // The decoder keeps a split multi-byte sequence between reads, so one read can
                    // yield zero chars. The loop keeps reading until something decodes or the file
                    // ends.
                    n = m_decoder.GetChars(m_byteBuffer, 0, bytesRead, m_charBuffer, m_charLen);
                    m_charLen += n;
                } while (n == 0);

                return m_charLen;
            }

            public void Dispose()
            {
                if (m_stream != null)
                {
                    try
                    {
                        m_stream.Dispose();
                    }
                    finally
                    {
                        m_stream = null;
                    }
                }
            }
        }

        private string m_host = System.Environment.MachineName, m_environment = DefaultEnvironment, m_geo = DefaultGeo, m_product = DefaultProduct, m_component = DefaultComponent;
        private readonly string m_outputFile;         // Optional backlogFilepath
        private readonly TraceModule m_traceModule;
        private int m_backlogTrailCount = DefaultBacklogTrailCount;
        private HttpClient m_httpClient;
        private readonly Uri m_httpEventCollectorUri;
        private BacklogReader m_backlogReader;
        private int m_refCount = 1;
        private string m_instanceKey;
        private CancellationTokenSource m_cancellationTokenSource = new CancellationTokenSource();
        private readonly ConcurrentQueue<IEventTrace> m_queue = new ConcurrentQueue<IEventTrace>();
        private Thread m_thread;
        private AutoResetEvent m_event;             // To minimize or avoid polling, asynchronous notification of queued data
        private ThreadPriority m_priority = ThreadPriority.Normal;
        private int m_maxMessageCharLength;  // Maximum single message character length. Longer messages are truncated prior to uploading / writing to backlog.
        private int m_maxEventCharLength;    // Maximum single event character length. Longer events are trimmed (cut-up them the 'Message' field) prior to uploading / writing to backlog.
        private int m_maxBatchCharLength;    // Maximum batch character length. Longer batches are split over multiple GrafanaLoki uploads / backlog entries.
        private int m_maxEventsPerBatch;             // Maximum number of events per GrafanaLoki HTTP Post.
        private int m_throttlingThreshold = DefaultThrottlingThreshold;  // Maximum queue length for uploading to GrafanaLoki or recording to backlog. Beyond it, new events are dropped.
        private long m_skippedByThrottlingCount;   // Number of events dropped because the throttling threshold is reached.
        /// <summary>
        /// Must stay a non-readonly field. MovingAverage is a mutable struct, so calling Record on
        /// a readonly field would change a defensive copy and lose the value. Its 60 slots of one
        /// minute each give a one-hour average.
        /// </summary>
        private MovingAverage m_skippedByThrottling = new MovingAverage(60); // Number of events dropped recorded every minute

        // Unix epoch in ticks
        private readonly static long s_epochOffset = (new DateTime(1970, 1, 1)).Ticks;

        /// <summary>
        /// HTTP Post content type GrafanaLoki v1 API
        /// </summary>
        private const string c_httpContentTypeMedia = "application/json";
        private string m_propertiesWrapper; // Optional json level to place key/value properties on
        private string[] m_propertiesWrapperExclude; // Optional names of properties to place outside propertiesWrapper.
        private string[] m_excludedProperties;

        private GrafanaLokiSender(string environment, string geo, string product, string component, string tenantId, string token, Uri httpEventCollectorUri, TraceModule traceModule)
        {
            if (string.IsNullOrWhiteSpace(tenantId))
            {
                string message = "Need a non-empty tenantId.";
                throw new ArgumentException(message, nameof(tenantId));
            }

            if (string.IsNullOrWhiteSpace(token))
            {
                string message = "Need a non-empty token.";
                throw new ArgumentException(message, nameof(token));
            }

            m_traceModule = traceModule ?? throw new ArgumentNullException(nameof(traceModule));
            AutoFlushInterval = DefaultAutoFlushInterval;
            m_maxBatchCharLength = DefaultMaxBatchCharLength;
            m_maxEventCharLength = DefaultMaxEventCharLength;
            m_maxMessageCharLength = DefaultMaxMessageCharLength;
            m_maxEventsPerBatch = DefaultMaxEventsPerHttpRequest;
            m_httpEventCollectorUri = httpEventCollectorUri ?? throw new ArgumentNullException(nameof(httpEventCollectorUri));
            if (string.IsNullOrWhiteSpace(environment)) environment = DefaultEnvironment;
            if (string.IsNullOrWhiteSpace(geo)) geo = DefaultGeo;
            if (string.IsNullOrWhiteSpace(product)) product = DefaultProduct;
            if (string.IsNullOrWhiteSpace(component)) component = DefaultComponent;
            m_environment = environment;
            m_geo = geo;
            m_product = product;
            m_component = component;

            // 6000 seconds is 100 minutes. A post that takes longer ends in TaskCanceledException.
            m_httpClient = new HttpClient() { Timeout = TimeSpan.FromSeconds(6000) };
            // Uses the Basic scheme over the ASCII bytes of tenantId:token; for example, tenant t
            // and token k give the parameter dDpr. Non-ASCII characters in either become '?'
            // before encoding.
            m_httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.ASCII.GetBytes(tenantId + ":" + token)));

            // Started last so every field the worker reads is already assigned.
            StartWorkerThread(WorkerThread, m_priority);
        }

        /// <summary>
        /// GrafanaLokiSender constructor for Obrotro Cloud
        /// </summary>
        /// <remarks>
        /// With 10 event destinations intensively sending information to GrafanaLoki
        /// 50,000 events queued up per destination (the default size) consumes
        /// in the order of 1 Gigabytes of process virtual bytes.  Under heavy
        /// communication and logging backlogs a process may need about 2 Gigabytes 
        /// of virtual address space for the process to be healthy.  Moreover, x86 
        /// processes have only 2 Gigabytes of virtual address space to share with 
        /// dynamically allocated and thread stack allocations.   Applications are 
        /// recommended to use a size that can fit at least 20,000 events (about 210 MBs).
        /// </remarks>
        /// <param name="environment">Specific deployment environment name.</param>
        /// <param name="geo">Specific geo name.</param>
        /// <param name="product">Specific product name.</param>
        /// <param name="component">Component name.</param>
        /// <param name="outputFile">Output file path</param>
        /// <param name="isWorkspaceCloud">True if for Workspaces Cloud</param>
        private GrafanaLokiSender(string environment, string geo, string product, string component, string outputFile, bool isWorkspaceCloud, TraceModule traceModule)
        {
            if (string.IsNullOrWhiteSpace(outputFile))
            {
                string message = "Need a non-empty output folder.";
                throw new ArgumentException(message, nameof(outputFile));
            }

            m_traceModule = traceModule ?? throw new ArgumentNullException(nameof(traceModule));
            AutoFlushInterval = DefaultAutoFlushIntervalCC;
            m_maxBatchCharLength = DefaultMaxBatchCharLength;
            m_maxMessageCharLength = DefaultMaxMessageCharLength;
            m_maxEventCharLength = DefaultMaxEventCharLength;
            if (string.IsNullOrWhiteSpace(environment)) environment = DefaultEnvironment;
            if (string.IsNullOrWhiteSpace(geo)) geo = DefaultGeo;
            if (string.IsNullOrWhiteSpace(product)) product = DefaultProduct;
            if (string.IsNullOrWhiteSpace(component)) component = DefaultComponent;
            m_environment = environment;
            m_geo = geo;
            m_product = product;
            m_component = component;

            if (isWorkspaceCloud)
            {
                // In this mode outputFile names a file, and its name and extension become the base
                // of the rotated files.
                if (outputFile.EndsWith(Path.DirectorySeparatorChar.ToString(CultureInfo.InvariantCulture), StringComparison.Ordinal))
                {
                    string message = string.Format(CultureInfo.InvariantCulture, "Need a file name; it cannot end with '{0}'.", Path.DirectorySeparatorChar);
                    throw new ArgumentException(message, nameof(outputFile));
                }
                m_outputFile = outputFile;

                // Batches here are file writes, so up to 100,000 events are drained per wake-up
                // instead of 100.
                m_maxEventsPerBatch = DefaultMaxEventsPerFile;

                // Local-file mode sends events to rotating files next to outputFile. No HttpClient
                // is created, and HttpEventCollectorUri stays null.
                StartWorkerThread(WorkerThreadCC, m_priority);
            }
            else
            {
                if (!outputFile.EndsWith(Path.DirectorySeparatorChar.ToString(CultureInfo.InvariantCulture), StringComparison.Ordinal))
                {
                    string message = string.Format(CultureInfo.InvariantCulture, "Need a folder ending with '{0}'.", Path.DirectorySeparatorChar);
                    throw new ArgumentException(message, nameof(outputFile));
                }
                // GetDirectoryName strips the trailing separator, so C:\logs\ is stored as
                // C:\logs.
                m_outputFile = Path.GetDirectoryName(outputFile);

                m_maxEventsPerBatch = DefaultMaxEventsPerHttpRequest;

                // In folder mode, WorkerThread builds the same push batches but writes them to a
                // local log instead of posting, because m_outputFile is set.
                StartWorkerThread(WorkerThread, m_priority);
            }
        }

        /// <summary>
        /// Default priority for the sender's Worker Thread.
        /// </summary>

        public const ThreadPriority DefaultPriority = ThreadPriority.Normal;

        public ThreadPriority Priority
        {
            get { return m_priority; }
            set
            {
                if (m_priority == value) return;
                m_priority = value;

                // Set the new priority , if the worker thread is actively running.

                Thread thread = m_thread;
                // Applied to a running worker at once; the constructors always start it at Normal.
                if (thread != null && thread.Priority != m_priority)
                {
                    thread.Priority = m_priority;
                }
            }
        }


        /// <summary>
        /// Gets/sets automatic flush interval (TimeSpan - default 30 seconds) to GrafanaLoki or backlog.
        /// Setting this value to TimeSpan.Zero means events are uploaded almost immediately
        /// after being enqueued, without delay.
        /// </summary>
        public static TimeSpan DefaultAutoFlushInterval { get { return TimeSpan.FromSeconds(30); } }
        public static TimeSpan DefaultAutoFlushIntervalCC { get { return TimeSpan.FromSeconds(30); } }
        /// <summary>
        /// WorkerThreadCC rereads this on every pass, while WorkerThread reads it only once at
        /// start. TimeSpan.Zero makes WorkerThread's wait return at once.
        /// </summary>
        public TimeSpan AutoFlushInterval { get; set; }

        /// <summary>
        /// Gets/sets maximum number of events packed and uploaded to GrafanaLoki, or
        /// written to backlog, in a single request.
        /// </summary>
        public const int DefaultMaxEventsPerHttpRequest = 100;
        public const int DefaultMaxEventsPerFile = 100000;
        public int MaxEventsPerBatch { get { return m_maxEventsPerBatch; } set { m_maxEventsPerBatch = Math.Max(value, 1); } }

        public const int DefaultMaxBatchCharLength = 2000000;

        /// <summary>
        /// Maximum character length for a multi-event request to GrafanaLoki.   Longer ones are split
        /// into multiple GrafanaLoki requests, or backlog entries.
        /// </summary>
        public int MaxBatchCharLength { get { return m_maxBatchCharLength; } set { m_maxBatchCharLength = Math.Max(value, m_maxEventCharLength); } }

        public const int DefaultMaxEventCharLength = 20000;

        /// <summary>
        /// Maximum character length for an individual event sent to GrafanaLoki.
        /// Longer events are trimmed (cut-up the 'Message' field) prior to uploading and written to backlog.
        /// This allows the same event trace to be written to a sender's backlog and received after it recovers
        /// without triggering a BadRequest exception from GrafanaLoki.
        /// </summary>
        public int MaxEventCharLength { get { return m_maxEventCharLength; } set { m_maxEventCharLength = Math.Max(value, 1000); } }

        public const int DefaultMaxMessageCharLength = 6000;

        /// <summary>
        /// Maximum character length for an individual 'Message' field sent to GrafanaLoki.
        /// Longer events are trimmed (cut-up the 'Message' field) prior to uploading and written to backlog.
        /// This allows the same event trace to be written to a sender's backlog and received after it recovers
        /// without triggering a BadRequest exception from GrafanaLoki.
        /// </summary>
        public int MaxMessageCharLength { get { return m_maxMessageCharLength; } set { m_maxMessageCharLength = Math.Max(value, 200); } }

        public const int DefaultThrottlingThreshold = 50000;

        /// <summary>
        /// Maximum queue length for uploading to GrafanaLoki or recording to backlog. Beyond it, new events are dropped.
        /// </summary>
        public int ThrottlingThreshold { get { return m_throttlingThreshold; } set { m_throttlingThreshold = Math.Max(value, m_maxEventsPerBatch); } }

        /// <summary>
        /// Override specified environment and geo.   Environment can be dev, test, product or ci.
        /// </summary>
        public const string DefaultEnvironment = "dev";
        public const string DefaultGeo = "";
        public const string DefaultProduct = "CVAD";
        public const string DefaultComponent = "Obrotro.Diagnostics.Tracing";

        public const bool DefaultEmbedJsonAlways = false;

        /// <summary>
        /// GrafanaLoki Event Collector (EC) full URI from constructor.
        /// </summary>
        public Uri HttpEventCollectorUri { get { return m_httpEventCollectorUri; } }

        /// <summary>
        /// Gets the authorization header parameter - may be null.
        /// </summary>
        public string TenantId { get { return m_httpClient?.DefaultRequestHeaders?.Authorization?.Parameter; } }

        /// <summary>
        /// Gets the authorization header parameter - may be null.
        /// </summary>
        public string Token { get { return m_httpClient?.DefaultRequestHeaders?.Authorization?.Parameter; } }

        /// <summary>
        /// Gets the output file or folder path.
        /// </summary>
        public string OutputFile { get { return m_outputFile; } }

        /// <summary>
        /// Optional host property.  If not specified MachineName of the local computer is sent to GrafanaLoki with each event.
        /// </summary>
        public string Host { get { return m_host; } set { m_host = string.IsNullOrWhiteSpace(value) ? null : value; } }

        /// <summary>
        /// Optional environment property.  If not specified "dev" is sent to GrafanaLoki with each event.
        /// </summary>
        public string Environment { get { return m_environment; } set { m_environment = string.IsNullOrWhiteSpace(value) ? null : value; } }

        /// <summary>
        /// Optional geo property.  If not specified "" is sent to GrafanaLoki with each event.
        /// </summary>
        public string Geo { get { return m_geo; } set { m_geo = string.IsNullOrWhiteSpace(value) ? null : value; } }

        /// <summary>
        /// Optional product property.  If not specified "CVAD" is sent to GrafanaLoki with each event.
        /// </summary>
        public string Product { get { return m_product; } set { m_product = string.IsNullOrWhiteSpace(value) ? null : value; } }

        /// <summary>
        /// Optional component property.  If not specified the default component name is sent to GrafanaLoki with each event.
        /// </summary>
        public string Component { get { return m_component; } set { m_component = string.IsNullOrWhiteSpace(value) ? null : value; } }

        /// <summary>
        /// Optional json wrapper for 'properties'.
        /// </summary>
        public string PropertiesWrapper { get { return m_propertiesWrapper; } set { m_propertiesWrapper = string.IsNullOrWhiteSpace(value) ? null : value; } }

        /// <summary>
        /// Optional list of properties to exclude from 'properties' wrapper.
        /// </summary>
        public IEnumerable<string> PropertiesWrapperExclude { get { return m_propertiesWrapperExclude; } set { m_propertiesWrapperExclude = value.Select(s => s.Trim()).ToArray(); } }

        /// <summary>
        /// Names of metadata properties to ignore when recording traces to logs.
        /// </summary>
        public IEnumerable<string> ExcludedProperties { get { return m_excludedProperties; } set { m_excludedProperties = value.Select(s => s.Trim()).ToArray(); } }

        /// <summary>
        /// True to treat all property string values as json
        /// </summary>
        public bool EmbedJsonAlways { get; set; }

        /// <summary>
        /// Total number of log files to maintain for this sender instance.
        /// Where the backlog is full (# backlog files = BacklogTrailCount), any attempt to insert an additional log event will cause the oldest backlog file to be deleted.
        /// </summary>
        public const int DefaultBacklogTrailCount = 10;

        /// <summary>
        /// Gets/sets total number of log files maintain for this sender instance. 
        /// Where the backlog is full (# backlog files = BacklogTrailCount), any attempt to insert an additional log event will cause the oldest backlog file to be deleted.
        /// Sender instance backlog files are identified by a deterministic guid based on hash of (assembly location + ':' + environment + ':' + component + ':' + httpEventCollectorUri).
        /// </summary>
        public int BacklogTrailCount { get { return m_backlogTrailCount; } set { m_backlogTrailCount = Math.Max(1, value); } }

        /// <summary>
        /// Gets ref count for this instance
        /// </summary>
        public int RefCount { get { return m_refCount; } }

        /// <summary>
        /// Gets/sets whether FlushOnShutdown is enabled.
        /// </summary>
        public bool FlushOnShutdown { get; set; }

        /// <summary>
        /// Send to GrafanaLoki as an event.
        /// </summary>
        /// <param name="eventTrace">Event traceable to send to GrafanaLoki</param>
        /// <remarks>
        /// Each call to this method schedules the event to be sent to GrafanaLoki.
        /// Events are accumulated into batches, up to a specified maximum batch size (in bytes), only sending to GrafanaLoki when
        /// the maximum batch size is reached or the oldest batched event expires (when instance AutoFlushInterval expires).
        /// Batching events significantly reduces the number of HTTP requests, and does not increase the likelihood of lost messages unless the application
        /// terminates after calling this method and before the backlog is flushed to GrafanaLoki.
        /// </remarks>
        /// <seealso cref="SendAndFlush"/>
        public void Send(IEventTrace eventTrace)
        {
            // Null events are ignored.
            if (eventTrace == null) return;

            // Below a full batch the worker isn't woken: with the defaults, fewer than 100 queued
            // events wait up to 30 s for the next timed flush.
            if (m_queue.Count >= m_maxEventsPerBatch)
            {
                // The threshold isn't checked atomically with the enqueue, so concurrent callers
                // can take the queue slightly past it. Dropped events are only counted.
                if (m_queue.Count >= m_throttlingThreshold)
                {
                    // Unlikely to ever happen, unless backlog file can't be written.
                    Interlocked.Increment(ref m_skippedByThrottlingCount);
                    return;
                }
                m_queue.Enqueue(eventTrace);
                m_event.Set();
            }
            else
            {
                m_queue.Enqueue(eventTrace);
            }
        }

        /// <summary>
        /// Send to GrafanaLoki as an event and wakes up worker thread (almost) immediately.
        /// </summary>
        /// <param name="eventTrace">Event traceable to send to GrafanaLoki</param>
        public void SendAndFlush(IEventTrace eventTrace)
        {
            if (eventTrace == null) return;

            // Applies the same threshold as Send, whatever the queue length, and always wakes the
            // worker.
            if (m_queue.Count >= m_throttlingThreshold)
            {
                // Unlikely to ever happen, unless backlog file can't be written.
                Interlocked.Increment(ref m_skippedByThrottlingCount);
                return;
            }
            m_queue.Enqueue(eventTrace);
            m_event.Set();
        }

        /// <summary>
        /// Wakes up worker thread to immediately flush pending data.
        /// </summary>
        public void Flush()
        {
            m_event.Set();
        }

        /// <summary>
        /// Gets (or creates and returns) a singleton sender instance for GrafanaLoki backend destination.
        /// </summary>
        /// <param name="tenantId">GrafanaLoki tenant id.</param>
        /// <param name="token">GrafanaLoki event collector token.</param>
        /// <param name="httpEventCollectorUri">Full GrafanaLoki destination URL.</param>
        /// <param name="traceModule">Optional TraceModule, or null for default TraceModules.System</param>
        /// <remarks>
        /// Caller is responsible for calling DisposeSingleton or Dispose for each call to the tenantId, environment, httpEventCollectorUri overload.
        /// </remarks>
        public static GrafanaLokiSender GetInstance(string environment, string geo, string product, string component, string tenantId, string token, Uri httpEventCollectorUri, TraceModule traceModule = null)
        {
            // Only null is rejected here; the constructor also rejects empty or whitespace
            // tenantId and token.
            if (tenantId == null) throw new ArgumentNullException(nameof(tenantId));
            if (token == null) throw new ArgumentNullException(nameof(token));
            if (httpEventCollectorUri == null) throw new ArgumentNullException(nameof(httpEventCollectorUri));

            if (traceModule == null)
                traceModule = TraceModules.System;

            // Instances are shared per environment and URI.
            var key = environment + ":" + httpEventCollectorUri?.ToString();

            lock (s_instances)
            {
                GrafanaLokiSender instance;
                WeakReference weakRef;

                // Look for existing sender instance
                if (s_instances.TryGetValue(key, out weakRef) && weakRef.IsAlive)
                {
                    // An existing instance is returned as is, so this call's geo, product,
                    // component, tenantId, token and traceModule are ignored. Each returned
                    // instance needs its own Dispose call.
                    instance = (GrafanaLokiSender)weakRef.Target;
                    instance.AddRef();
                }
                else
                {
                    instance = new GrafanaLokiSender(environment, geo, product, component, tenantId, token, httpEventCollectorUri, traceModule);
                    instance.m_instanceKey = key;
                    // The registry holds only a weak reference; the running worker thread keeps
                    // the instance reachable.
                    s_instances.Add(key, new WeakReference(instance, true));  // trackResurrection = true
                }

                return instance;
            }
        }

        /// <summary>
        /// Gets (or creates and returns) a singleton sender instance for GrafanaLoki Cloud File System.
        /// </summary>
        /// <param name="environment">Specific deployment environment name.</param>
        /// <param name="geo">Specific geo name.</param>
        /// <param name="product">Specific product name.</param>
        /// <param name="component">Component name.</param>
        /// <param name="outputFile">Backlog output file path</param>
        /// <param name="isWorkspaceCloud">True if for Workspaces Cloud</param>
        /// <param name="traceModule">Optional TraceModule, or null for default TraceModules.System</param>
        /// <remarks>
        /// Caller is responsible for calling DisposeSingleton or Dispose for each call to the tenantId, environment, httpEventCollectorUri overload.
        /// </remarks>
        public static GrafanaLokiSender GetInstance(string environment, string geo, string product, string component, string outputFile, bool isWorkspaceCloud, TraceModule traceModule = null)
        {
            if (outputFile == null) throw new ArgumentNullException(nameof(outputFile));

            if (traceModule == null)
                traceModule = TraceModules.System;

            // Instances are shared per environment and outputFile string.
            var key = environment + ":" + outputFile;

            lock (s_instances)
            {
                GrafanaLokiSender instance;
                WeakReference weakRef;

                // Look for existing sender instance
                if (s_instances.TryGetValue(key, out weakRef) && weakRef.IsAlive)
                {
                    instance = (GrafanaLokiSender)weakRef.Target;
                    instance.AddRef();
                }
                else
                {
                    instance = new GrafanaLokiSender(environment, geo, product, component, outputFile, isWorkspaceCloud, traceModule);
                    instance.m_instanceKey = key;
                    s_instances.Add(key, new WeakReference(instance, true));  // trackResurrection = true
                }

                return instance;
            }
        }

        /// <summary>
        /// Call AddRef() to ensure this singleton instance is not disposed.   Call Dispose() when your done using the instance.
        /// </summary>
        public void AddRef()
        {
            Interlocked.Increment(ref m_refCount);
        }

        /// <summary>
        /// Iterate json data fields and append to string builder.   Json object values are inlined.
        /// </summary>
        /// <figure>
        /// source          destination
        /// { ↵
        ///   "x": 2, ↵
        ///   "y" : { ↵
        ///     "y1": 3, ↵
        ///     "y2": 4 ↵
        ///   } ↵
        /// }               { "x" : 2, "y": { "y1": 3, "y2": 4 } }
        /// </figure>
        /// <param name="sb">StringBuilder to append content to. Caller is responsible for clearing it.</param>
        /// <param name="json">Json content to return as a single line compacted json object.</param>
        private static void AppendJsonObject(StringBuilder sb, string json)
        {
            int s = 0, i = 0, j = 0;
            do
            {
                var c = json[j];
                if (c == '\r' || c == '\n')
                {
                    if (j > 0)
                    {
                        var t = j - 1;
                        while (t >= 0)
                        {
                            c = json[t];
                            if (c != ' ' && c != '\t' && c != '\r' && c != '\n')
                            {
                                break;
                            }
                            t--;
                            i--;
                        }
                        sb.Append(json, s, i);   // append trimmed portion before the line terminator
                    }

                    // Check for end of file
                    j++;
                    for (; ; )
                    {
                        if (j == json.Length)
                        {
                            return;
                        }

                        // Skip leading indentation whitespace
                        c = json[j];
                        if (c != ' ' && c != '\t' && c != '\r' && c != '\n')
                        {
                            i = 1;
                            s = j;
                            break;
                        }
                        j++;
                    }
                }
                else
                {
                    i++;
                }
            } while (++j != json.Length);
            sb.Append(json, s, i);   // remaining text after last line terminator
        }


        /// <summary>
        /// Encoding for Json.
        /// </summary>
        private static void AppendJsonEncodedString(StringBuilder sb, string value)
        {
            // Null or empty appends nothing, which leaves an empty string value where quotes
            // surround it.
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            // s and i mark the run of plain characters since the last escape, so each run is
            // appended in one call instead of char by char.
            int s = 0, i = 0;
            for (var n = 0; n < value.Length; ++n)
            {
                var c = value[n];

                bool mustEscape = c < ' ' || c == '"' || c == '\\' || c == '\'' || c == '<' || c == '>' || c == '&' || c == '\x85' || c == '\u2028' || c == '\u2029';
                if (mustEscape)
                {
                    if (i > 0)
                        sb.Append(value, s, i);
                    s = n + 1;
                    i = 0;
                }

                switch (c)
                {
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append(@"\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    default:
                        if (mustEscape)
                        {
                            sb.Append("\\u");
                            sb.Append(((int)c).ToString("x4", CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            i++;
                        }
                        break;
                }
            }

            // If s is still 0, nothing needed escaping, so the whole string is appended at once.
            if (s == 0)
            {
                sb.Append(value);
            }
            else if (i > 0)
            {
                sb.Append(value, s, i);
            }
        }

        /// <summary>
        /// Parse multi batch record json - don't confuse with events!  Each record is a batch of events! 
        /// </summary>
        /// <param name="input">a multi-batch-record json string</param>
        /// <returns>multi-batch-record json substrings ([{batch1},{batch2}])</returns>
        private static IEnumerable<string> EnumerateBatchRecords(string input)
        {
            char inquote = '\0'; int depth = 0, startpos = 0;
            for (int pos = 0; pos < input.Length; pos++)
            {
                char c = input[pos];
                switch (c)
                {
                    case '[':
                    case '{':
                        if (inquote == 0)
                        {
                            depth++;
                        }
                        break;
                    case ']':
                    case '}':
                        if (inquote == 0)
                        {
                            if (--depth == 0)
                            {
                                yield return input.Substring(startpos, ++pos - startpos);
                                startpos = pos;
                            }
                        }
                        break;
                    case '\"':
                    case '\'':
                        if (inquote != 0)
                        {
                            if (c == inquote)
                            {
                                inquote = '\0';
                            }
                        }
                        else
                        {
                            inquote = c;
                        }
                        break;
                }
            }
        }


        /// <summary>
        /// The caller disposes the returned response.
        /// </summary>
        private HttpResponseMessage Post(string content)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, m_httpEventCollectorUri)
            {
                Content = new StringContent(content),
            };
            // Replacing the content type drops the text/plain; charset=utf-8 set by StringContent.
            // The body itself is still UTF-8.
            request.Content.Headers.ContentType = new MediaTypeHeaderValue(c_httpContentTypeMedia);

            // Blocks the worker thread until the response arrives. GetResult rethrows the task's
            // own exception rather than an AggregateException, which lets callers catch
            // TaskCanceledException, the exception raised when the HttpClient timeout expires.
            var response = m_httpClient.SendAsync(request).ConfigureAwait(false).GetAwaiter().GetResult();

            if (!response.IsSuccessStatusCode)
            {
                // A 400 response is only traced. The batch counts as delivered and is neither
                // retried nor written to the backlog, so a record the store rejects cannot hold up
                // a backlog upload.
                if (response.StatusCode == HttpStatusCode.BadRequest)
                {
                    var responseString = response.Content.ReadAsStringAsync().ConfigureAwait(false).GetAwaiter().GetResult();
                    m_traceModule.TraceError(new TC(), "GrafanaLokiSender.Post - Error: StatusCode={0}\n{1}", response.StatusCode, responseString);
                }
                else
                {
                    // Any other failure status, such as 429 or 500, throws. The caller then treats
                    // the store as unreachable and switches to backoff and the backlog.
                    string message = string.Format(CultureInfo.InvariantCulture, "[StatusCode={0}]", response.StatusCode);
                    throw new InvalidOperationException(message);       // Will result in record being written to backlog
                }
            }

            return response;
        }

        /// <summary>
        /// Loop for local-file mode. It appends one text line per event to
        /// current_&lt;name&gt;&lt;ext&gt; and renames the file with a UTC time stamp once
        /// AutoFlushInterval has passed since the file was opened.
        /// </summary>
        private void WorkerThreadCC()
        {
            // Temp-folder backlog files are aged out here too, even though this mode writes none.
            DeleteOldGrafanaLokiBacklogFiles();

            try
            {
                m_traceModule.TraceEntry(new TC(), "GrafanaLokiSender.WorkerThreadCC");

                // For example, C:\logs\trace gives the current file C:\logs\current_trace.log; a
                // missing extension defaults to .log.
                string backlogName = Path.GetFileNameWithoutExtension(m_outputFile);
                string backLogExt = Path.GetExtension(m_outputFile);
                if (string.IsNullOrWhiteSpace(backLogExt))
                    backLogExt = ".log";

                var outputDir = Path.GetDirectoryName(m_outputFile);
                if (string.IsNullOrEmpty(outputDir))
                    outputDir = ".";
                Directory.CreateDirectory(outputDir);

                var currentFilePath = outputDir + "\\current_" + backlogName + backLogExt;
                var stopWatch = Stopwatch.StartNew();
                StreamWriter writer = null;

                try
                {
                    // Send loop
                    do
                    {
                        try
                        {
                            // The timed wake-up also drives rotation when no events arrive.
                            m_event.WaitOne(AutoFlushInterval);
                            Thread.Sleep(1);

                            // With FlushOnShutdown set, one last pass writes a batch, and the
                            // finally block renames the file.
                            if (m_thread == null && !FlushOnShutdown)
                                break;

                            if (m_queue.TryDequeue(out IEventTrace eventTrace))
                            {
                                if (writer == null)
                                {
                                    stopWatch.Restart();
                                    // The file is opened lazily on the first event, and the
                                    // rotation clock restarts then. FileShare.None keeps it
                                    // exclusive while open, and a buffer size of 1 turns off
                                    // FileStream's own buffering, leaving only StreamWriter's.
                                    writer = new StreamWriter(new FileStream(currentFilePath, FileMode.Append, FileAccess.Write, FileShare.None, 1, FileOptions.SequentialScan), Encoding.UTF8);
                                }

                                // Writes up to m_maxEventsPerBatch events per wake-up (100,000 by
                                // default); the rest wait for the next pass.
                                var n = 1;
                                do
                                {
                                    writer.Write("TimeStamp=");
                                    // Always converted to UTC and written in round-trip format,
                                    // which ends in Z.
                                    writer.Write(eventTrace.Time.ToUniversalTime().ToString("o", CultureInfo.InvariantCulture));
                                    writer.Write(" %#Metadataitem#%XSource=");
                                    writer.Write(eventTrace.Source ?? "Unspecified");
                                    writer.Write(" XProduct=");
                                    writer.Write(eventTrace.Product ?? m_product ?? DefaultProduct);
                                    writer.Write(" XComponent=");
                                    writer.Write(eventTrace.Component ?? m_component ?? DefaultComponent);
                                    if (m_host != null)
                                    {
                                        writer.Write(" XHost=");
                                        writer.Write(m_host);
                                    }
                                    if (m_environment != null)
                                    {
                                        writer.Write(" XEnvironment=");
                                        writer.Write(m_environment);
                                    }
                                    // XEvent is a JSON object with string values only, and each
                                    // property first closes the previous string. Category Info and
                                    // A=1 give {"TraceCategory":"Info","A":"1"}.
                                    writer.Write(" XEvent={\"TraceCategory\":\"");
                                    writer.Write(eventTrace.TraceCategory ?? "None");

                                    var message = eventTrace.Message;

                                    var traceContext = eventTrace.TraceContext;
                                    if (traceContext != null)
                                    {
                                        foreach (var kvp in traceContext)
                                        {
                                            var key = kvp.Key;

                                            // Skip identifying properties
                                            if (key == "EdgeServerId" || key == "CustomerId")
                                                continue;

                                            // Ignore intrinsic properties
                                            if (key[0] == '*')
                                            {
                                                // Matches *Message and any longer key whose next
                                                // seven chars are Message; its value replaces the
                                                // event message.
                                                if (string.CompareOrdinal(key, 1, "Message", 0, 7) == 0)
                                                {
                                                    message = kvp.Value;
                                                }
                                                continue;
                                            }

                                            switch (key)
                                            {
                                                case "\u2739Method": key = "MethodName"; break;
                                                case "\u2739File": key = "SourceFile"; break;
                                                case "\u2739Line": key = "LineNumber"; break;
                                            }

                                            writer.Write("\",\"");
                                            writer.Write(HttpUtility.JavaScriptStringEncode(key));      // JSON encode key
                                            writer.Write("\":\"");
                                            if (!string.IsNullOrEmpty(kvp.Value))
                                            {
                                                writer.Write(HttpUtility.JavaScriptStringEncode(kvp.Value));    // JSON encode value
                                            }
                                        }
                                    }

                                    if (!string.IsNullOrEmpty(message))
                                    {
                                        writer.Write("\",\"Message\":\"");
                                        writer.Write(HttpUtility.JavaScriptStringEncode(message));  // JSON encode message
                                    }

                                    // Each event is one line, closed by the %#End#% marker.
                                    writer.WriteLine("\"}%#End#%");

                                    if (n == m_maxEventsPerBatch)
                                        break;

                                    n++;

                                } while (m_queue.TryDequeue(out eventTrace));
                            }

                            // Rotation is checked on every wake-up, even when there are no new
                            // events.
                            if (writer != null && stopWatch.Elapsed >= AutoFlushInterval)
                            {
                                try
                                {
                                    writer.Dispose();
                                }
                                finally
                                {
                                    writer = null;
                                }

                                // Disposal without FlushOnShutdown stops here, leaving the closed
                                // file under its current_ name.
                                if (Delay(1000 - 1, DefaultMaxEventsPerHttpRequest))  // 999 ms
                                    break;

                                // Rotated name example: C:\logs\trace.yyyy-MM-dd.HH.mm.ss.log with
                                // the UTC stamp. File.Move throws if that name already exists; the
                                // error is traced, and the current file is renamed at a later
                                // rotation.
                                File.Move(currentFilePath, Path.Combine(outputDir, backlogName + DateTime.UtcNow.ToString(".yyyy-MM-dd.HH.mm.ss", CultureInfo.InvariantCulture) + backLogExt));
                            }
                        }
                        catch (TaskCanceledException)
                        {
                            if (m_thread == null && !FlushOnShutdown) break;
                        }
                        catch (Exception e)
                        {
                            m_traceModule.TraceError(new TC(), "GrafanaLokiSender.WorkerThreadCC - Error: {0}", e);
                        }
                    } while (m_thread != null);
                }
                finally
                {
                    // Flush anything remaining on shut down
                    if (writer != null)
                    {
                        // On exit the open file is closed and renamed, whatever Delay returns.
                        writer.Dispose();

                        Delay(1000, DefaultMaxEventsPerHttpRequest);  // 1000 ms

                        File.Move(currentFilePath, Path.Combine(outputDir, backlogName + DateTime.UtcNow.ToString(".yyyy-MM-dd.HH.mm.ss", CultureInfo.InvariantCulture) + backLogExt));
                    }
                }
                return;
            }
            catch (TaskCanceledException)
            {
                return;
            }
            catch (Exception e)
            {
                m_traceModule.TraceError(new TC(), "GrafanaLokiSender.WorkerThreadCC - Error: {0}", e);
                return;
            }
            finally
            {
                m_traceModule.TraceExit(new TC(), "GrafanaLokiSender.WorkerThreadCC");
            }
        }


        /// <summary>
        /// Delay for specified amount of milliseconds in small increments.
        /// </summary>
        private bool Delay(int msToWait, int msIncrement = DefaultMaxEventsPerHttpRequest)
        {
            // Zero or negative delays don't sleep; they only report whether to stop.
            if (msToWait < 1) // Zero delay - just yield the thread
            {
                return (m_thread == null && !FlushOnShutdown);
            }

            Thread.Sleep(1); // allow new messages and disposal

            // Disposal ends the wait at once, even with FlushOnShutdown set. The later checks stop
            // only when FlushOnShutdown is off.
            if (m_thread == null) // The instance has been disposed.
                return true;

            // For example, Delay(999, 100) sleeps 1 ms, then nine 100 ms steps and a final 98 ms,
            // 999 ms in all. The return value is decided only after the last sleep.
            var x = msToWait - 1;
            for (; ; )
            {
                if (x <= msIncrement)
                {
                    Thread.Sleep(x);
                    return (m_thread == null && !FlushOnShutdown);
                }

                Thread.Sleep(msIncrement);
                x -= msIncrement;
            }
        }

        /// <summary>
        /// Loop for HTTP and folder mode. While connected, batches are posted directly. After a
        /// failure, they go to a backlog file while posts are retried with backoff, and the backlog
        /// is uploaded once a post succeeds.
        /// </summary>
        private void WorkerThread()
        {
            // Null while connected. Otherwise it holds the open backlog file, or in folder mode
            // the local output log.
            GrafanaLokiBacklogProvider log = null;
            var buffer = new StringBuilder(4096);
            try
            {
                m_traceModule.TraceEntry(new TC(), "GrafanaLokiSender.WorkerThread");

                try
                {
                    // At start, leftovers from an earlier run are uploaded before any live event;
                    // a failure here only logs a warning.
                    DeleteOldGrafanaLokiBacklogFiles();

                    UploadBacklog();
                }
                catch (Exception e)
                {
                    m_traceModule.TraceWarning(new TC(), "GrafanaLokiSender.WorkerThread - Error: {0}", e);
                }

                if (m_outputFile != null)
                {
                    Directory.CreateDirectory(m_outputFile);
                    // In folder mode there is one log named after the environment, e.g. dev.log.
                    log = GrafanaLokiBacklogProvider.Create("textLog", Path.Combine(m_outputFile, m_environment + ".log"), appendMode: true, sizeLimit: DefaultBacklogTrailCount, trailCount: BacklogTrailCount, processSafe: false);
                }

                // AutoFlushInterval is read only once, when the thread starts, so later changes
                // don't affect this loop. The clamp fits WaitOne's int milliseconds: anything
                // longer waits int.MaxValue ms.
                var autoFlushInterval = (int)Math.Min(AutoFlushInterval.TotalMilliseconds, int.MaxValue);
                // A backoff of 0 means connected, and this value is how the first failure is told
                // apart.
                const int minBackoffInterval = 0;
                var retryInterval = autoFlushInterval;
                var backoffInterval = minBackoffInterval;
                var stopwatch = Stopwatch.StartNew();

                TimeSpan dropWindow = TimeSpan.FromMinutes(1);
                DateTime dropMeasureTime = DateTime.UtcNow + dropWindow;
                string leftOver = null;

                do
                {
                    try
                    {
                        // Send and Flush signals cut the wait short. While backing off, the wait
                        // is at most the backoff interval.
                        m_event.WaitOne(retryInterval);
                        // The 1 ms yield gives producers a moment to enqueue more before the queue
                        // is drained.
                        Thread.Sleep(1);

                        // With FlushOnShutdown set, one more pass runs after disposal. The inner
                        // loop keeps going while batches come out full, so a queue holding several
                        // batches is worked off in that pass.
                        if (m_thread == null && !FlushOnShutdown)
                        {
                            break;
                        }

                        int n;
                        // Builds and sends one batch per pass. The pass repeats at once while n
                        // shows a full batch (or int.MaxValue after a size split). It ends when a
                        // partial batch was sent or the queue was empty.
                        do
                        {
                            int start;
                            // The event cut off by the previous size split starts this batch and
                            // counts as its first event.
                            if (leftOver != null)
                            {
                                buffer.Append(leftOver);
                                leftOver = null;
                                start = buffer.Length;
                                n = 1;
                            }
                            else
                            {
                                start = 0;
                                n = 0;
                            }
                            if (m_queue.TryDequeue(out IEventTrace eventTrace))
                            {
                                buffer.Append("{\"streams\": [");
                                if (log != null && buffer.Length > 0)
                                {
                                    log.WriteBatch(buffer);
                                    buffer.Length = 0;
                                }
                                // Stream labels come only from the first event of the batch. Later
                                // events in the same batch share them even when their own
                                // Environment, Geo, Product or Component differ.
                                buffer.Append("{\"stream\":{");
                                buffer.Append("\"environment\":\"");
                                buffer.Append(eventTrace.Environment ?? m_environment ?? DefaultEnvironment);
                                buffer.Append("\",\"geo\":\"");
                                buffer.Append(eventTrace.Geo ?? m_geo ?? DefaultGeo);
                                buffer.Append("\",\"product\":\"");
                                buffer.Append(eventTrace.Product ?? m_product ?? DefaultProduct);
                                buffer.Append("\",\"component\":\"");
                                buffer.Append(eventTrace.Component ?? m_component ?? DefaultComponent);
                                buffer.Append("\"},");
                                buffer.Append("\"values\":[");
                                // Adds one [timestamp, line] pair per event. The line is a JSON
                                // object written as an escaped string, hence the backslash-quote
                                // sequences.
                                for (; ; )
                                {
                                    // Unspecified kinds go through ToUniversalTime and are taken
                                    // as local time.
                                    var utcTime = eventTrace.Time;
                                    if (utcTime.Kind != DateTimeKind.Utc)
                                        utcTime = utcTime.ToUniversalTime();

                                    buffer.Append("[\"");
                                    // Loki takes nanoseconds since the Unix epoch as a string. A
                                    // tick is 100 ns, so one second after the epoch is 10,000,000
                                    // ticks and 1000000000 ns.
                                    buffer.Append(((utcTime.Ticks - s_epochOffset) * 100).ToString(CultureInfo.InvariantCulture));
                                    buffer.Append("\",\"{");

                                    // Host is written first, with no leading comma. Setting Host
                                    // to blank removes it.
                                    if (m_host != null)
                                    {
                                        buffer.Append("\\\"host\\\":\\\"");
                                        buffer.Append(m_host);
                                        buffer.Append("\\\"");
                                    }

                                    var traceCategory = eventTrace.TraceCategory;
                                    if (traceCategory != null)
                                    {
                                        buffer.Append(",\\\"TraceCategory\\\":\\\"");
                                        buffer.Append(traceCategory);
                                        buffer.Append("\\\"");
                                    }

                                    List<KeyValuePair<string, string>> wrapperPairs = null;

                                    var wrapperEmpty = true;
                                    var message = eventTrace.Message;

                                    var traceContext = eventTrace.TraceContext;
                                    if (traceContext != null)
                                    {
                                        if (m_host != null)
                                            buffer.Append(',');

                                        foreach (var kvp in traceContext.ToMetadataList())
                                        {
                                            var key = kvp.Key;
                                            // Keys starting with * are internal and never written.
                                            // key[0] requires a non-empty key.
                                            if (key[0] == '*') // indicates non-user item
                                            {
                                                // Matches *Message and any longer key whose next
                                                // seven chars are Message; its value replaces the
                                                // event message.
                                                if (string.CompareOrdinal(key, 1, "Message", 0, 7) == 0)
                                                {
                                                    message = kvp.Value;
                                                }
                                                continue;
                                            }
                                            // ExcludedProperties are checked first, so a key in
                                            // both lists is dropped rather than moved outside the
                                            // wrapper.
                                            var skip = false;
                                            if (m_excludedProperties != null)
                                            {
                                                for (var j = m_excludedProperties.Length - 1; j >= 0; j--)
                                                {
                                                    if (m_excludedProperties[j] == key)
                                                    {
                                                        skip = true;
                                                        break;
                                                    }
                                                }
                                            }
                                            if (!skip && m_propertiesWrapperExclude != null)
                                            {
                                                for (var j = m_propertiesWrapperExclude.Length - 1; j >= 0; j--)
                                                {
                                                    if (m_propertiesWrapperExclude[j] == key)
                                                    {
                                                        // Keys listed in PropertiesWrapperExclude are held
                                                        // back and written after the wrapper object closes.
                                                        // This also happens when no wrapper is set.
                                                        if (wrapperPairs == null)
                                                            wrapperPairs = new List<KeyValuePair<string, string>>();
                                                        wrapperPairs.Add(kvp);
                                                        skip = true;
                                                        break;
                                                    }
                                                }
                                            }
                                            if (skip)
                                                continue;

                                            switch (key)
                                            {
                                                case "\u2739Method": key = "MethodName"; break;
                                                case "\u2739File": key = "SourceFile"; break;
                                                case "\u2739Line": key = "LineNumber"; break;
                                            }

                                            bool isJson;
                                            // A leading @ marks a value that is already JSON. The
                                            // @ is dropped from the key, and the value is written
                                            // without surrounding quotes.
                                            if (key[0] == '@')
                                            {
                                                key = key.Substring(1);
                                                isJson = true;
                                            }
                                            else
                                            {
                                                isJson = false;
                                            }

                                            // When a wrapper is set, the first written property
                                            // opens the wrapper object; later properties each
                                            // start with a comma.
                                            if (wrapperEmpty)
                                            {
                                                if (m_propertiesWrapper != null)
                                                {
                                                    buffer.Append("\\\"");
                                                    buffer.Append(m_propertiesWrapper);
                                                    buffer.Append("\\\":{\\\"");
                                                }
                                                else
                                                {
                                                    buffer.Append("\\\"");
                                                }
                                                wrapperEmpty = false;
                                            }
                                            else
                                            {
                                                // Start new json field as continuation
                                                buffer.Append(",\\\"");
                                            }
                                            AppendJsonEncodedString(buffer, key);

                                            var value = kvp.Value;
                                            // Null or empty values are written as an empty string.
                                            if (string.IsNullOrEmpty(value))
                                            {
                                                buffer.Append("\\\":\\\"\\\"");
                                                continue;
                                            }

                                            // With EmbedJsonAlways, any value that starts with {
                                            // and ends with }, or starts with [ and ends with ],
                                            // is written as JSON.
                                            if (!isJson && EmbedJsonAlways)
                                            {
                                                var ch0 = value[0];
                                                var ch1 = value[value.Length - 1];
                                                if ((ch0 == '{' && ch1 == '}') || (ch0 == '[' && ch1 == ']'))
                                                {
                                                    isJson = true;
                                                }
                                            }

                                            if (isJson)
                                            {
                                                // Terminate field name
                                                buffer.Append("\\\":");
                                                // Every prime character (′) becomes a double quote
                                                // before the value is encoded.
                                                AppendJsonEncodedString(buffer, value.Replace('′', '"'));
                                            }
                                            else
                                            {
                                                // Terminate field name, leaving field value unterminated
                                                buffer.Append("\\\":\\\"");
                                                AppendJsonEncodedString(buffer, value);
                                                buffer.Append("\\\"");
                                            }
                                        }
                                        if (wrapperEmpty)
                                        {
                                            buffer.Append("\\\"");
                                        }
                                    }
                                    else
                                    {
                                        buffer.Append("\\\"");
                                    }

                                    // The wrapper is closed only if the first property opened it.
                                    if (m_propertiesWrapper != null && !wrapperEmpty)
                                    {
                                        buffer.Append('}');
                                    }

                                    if (wrapperPairs != null)
                                    {
                                        foreach (var kvp in wrapperPairs)
                                        {
                                            buffer.Append(",\\\"");

                                            var key = kvp.Key;
                                            switch (key)
                                            {
                                                case "\u2739Method": key = "MethodName"; break;
                                                case "\u2739File": key = "SourceFile"; break;
                                                case "\u2739Line": key = "LineNumber"; break;
                                            }

                                            bool isJson;
                                            if (key[0] == '@')
                                            {
                                                key = key.Substring(1);
                                                isJson = true;
                                            }
                                            else
                                            {
                                                isJson = false;
                                            }

                                            AppendJsonEncodedString(buffer, key);

                                            var value = kvp.Value;
                                            if (string.IsNullOrEmpty(value))
                                            {
                                                buffer.Append("\\\":\\\"\\\"");
                                                continue;
                                            }

                                            if (!isJson && EmbedJsonAlways)
                                            {
                                                var ch0 = value[0];
                                                var ch1 = value[value.Length - 1];
                                                if ((ch0 == '{' && ch1 == '}') || (ch0 == '[' && ch1 == ']'))
                                                {
                                                    isJson = true;
                                                }
                                            }

                                            if (isJson)
                                            {
                                                // Terminate field name
                                                buffer.Append("\\\":");
                                                AppendJsonEncodedString(buffer, value.Replace('′', '"'));
                                            }
                                            else
                                            {
                                                // Terminate field name, leaving field value unterminated
                                                buffer.Append("\\\":\\\"");
                                                AppendJsonEncodedString(buffer, value);
                                                buffer.Append("\\\"");
                                            }
                                        }
                                    }

                                    if (!string.IsNullOrEmpty(message))
                                    {
                                        // JSON encode raw message
                                        buffer.Append(",\\\"Message\\\":\\\"");

                                        // This is the room left for the message within
                                        // MaxEventCharLength, measured from where this event
                                        // starts. With 500 chars already written, a 25,000-char
                                        // message and a 20,000 limit, the excess is 500 + 25,000 +
                                        // 3 - 20,000 = 5,503, and min(6,000, 25,000 - 5,503) =
                                        // 6,000 chars are kept. A message no longer than the
                                        // excess is dropped entirely, leaving an empty Message.
                                        var exceedingEventLength = (buffer.Length - start) + message.Length + 3 - m_maxEventCharLength;
                                        if (exceedingEventLength > 0)
                                        {
                                            var exceedingMessageLength = exceedingEventLength;
                                            if(message.Length> exceedingMessageLength)
                                            {
                                                AppendJsonEncodedString(buffer, message.Substring(0, Math.Min(m_maxMessageCharLength, message.Length - exceedingMessageLength)));

                                                // Event buffer too large to append - remove last part and end message
                                                var endPos = start + m_maxEventCharLength - 3;
                                                // Escaping can lengthen the appended text. If the
                                                // event still runs over, the buffer is cut back to
                                                // start + limit - 3; with start 0 and the 20,000
                                                // limit, that is 19,997 chars.
                                                if (buffer.Length > endPos)
                                                {
                                                    buffer.Length = endPos;
                                                }
                                            }
                                        }
                                        else if (message.Length > m_maxMessageCharLength)
                                        {
                                            AppendJsonEncodedString(buffer, message.Substring(0, m_maxMessageCharLength));
                                        }
                                        else
                                        {
                                            AppendJsonEncodedString(buffer, message);
                                        }
                                        buffer.Append("\\\"");
                                    }

                                    // End of event record
                                    buffer.Append("}\"]");

                                    // Flush buffer on window if it exceeds maximum batch length
                                    if (buffer.Length > m_maxBatchCharLength)
                                    {
                                        // The event that took the batch past MaxBatchCharLength
                                        // (2,000,000 chars by default) is cut out into leftOver,
                                        // and the batch is closed without it. Setting n to
                                        // int.MaxValue makes the outer loop build the next batch
                                        // at once, starting with that event.
                                        leftOver = buffer.ToString(start, buffer.Length - start);
                                        buffer.Length = start;
                                        n = int.MaxValue;
                                        break;
                                    }

                                    leftOver = null;

                                    // Minimize API calls while staying under Splunk's limits.
                                    if (++n >= m_maxEventsPerBatch)
                                        break;

                                    start = buffer.Length;
                                    if (!m_queue.TryDequeue(out eventTrace))
                                        break;
                                    buffer.Append(',');   // New event detected - Append leading ','.  Don't append before or this will show up as trailing ',' on eof
                                }
                                // End of multi-event record array and multi-record array
                                buffer.Append("]}]}");
                            }

                            // An empty buffer means the queue had nothing. That idle time is used
                            // to drain a pending backlog when a reader is open.
                            if (buffer.Length == 0)
                            {
                                if (m_backlogReader == null)
                                    break;

                                try
                                {
                                    UploadBacklog();
                                }
                                catch (Exception e)
                                {
                                    m_traceModule.TraceWarning(new TC(), "GrafanaLokiSender.WorkerThread - Error: {0}", e);
                                }
                                break;
                            }

                            // Folder mode never posts: every batch goes to the local log, and a
                            // batch whose write fails is dropped after a warning.
                            if (m_outputFile != null)
                            {
                                // Local file output
                                try
                                {
                                    log.WriteBatch(buffer);
                                }
                                catch (Exception e)
                                {
                                    m_traceModule.TraceWarning(new TC(), "GrafanaLokiBacklogProvider.WorkerThread - Error: {0}", e);
                                }
                                finally
                                {
                                    buffer.Length = 0;
                                }
                                // A partial batch means the queue is drained.
                                if (n < m_maxEventsPerBatch)
                                    break;
                            }
                            else
                            {
                                // Pack as many events into a single GrafanaLoki request.
                                HttpResponseMessage response = null;
                                try
                                {
                                    // No backlog file is open, which means the last post got
                                    // through, so this one is posted directly.
                                    if (log == null)
                                    {
                                        // Skip backlog, post on-premises
                                        response = Post(buffer.ToString());     // might throw...
                                        // Cleared only after a successful post, so a failed post
                                        // leaves the batch in the buffer.
                                        buffer.Length = 0;

                                        // Attempt to write backlog if any
                                        if (m_backlogReader != null)
                                        {
                                            try
                                            {
                                                UploadBacklog();
                                            }
                                            catch (Exception e)
                                            {
                                                m_traceModule.TraceWarning(new TC(), "GrafanaLokiSender.WorkerThread - Error: {0}", e);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // While backing off, each batch goes to the backlog until
                                        // the interval has passed; then the current batch is
                                        // posted as a probe.
                                        if (stopwatch.ElapsedMilliseconds >= backoffInterval)
                                        {
                                            response = Post(buffer.ToString());     // might throw...
                                            buffer.Length = 0;

                                            m_traceModule.TraceInformation(new TC(), "GrafanaLokiSender.WorkerThread - GrafanaLoki backend connectivity recovered");

                                            // We are connected - reset retry interval to minimum
                                            backoffInterval = minBackoffInterval;

                                            // Restore backlog autoflush timer so to respond quickly if our 'canary' event succeeded
                                            retryInterval = autoFlushInterval;

                                            // Attempt to write backlog if any. If it is successfully written, the batch is considered
                                            // officially transmitted - Otherwise, fallback into writing to the backlog.
                                            try
                                            {
                                                try
                                                {
                                                    // The backlog writer is closed before its files are
                                                    // read back. It is reopened only if a record is
                                                    // handed back.
                                                    log.Dispose();
                                                }
                                                catch
                                                {
                                                }
                                                finally
                                                {
                                                    log = null;
                                                }

                                                // In recovery mode, a record that fails is skipped
                                                // in its file and returned, instead of ending the
                                                // upload.
                                                var batchRecord = UploadBacklog(isRecovery: true);

                                                // Start backlog recording only if a record could not be uploaded
                                                if (batchRecord != null)
                                                {
                                                    log = CreateBacklogFile();
                                                    log.WriteBatch(batchRecord);
                                                }
                                            }
                                            catch (Exception e)
                                            {
                                                m_traceModule.TraceWarning(new TC(), "GrafanaLokiSender.WorkerThread - Error: {0}", e);
                                            }
                                        }
                                        else
                                        {
                                            // All other intervals are backlog delay interval
                                            try
                                            {
                                                // If the write fails, the batch stays in the buffer.
                                                log.WriteBatch(buffer);
                                                buffer.Length = 0;
                                            }
                                            catch (Exception e)
                                            {
                                                m_traceModule.TraceWarning(new TC(), "GrafanaLokiSender.WorkerThread - Error: {0}", e);
                                            }
                                        }
                                    }
                                }
                                catch (TaskCanceledException) when (m_cancellationTokenSource == null || m_cancellationTokenSource.IsCancellationRequested)
                                {
                                    // Cancellation ends this pass. A post timeout is handled
                                    // below as a failed post and enters backoff.
                                    break;
                                }
                                catch (Exception se)
                                {
                                    if (m_thread == null && !FlushOnShutdown)
                                    {
                                        break;
                                    }

                                    // This is the first failure after being connected. It starts a
                                    // 1-second backoff and opens a backlog file for the batches
                                    // that follow.
                                    if (backoffInterval == minBackoffInterval)
                                    {
                                        m_traceModule.TraceError(new TC(), "GrafanaLokiSender.WorkerThread - Failed sending to GrafanaLoki (uptime: {0}). Error: {1}", stopwatch.Elapsed, se);
                                        try
                                        {
                                            stopwatch.Restart();
                                            backoffInterval = 1000;
                                            retryInterval = Math.Min(autoFlushInterval, backoffInterval);
                                            m_traceModule.TraceInformation(new TC(), "GrafanaLokiSender.WorkerThread - backoutInterval = 1 second");

                                            // Start backlog mechanism
                                            log = CreateBacklogFile();
                                        }
                                        catch (Exception e)
                                        {
                                            m_traceModule.TraceWarning(new TC(), "GrafanaLokiSender.WorkerThread - Error: {0}", e);
                                        }
                                    }
                                    else
                                    {
                                        m_traceModule.TraceError(new TC(), "GrafanaLokiSender.WorkerThread - Failed sending to GrafanaLoki. Error: {0}", se);
                                        // Each further failure doubles the backoff: 1, 2, 4 ...
                                        // 256 seconds, after which it stays at 256 s. The wake-up
                                        // interval never exceeds AutoFlushInterval, so with the 30
                                        // s default the worker still wakes every 30 s and sends
                                        // batches to the backlog until the backoff has passed.
                                        if (backoffInterval < 256000)
                                        {
                                            stopwatch.Restart();
                                            backoffInterval *= 2;
                                            retryInterval = Math.Min(autoFlushInterval, backoffInterval);
                                        }
                                        else
                                        {
                                            stopwatch.Restart();
                                            retryInterval = Math.Min(autoFlushInterval, backoffInterval);
                                        }
                                        m_traceModule.TraceInformation(new TC(), "GrafanaLokiSender.WorkerThread - backoutInterval = {0} seconds", backoffInterval / 1000);
                                    }
                                }
                                finally
                                {
                                    if (response != null)
                                        response.Dispose();
                                }
                            }

                            // Reached only after a non-empty batch was handled. The count of
                            // events dropped by throttling is summarized once per minute.
                            var now = DateTime.UtcNow;
                            if (now >= dropMeasureTime)
                            {
                                dropMeasureTime += dropWindow;
                                while (now >= dropMeasureTime)
                                {
                                    // Minutes with no measurement are filled with the current
                                    // average. For example, 2.5 minutes past the due time, two
                                    // filler entries are recorded before the real count.
                                    m_skippedByThrottling.Record(m_skippedByThrottling.Average);
                                    dropMeasureTime += dropWindow;
                                }
                                // Exchange reads and resets the counter atomically against
                                // concurrent Send calls.
                                var skippedByThrottlingCount = Interlocked.Exchange(ref m_skippedByThrottlingCount, 0);
                                m_skippedByThrottling.Record(skippedByThrottlingCount);
                                var averageSkippedByThrottlingCount = m_skippedByThrottling.Average;
                                // A report is traced only for minutes that dropped events. The
                                // average covers up to the last 60 recorded minutes.
                                if (skippedByThrottlingCount > 0)
                                {
                                    var tc = new TC("*Event, EventName=GrafanaLokiThrottling");
                                    tc.Add("Current", skippedByThrottlingCount.ToString(CultureInfo.InvariantCulture));
                                    tc.Add("Average", averageSkippedByThrottlingCount.ToString(CultureInfo.InvariantCulture));
                                    m_traceModule.TraceInformation(tc, "Some GrafanaLoki destined records were skipped");
                                }
                            }

                        // Minimize API calls while staying under Splunk's limits.
                        } while (n >= m_maxEventsPerBatch);
                    }
                    catch (TaskCanceledException)
                    {
                        if (m_thread == null && !FlushOnShutdown) break;
                    }
                    catch (Exception e)
                    {
                        m_traceModule.TraceError(new TC(), "GrafanaLokiSender.WorkerThread - Error: {0}", e);
                    }
                } while (m_thread != null);

                // Close GrafanaLoki backlog log file if open
                if (log != null)
                {
                    // Flush remaining batch if any
                    if (buffer.Length > 0)
                    {
                        // A batch whose post or backlog write failed is still in the buffer and is
                        // written to the log here.
                        log.WriteBatch(buffer);
                        buffer.Length = 0;
                    }

                    try
                    {
                        log.Dispose();
                    }
                    catch
                    {
                    }
                    finally
                    {
                        log = null;
                    }
                }
            }
            catch (Exception e)
            {
                m_traceModule.TraceError(new TC(), "GrafanaLokiSender.WorkerThread - Error: {0}", e);
            }
            finally
            {
                m_traceModule.TraceExit(new TC(), "GrafanaLokiSender.WorkerThread");
            }
        }

        /// <summary>
        /// Delete GrafanaLoki backlog files unmodified for more than two months.
        /// </summary>
        private void DeleteOldGrafanaLokiBacklogFiles()
        {
            try
            {
                var now = DateTime.UtcNow;
                var timeToLive = TimeSpan.FromDays(60);
                // Covers every backlog file in the temp folder, from any sender or process, judged
                // by last write time.
                foreach (var name in Directory.EnumerateFiles(Path.GetTempPath(), "*.GrafanaLokiBacklog", SearchOption.TopDirectoryOnly))
                {
                    var info = new FileInfo(name);
                    if (now - info.LastWriteTimeUtc > timeToLive)
                    {
                        m_traceModule.TraceInformation(new TC(), "GrafanaLokiSender.WorkerThreadCC - Delete: '{0}'", name);
                        try
                        {
                            info.Delete();
                        }
                        catch { }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Start instance thread
        /// </summary>
        /// <param name="threadStart">Thread start function</param>
        private void StartWorkerThread(ThreadStart threadStart, ThreadPriority priority)
        {
            // Created before the thread starts because the worker waits on it at once.
            m_event = new AutoResetEvent(false);
            // IsBackground lets the process exit without waiting for this thread. Events still
            // queued at that point are lost unless Dispose ran first.
            m_thread = new Thread(threadStart) { Name = "WorkerThread", IsBackground = true, Priority = priority };
            m_thread.Start();
        }

        /// <summary>
        /// Queues instance thread exit
        /// </summary>
        /// <param name="timeout">Amount of time to wait for thread to terminate</param>
        public bool QueueExit(TimeSpan timeout)
        {
            // Already stopped, so later calls return false.
            if (m_thread == null)
            {
                return false;
            }

            try
            {
                // Clearing m_thread is the stop signal that the worker loops, Delay and
                // UploadBacklog all poll. Exchange lets only one caller take the thread.
                var thread = Interlocked.Exchange(ref m_thread, null);
                // A lowered priority could delay the worker's exit past the join timeout.
                thread.Priority = ThreadPriority.Normal;    // Ensure proper termination so need to have present priority.

                if (!FlushOnShutdown && m_cancellationTokenSource != null)
                {
                    m_cancellationTokenSource.CancelAfter(5000);
                }

                // Wakes the worker from its wait, so it sees the cleared m_thread now instead of
                // after the flush interval.
                m_event.Set();
                // Returns after the timeout even if the worker is still busy. As a background
                // thread, it won't keep the process alive.
                thread.Join(timeout);
            }
            catch (Exception e)
            {
                m_traceModule.TraceError(new TC(), "SplunkSender.StopWorkerThread - Error: {0}", e);
            }

            try
            {
                var evt = m_event;
                m_event = null;     // prevent race with any late signal
                evt.Dispose();
            }
            catch (Exception e)
            {
                m_traceModule.TraceError(new TC(), "SplunkSender.StopWorkerThread - Error: {0}", e);
            }

            return true;
        }
        //====== Backlog methods ======

        /// <summary>
        /// Get unique backlog file basename
        /// </summary>
        private string GetBacklogFileGuid()
        {
            // GetEntryAssembly is null when the process was started from unmanaged code, so the
            // calling assembly is used instead.
            var assembly = Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly();
            // The backlog of an earlier run is found again only if this yields the same guid.
            // Changing the entry assembly path, environment, Component or URI leaves older files
            // to the 60-day cleanup.
            return Rfc4122.GenerateGuidFromName(assembly?.Location + ":" + m_environment + ":" + Component + ":" + m_httpEventCollectorUri?.ToString()).ToString();
        }

        /// <summary>
        /// Create a new log file for this sender instance.
        /// </summary>
        private GrafanaLokiBacklogProvider CreateBacklogFile()
        {
            // Generate a unique guid basename per sender for this instance
            // Rationale: Splunk Alert traces need to identify the GrafanaLoki destination machine.
            // We embed a unique guid to identify and partition all the backlog files by sender.
            var logBaseName = GetBacklogFileGuid();
            // Use temp folder backlog path
            string logBasePath = Path.Combine(Path.GetTempPath(), logBaseName) + ".GrafanaLokiBacklog";

            m_traceModule.TraceInformation(new TC(), "GrafanaLokiSender.CreateBacklogFile - BaseFileName: '{0}'", logBasePath);

            // Create a dedicated log provider for this sender to maintain trail of event batches while GrafanaLoki is unresponsive.
            // The first event recorded may be the same event that previously failed to go through, allowing for 1) full sender recovery when GrafanaLoki
            // service is back up and running, and 2) Flushing the previous batch to the log sink.
            return GrafanaLokiBacklogProvider.Create(logBaseName, logBasePath, appendMode: true, sizeLimit: DefaultBacklogTrailCount, trailCount: BacklogTrailCount, processSafe: false);
        }

        /// <summary>
        /// Get a list of backlog files that have been created by this GrafanaLoki sender instance.
        /// </summary>
        private IEnumerable<string> EnumerateBacklogFiles()
        {
            // Only names carrying a ????-??-??.??.?? stamp after this sender's guid and before the
            // backlog extension match.
            return Directory.EnumerateFiles(Path.GetTempPath(), GetBacklogFileGuid() + ".????-??-??.??.??.*.GrafanaLokiBacklog", SearchOption.TopDirectoryOnly);
        }

        /// <summary>
        /// Upload backlog to GrafanaLoki if any
        /// </summary>
        /// <param name="isRecovery">True if we're flushing after a backlog</param>
        /// <returns>leftover buffer - not uploaded in isRecovery mode</returns>
        private string UploadBacklog(bool isRecovery = false)
        {
            // Stops as soon as QueueExit clears m_thread, even partway through the backlog.
            while (m_thread != null)
            {
                if (m_backlogReader == null)
                {
                    // Find first one
                    foreach (var pathname in EnumerateBacklogFiles())
                    {
                        // Only the first file the enumeration yields is opened. The others are
                        // taken up one by one after it is deleted.
                        m_backlogReader = new BacklogReader(pathname);
                        break;
                    }
                    if (m_backlogReader == null)
                        return null;
                }

                // Read line from backlog reader
                var batchRecord = m_backlogReader.ReadLine();

                // No more content in this file
                if (batchRecord == null)
                {
                    // A file read to the end is closed and deleted, then the loop moves on to the
                    // next backlog file.
                    var pathname = m_backlogReader.PathName;
                    try
                    {
                        DisposeBacklogReader();
                    }
                    catch (Exception e)
                    {
                        m_traceModule.TraceError(new TC(), "GrafanaLokiSender.UploadBacklog - Closing backlog file: '{0}' to GrafanaLoki: {1}", pathname, e);
                    }
                    try
                    {
                        File.Delete(pathname);
                    }
                    catch (Exception e)
                    {
                        m_traceModule.TraceError(new TC(), "GrafanaLokiSender.UploadBacklog - Deleting backlog file: '{0}' to GrafanaLoki: {1}", pathname, e);
                    }
                    continue;
                }

                // Post one record (one batch is smaller than a file so it can succeed)
                try
                {
                    using (var response = Post(batchRecord))
                    {
                    }
                    // Saves the offset right after each successful post. A restart then resumes
                    // after the last delivered record, so at most the record in flight is sent
                    // twice.
                    m_backlogReader.WriteNextPos();
                }
                catch (TaskCanceledException)
                {
                    return null;
                }
                catch (Exception e)
                {
                    m_traceModule.TraceError(new TC(), "GrafanaLokiSender.UploadBacklog - Error uploading backlog file: '{0}' to GrafanaLoki: {1}", m_backlogReader.PathName, e);
                    if (isRecovery)
                    {
                        // Skip this corrupted record and return pending buffer if any
                        m_backlogReader.WriteNextPos();
                        // In recovery, the failed record is skipped in its file and handed back.
                        // The caller writes it to a new backlog file, so it is kept but no longer
                        // blocks this file.
                        return batchRecord;
                    }
                    // we can't recover, close the backlog reader
                    DisposeBacklogReader();
                    // Outside recovery the reader is closed but the file is kept. The next call
                    // reopens it and resumes at the saved offset.
                    return null;
                }

                // there may be more available - received while sending
                if (!m_queue.IsEmpty)
                {
                    // Live events take priority: the worker is woken and the reader stays open, so
                    // the backlog resumes on a later idle pass.
                    m_event.Set();
                    return null;
                }
            }
            return null;
        }

        public bool IsDisposed
        {
            get { return m_isDisposed; }
        }

        public void Dispose()
        {
            // Only the call that brings the count to zero tears the instance down. Extra Dispose
            // calls take the count below zero and do nothing.
            if (Interlocked.Decrement(ref m_refCount) == 0)
            {
                try
                {
                    // The registry lock is held across Dispose(true), which waits up to 10 seconds
                    // for the worker. GetInstance calls block meanwhile, so they cannot hand out
                    // the instance being torn down.
                    lock (s_instances)
                    {
                        // A GetInstance call that revived the instance meanwhile keeps it alive.
                        if (Volatile.Read(ref m_refCount) == 0)
                        {
                            var key = m_instanceKey;
                            s_instances.Remove(key);
                            Dispose(true);
                        }
                    }
                }
                finally
                {
                    GC.SuppressFinalize(this);
                }
            }
        }

        ~GrafanaLokiSender()
        {
            // The finalizer path does nothing, because Dispose(false) returns at once. The thread,
            // HttpClient and backlog reader are released only through Dispose.
            Dispose(false);
        }

        /// <summary>
        /// Keys compare case-insensitively, so dev and DEV with the same URI share one instance.
        /// </summary>
        static readonly Dictionary<string, WeakReference> s_instances = new Dictionary<string, WeakReference>(StringComparer.OrdinalIgnoreCase);

        private bool m_isDisposed;

        private void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }

            try
            {
                // The worker is stopped first, so it is no longer posting or reading the backlog
                // when HttpClient and the reader are disposed.
                QueueExit(TimeSpan.FromSeconds(10));
            }
            catch (Exception e)
            {
                m_traceModule.TraceError(new TC(), "GrafanaLokiSender.WorkerThread - Error: {0}", e);
            }

            try
            {
                DisposeHttpClient();
            }
            catch (Exception e)
            {
                m_traceModule.TraceError(new TC(), "GrafanaLokiSender.WorkerThread - Error: {0}", e);
            }

            try
            {
                DisposeCancellationTokenSource();
            }
            catch (Exception e)
            {
                m_traceModule.TraceError(new TC(), "GrafanaLokiSender.WorkerThread - Error: {0}", e);
            }

            try
            {
                DisposeBacklogReader();
            }
            catch (Exception e)
            {
                m_traceModule.TraceError(new TC(), "GrafanaLokiSender.WorkerThread - Error: {0}", e);
            }
            m_isDisposed = true;
        }

        private void DisposeHttpClient()
        {
            if (m_httpClient != null)
            {
                try
                {
                    m_httpClient.Dispose();
                }
                finally
                {
                    m_httpClient = null;
                }
            }
        }

        private void DisposeCancellationTokenSource()
        {
            if (m_cancellationTokenSource != null)
            {
                try
                {
                    m_cancellationTokenSource.Dispose();
                }
                finally
                {
                    m_cancellationTokenSource = null;
                }
            }
        }

        private void DisposeBacklogReader()
        {
            if (m_backlogReader != null)
            {
                try
                {
                    m_backlogReader.Dispose();
                }
                finally
                {
                    m_backlogReader = null;
                }
            }
        }
    }
}
