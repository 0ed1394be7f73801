/*
 * Queues trace events from any thread and sends them from one background thread. In HTTP mode,
 * events go out as JSON batches posted to an HTTP Event Collector URI. In folder mode, the same
 * batches are written as lines of a log file. In workspace-cloud mode, events become text records
 * in a file that is periodically closed and renamed with a UTC timestamp. Instances are shared per
 * key through a weak-reference registry and reference-counted, and the last Dispose stops the
 * worker. When a post fails, the HTTP worker backs off and writes batches to temp-folder backlog
 * files, which BacklogReader later replays line by line from a position saved in the file header.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// Each instance owns one worker thread and one AutoResetEvent, plus one HttpClient in HTTP
    /// mode. Callers share it through GetInstance, and every GetInstance or AddRef is balanced by
    /// one Dispose.
    /// </summary>
    public sealed class SplunkSender : IDisposable
    {
        /// <summary>
        /// Read once at type initialization from the executing assembly's
        /// AssemblyFileVersionAttribute, so that attribute must be present. It is the event Version
        /// used when neither the event nor the Version property supplies one.
        /// </summary>
        public static readonly string DefaultVersion = ((AssemblyFileVersionAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyFileVersionAttribute))).Version;
        public const ThreadPriority DefaultPriority = ThreadPriority.Normal;
        /// <summary>
        /// A batch holds 100 events in HTTP and folder modes. One write pass in workspace-cloud
        /// mode handles 100,000 events.
        /// </summary>
        public const int DefaultMaxEventsPerHttpRequest = 100;
        public const int DefaultMaxEventsPerFile = 100000;
        /// <summary>
        /// A batch closes once it passes 2,000,000 characters. A single event is cut to 20,000
        /// characters, and its message to 6,000 raw characters before escaping.
        /// </summary>
        public const int DefaultMaxBatchCharLength = 2000 * 1000;
        public const int DefaultMaxEventCharLength = 20 * 1000;
        public const int DefaultMaxMessageCharLength = 6 * 1000;
        /// <summary>
        /// Queue length at which Send and SendAndFlush stop enqueuing and only count the dropped
        /// event in m_skippedByThrottlingCount.
        /// </summary>
        public const int DefaultThrottlingThreshold = 50000;
        public const string DefaultSourceType = "Obrotro.Diagnostics.Tracing";
        public const bool DefaultEmbedJsonAlways = false;
        public const int DefaultBacklogTrailCount = 10;
        private const string c_httpContentTypeMedia = "application/json";

        /// <summary>
        /// Ticks of 1970-01-01. Subtracting this from an event's UTC ticks gives 100 ns ticks since
        /// the Unix epoch, and multiplying by 100 turns them into nanoseconds.
        /// </summary>
        private static readonly long s_epochOffset = new DateTime(1970, 1, 1).Ticks;
        /// <summary>
        /// Keyed by index, ':' and the output file or collector URI, compared case-insensitively,
        /// and guarded by locking on the dictionary itself. Values are weak references, so the
        /// registry alone does not keep a sender alive.
        /// </summary>
        private static readonly Dictionary<string, WeakReference> s_instances = new Dictionary<string, WeakReference>(StringComparer.OrdinalIgnoreCase);

        private string m_version = DefaultVersion;
        private string m_host = Environment.MachineName;
        private string m_sourceType = DefaultSourceType;
        private int m_backlogTrailCount = DefaultBacklogTrailCount;
        private readonly TraceModule m_traceModule;
        private readonly Uri m_httpEventCollectorUri;
        private readonly string m_splunkIndex;
        private readonly string m_outputFile;
        /// <summary>
        /// Starts at 1 for the creating caller. GetInstance hits and AddRef raise it, and Dispose
        /// lowers it; reaching zero tears the instance down.
        /// </summary>
        private int m_refCount = 1;
        private string m_instanceKey;
        /// <summary>
        /// Its token is passed to every PostAsync. Unless FlushOnShutdown is set, QueueExit cancels
        /// it 5 seconds after stopping, which ends a post still in flight.
        /// </summary>
        private CancellationTokenSource m_cancellationTokenSource = new CancellationTokenSource();
        private HttpClient m_httpClient;
        /// <summary>
        /// Open reader over one backlog file while UploadBacklog replays it, and null otherwise. It
        /// survives across worker passes, so a replay interrupted by live batches resumes later.
        /// </summary>
        private BacklogReader m_backlogReader;
        /// <summary>
        /// QueueExit sets this to null. Both workers and Delay read null as the request to stop.
        /// </summary>
        private Thread m_thread;
        /// <summary>
        /// Wakes the worker before its flush interval expires. Being auto-reset, one Set releases
        /// one wait.
        /// </summary>
        private AutoResetEvent m_event;
        /// <summary>
        /// Any thread may enqueue, but only the worker thread dequeues.
        /// </summary>
        private readonly ConcurrentQueue<IEventTrace> m_queue = new ConcurrentQueue<IEventTrace>();
        private ThreadPriority m_priority = DefaultPriority;
        private int m_maxMessageCharLength;
        private int m_maxEventCharLength;
        private int m_maxBatchCharLength;
        private int m_maxEventsPerBatch;
        private int m_throttlingThreshold = DefaultThrottlingThreshold;
        /// <summary>
        /// Events dropped by throttling since the worker last took the count. The worker swaps it
        /// to zero about once a minute.
        /// </summary>
        private long m_skippedByThrottlingCount;
        /// <summary>
        /// Per-minute drop counts over the last 60 minutes, averaged for the throttling trace.
        /// </summary>
        private MovingAverage m_skippedByThrottling = new MovingAverage(60);
        public ThreadPriority Priority
        {
            get
            {
                return m_priority;
            }
            // A running worker thread gets the new priority at once. After QueueExit the thread
            // reference is null, so only the stored value changes.
            set
            {
                if (m_priority == value)
                    return;
                m_priority = value;
                if (m_thread is Thread t && t.Priority != m_priority)
                    t.Priority = m_priority;
            }
        }
        /// <summary>
        /// Both file modes take the CC value in the file constructor, and the HTTP constructor
        /// takes the other. Each is 30 seconds.
        /// </summary>
        public static TimeSpan DefaultAutoFlushInterval { get; } = TimeSpan.FromSeconds(30);
        public static TimeSpan DefaultAutoFlushIntervalCC { get; } = TimeSpan.FromSeconds(30);
        public TimeSpan AutoFlushInterval { get; set; }
        /// <summary>
        /// Clamped to at least 1, so every batch can take an event.
        /// </summary>
        public int MaxEventsPerBatch { get { return m_maxEventsPerBatch; } set { m_maxEventsPerBatch = Math.Max(value, 1); } }
        /// <summary>
        /// Clamped to at least the current MaxEventCharLength, so set MaxEventCharLength first when
        /// changing both.
        /// </summary>
        public int MaxBatchCharLength { get { return m_maxBatchCharLength; } set { m_maxBatchCharLength = Math.Max(value, m_maxEventCharLength); } }
        public int MaxEventCharLength { get { return m_maxEventCharLength; } set { m_maxEventCharLength = Math.Max(value, 1000); } }
        public int MaxMessageCharLength { get { return m_maxMessageCharLength; } set { m_maxMessageCharLength = Math.Max(value, 200); } }
        /// <summary>
        /// Clamped to at least MaxEventsPerBatch, so Send reaches its signalling size before it
        /// starts dropping events.
        /// </summary>
        public int ThrottlingThreshold { get { return m_throttlingThreshold; } set { m_throttlingThreshold = Math.Max(value, m_maxEventsPerBatch); } }
        public Uri HttpEventCollectorUri { get { return m_httpEventCollectorUri; } }
        public string SplunkIndex { get { return m_splunkIndex; } }
        /// <summary>
        /// Read back from the Authorization header set by the HTTP constructor. It is null in the
        /// file modes and after the client has been disposed.
        /// </summary>
        public string SplunkToken { get { return m_httpClient?.DefaultRequestHeaders?.Authorization?.Parameter; } }
        public string OutputFile { get { return m_outputFile; } }
        /// <summary>
        /// Blank values are stored as null, and events then fall back to DefaultVersion. Host and
        /// SourceType follow the same rule: a null Host omits the host field, and a null SourceType
        /// falls back to DefaultSourceType.
        /// </summary>
        public string Version { get { return m_version; } set { m_version = string.IsNullOrWhiteSpace(value) ? null : value; } }
        public string Host { get { return m_host; } set { m_host = string.IsNullOrWhiteSpace(value) ? null : value; } }
        public string SourceType { get { return m_sourceType; } set { m_sourceType = string.IsNullOrWhiteSpace(value) ? null : value; } }
        private string m_propertiesWrapper;
        /// <summary>
        /// Name of a JSON object that groups an event's trace-context properties inside the event.
        /// When null, WorkerThread writes them directly at event level.
        /// </summary>
        public string PropertiesWrapper { get { return m_propertiesWrapper; } set { m_propertiesWrapper = string.IsNullOrWhiteSpace(value) ? null : value; } }
        private string[] m_propertiesWrapperExclude;
        /// <summary>
        /// Listed keys stay out of the wrapper object and are written after it at event level.
        /// Entries are trimmed, and matching is exact, case-sensitive equality via Array.IndexOf.
        /// </summary>
        public IEnumerable<string> PropertiesWrapperExclude { get { return m_propertiesWrapperExclude; } set { m_propertiesWrapperExclude = value.Select(s => s.Trim()).ToArray(); } }
        private string[] m_excludedProperties;
        /// <summary>
        /// WorkerThread drops properties with these keys; WorkerThreadCC does not read this list.
        /// Entries are trimmed like the wrapper exclusions.
        /// </summary>
        public IEnumerable<string> ExcludedProperties { get { return m_excludedProperties; } set { m_excludedProperties = value.Select(s => s.Trim()).ToArray(); } }
        /// <summary>
        /// When true, WorkerThread also embeds a value as raw JSON if it starts with '{' and ends
        /// with '}', or starts with '[' and ends with ']'.
        /// </summary>
        public bool EmbedJsonAlways { get; set; }
        /// <summary>
        /// At least 1, and passed to the backlog providers as their trail count.
        /// </summary>
        public int BacklogTrailCount { get { return m_backlogTrailCount; } set { m_backlogTrailCount = Math.Max(1, value); } }
        public int RefCount { get { return m_refCount; } }


        /// <summary>
        /// When true, a stopped worker runs one more pass that drains the queue. QueueExit also
        /// skips the 5-second cancellation of in-flight posts.
        /// </summary>
        public bool FlushOnShutdown { get; set; }

        /// <summary>
        /// Below MaxEventsPerBatch queued events, Send enqueues without waking the worker, so small
        /// volumes leave on the flush timer. Once that many are queued, each call also signals. At
        /// ThrottlingThreshold the event is dropped and counted instead. With HTTP defaults, calls
        /// made with 100 or more events queued signal, and calls made with 50,000 queued drop.
        /// Count is a snapshot, so both limits are approximate under concurrent producers. Null
        /// events are ignored.
        /// </summary>
        public void Send(IEventTrace eventTrace)
        {
            if (eventTrace == null)
                return;
            if (m_queue.Count >= m_maxEventsPerBatch)
            {
                if (m_queue.Count >= m_throttlingThreshold)
                {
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
        /// Applies the same throttling as Send, but every accepted event signals the worker, so it
        /// goes out without waiting for the flush interval.
        /// </summary>
        public void SendAndFlush(IEventTrace eventTrace)
        {
            if (eventTrace == null)
                return;
            if (m_queue.Count >= m_throttlingThreshold)
            {
                Interlocked.Increment(ref m_skippedByThrottlingCount);
                return;
            }
            m_queue.Enqueue(eventTrace);
            m_event.Set();
        }

        /// <summary>
        /// Only wakes the worker and returns before anything is written or posted.
        /// </summary>
        public void Flush()
        {
            m_event.Set();
        }

        public static SplunkSender GetInstance(string outputFile, bool isWorkspaceCloud, TraceModule traceModule = null)
        {
            return GetInstance(null, outputFile, isWorkspaceCloud, traceModule);
        }

        /// <summary>
        /// Returns the live sender registered for this index and path with one more reference, or
        /// creates one. A null index contributes nothing before the ':'. Lookup, creation and
        /// registration share one lock, so concurrent callers with the same key get the same
        /// instance.
        /// </summary>
        public static SplunkSender GetInstance(string splunkIndex, string outputFile, bool isWorkspaceCloud, TraceModule traceModule = null)
        {
            if (outputFile == null)
                throw new ArgumentNullException("outputFile");
            if (traceModule == null)
                traceModule = TraceModules.System;

            string key = splunkIndex + ":" + outputFile;
            lock (s_instances)
            {
                if (s_instances.TryGetValue(key, out WeakReference weak) && weak.IsAlive)
                {
                    SplunkSender sr = (SplunkSender)weak.Target;
                    sr.AddRef();
                    return sr;
                }
                SplunkSender result = new SplunkSender(splunkIndex, outputFile, isWorkspaceCloud, traceModule);
                result.m_instanceKey = key;
                s_instances.Add(key, new WeakReference(result, true));
                return result;
            }
        }

        public static SplunkSender GetInstance(string splunkToken, Uri httpEventCollectorUri, TraceModule traceModule = null)
        {
            return GetInstance(null, splunkToken, httpEventCollectorUri, traceModule);
        }

        /// <summary>
        /// Same sharing rules as the file overload, with the collector URI's string form in the
        /// key. The token is not part of the key, so a second caller with a different token gets
        /// the existing sender.
        /// </summary>
        public static SplunkSender GetInstance(string splunkIndex, string splunkToken, Uri httpEventCollectorUri, TraceModule traceModule = null)
        {
            if (splunkToken == null)
                throw new ArgumentNullException("splunkToken");
            if (httpEventCollectorUri == null)
                throw new ArgumentNullException("httpEventCollectorUri");
            if (traceModule == null)
                traceModule = TraceModules.System;

            string key = splunkIndex + ":" + httpEventCollectorUri;
            lock (s_instances)
            {
                if (s_instances.TryGetValue(key, out WeakReference weak) && weak.IsAlive)
                {
                    SplunkSender sr = (SplunkSender)weak.Target;
                    sr.AddRef();
                    return sr;
                }
                SplunkSender result = new SplunkSender(splunkIndex, splunkToken, httpEventCollectorUri, traceModule);
                result.m_instanceKey = key;
                s_instances.Add(key, new WeakReference(result, true));
                return result;
            }
        }

        /// <summary>
        /// Interlocked keeps concurrent increments from being lost. Each call needs a matching
        /// Dispose.
        /// </summary>
        public void AddRef()
        {
            Interlocked.Increment(ref m_refCount);
        }

        /// <summary>
        /// Sets the HTTP defaults (100 events per post) and stores a blank index as null. It
        /// creates one HttpClient with a 60-second timeout and an Authorization header of scheme
        /// Splunk carrying the token. The worker starts last, after every field it reads is set.
        /// </summary>
        private SplunkSender(string splunkIndex, string splunkToken, Uri httpEventCollectorUri, TraceModule traceModule)
        {
            if (string.IsNullOrWhiteSpace(splunkToken))
                throw new ArgumentException("Need an output folder or a token.", "splunkToken");
            m_traceModule = traceModule ?? throw new ArgumentNullException("traceModule");
            AutoFlushInterval = DefaultAutoFlushInterval;
            m_maxBatchCharLength = DefaultMaxBatchCharLength;
            m_maxEventCharLength = DefaultMaxEventCharLength;
            m_maxMessageCharLength = DefaultMaxMessageCharLength;
            m_maxEventsPerBatch = DefaultMaxEventsPerHttpRequest;
            m_httpEventCollectorUri = httpEventCollectorUri ?? throw new ArgumentNullException("httpEventCollectorUri");
            if (string.IsNullOrWhiteSpace(splunkIndex))
                splunkIndex = null;
            m_splunkIndex = splunkIndex;
            m_httpClient = new HttpClient() { Timeout = TimeSpan.FromSeconds(60) };
            m_httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Splunk", splunkToken);
            StartWorkerThread(WorkerThread, m_priority);
        }

        /// <summary>
        /// A workspace-cloud output must be a file path and runs WorkerThreadCC with up to 100,000
        /// events per pass. Otherwise the path must be a folder ending with the directory
        /// separator, and WorkerThread writes 100-event JSON batches there. A blank index is stored
        /// as null here as well.
        /// </summary>
        private SplunkSender(string splunkIndex, string outputFile, bool isWorkspaceCloud, TraceModule traceModule)
        {
            if (string.IsNullOrWhiteSpace(outputFile))
                throw new ArgumentException("Need an output folder or a token.", "outputFile");
            m_traceModule = traceModule ?? throw new ArgumentNullException("traceModule");
            AutoFlushInterval = DefaultAutoFlushIntervalCC;
            m_maxBatchCharLength = DefaultMaxBatchCharLength;
            m_maxMessageCharLength = DefaultMaxMessageCharLength;
            m_maxEventCharLength = DefaultMaxEventCharLength;
            if (string.IsNullOrWhiteSpace(splunkIndex))
                splunkIndex = null;
            m_splunkIndex = splunkIndex;

            if (isWorkspaceCloud)
            {
                if (outputFile.EndsWith(Path.DirectorySeparatorChar.ToString(CultureInfo.InvariantCulture), StringComparison.Ordinal))
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Need a file name; it cannot end with '{0}'.", Path.DirectorySeparatorChar), "outputFile");
                m_outputFile = outputFile;
                m_maxEventsPerBatch = DefaultMaxEventsPerFile;
                StartWorkerThread(WorkerThreadCC, m_priority);
            }
            else
            {
                if (!outputFile.EndsWith(Path.DirectorySeparatorChar.ToString(CultureInfo.InvariantCulture), StringComparison.Ordinal))
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Need a folder ending with '{0}'.", Path.DirectorySeparatorChar), "outputFile");
                // Path.GetDirectoryName strips the trailing separator and leaves the folder. With
                // a null index, WorkerThread names the log file .log inside it.
                m_outputFile = Path.GetDirectoryName(outputFile);
                m_maxEventsPerBatch = DefaultMaxEventsPerHttpRequest;
                StartWorkerThread(WorkerThread, m_priority);
            }
        }

        /// <summary>
        /// Worker loop for the HTTP and folder modes. Each pass waits for the event or the flush
        /// interval, builds JSON batches from the queue, and writes them to the folder log or posts
        /// them. While posts are failing, it appends them to a backlog file instead. Before the
        /// loop it prunes old backlog files and tries to replay batches left by earlier runs. In
        /// folder mode splunkBacklog is the output log itself; in HTTP mode it is non-null only
        /// between a failed post and the next successful one.
        /// </summary>
        private void WorkerThread()
        {
            SplunkBacklogProvider splunkBacklog = null;
            // Reused for every batch; setting Length to 0 empties it while keeping its capacity.
            StringBuilder batchSb = new StringBuilder(4096);

            try
            {
                // Trace calls are wrapped and their failures swallowed throughout, so a failing
                // trace module cannot end the worker.
                try { m_traceModule.TraceEntry(); } catch { }
                try
                {
                    DeleteOldSplunkBacklogFiles();
                    UploadBacklog();
                }
                catch (Exception ex)
                {
                    try { m_traceModule.TraceWarning("SplunkSender.WorkerThread - Error: {0}", ex); } catch { }
                }

                // Folder mode only: creates the folder and opens its log in append mode, named
                // after the index with the .log extension.
                if (m_outputFile != null)
                {
                    Directory.CreateDirectory(m_outputFile);
                    splunkBacklog = SplunkBacklogProvider.Create("textLog", Path.Combine(m_outputFile, m_splunkIndex + ".log"), true, DefaultBacklogTrailCount, BacklogTrailCount, false);
                }

                // WaitOne takes int milliseconds, so longer intervals are capped at
                // Int32.MaxValue. The 30-second default gives 30,000.
                int succeedFlushInterval = (int)Math.Min(AutoFlushInterval.TotalMilliseconds, Int32.MaxValue);
                // flushWaitTime shrinks to the backoff delay while posts fail. backoutInterval 0
                // means the last post succeeded, and backoutStopwatch times the period since the
                // last failure. httpContent carries an event that did not fit the previous batch.
                int flushWaitTime = succeedFlushInterval;
                int backoutInterval = 0;
                Stopwatch backoutStopwatch = Stopwatch.StartNew();
                TimeSpan throttlingWindowDuration = TimeSpan.FromMinutes(1);
                DateTime throttlingWindowExpires = DateTime.UtcNow + throttlingWindowDuration;
                string httpContent = null;
                do
                {
                    try
                    {
                        m_event.WaitOne(flushWaitTime);
                        Thread.Sleep(1);
                        // QueueExit cleared m_thread. The worker stops at once unless
                        // FlushOnShutdown grants this one pass, after which the outer loop
                        // condition ends the thread.
                        if (m_thread == null && !FlushOnShutdown)
                            break;

                        // Each inner pass fills and sends one batch. It repeats while the batch
                        // was full or overflowed, so a long queue drains without waiting for the
                        // next interval.
                        int currentBatchCount;
                        do
                        {
                            int currentBatchStart;
                            // An event moved out of the previous batch for overflowing
                            // MaxBatchCharLength opens this batch and counts as its first event.
                            if (httpContent != null)
                            {
                                batchSb.Append(httpContent);
                                httpContent = null;
                                currentBatchStart = batchSb.Length;
                                // add one because there is no retrieval of a new record below
                                currentBatchCount = 1;
                            }
                            else
                            {
                                currentBatchStart = 0;
                                currentBatchCount = 0;
                            }

                            if (m_queue.TryDequeue(out IEventTrace eventTrace))
                            {
                                // Content still in the builder goes to the backlog or folder log
                                // before new events are appended to it.
                                if (splunkBacklog != null && batchSb.Length > 0)
                                {
                                    splunkBacklog.WriteBatch(batchSb);
                                    batchSb.Length = 0;
                                }

                                do
                                {
                                    // Converting to UTC makes the epoch arithmetic independent of
                                    // the event's DateTimeKind.
                                    DateTime eventTime = eventTrace.Time;
                                    if (eventTime.Kind != DateTimeKind.Utc)
                                        eventTime = eventTime.ToUniversalTime();

                                    // Each string value is opened here and closed by whatever is
                                    // appended next. With host H, wrapper P, one property A=x and
                                    // message hi, an event reads
                                    // {"time":"N","source":"S","sourcetype":"T","host":"H","event":{"Version":"V","P":{"A":"x"},"Message":"hi"}}.
                                    // Events follow each other with no separator. Source,
                                    // sourcetype, host, index, version and category are appended
                                    // without JSON escaping.
                                    batchSb.Append(@"{""time"":""");
                                    // An event one second after the epoch has 10,000,000 ticks and
                                    // is written as 1000000000.
                                    batchSb.Append(((eventTime.Ticks - s_epochOffset) * 100).ToString(CultureInfo.InvariantCulture));
                                    batchSb.Append(@""",""source"":""");
                                    batchSb.Append(eventTrace.Source ?? "Unspecified");
                                    batchSb.Append(@""",""sourcetype"":""");
                                    // Uses the event's own value first, then the SourceType
                                    // property, then DefaultSourceType.
                                    batchSb.Append(eventTrace.SourceType ?? m_sourceType ?? DefaultSourceType);
                                    if (m_host != null)
                                    {
                                        batchSb.Append(@""",""host"":""");
                                        batchSb.Append(m_host);
                                    }
                                    if (m_splunkIndex != null)
                                    {
                                        batchSb.Append(@""",""index"":""");
                                        batchSb.Append(m_splunkIndex);
                                    }
                                    batchSb.Append(@""",""event"":{""Version"":""");
                                    batchSb.Append(eventTrace.Version ?? m_version ?? DefaultVersion);

                                    string value = eventTrace.TraceCategory;
                                    if (value != null)
                                    {
                                        batchSb.Append(@""",""TraceCategory"":""");
                                        batchSb.Append(value);
                                    }

                                    // externalPropertySetMetadata gathers wrapper-excluded
                                    // properties to write after the wrapper. firstProperty tells
                                    // whether the opening of the property section is still
                                    // pending. message can be replaced by a *Message entry.
                                    List<KeyValuePair<string, string>> externalPropertySetMetadata = null;
                                    bool firstProperty = true;
                                    string message = eventTrace.Message;
                                    TC traceContext = eventTrace.TraceContext;
                                    if (traceContext != null)
                                    {
                                        foreach (KeyValuePair<string, string> metadataItem in traceContext.ToMetadataList())
                                        {
                                            string propertyKey = metadataItem.Key;
                                            // Keys starting with '*' are never written as
                                            // properties. A key whose text after '*' begins with
                                            // Message supplies the message instead. The first
                                            // character is read directly, so keys must be
                                            // non-empty.
                                            if (propertyKey[0] == '*')
                                            {
                                                if (String.CompareOrdinal(propertyKey, 1, "Message", 0, 7) == 0)
                                                    message = metadataItem.Value;
                                                continue;
                                            }
                                            // Both exclusion lists are checked before the renames
                                            // below and before any '@' is removed, so they must
                                            // name keys in their raw form.
                                            if (m_excludedProperties != null && Array.IndexOf(m_excludedProperties, propertyKey) >= 0)
                                                continue;
                                            if (m_propertiesWrapperExclude != null && Array.IndexOf(m_propertiesWrapperExclude, propertyKey) >= 0)
                                            {
                                                if (externalPropertySetMetadata == null)
                                                    externalPropertySetMetadata = new List<KeyValuePair<string, string>>();
                                                externalPropertySetMetadata.Add(metadataItem);
                                                continue;
                                            }
                                            // Three ✹-prefixed keys get fixed output names; the
                                            // same mapping is applied to wrapper-excluded
                                            // properties.
                                            switch (propertyKey)
                                            {
                                                case "✹Method": propertyKey = "MethodName"; break;
                                                case "✹File": propertyKey = "SourceFile"; break;
                                                case "✹Line": propertyKey = "LineNumber"; break;
                                            }
                                            bool isJson;
                                            // A leading '@' marks a value that is already JSON.
                                            // The prefix is dropped from the name, and the value
                                            // is embedded raw below.
                                            if (propertyKey[0] == '@')
                                            {
                                                propertyKey = propertyKey.Substring(1);
                                                isJson = true;
                                            }
                                            else
                                                isJson = false;
                                            // The first written property closes the open Version
                                            // or TraceCategory string and, when a wrapper is set,
                                            // opens the wrapper object. Later properties need only
                                            // a comma, because the previous value is already
                                            // closed.
                                            if (firstProperty)
                                            {
                                                if (m_propertiesWrapper != null)
                                                {
                                                    batchSb.Append(@""",""");
                                                    batchSb.Append(m_propertiesWrapper);
                                                    batchSb.Append(@""":{""");
                                                }
                                                else
                                                    batchSb.Append(@""",""");
                                                firstProperty = false;
                                            }
                                            else
                                                batchSb.Append(@",""");
                                            AppendJsonEncodedString(batchSb, propertyKey);
                                            value = metadataItem.Value;
                                            // Null or empty values are written as an empty JSON
                                            // string, even for '@' keys.
                                            if (string.IsNullOrEmpty(value))
                                                batchSb.Append(@""":""""");
                                            else
                                            {
                                                if (!isJson && EmbedJsonAlways)
                                                {
                                                    char ch1 = value[0];
                                                    char ch2 = value[value.Length - 1];
                                                    if (ch1 == '{' && ch2 == '}' || ch1 == '[' && ch2 == ']')
                                                        isJson = true;
                                                }
                                                if (isJson)
                                                {
                                                    batchSb.Append(@""":");
                                                    // ′ characters become double quotes, and
                                                    // AppendJsonObject removes line breaks, so the
                                                    // embedded JSON adds no raw line breaks to the
                                                    // batch.
                                                    AppendJsonObject(batchSb, value.Replace('′', '"'));
                                                }
                                                else
                                                {
                                                    batchSb.Append(@""":""");
                                                    AppendJsonEncodedString(batchSb, value);
                                                    batchSb.Append('"');
                                                }
                                            }
                                        }
                                        // No property was written, so the Version or TraceCategory
                                        // string is still open and needs its closing quote.
                                        if (firstProperty)
                                            batchSb.Append('"');
                                    }
                                    else
                                        batchSb.Append('"');
                                    // The wrapper object is closed only if the first property
                                    // opened it.
                                    if (m_propertiesWrapper != null && !firstProperty)
                                        batchSb.Append('}');

                                    // Wrapper-excluded properties follow at event level, each
                                    // after a comma, with the same renaming, '@' handling and JSON
                                    // embedding as the wrapped ones.
                                    if (externalPropertySetMetadata != null)
                                    {
                                        foreach (KeyValuePair<string, string> metadataItem in externalPropertySetMetadata)
                                        {
                                            batchSb.Append(@",""");
                                            string propertyKey = metadataItem.Key;
                                            switch (propertyKey)
                                            {
                                                case "✹Method": propertyKey = "MethodName"; break;
                                                case "✹File": propertyKey = "SourceFile"; break;
                                                case "✹Line": propertyKey = "LineNumber"; break;
                                            }
                                            bool isJson;
                                            if (propertyKey[0] == '@')
                                            {
                                                propertyKey = propertyKey.Substring(1);
                                                isJson = true;
                                            }
                                            else
                                                isJson = false;
                                            AppendJsonEncodedString(batchSb, propertyKey);
                                            value = metadataItem.Value;
                                            if (string.IsNullOrEmpty(value))
                                                batchSb.Append(@""":""""");
                                            else
                                            {
                                                if (!isJson && EmbedJsonAlways)
                                                {
                                                    char ch1 = value[0];
                                                    char ch2 = value[value.Length - 1];
                                                    if (ch1 == '{' && ch2 == '}' || ch1 == '[' && ch2 == ']')
                                                        isJson = true;
                                                }
                                                if (isJson)
                                                {
                                                    batchSb.Append(@""":");
                                                    AppendJsonObject(batchSb, value.Replace('′', '"'));
                                                }
                                                else
                                                {
                                                    batchSb.Append(@""":""");
                                                    AppendJsonEncodedString(batchSb, value);
                                                    batchSb.Append('"');
                                                }
                                            }
                                        }
                                    }

                                    if (!string.IsNullOrEmpty(message))
                                    {
                                        batchSb.Append(@",""Message"":""");
                                        // Projected event size if the whole message fitted: the
                                        // event so far, counted from currentBatchStart, plus the
                                        // message and 3 characters for the closing quote and the
                                        // final }}.
                                        int projectedEventLength = batchSb.Length - currentBatchStart + message.Length + 3;
                                        // Over the event limit, the message is cut to fit.
                                        // Otherwise it is still capped at MaxMessageCharLength raw
                                        // characters.
                                        if (projectedEventLength > m_maxEventCharLength)
                                        {
                                            // Example: 19,000 characters so far, a 5,000-character
                                            // message and the 20,000 limit give a projection of
                                            // 24,003, an excess of 4,003, and 997 kept message
                                            // characters. If the message is not longer than the
                                            // excess, none of it is written and the value stays
                                            // empty.
                                            int overClipLength = projectedEventLength - m_maxEventCharLength;
                                            if (message.Length > overClipLength)
                                            {
                                                AppendJsonEncodedString(batchSb, message.Substring(0, Math.Min(m_maxMessageCharLength, message.Length - overClipLength)));
                                                // Escaping can make the kept text longer than
                                                // counted, so the builder is cut back to leave
                                                // exactly 3 characters for the closing quote and }}
                                                // within the event limit.
                                                int maxSafeEventLength = currentBatchStart + m_maxEventCharLength - 3;
                                                if (batchSb.Length > maxSafeEventLength)
                                                    batchSb.Length = maxSafeEventLength;
                                            }
                                        }
                                        else if (message.Length > m_maxMessageCharLength)
                                            AppendJsonEncodedString(batchSb, message.Substring(0, m_maxMessageCharLength));
                                        else
                                            AppendJsonEncodedString(batchSb, message);
                                        batchSb.Append('"');
                                    }

                                    batchSb.Append("}}");
                                    // The batch overflowed. The event just built moves into
                                    // httpContent to open the next batch, and the count becomes
                                    // int.MaxValue so the inner loop runs again.
                                    if (batchSb.Length > m_maxBatchCharLength)
                                    {
                                        httpContent = batchSb.ToString(currentBatchStart, batchSb.Length - currentBatchStart);
                                        batchSb.Length = currentBatchStart;
                                        currentBatchCount = int.MaxValue;
                                        break;
                                    }
                                    httpContent = null;
                                    // A full batch ends this inner pass. Otherwise
                                    // currentBatchStart marks where the next event begins, for the
                                    // per-event size checks.
                                    if (++currentBatchCount >= m_maxEventsPerBatch)
                                        break;
                                    currentBatchStart = batchSb.Length;
                                } while (m_queue.TryDequeue(out eventTrace));
                            }

                            // With nothing to send, a backlog replay in progress gets this pass
                            // instead.
                            if (batchSb.Length == 0)
                            {
                                if (m_backlogReader == null)
                                    break;
                                try
                                {
                                    UploadBacklog();
                                }
                                catch (Exception ex)
                                {
                                    try { m_traceModule.TraceWarning("SplunkSender.WorkerThread - Error: {0}", ex); } catch { }
                                }
                                break;
                            }

                            // Folder mode writes each batch as one line of its log. The builder is
                            // cleared even when the write throws, and the error is only traced.
                            if (m_outputFile != null)
                            {
                                try
                                {
                                    try
                                    {
                                        splunkBacklog.WriteBatch(batchSb);
                                    }
                                    catch (Exception ex)
                                    {
                                        try { m_traceModule.TraceWarning("SplunkBacklogProvider.WorkerThread - Error: {0}", ex); } catch { }
                                    }
                                }
                                finally
                                {
                                    batchSb.Length = 0;
                                }
                                // Only a full batch suggests more queued events, so a smaller one
                                // ends the inner loop.
                                if (currentBatchCount < m_maxEventsPerBatch)
                                    break;
                            }
                            else
                            {
                                HttpResponseMessage httpResponse = null;
                                try
                                {
                                    // After a failure, a post is retried only once the backoff
                                    // interval has elapsed. Until then, batches are appended to
                                    // the backlog file.
                                    if (splunkBacklog != null)
                                    {
                                        if (backoutStopwatch.ElapsedMilliseconds >= backoutInterval)
                                        {
                                            // A successful retry resets the backoff and the wait,
                                            // then closes the backlog file before replaying
                                            // backlog files in recovery mode. A batch that fails
                                            // during that replay comes back from UploadBacklog and
                                            // is written into a new backlog file.
                                            httpResponse = Post(batchSb.ToString());
                                            batchSb.Length = 0;
                                            try { m_traceModule.TraceInformation("SplunkSender.WorkerThread - Splunk backend connectivity recovered"); } catch { }
                                            backoutInterval = 0;
                                            flushWaitTime = succeedFlushInterval;
                                            try
                                            {
                                                try
                                                {
                                                    splunkBacklog.Dispose();
                                                }
                                                catch { }
                                                finally
                                                {
                                                    splunkBacklog = null;
                                                }

                                                string prevSplunkSendFailure = UploadBacklog(true);
                                                if (prevSplunkSendFailure != null)
                                                {
                                                    splunkBacklog = CreateBacklogFile();
                                                    splunkBacklog.WriteBatch(prevSplunkSendFailure);
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                try { m_traceModule.TraceWarning("SplunkSender.WorkerThread - Error: {0}", ex); } catch { }
                                            }
                                        }
                                        else
                                        {
                                            try
                                            {
                                                splunkBacklog.WriteBatch(batchSb);
                                                batchSb.Length = 0;
                                            }
                                            catch (Exception ex)
                                            {
                                                try { m_traceModule.TraceWarning("SplunkSender.WorkerThread - Error: {0}", ex); } catch { }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Normal case: post the batch, then continue any open
                                        // replay now that the collector answers.
                                        httpResponse = Post(batchSb.ToString());
                                        batchSb.Length = 0;
                                        if (m_backlogReader != null)
                                        {
                                            try
                                            {
                                                UploadBacklog();
                                            }
                                            catch (Exception ex)
                                            {
                                                try { m_traceModule.TraceWarning("SplunkSender.WorkerThread - Error: {0}", ex); } catch { }
                                            }
                                        }
                                    }
                                }
                                catch (TaskCanceledException) when (m_cancellationTokenSource == null || m_cancellationTokenSource.IsCancellationRequested)
                                {
                                    // Cancellation from QueueExit ends this pass. An HttpClient
                                    // timeout also surfaces as TaskCanceledException; it is handled
                                    // below as a failed post and enters backoff.
                                    break;
                                }
                                catch (Exception ex)
                                {
                                    // A failure during shutdown without FlushOnShutdown just ends
                                    // the pass.
                                    if (m_thread == null && !FlushOnShutdown)
                                        break;
                                    // First failure: trace once with the time since the last
                                    // failure or start, begin a 1-second backoff, and cap the wait
                                    // at that. It also opens the backlog file that takes batches
                                    // until a post succeeds.
                                    if (backoutInterval == 0)
                                    {
                                        try { m_traceModule.TraceError("SplunkSender.WorkerThread - Failed sending to Splunk (uptime: {0}). Error: {1}", backoutStopwatch.Elapsed, ex); } catch { }
                                        try
                                        {
                                            backoutStopwatch.Restart();
                                            backoutInterval = 1 * 1000;
                                            flushWaitTime = Math.Min(succeedFlushInterval, backoutInterval);
                                            try { m_traceModule.TraceInformation("SplunkSender.WorkerThread - backoutInterval = 1 second"); } catch { }
                                            splunkBacklog = CreateBacklogFile();
                                        }
                                        catch (Exception ex2)
                                        {
                                            try { m_traceModule.TraceWarning("SplunkSender.WorkerThread - Error: {0}", ex2); } catch { }
                                        }
                                    }
                                    else
                                    {
                                        try { m_traceModule.TraceError("SplunkSender.WorkerThread - Failed sending to Splunk. Error: {0}", ex); } catch { }
                                        // Later failures double the delay: 1, 2, 4, and so on up
                                        // to 256 seconds, which then repeats. The wait is the
                                        // smaller of the flush interval and the delay, and the
                                        // retry check runs on each wake-up. With 30 seconds and a
                                        // 64-second delay, the worker wakes at 30 and 60 and
                                        // retries at 90.
                                        if (backoutInterval < 256 * 1000)
                                        {
                                            backoutStopwatch.Restart();
                                            backoutInterval *= 2;
                                            flushWaitTime = Math.Min(succeedFlushInterval, backoutInterval);
                                        }
                                        else
                                        {
                                            backoutStopwatch.Restart();
                                            flushWaitTime = Math.Min(succeedFlushInterval, backoutInterval);
                                        }
                                        try { m_traceModule.TraceInformation("SplunkSender.WorkerThread - backoutInterval = {0} seconds", backoutInterval / 1000); } catch { }
                                    }
                                }
                                finally
                                {
                                    if (httpResponse != null)
                                        httpResponse.Dispose();
                                }
                            }

                            // About once a minute, the drop counter is swapped to zero and
                            // recorded. Minutes that passed unchecked are first filled with the
                            // current average. Example: 2.5 minutes past expiry records the
                            // average twice, then the count. The throttling trace is written only
                            // when events were dropped.
                            DateTime utcNow = DateTime.UtcNow;
                            if (utcNow >= throttlingWindowExpires)
                            {
                                throttlingWindowExpires = throttlingWindowExpires + throttlingWindowDuration;
                                while (utcNow >= throttlingWindowExpires)
                                {
                                    m_skippedByThrottling.Record(m_skippedByThrottling.Average);
                                    throttlingWindowExpires = throttlingWindowExpires + throttlingWindowDuration;
                                }
                                long count = Interlocked.Exchange(ref m_skippedByThrottlingCount, 0);
                                m_skippedByThrottling.Record(count);
                                long average = m_skippedByThrottling.Average;
                                if (count > 0)
                                    m_traceModule.TraceInformation(new TC("*Event, EventName=SplunkThrottling") { { "Current", count.ToString(CultureInfo.InvariantCulture) }, { "Average", average.ToString(CultureInfo.InvariantCulture) } }, "Some Splunk destined records were skipped");
                            }
                        } while (currentBatchCount >= m_maxEventsPerBatch);
                    }
                    catch (TaskCanceledException)
                    {
                        // A cancellation escaping the inner handlers ends the thread only during
                        // shutdown without FlushOnShutdown; otherwise the loop continues.
                        if (m_thread == null && !FlushOnShutdown)
                            break;
                    }
                    catch (Exception ex)
                    {
                        // Any other error is traced and the loop keeps running.
                        try { m_traceModule.TraceError("SplunkSender.WorkerThread - Error: {0}", ex); } catch { }
                    }
                } while (m_thread != null);

                // After the loop, a batch still in the builder is written to the backlog or folder
                // log before the provider is closed.
                if (splunkBacklog != null)
                {
                    if (batchSb.Length > 0)
                    {
                        splunkBacklog.WriteBatch(batchSb);
                        batchSb.Length = 0;
                    }
                    try
                    {
                        splunkBacklog.Dispose();
                    }
                    catch { }
                    finally
                    {
                        splunkBacklog = null;
                    }
                }
            }
            catch (Exception ex)
            {
                try { m_traceModule.TraceError("SplunkSender.WorkerThread - Error: {0}", ex); } catch { }
            }
            finally
            {
                try { m_traceModule.TraceExit(nameof(WorkerThread)); } catch { }
            }
        }

        /// <summary>
        /// Copies json into sb with each line break removed, together with the whitespace on both
        /// sides of it. It works in runs of characters between breaks. Example: {, newline, two
        /// spaces, "a": 1, newline, } becomes {"a": 1}. Whitespace away from line breaks is kept.
        /// json must be non-empty, which both callers check first.
        /// </summary>
        private static void AppendJsonObject(StringBuilder sb, string json)
        {
            int runStart = 0;
            int runLength = 0;
            int index = 0;
            do
            {
                char ch = json[index];
                if (ch == '\r' || ch == '\n')
                {
                    if (index > 0)
                    {
                        // Spaces, tabs and line breaks just before this break are trimmed off the
                        // pending run before it is appended.
                        for (int scanIndex = index - 1; scanIndex >= 0; scanIndex--)
                        {
                            ch = json[scanIndex];
                            if (ch != ' ' && ch != '\t' && ch != '\r' && ch != '\n')
                                break;
                            runLength--;
                        }
                        sb.Append(json, runStart, runLength);
                    }
                    // Skips the break and the whitespace after it. Reaching the end returns,
                    // because nothing is left to append.
                    for (; ; )
                    {
                        index++;
                        if (index == json.Length)
                            return;
                        ch = json[index];
                        if (ch != ' ' && ch != '\t' && ch != '\r' && ch != '\n')
                        {
                            runLength = 1;
                            runStart = index;
                            break;
                        }
                    }
                }
                else
                    runLength++;
            } while (++index != json.Length);
            sb.Append(json, runStart, runLength);
        }

        private static void AppendJsonEncodedString(StringBuilder sb, string value)
        {
            // Splunk does not (or did not) handle a full set of JSON escape sequences.
            // This method is just more than generous in the escape options available.

            if (string.IsNullOrEmpty(value))
                return;
            int runStart = 0;
            int runLength = 0;
            for (int index = 0; index < value.Length; index++)
            {
                char ch = value[index];
                // safe is true for the characters that need escaping. When set, the pending run is
                // flushed before the escape is written.
                bool safe = ch < ' ' || ch == '"' || ch == '\\' || ch == '\'' || ch == '<' || ch == '>' || ch == '&' || ch == '\u0085' || ch == '\u2028' || ch == '\u2029';
                if (safe)
                {
                    if (runLength > 0)
                        sb.Append(value, runStart, runLength);
                    runStart = index + 1;
                    runLength = 0;
                }
                switch (ch)
                {
                    case '\r':
                        sb.Append(@"\r");
                        break;
                    case '\t':
                        sb.Append(@"\t");
                        break;
                    case '"':
                        sb.Append(@"\""");
                        break;
                    case '\\':
                        sb.Append(@"\\");
                        break;
                    case '\n':
                        sb.Append(@"\n");
                        break;
                    case '\b':
                        sb.Append(@"\b");
                        break;
                    case '\f':
                        sb.Append(@"\f");
                        break;
                    default:
                        if (safe)
                        {
                            sb.Append(@"\u");
                            sb.Append(((int)ch).ToString("x4", CultureInfo.InvariantCulture));
                        }
                        else
                            runLength++;
                        break;
                }
            }

            // runStart is still 0 only when nothing was escaped, so the whole value is appended in
            // one call.
            if (runStart == 0)
            {
                sb.Append(value);
                return;
            }

            if (runLength > 0)
                sb.Append(value, runStart, runLength);
        }

        /// <summary>
        /// Splits concatenated JSON text into top-level values by counting brackets and braces
        /// outside quoted spans. Either ' or " opens a quoted span, and the same character closes
        /// it. Example: {"a":1}{"b":2} yields {"a":1} and {"b":2}. Text between two values is
        /// included at the start of the next one, and text after the last complete value is not
        /// returned.
        /// </summary>
        private static IEnumerable<string> EnumerateBatchRecords(string input)
        {
            char quote = '\0';
            int depth = 0;
            int start = 0;
            for (int index = 0; index < input.Length; index++)
            {
                char ch = input[index];
                switch (ch)
                {
                    case '[':
                    case '{':
                        if (quote == 0)
                            depth++;
                        break;
                    case ']':
                    case '}':
                        if (quote == 0)
                        {
                            depth--;
                            if (depth == 0)
                            {
                                yield return input.Substring(start, ++index - start);
                                start = index;
                            }
                        }
                        break;
                    case '"':
                    case '\'':
                        if (quote != 0)
                        {
                            if (ch == quote)
                                quote = '\0';
                        }
                        else
                            quote = ch;
                        break;
                }
            }
        }

        /// <summary>
        /// Posts synchronously by blocking on PostAsync with the shared client and cancellation
        /// token. A 400 response is only traced and returned like a success, so callers treat that
        /// batch as delivered. Any other non-success status throws InvalidOperationException, which
        /// callers handle as a failed post.
        /// </summary>
        private HttpResponseMessage Post(string content)
        {
            using (HttpContent httpContent = new StringContent(content, Encoding.UTF8, c_httpContentTypeMedia))
            {
                HttpResponseMessage httpResponse = m_httpClient.PostAsync(m_httpEventCollectorUri, httpContent, m_cancellationTokenSource.Token).ConfigureAwait(continueOnCapturedContext: false).GetAwaiter().GetResult();
                if (!httpResponse.IsSuccessStatusCode)
                {
                    if (httpResponse.StatusCode == HttpStatusCode.BadRequest)
                        m_traceModule.TraceError("SplunkSender.Post - Error: [StatusCode={0}]", httpResponse.StatusCode);
                    else
                        throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "[StatusCode={0}]", httpResponse.StatusCode));
                }
                return httpResponse;
            }
        }

        /// <summary>
        /// Worker loop for workspace-cloud mode. It writes queued events as text records to a
        /// current_ file beside the output path. Once AutoFlushInterval has passed since that file
        /// was opened, it closes the file and renames it to the output name with a UTC timestamp
        /// before the extension.
        /// </summary>
        private void WorkerThreadCC()
        {
            DeleteOldSplunkBacklogFiles();
            try
            {
                try { m_traceModule.TraceEntry(); } catch { }
                // An output path with no extension gets .log, and one with no directory uses the
                // working folder.
                string ofn = Path.GetFileNameWithoutExtension(m_outputFile);
                string ext = Path.GetExtension(m_outputFile);
                if (string.IsNullOrWhiteSpace(ext))
                    ext = ".log";
                string dir = Path.GetDirectoryName(m_outputFile);
                if (string.IsNullOrEmpty(dir))
                    dir = ".";
                Directory.CreateDirectory(dir);
                // The file being written is current_ plus the name and extension; rolled files are
                // named like name.yyyy-MM-dd.HH.mm.ss.log.
                string tempPath = dir + "\\current_" + ofn + ext;
                Stopwatch sw = Stopwatch.StartNew();
                StreamWriter writerSplunk = null;
                try
                {
                    do
                    {
                        try
                        {
                            m_event.WaitOne(AutoFlushInterval);
                            Thread.Sleep(1);
                            if (m_thread == null && !FlushOnShutdown)
                                break;
                            if (m_queue.TryDequeue(out IEventTrace eventTrace))
                            {
                                if (writerSplunk == null)
                                {
                                    sw.Restart();
                                    // Opened in append mode without sharing, so a current_ file
                                    // left by an earlier run is continued. A FileStream buffer
                                    // size of 1 leaves buffering to the StreamWriter.
                                    writerSplunk = new StreamWriter(new FileStream(tempPath, FileMode.Append, FileAccess.Write, FileShare.None, 1, FileOptions.SequentialScan), Encoding.UTF8);
                                }
                                int batchCount = 1;
                                do
                                {
                                    // Each record is one line: TimeStamp= with the round-trip UTC
                                    // time, then the literal %#Metadataitem#%. Next come the
                                    // X-prefixed source and sourcetype and the optional host and
                                    // index. Last is XEvent= with a JSON object, ended by the
                                    // literal %#End#%.
                                    writerSplunk.Write("TimeStamp=");
                                    writerSplunk.Write(eventTrace.Time.ToUniversalTime().ToString("o", CultureInfo.InvariantCulture));
                                    writerSplunk.Write(" %#Metadataitem#%XSource=");
                                    writerSplunk.Write(eventTrace.Source ?? "Unspecified");
                                    writerSplunk.Write(" XSourceType=");
                                    writerSplunk.Write(eventTrace.SourceType ?? m_sourceType ?? DefaultSourceType);
                                    if (m_host != null)
                                    {
                                        writerSplunk.Write(" XHost=");
                                        writerSplunk.Write(m_host);
                                    }
                                    if (m_splunkIndex != null)
                                    {
                                        writerSplunk.Write(" XIndex=");
                                        writerSplunk.Write(m_splunkIndex);
                                    }
                                    writerSplunk.Write(" XEvent={\"Version\":\"");
                                    writerSplunk.Write(eventTrace.Version ?? m_version ?? DefaultVersion);

                                    string value = eventTrace.TraceCategory;
                                    if (value != null)
                                    {
                                        writerSplunk.Write("\",\"TraceCategory\":\"");
                                        writerSplunk.Write(value);
                                    }

                                    string message = eventTrace.Message;
                                    TC traceContext = eventTrace.TraceContext;
                                    if (traceContext != null)
                                    {
                                        // Unlike WorkerThread, this mode drops EdgeServerId and
                                        // CustomerId and ignores the exclusion, wrapper and
                                        // embedding settings. Every value is written as a JSON
                                        // string encoded by HttpUtility.JavaScriptStringEncode.
                                        foreach (KeyValuePair<string, string> metadataItem in (IEnumerable<KeyValuePair<string, string>>)traceContext)
                                        {
                                            string key = metadataItem.Key;
                                            if (key[0] == '*')
                                            {
                                                if (String.CompareOrdinal(key, 1, "Message", 0, 7) == 0)
                                                    message = metadataItem.Value;
                                                continue;
                                            }
                                            switch (key)
                                            {
                                                case "EdgeServerId":
                                                    continue;
                                                case "CustomerId":
                                                    continue;
                                                case "✹Method": key = "MethodName"; break;
                                                case "✹File": key = "SourceFile"; break;
                                                case "✹Line": key = "LineNumber"; break;
                                            }
                                            // Each value's string is opened here and closed by the
                                            // next property, the message, or the lone closing
                                            // quote below.
                                            writerSplunk.Write("\",\"");
                                            writerSplunk.Write(HttpUtility.JavaScriptStringEncode(key));
                                            writerSplunk.Write("\":\"");
                                            if (!String.IsNullOrEmpty(metadataItem.Value))
                                                writerSplunk.Write(HttpUtility.JavaScriptStringEncode(metadataItem.Value));
                                        }
                                    }

                                    if (!string.IsNullOrEmpty(message))
                                    {
                                        writerSplunk.Write("\",\"Message\":\"");
                                        writerSplunk.Write(HttpUtility.JavaScriptStringEncode(message));
                                        writerSplunk.Write("\"");
                                    }
                                    else
                                        writerSplunk.Write("\"");

                                    writerSplunk.WriteLine("}%#End#%");
                                    // Stops after MaxEventsPerBatch records (100,000 by default),
                                    // so the roll check below still runs during a long burst.
                                    if (batchCount == m_maxEventsPerBatch)
                                        break;
                                    batchCount++;
                                } while (m_queue.TryDequeue(out eventTrace));
                            }
                            // Checked on every wake-up, including timeouts with no events, so a
                            // file rolls about AutoFlushInterval after it was opened. The wait of
                            // just under a second before the rename doubles as a stop check. If it
                            // reports shutdown, the loop ends and the closed current_ file keeps
                            // its name.
                            if (writerSplunk != null && sw.Elapsed >= AutoFlushInterval)
                            {
                                try
                                {
                                    writerSplunk.Dispose();
                                }
                                finally
                                {
                                    writerSplunk = null;
                                }
                                if (Delay(1000 - 1))
                                    break; // exiting
                                // The rolled name carries the UTC time to the second between name
                                // and extension.
                                File.Move(tempPath, Path.Combine(dir, ofn + DateTime.UtcNow.ToString(".yyyy-MM-dd.HH.mm.ss", CultureInfo.InvariantCulture) + ext));
                            }
                        }
                        catch (TaskCanceledException)
                        {
                            if (m_thread == null && !FlushOnShutdown)
                                break;
                        }
                        catch (Exception ex)
                        {
                            try { m_traceModule.TraceError("SplunkSender.WorkerThreadCC - Error: {0}", ex); } catch { }
                        }
                    } while (m_thread != null);
                }
                finally
                {
                    // On exit, an open file is closed and rolled the same way.
                    if (writerSplunk != null)
                    {
                        writerSplunk.Dispose();
                        Delay(1000); // add a small delay just in case the file locking is still 'flickering'
                        File.Move(tempPath, Path.Combine(dir, ofn + DateTime.UtcNow.ToString(".yyyy-MM-dd.HH.mm.ss", CultureInfo.InvariantCulture) + ext));
                    }
                }
            }
            catch (TaskCanceledException)
            {
            }
            catch (Exception ex)
            {
                try { m_traceModule.TraceError("SplunkSender.WorkerThreadCC - Error: {0}", ex); } catch { }
            }
            finally
            {
                try { m_traceModule.TraceExit(nameof(WorkerThreadCC)); } catch { }
            }
        }

        /// <summary>
        /// Sleeps about msToWait ms in steps of at most msIncrement. It returns true when the
        /// worker should stop, that is when m_thread is null and FlushOnShutdown is off. Delay(999)
        /// sleeps 1, then nine times 100, then 98. If m_thread is null after the first 1 ms, it
        /// returns true at once, even with FlushOnShutdown.
        /// </summary>
        private bool Delay(int msToWait, int msIncrement = 100)
        {
            if (msToWait < 1)
                return m_thread == null && !FlushOnShutdown;
            Thread.Sleep(1);
            if (m_thread == null)
                return true;
            msToWait--;
            while (msToWait > msIncrement)
            {
                Thread.Sleep(msIncrement);
                msToWait -= msIncrement;
            }
            Thread.Sleep(msToWait);
            return m_thread == null && !FlushOnShutdown;
        }

        /// <summary>
        /// Deletes *.SplunkBacklog files in the temp folder whose last write is more than 60 days
        /// old. Every error, including a failed enumeration, is ignored so the worker can start.
        /// </summary>
        private void DeleteOldSplunkBacklogFiles()
        {
            try
            {
                DateTime utcNow = DateTime.UtcNow;
                TimeSpan interval = TimeSpan.FromDays(60);
                foreach (string fileName in Directory.EnumerateFiles(Path.GetTempPath(), "*.SplunkBacklog", SearchOption.TopDirectoryOnly))
                {
                    FileInfo fi = new FileInfo(fileName);
                    if (utcNow - fi.LastWriteTimeUtc > interval)
                    {
                        try { m_traceModule.TraceInformation("SplunkSender.WorkerThreadCC - Delete: '{0}'", fileName); } catch { }
                        try { fi.Delete(); } catch { }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// The event is created before the thread starts, because both workers wait on it right
        /// away. IsBackground keeps the thread from holding the process open.
        /// </summary>
        private void StartWorkerThread(ThreadStart threadStart, ThreadPriority priority)
        {
            m_event = new AutoResetEvent(false);
            m_thread = new Thread(threadStart) { Name = "WorkerThread", IsBackground = true, Priority = priority };
            m_thread.Start();
        }

        /// <summary>
        /// Returns false if the worker was already stopped. Otherwise it takes and clears m_thread
        /// in one Interlocked step, which is the stop signal, and raises the thread to normal
        /// priority. Unless FlushOnShutdown is set, it cancels in-flight posts after 5 seconds. It
        /// then wakes the thread, waits up to timeout, and disposes and nulls the event whether or
        /// not the join finished.
        /// </summary>
        public bool QueueExit(TimeSpan timeout)
        {
            if (m_thread == null)
                return false;
            try
            {
                Thread threadToStop = Interlocked.Exchange(ref m_thread, null);
                threadToStop.Priority = ThreadPriority.Normal;
                if (!FlushOnShutdown && m_cancellationTokenSource != null)
                    m_cancellationTokenSource.CancelAfter(5 * 1000);

                m_event.Set();
                threadToStop.Join(timeout);
            }
            catch (Exception ex)
            {
                try { m_traceModule.TraceError("SplunkSender.StopWorkerThread - Error: {0}", ex); } catch { }
            }
            try
            {
                var threadEvent = m_event;
                m_event = null;
                threadEvent.Dispose();
            }
            catch (Exception ex)
            {
                try { m_traceModule.TraceError("SplunkSender.StopWorkerThread - Error: {0}", ex); } catch { }
            }
            return true;
        }

        /// <summary>
        /// Joins the entry assembly's location (or the calling assembly's when there is none) with
        /// the index, SourceType and collector URI, and turns the result into a GUID through
        /// Rfc4122.GenerateGuidFromName. CreateBacklogFile and EnumerateBacklogFiles both use it,
        /// so they look at the same names only while these inputs stay unchanged.
        /// </summary>
        private string GetBacklogFileGuid()
        {
            Assembly executingAssembly = Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly();
            return Rfc4122.GenerateGuidFromName(executingAssembly?.Location + ":" + m_splunkIndex + ":" + SourceType + ":" + m_httpEventCollectorUri?.ToString()).ToString();
        }

        /// <summary>
        /// Opens an append-mode backlog provider in the temp folder with base name
        /// GUID.SplunkBacklog.
        /// </summary>
        private SplunkBacklogProvider CreateBacklogFile()
        {
            string guid = GetBacklogFileGuid();
            string backlogFileName = Path.Combine(Path.GetTempPath(), guid + ".SplunkBacklog");
            try { m_traceModule.TraceInformation("SplunkSender.CreateBacklogFile - BaseFileName: '{0}'", backlogFileName); } catch { }
            return SplunkBacklogProvider.Create(guid, backlogFileName, true, DefaultBacklogTrailCount, BacklogTrailCount, false);
        }

        /// <summary>
        /// Matches the GUID followed by a date-and-time-like segment and .SplunkBacklog. The bare
        /// base name GUID.SplunkBacklog has no such segment and is not matched.
        /// </summary>
        private IEnumerable<string> EnumerateBacklogFiles()
        {
            return Directory.EnumerateFiles(Path.GetTempPath(), GetBacklogFileGuid() + ".????-??-??.??.??.*.SplunkBacklog", SearchOption.TopDirectoryOnly);
        }

        /// <summary>
        /// Replays backlog files one batch (line) at a time while the worker runs. It returns null,
        /// except in recovery mode, where a batch that fails to post is returned to the caller.
        /// Cancellation also returns null.
        /// </summary>
        private string UploadBacklog(bool isRecovery = false)
        {
            while (m_thread != null)
            {
                if (m_backlogReader == null)
                {
                    // Takes the first matching file; the loop serves only to get it.
                    foreach (string backlogFileName in EnumerateBacklogFiles())
                    {
                        m_backlogReader = new BacklogReader(backlogFileName);
                        break;
                    }
                    if (m_backlogReader == null)
                        return null;
                }
                string batch = m_backlogReader.ReadLine();
                // End of file: the reader is closed, the file deleted, and the next file taken on
                // the following loop turn.
                if (batch == null)
                {
                    string pathName = m_backlogReader.PathName;
                    try
                    {
                        DisposeBacklogReader();
                    }
                    catch (Exception ex)
                    {
                        try { m_traceModule.TraceError("SplunkSender.UploadBacklog - Closing backlog file: '{0}' to Splunk: {1}", pathName, ex); } catch { }
                    }
                    try
                    {
                        File.Delete(pathName);
                    }
                    catch (Exception ex)
                    {
                        try { m_traceModule.TraceError("SplunkSender.UploadBacklog - Deleting backlog file: '{0}' to Splunk: {1}", pathName, ex); } catch { }
                    }
                    continue;
                }
                try
                {
                    using (HttpResponseMessage httpResponse = Post(batch))
                    {
                        // success;
                    }
                    // The resume position is saved only after a successful post, so a batch that
                    // failed is read again when the file is reopened.
                    m_backlogReader.WriteNextPos();
                }
                catch (TaskCanceledException)
                {
                    return null;
                }
                catch (Exception ex)
                {
                    try { m_traceModule.TraceError("SplunkSender.UploadBacklog - Error uploading backlog file: '{0}' to Splunk: {1}", m_backlogReader.PathName, ex); } catch { }
                    // In recovery mode, the failed batch is skipped in the file and returned for
                    // rewriting into a new backlog file. Otherwise the reader is closed, and a
                    // later call resumes from the saved position.
                    if (isRecovery)
                    {
                        m_backlogReader.WriteNextPos();
                        return batch;
                    }
                    DisposeBacklogReader();
                    return null;
                }
                // Live events take priority: after each replayed batch, a non-empty queue wakes
                // the worker and ends this call.
                if (!m_queue.IsEmpty)
                {
                    m_event.Set();
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Reads a backlog file one line, that is one batch, at a time, keeping the file open
        /// exclusively for reading and writing. Just after the 3-byte UTF-8 BOM, the header holds
        /// ✹, the byte offset of the next unsent line, and ✹. The constructor seeks there, and
        /// WriteNextPos rewrites it after each delivered line.
        /// </summary>
        private sealed class BacklogReader : IDisposable
        {
            private const string HeaderDelimiter = "✹";
            private const int BomLen = 3;
            private readonly string m_pathname;
            private FileStream m_stream;
            private int m_charPos;
            private int m_charLen;
            private readonly byte[] m_byteBuffer;
            private readonly char[] m_charBuffer;
            private long m_bytePos;
            public string PathName { get { return m_pathname; } }
            private readonly System.Text.Decoder m_decoder = Encoding.UTF8.GetDecoder();

            public BacklogReader(string pathname)
            {
                m_byteBuffer = new byte[16384];
                // Sized for the most chars a full byte buffer can decode to.
                m_charBuffer = new char[Encoding.UTF8.GetMaxCharCount(m_byteBuffer.Length)];
                m_pathname = pathname;
                m_stream = new FileStream(m_pathname, FileMode.Open, FileAccess.ReadWrite, FileShare.None, 16384, FileOptions.None);
                ReadNextPos();
            }

            private void ReadNextPos()
            {
                // Without a valid header, reading starts right after the BOM.
                long pos = BomLen;
                m_stream.Position = pos;
                // 25 bytes hold the two 3-byte UTF-8 delimiters plus the 19 digits of the largest
                // long.
                byte[] buf = new byte[25];
                m_stream.Read(buf, 0, buf.Length);
                string lengthString = Encoding.UTF8.GetString(buf);
                if (lengthString.StartsWith(HeaderDelimiter, StringComparison.Ordinal))
                {
                    int end = lengthString.IndexOf(HeaderDelimiter, 1, StringComparison.Ordinal);
                    if (end > 0)
                        pos = Convert.ToInt64(lengthString.Substring(1, end - 1), CultureInfo.InvariantCulture);
                }
                m_stream.Position = pos;
            }

            /// <summary>
            /// Rewrites the header in place and restores the read position. m_bytePos is the byte
            /// offset just past the last line ReadLine returned.
            /// </summary>
            public void WriteNextPos()
            {
                long currentPos = m_stream.Position;
                byte[] buf = Encoding.UTF8.GetBytes(HeaderDelimiter + m_bytePos.ToString() + HeaderDelimiter);
                m_stream.Position = BomLen;
                m_stream.Write(buf, 0, buf.Length);
                m_stream.Position = currentPos;
            }

            /// <summary>
            /// Returns the next line without its terminator, or null at end of file. \r, \n and
            /// \r\n each count as one break, and an unterminated last line is returned as well.
            /// m_bytePos advances by the line's UTF-8 bytes plus its terminator: the line abc with
            /// \r\n, starting at byte 100, leaves it at 105.
            /// </summary>
            public string ReadLine()
            {
                if (m_charPos == m_charLen && ReadBuffer() == 0)
                    return null;
                StringBuilder sb = null;
                do
                {
                    int index = m_charPos;
                    do
                    {
                        char ch = m_charBuffer[index];
                        if (ch == '\r' || ch == '\n')
                        {
                            string s = sb != null ? sb.Append(m_charBuffer, m_charPos, index - m_charPos).ToString() : new string(m_charBuffer, m_charPos, index - m_charPos);
                            m_bytePos += Encoding.UTF8.GetByteCount(m_charBuffer, m_charPos, index - m_charPos);
                            m_charPos = index + 1;
                            if (ch == '\r')
                            {
                                if (m_charPos < m_charLen || ReadBuffer() > 0)
                                {
                                    if (m_charBuffer[m_charPos] == '\n')
                                    {
                                        m_bytePos++;
                                        m_charPos++;
                                    }
                                }
                            }
                            m_bytePos++;
                            return s;
                        }
                    } while (++index < m_charLen);
                    // No break remains in this buffer, so its tail is kept and more is read.
                    index = m_charLen - m_charPos;
                    if (sb == null)
                        sb = new StringBuilder(index + 80);
                    sb.Append(m_charBuffer, m_charPos, index);
                } while (ReadBuffer() > 0);
                return sb.ToString();
            }

            /// <summary>
            /// Refills the char buffer from the current stream position and records that position
            /// in m_bytePos as the byte offset of the first char. It reads again while the decoder
            /// yields no chars, which happens when the bytes end inside a multi-byte sequence.
            /// Returns 0 at end of stream.
            /// </summary>
            private int ReadBuffer()
            {
                m_bytePos = m_stream.Position;
                int bytesRead = 0;
                m_charPos = m_charLen = 0;
                do
                {
                    bytesRead = m_stream.Read(m_byteBuffer, 0, m_byteBuffer.Length);
                    if (bytesRead == 0)
                        return 0;
                    m_charLen += m_decoder.GetChars(m_byteBuffer, 0, bytesRead, m_charBuffer, m_charLen);
                } while (m_charLen == 0);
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

        /// <summary>
        /// Log provider for backlog and folder-mode batch lines with the .SplunkBacklog default
        /// extension. Writing and file handling come from LogFileProvider.
        /// </summary>
        private class SplunkBacklogProvider : LogFileProvider
        {
            public static SplunkBacklogProvider Create(string name, string baseFileName = null, bool? appendMode = null, int? sizeLimit = null, int? trailCount = null, bool? processSafe = null)
            {
                return Create<SplunkBacklogProvider>(() => new SplunkBacklogProvider(name), name, baseFileName, appendMode, sizeLimit, trailCount, processSafe, null);
            }

            public SplunkBacklogProvider(string name) : base(name) { }

            /// <summary>
            /// Appends a line break to the builder itself, so each batch becomes one line that
            /// ReadLine returns whole. AppendJsonEncodedString and AppendJsonObject emit no raw
            /// line breaks. Callers clear the builder afterwards.
            /// </summary>
            public void WriteBatch(StringBuilder sb)
            {
                WriteFile(sb.AppendLine().ToString());
            }

            /// <summary>
            /// Rewrites a batch returned by UploadBacklog in recovery mode.
            /// </summary>
            public void WriteBatch(string line)
            {
                WriteFile(line + Environment.NewLine);
            }

            protected internal override string DefaultFileExtension
            {
                get { return ".SplunkBacklog"; }
            }
        }

        /// <summary>
        /// Set only at the end of Dispose(true).
        /// </summary>
        public bool IsDisposed { get { return m_isDisposed; } }
        private bool m_isDisposed;
        /// <summary>
        /// Lowers the reference count. Only the call that reaches zero takes the registry lock,
        /// removes the entry under its key and tears the instance down.
        /// </summary>
        public void Dispose()
        {
            if (Interlocked.Decrement(ref m_refCount) == 0)
            {
                try
                {
                    lock (s_instances)
                    {
                        // A GetInstance call that revived the instance meanwhile keeps it alive.
                        if (Volatile.Read(ref m_refCount) == 0)
                        {
                            string key = m_instanceKey;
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
        /// <summary>
        /// Dispose(false) returns at once, so the finalizer releases nothing; teardown happens only
        /// through the last Dispose.
        /// </summary>
        ~SplunkSender()
        {
            Dispose(false);
        }
        /// <summary>
        /// Stops the worker first, giving it up to 10 seconds, so the client, token source and
        /// backlog reader are idle when disposed. Each step's failure is traced, and the next step
        /// still runs.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposing)
                return;

            try
            {
                QueueExit(TimeSpan.FromSeconds(10));
            }
            catch (Exception ex)
            {
                try { m_traceModule.TraceError("SplunkSender.WorkerThread - Error: {0}", ex); } catch { }
            }
            try
            {
                DisposeHttpClient();
            }
            catch (Exception ex)
            {
                try { m_traceModule.TraceError("SplunkSender.WorkerThread - Error: {0}", ex); } catch { }
            }
            try
            {
                DisposeCancellationTokenSource();
            }
            catch (Exception ex)
            {
                try { m_traceModule.TraceError("SplunkSender.WorkerThread - Error: {0}", ex); } catch { }
            }
            try
            {
                DisposeBacklogReader();
            }
            catch (Exception ex)
            {
                try { m_traceModule.TraceError("SplunkSender.WorkerThread - Error: {0}", ex); } catch { }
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

        /// <summary>
        /// Fixed-size ring of the last maxSize values and their running total. m_size starts at 1
        /// so Average never divides by zero, and Average reads 0 before the first value.
        /// </summary>
        private struct MovingAverage
        {
            readonly long[] m_data;
            int m_tail;
            int m_size;
            long m_total;
            public MovingAverage(int maxSize)
            {
                m_data = new long[maxSize];
                m_tail = -1;
                m_size = 1;
                m_total = 0;
            }

            /// <summary>
            /// With size 60, the first value fills slot 0 with size 1, and each further value grows
            /// size until it reaches 60. After that the index wraps, and the oldest value is
            /// subtracted before being overwritten. Recording 5 then 3 gives a total of 8 and an
            /// Average of 4.
            /// </summary>
            public void Record(long value)
            {
                if (m_size < m_data.Length)
                {
                    if (m_tail >= 0)
                        m_size++;
                    m_tail++;
                }
                else
                {
                    m_tail = (m_tail + 1) % m_size;
                    m_total -= m_data[m_tail];
                }
                m_total += value;
                m_data[m_tail] = value;
            }

            /// <summary>
            /// Integer division truncates: values 1 and 2 average 1.
            /// </summary>
            public long Average { get { return m_total / m_size; } }

        }
    }
}
