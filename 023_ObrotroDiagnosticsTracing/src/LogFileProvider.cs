/*
 * Writes formatted trace lines to a UTF-8 log file that rolls over by size, keeping a set number
 * of timestamped trail files in one folder. Create or InitializeProvider reads the attributes and
 * resolves the folder and base name through BuildBaseFileName and ProcessBaseFileName. It then
 * sizes the char and byte buffers, can open a named cross-process mutex, and calls StartNewFile
 * while holding that mutex. Every trace method builds one line in InternalWrite and passes it to
 * WriteFile, which fills m_charBuffer, encodes it into m_byteBuffer and writes to m_stream. When
 * the stream reaches m_sizeLimit, StartNewFile closes it, deletes the oldest trail files and opens
 * the next file through OpenFile. With the mutex, every line is written at the file end and
 * flushed at once; without it, characters wait in the buffer until it fills, FlushFile runs or the
 * file rolls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Threading;

namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// The write path without the mutex takes no lock, and IsThreadSafe reports true only when
    /// m_writeMutex exists. So without the mutex, this class does not serialize concurrent writers
    /// to the shared char buffer and stream.
    /// </summary>
    public class LogFileProvider : CtxTraceListener, ITraceProvider, ITraceProviderInfo, ICdfProviderBackend, ITraceWriter
    {
        // Constructor attributes
        public const string AppendModeAttribute = "appendMode";
        public const string SizeLimitAttribute = "sizeLimit";
        public const string TrailCountAttribute = "trailCount";
        public const string BaseFilenameAttribute = "baseFilename";
        public const string ProcessSafeAttribute = "processSafe";
        public const string BufferSizeAttribute = "bufferSize";

        /// <summary>
        /// These are the attribute names returned by GetSupportedAttributes. "enabled" has no
        /// constant here and is not read by this class's InitializeProvider.
        /// </summary>
        internal static string[] SupportedAttributes = {
            "enabled",
            AppendModeAttribute,
            SizeLimitAttribute,
            TrailCountAttribute,
            BaseFilenameAttribute,
            ProcessSafeAttribute,
            BufferSizeAttribute
        };

        // Default for constructor attributes
        private const bool DefaultAppendMode = true;
        /// <summary>
        /// The default is 100 MiB, which is 104,857,600 bytes. The sizeLimit attribute is given in
        /// MiB and multiplied into bytes in InitializeProvider.
        /// </summary>
        private const long DefaultSizeLimit = 100 * 1024 * 1024;
        /// <summary>
        /// Acts as the "no rolling" marker. When m_sizeLimit equals it, StartNewFile skips
        /// archiving and uses the plain base name with no timestamp. It is chosen when the
        /// sizeLimit attribute is 0 or cannot be parsed, and it also caps large parsed values.
        /// </summary>
        private const long MaxSizeLimit = long.MaxValue - 1;

        private const int DefaulTrailCount = 2;
        /// <summary>
        /// Measured in characters, not bytes. InitializeProvider raises smaller configured values
        /// to 128 and uses this value when the attribute is absent or not numeric.
        /// </summary>
        public const int DefaultBufferSize = 16 * 1024;

        // File and Usage properties
        protected internal static readonly string ProcessId = Process.GetCurrentProcess().Id.ToString(CultureInfo.InvariantCulture);
        /// <summary>
        /// OpenFile writes this encoding's preamble (the UTF-8 byte order mark) only into files
        /// that are empty when opened.
        /// </summary>
        protected static readonly Encoding s_encoding = Encoding.UTF8;

        // File and Usage properties
        protected bool m_appendMode = DefaultAppendMode;
        /// <summary>
        /// Holds bytes, compared against m_stream.Length in WriteFile. InitializeProvider replaces
        /// it whenever the sizeLimit attribute is present.
        /// </summary>
        protected long m_sizeLimit = DefaultSizeLimit;
        protected int m_trailCount = DefaulTrailCount;

        /// <summary>
        /// Resolved against the current directory when the instance is constructed.
        /// BuildBaseFileName replaces it only when the resolved base file name carries a directory
        /// part.
        /// </summary>
        private string m_folderPath = DefaultFolderPath;
        private string m_baseFileName;

        /// <summary>
        /// Path.GetFullPath resolves "Logs" relative to the process's current working directory at
        /// the moment of the call.
        /// </summary>
        private static string DefaultFolderPath => Path.GetFullPath("Logs");

        public string FolderPath => m_folderPath;
        public string BaseFileNameWithoutExtension => m_baseFileName;
        public string BaseFileName => m_baseFileName + FileExtension;
        /// <summary>
        /// Gives the plain, unstamped path. StartNewFile uses exactly this name only when rolling
        /// is off.
        /// </summary>
        public string BaseFilePathName => Path.Combine(m_folderPath, m_baseFileName) + FileExtension;

        // File I/O
        protected Stream m_stream;
        /// <summary>
        /// A non-null mutex switches the class into cross-process mode. WriteFile then seeks to the
        /// end and flushes each line, OpenFile adds WriteThrough, StartNewFile always behaves as on
        /// init, and IsThreadSafe returns true.
        /// </summary>
        private Mutex m_writeMutex;

        /// <summary>
        /// Used when the configured base file name has no extension, or when no base file name
        /// attribute is given at all.
        /// </summary>
        protected internal virtual string DefaultFileExtension => ".log";

        public string FileExtension { get; protected set; }

        public override bool IsThreadSafe => m_writeMutex != null;

        /// <summary>
        /// Setting a new value deletes surplus trail files immediately rather than waiting for the
        /// next roll. Setting the current value does nothing, and a negative value throws.
        /// </summary>
        public int TrailCount
        {
            get { return m_trailCount; }
            set
            {
                if (m_trailCount == value)
                    return;
                if (value < 0)
                    throw new ArgumentOutOfRangeException("value", "TrailCount cannot be negative");
                m_trailCount = value;
                string archiveExtension = ArchiveExtension ?? FileExtension;
                // The pattern matches names of the form base.yyyy-MM-dd.HH.mm.ss followed by an
                // optional .fff and the archive extension, as built by StartNewFile. Archives use
                // ArchiveExtension when it is set, otherwise FileExtension.
                string[] sortedFiles = Directory.GetFiles(m_folderPath, m_baseFileName + ".????-??-??.??.??.*" + archiveExtension, SearchOption.TopDirectoryOnly);
                if (sortedFiles.Length != 0)
                {
                    // The timestamp parts are zero-padded and fixed in width, so a
                    // case-insensitive string sort puts the oldest file first.
                    Array.Sort(sortedFiles, StringComparer.CurrentCultureIgnoreCase);
                    // The extra 1 leaves room for a file yet to come. For example, 5 matching
                    // files with a new trail count of 2 give 1 + 5 - 2 = 4 deletions, leaving only
                    // the newest. With 2 files and a count of 3, the result is 0 and nothing is
                    // deleted.
                    int archivationFilesCount = 1 + sortedFiles.Length - m_trailCount;
                    for (int i = 0; i < archivationFilesCount; i++)
                    {
                        try
                        {
                            // A file that cannot be deleted, for example one still held open, is
                            // only traced. The loop moves on to the next candidate.
                            File.Delete(sortedFiles[i]);
                        }
                        catch (Exception ex)
                        {
                            TraceModules.System.TraceError(ex.ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns matching trail files with the oldest first, or an empty array when there are
        /// none. The active file is included when its name carries a timestamp and the archive
        /// extension.
        /// </summary>
        public string[] GetArchiveFiles()
        {
            string archiveExtension = ArchiveExtension ?? FileExtension;
            string[] sortedFiles = Directory.GetFiles(m_folderPath, m_baseFileName + ".????-??-??.??.??.*" + archiveExtension, SearchOption.TopDirectoryOnly);
            Array.Sort(sortedFiles, StringComparer.CurrentCultureIgnoreCase);
            return sortedFiles;
        }

        /// <summary>
        /// Returns true only when it lowered TrailCount to fit free disk space. It returns false
        /// when space suffices or the folder is not a drive-letter path, and it throws IOException
        /// when not even one more file fits.
        /// </summary>
        public bool CheckAvailableFreeSpace(long defaultAvgSize = 0, long diskSpaceSlack = 0)
        {
            string[] sortedFiles = GetArchiveFiles();
            int avgCount = 0;
            long fileTotalSize = 0;
            long avgFileSize;
            foreach (string item in sortedFiles)
            {
                // The active file is excluded by exact, case-sensitive string comparison, so only
                // closed trail files shape the average. Both names are built from the same folder
                // string in StartNewFile.
                if (FilePathName != item) // exclude active file
                {
                    var fi = new FileInfo(item);
                    fileTotalSize += fi.Length;
                    avgCount++;
                }
            }

            // With no archived bytes to average, the estimate falls back to defaultAvgSize, or to
            // m_sizeLimit when the caller passed 0.
            if (fileTotalSize == 0)
            {
                if (defaultAvgSize == 0)
                {
                    defaultAvgSize = m_sizeLimit;
                }
                avgFileSize = defaultAvgSize;
            }
            else
            {
                // avgCount is at least 1 here, because a nonzero total means at least one file was
                // counted.
                avgFileSize = fileTotalSize / avgCount;
            }

            // only for local disks <drive>:\< path >
            if (FolderPath.Length >= 2 && FolderPath[1] == ':')
            {
                var di = new DriveInfo(FolderPath[0].ToString());
                if (diskSpaceSlack == 0)
                {
                    // The default slack is 1 MiB, which is 1,048,576 bytes.
                    diskSpaceSlack = 1024 * 1024;
                }
                // For example, TrailCount 2 with an average of 10 MiB and 1 MiB of slack needs 21
                // MiB.
                long neededSize = TrailCount * avgFileSize + diskSpaceSlack;
                // Counts free space plus the space the archived files would give back if deleted,
                // minus two full size limits held back as headroom.
                long availableSpace = di.AvailableFreeSpace + fileTotalSize - 2 * m_sizeLimit;
                if (availableSpace < neededSize)
                {
                    // For example, 35 MiB available with a 10 MiB average gives 35 / 10 - 1 = 2.
                    // Integer division truncates, and the subtraction leaves a one-file margin.
                    int newTrailCount = (int)(availableSpace / avgFileSize) - 1;
                    if (newTrailCount < 0)
                    {
                        throw new IOException("There is not enough space on the disk.", (int)SystemErrors.ERROR_DISK_FULL);
                    }
                    // Assigning through the property, not the field, deletes the files beyond the
                    // new count right away.
                    TrailCount = newTrailCount;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Normalizes the value to start with a dot, so "zip" becomes ".zip". Null or empty resets
        /// it to null, and archives then share FileExtension.
        /// </summary>
        public string ArchiveExtension
        {
            get { return m_archiveExtension; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    m_archiveExtension = null;
                    return;
                }

                if (!value.StartsWith(".", StringComparison.Ordinal))
                {
                    value = "." + value;
                }

                m_archiveExtension = value;
            }
        }

        // File management
        public string FilePathName { get; private set; }

        /// <summary>
        /// Measured in characters. It stays 0 until InitializeProvider has run.
        /// </summary>
        public int BufferSize => m_bufferSize;

        public LogFileProvider()
        {
        }

        public LogFileProvider(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Supported public attributes.
        /// </summary>
        protected override string[] GetSupportedAttributes()
        {
            return SupportedAttributes;
        }

        /// <summary>
        /// sizeLimit is in MiB. Each supplied value is turned into an invariant-culture string and
        /// layered over the attribute source, and null arguments are passed to With as null.
        /// </summary>
        public static LogFileProvider Create(string name,
                        string baseFileName = null,
                        bool? appendMode = null,
                        int? sizeLimit = null,
                        int? trailCount = null,
                        bool? processSafe = null,
                        int? bufferSize = null)
        {
            // create object using construct default action.
            return Create(
                new ValueAction<LogFileProvider>(() => new LogFileProvider(name)),
                name, baseFileName, appendMode, sizeLimit, trailCount, processSafe, bufferSize);
        }

        /// <summary>
        /// If an instance with this name is already registered, it is returned as-is and none of
        /// the arguments are applied. The cast throws InvalidCastException if that instance is not
        /// a TProvider.
        /// </summary>
        protected static TProvider Create<TProvider>(
                        ValueAction<TProvider> construct,
                        string name,
                        string baseFileName = null,
                        bool? appendMode = null,
                        int? sizeLimit = null,
                        int? trailCount = null,
                        bool? processSafe = null,
                        int? bufferSize = null,
                        SettingGetter settingGetter = null)
            where TProvider: LogFileProvider
        {
            CtxTraceListener provider;
            if (LookupInstance<CtxTraceListener>(name, out provider))
            {
                return (TProvider)provider;
            }

            if (construct == null)
            {
                throw new ArgumentNullException("construct");
            }

            // The factory delegate runs only when no instance with this name exists yet.
            TProvider tp = construct();

            SettingGetterContext context = new SettingGetterContext(tp, settingGetter
                    .With(BaseFilenameAttribute, baseFileName)
                    .With(ProcessSafeAttribute, processSafe == null ? null : processSafe.Value.ToString(CultureInfo.InvariantCulture))
                    .With(AppendModeAttribute, appendMode == null ? null : appendMode.Value.ToString(CultureInfo.InvariantCulture))
                    .With(SizeLimitAttribute, sizeLimit == null ? null : sizeLimit.Value.ToString(CultureInfo.InvariantCulture))
                    .With(TrailCountAttribute, trailCount == null ? null : trailCount.Value.ToString(CultureInfo.InvariantCulture))
                    .With(BufferSizeAttribute, bufferSize == null ? null : bufferSize.Value.ToString(CultureInfo.InvariantCulture))
                );
            // Passes false as isListener, so the instance is set up as a provider rather than as a
            // configured listener.
            tp.InitializeProvider(context, false);

            return tp;
        }

        /// <summary>
        /// Provider initialization based on attributes in app settings
        /// </summary>
        protected internal override CtxTraceListener InitializeProvider(SettingGetterContext context, bool isListener)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            lock (SyncRoot)
            {
                // The whole body runs only while m_initialized is false, so configuration is
                // applied at most once per instance.
                if (!m_initialized)
                {
                    base.InitializeProvider(context, isListener);

                    // load file configuration
                    string value = context.GetAttribute(AppendModeAttribute);
                    if (value != null)
                    {
                        // TryParse writes false into the field when parsing fails. So an invalid
                        // value turns append mode off instead of keeping the default of true.
                        bool.TryParse(value, out m_appendMode);
                    }

                    value = context.GetAttribute(SizeLimitAttribute);
                    if (value != null)
                    {
                        long size;
                        // For example, "10" becomes 10 * 1024 * 1024 = 10,485,760 bytes. A value
                        // of "0" or a non-numeric value selects MaxSizeLimit, which turns rolling
                        // off.
                        m_sizeLimit = long.TryParse(value, out size) && size != 0
                            ? Math.Min(size * 1024 * 1024, MaxSizeLimit)
                            : MaxSizeLimit;
                    }

                    value = context.GetAttribute(TrailCountAttribute);
                    if (value != null)
                    {
                        // A non-numeric value sets the trail count to 0, because TryParse writes 0
                        // on failure.
                        int.TryParse(value, out m_trailCount);
                    }

                    // The name is resolved only once, so later calls cannot change the folder or
                    // base name of an initialized instance.
                    if (m_baseFileName == null)
                    {
                        BuildBaseFileName(context);
                    }

                    // load process safe configuration
                    bool processSafe = true;
                    value = context.GetAttribute(ProcessSafeAttribute);
                    if (value != null)
                    {
                        bool.TryParse(value, out processSafe);
                    }

                    value = context.GetAttribute(BufferSizeAttribute);
                    int bufferSize;
                    if (value != null && int.TryParse(value, out bufferSize))
                    {
                        // Values below 128 characters are raised to 128.
                        if (bufferSize < 128)
                            bufferSize = 128;

                        m_bufferSize = bufferSize;
                    }
                    else
                    {
                        m_bufferSize = DefaultBufferSize;
                    }

                    // The encoder keeps state between GetBytes calls made with flush set to false.
                    // This lets a surrogate pair split across two buffer fills encode correctly.
                    m_encoder = s_encoding.GetEncoder();
                    m_charBuffer = new char[m_bufferSize];
                    // The byte buffer is sized for the worst case of a full char buffer, so no
                    // single GetBytes call can overflow it.
                    m_byteBuffer = new byte[s_encoding.GetMaxByteCount(m_bufferSize)];
                    // m_charLen marks the fill point at which WriteFile encodes and empties the
                    // char buffer.
                    m_charLen = m_bufferSize;

                    // Monitor locks are reentrant, so taking SyncRoot again on the same thread
                    // does not block.
                    lock (SyncRoot)
                    {
                        if (processSafe && m_writeMutex == null)
                        {
                            // The name comes from the full folder path plus the base name, so
                            // every process logging to the same base file shares one mutex. For
                            // example, folder C:\Logs and base App give "C:_Logs_App_WriteMutex".
                            Mutex mutex = OpenOrCreateMutex(BuildObjectName(Path.Combine(Path.GetFullPath(m_folderPath), m_baseFileName), "WriteMutex"));
                            Interlocked.Exchange(ref m_writeMutex, mutex);
                        }

                        try
                        {
                            if (m_writeMutex != null)
                            {
                                // The mutex is held while StartNewFile prunes, picks and opens a
                                // file, so two processes cannot prune or choose the active file at
                                // the same time.
                                m_writeMutex.WaitOne();
                            }

                            // create log file and remove archived ones to acomodate new trail count while the configuration is loading
                            StartNewFile(true);
                        }
                        catch (Exception ex)
                        {
                            TraceModules.System.TraceError(ex.ToString());
                            // The error is traced and then rethrown, so a failed first open still
                            // fails initialization.
                            throw;
                        }
                        finally
                        {
                            if (m_writeMutex != null)
                            {
                                m_writeMutex.ReleaseMutex();
                            }
                        }
                    }
                }
            }
            return this;
        }

        /// <summary>
        /// An explicit attribute gives the extension, the folder and the name. Without it, the name
        /// falls back to the module name, then the last null-separated part of Name, then "Log".
        /// </summary>
        internal void BuildBaseFileName(SettingGetterContext context)
        {
            string baseFileName = context.GetAttribute(BaseFilenameAttribute);
            if (baseFileName != null)
            {
                // For example, "Logs/App.txt" gives ".txt". A name without an extension falls back
                // to DefaultFileExtension.
                FileExtension = Path.GetExtension(baseFileName);
                if (string.IsNullOrEmpty(FileExtension))
                {
                    FileExtension = DefaultFileExtension; // Force default file extension
                }
                else
                {
                    if (!FileExtension.StartsWith(".", StringComparison.Ordinal))
                        FileExtension = "." + FileExtension;
                }

                string fileName = ProcessBaseFileName(baseFileName);
                // ProcessBaseFileName always returns a rooted path with the extension stripped, so
                // the file name part here is the bare base name.
                m_baseFileName = Path.GetFileName(fileName);

                string dirName = Path.GetDirectoryName(fileName);
                if (!string.IsNullOrEmpty(dirName))
                {
                    // The folder changes only when the resolved path has a directory part.
                    // Otherwise the earlier folder, by default the full path of "Logs", stays.
                    m_folderPath = dirName;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(m_baseFileName))
                {
                    FileExtension = DefaultFileExtension;
                    if (string.IsNullOrWhiteSpace(m_moduleName))
                    {
                        // For example, a Name of "a\0b" gives "b". An empty or whitespace-only
                        // last part gives "Log".
                        string[] parts = Name.Split('\0');
                        string defaultBaseFileName = parts.LastOrDefault();
                        if (string.IsNullOrWhiteSpace(defaultBaseFileName))
                            m_baseFileName = "Log";
                        else
                            m_baseFileName = defaultBaseFileName;
                    }
                    else
                    {
                        m_baseFileName = m_moduleName;
                    }
                }
            }
        }

        /// <summary>
        /// Expands the placeholder tokens, removes a trailing FileExtension and roots relative
        /// results under the entry assembly's folder. The returned path is still without its
        /// extension.
        /// </summary>
        private string ProcessBaseFileName(string baseFileName)
        {
            // replace invalid path chars
            baseFileName = baseFileName.Replace('/', Path.DirectorySeparatorChar);

            Process currentProcess = Process.GetCurrentProcess();
            ProcessModule mainModule = currentProcess.MainModule;

            baseFileName = baseFileName.Replace("{ModuleName}", m_moduleName);
            baseFileName = baseFileName.Replace("{ProcessFolder}", Path.GetDirectoryName(mainModule.FileName));

            // Assembly.GetEntryAssembly() returns null when called from methods with [ClassInitialize] attributes
            Assembly entryAssembly = Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly();
            baseFileName = baseFileName.Replace("{EntryAssemblyFolder}", Path.GetDirectoryName(entryAssembly.Location));

            // {ProcessName} keeps the executable's extension, while {ProcessNameWithoutExtension}
            // drops it.
            baseFileName = baseFileName.Replace("{ProcessName}", mainModule.ModuleName);
            baseFileName = baseFileName.Replace("{ProcessNameWithoutExtension}", System.IO.Path.GetFileNameWithoutExtension(mainModule.ModuleName));
            baseFileName = baseFileName.Replace("{ProcessId}", currentProcess.Id.ToString(CultureInfo.InvariantCulture));

            if (baseFileName.Contains("{AppDomain}"))
            {
                string appDomainName = AppDomain.CurrentDomain.FriendlyName;
                // These are the characters to replace: the colon plus every invalid path
                // character. Only the keys are read; the bool values are never used.
                var forbiddenChars = new Dictionary<char, bool> { { ':', false } };
                char[] invalidPathChars = Path.GetInvalidPathChars();
                foreach (char invalidPathChar in invalidPathChars)
                    forbiddenChars.Add(invalidPathChar, true);

                unsafe
                {
                    fixed (char* ppAppDomainName = appDomainName)
                        for (int i = appDomainName.Length - 1; i >= 0; i--)
                        {
                            if (forbiddenChars.ContainsKey(ppAppDomainName[i]))
                                ppAppDomainName[i] = '_';
                        }
                }

                // The domain name has already had its forbidden characters replaced with
                // underscores before it is put in the path.
                baseFileName = baseFileName.Replace("{AppDomain}", appDomainName);
            }

            // FileExtension is set before this method runs, so the match is case-insensitive. For
            // example, "App.LOG" with ".log" becomes "App", and StartNewFile adds the extension
            // back later.
            if (!string.IsNullOrEmpty(FileExtension) && baseFileName.EndsWith(FileExtension, StringComparison.OrdinalIgnoreCase))
            {
                baseFileName = baseFileName.Substring(0, baseFileName.Length - FileExtension.Length);
            }

            // A relative name resolves against the entry assembly's folder, not the current
            // directory. For example, "Logs\App" ends up under that folder.
            if (!Path.IsPathRooted(baseFileName))
            {
                baseFileName = Path.Combine(Path.GetDirectoryName(entryAssembly.Location), baseFileName);
            }

            return baseFileName;
        }

        /// <summary>
        /// Returns the active file of the first LogFileProvider found in the collection, or null
        /// when there is none.
        /// </summary>
        public static string GetLogFile(TraceListenerCollection listeners)
        {
            if (listeners == null)
                throw new ArgumentNullException("listeners");

            foreach (TraceListener l in listeners)
            {
                LogFileProvider fileListener = l as LogFileProvider;
                if (fileListener != null)
                {
                    return fileListener.FilePathName;
                }
            }
            return null;
        }

        /// <summary>
        /// Raised by StartNewFile before trail files are pruned, only when rolling is on.
        /// Exceptions thrown by handlers are traced and do not stop the roll.
        /// </summary>
        public event EventHandler<EventArgs> ArchiveFile;

        protected virtual void OnArchiveFile()
        {
            // The delegate is copied first, so a handler removed on another thread cannot leave a
            // null to invoke.
            EventHandler<EventArgs> handler = ArchiveFile;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Returns true when the opened file was empty and received a preamble. isInit true keeps
        /// trailCount files and may reuse the newest one; false deletes one more to leave room for
        /// the new file. With the mutex, init behavior is always used, so each process rejoins the
        /// newest file another process may have started.
        /// </summary>
        protected virtual bool StartNewFile(bool isInit)
        {
            if (m_writeMutex != null)
            {
                isInit = true;
            }

            lock (SyncRoot)
            {
                if (m_stream != null)
                {
                    try
                    {
                        // Only bytes already given to the stream are written on close. Callers in
                        // WriteFile encode pending characters before calling this method.
                        m_stream.Close();
                    }
                    finally
                    {
                        m_stream = null;
                    }
                }
            }

            bool writePreamble = false;

            try
            {
                // CreateDirectory does nothing when the folder already exists.
                Directory.CreateDirectory(m_folderPath);
                if (m_sizeLimit != MaxSizeLimit)
                {
                    try
                    {
                        OnArchiveFile();
                    }
                    catch (Exception ex)
                    {
                        TraceModules.System.TraceError(ex.ToString());
                    }

                    string archiveExtension = ArchiveExtension ?? FileExtension;
                    string[] allFiles = Directory.GetFiles(m_folderPath, m_baseFileName + ".????-??-??.??.??.*" + archiveExtension, SearchOption.TopDirectoryOnly);
                    // The active file is added when the pattern missed it, for example because
                    // ArchiveExtension differs from FileExtension. That way it is counted and can
                    // be deleted like the other trail files.
                    if (FilePathName != null && -1 == Array.FindLastIndex(allFiles, (file) => string.Equals(FilePathName, file, StringComparison.OrdinalIgnoreCase)))
                    {
                        int index = allFiles.Length;
                        Array.Resize(ref allFiles, index + 1);
                        allFiles[index] = FilePathName;
                    }
                    // Cleared so a file is chosen again below: either the reused newest file or a
                    // freshly stamped name.
                    FilePathName = null;

                    if (allFiles.Length != 0)
                    {
                        Array.Sort(allFiles, StringComparer.CurrentCultureIgnoreCase);
                        // For a roll (isInit false) with 3 files and a trail count of 2, 3 - 2 + 1
                        // = 2 are deleted, leaving one old file plus the new one. On init, 3 - 2 =
                        // 1 is deleted, and the newest may be reused.
                        int archivationFilesCount = allFiles.Length - m_trailCount;
                        if (!isInit) archivationFilesCount++;

                        for (int i = 0; i < archivationFilesCount; i++)
                        {
                            try
                            {
                                File.Delete(allFiles[i]);
                            }
                            catch (Exception ex)
                            {
                                TraceModules.System.TraceError(ex.ToString());
                            }
                        }

                        if (isInit)
                        {
                            // After sorting, the last entry is the newest file. It is reused only
                            // if it still exists and is below the limit, so a trail count of 0
                            // never reuses a deleted file.
                            string lastFileName = allFiles[allFiles.Length - 1];
                            var fi = new FileInfo(lastFileName);
                            if (fi.Exists && fi.Length < m_sizeLimit)
                            {
                                FilePathName = lastFileName;
                            }
                        }
                    }

                    if (FilePathName == null)
                    {
                        // The first try uses a stamp with one-second resolution. If that name is
                        // already taken, the loop switches to millisecond stamps until it finds an
                        // unused name.
                        string dateString = m_sizeLimit != MaxSizeLimit ? DateTime.UtcNow.ToString(".yyyy-MM-dd.HH.mm.ss", CultureInfo.InvariantCulture) : string.Empty;
                        FilePathName = Path.Combine(m_folderPath, m_baseFileName) + dateString + FileExtension;

                        while (File.Exists(FilePathName))
                        {
                            dateString = m_sizeLimit != MaxSizeLimit ? DateTime.UtcNow.ToString(".yyyy-MM-dd.HH.mm.ss.fff", CultureInfo.InvariantCulture) : string.Empty;
                            FilePathName = Path.Combine(m_folderPath, m_baseFileName) + dateString + FileExtension;
                        }
                    }
                }
                else
                {
                    // With rolling off, every start writes to the single unstamped file, and no
                    // pruning or archive event takes place.
                    FilePathName = Path.Combine(m_folderPath, m_baseFileName) + FileExtension;
                }
            }
            finally
            {
                // OpenFile runs in the finally block, so a stream is opened even when pruning
                // threw. The earlier exception still propagates after it.
                writePreamble = OpenFile();
            }

            return writePreamble;
        }

        /// <summary>
        /// Opens FilePathName for writing with FileShare.ReadWrite, so readers and other processes
        /// can use the same file. Append mode keeps existing content; otherwise the file is
        /// truncated.
        /// </summary>
        private bool OpenFile()
        {
            var openMode = m_appendMode ? FileMode.Append : FileMode.Create;
            var options = m_writeMutex == null ? FileOptions.SequentialScan : FileOptions.SequentialScan | FileOptions.WriteThrough;
            FileStream fs = new FileStream(FilePathName, openMode, FileAccess.Write, FileShare.ReadWrite, m_bufferSize, options);

            // The preamble goes only into empty files, so appending never puts a byte order mark
            // in the middle of a file. In truncate mode every open writes it.
            bool writePreamble = fs.Length == 0;
            if (writePreamble)
            {
                byte[] preamble = s_encoding.GetPreamble();
                // write preamble
                fs.Write(preamble, 0, preamble.Length);
                fs.Flush();
            }

            m_stream = fs;

            return writePreamble;
        }

        /// <summary>
        /// Flushes and closes the file, then runs the action while no stream is open. If the action
        /// returns true, the same file is reopened; if it returns false or throws, a new trail file
        /// is started. An exception from the action still propagates after the roll.
        /// </summary>
        public bool CloseAndReopen(CloseAndReopenAction action)
        {
            if (action == null)
                throw new ArgumentNullException("action");

            lock (SyncRoot)
            {
                // Throws ObjectDisposedException if no stream is open.
                if (m_stream == null)
                    throw new ObjectDisposedException(GetType().FullName, "File is already closed");

                bool success = false;
                try
                {
                    FlushFile();
                    // close
                    try
                    {
                        m_stream.Close();
                    }
                    finally
                    {
                        m_stream = null;
                    }
                    // user action
                    success = action();
                }
                finally
                {
                    if (success)
                    {
                        // open previus file
                        try
                        {
                            // This reopens FilePathName unchanged; StartNewFile is not used on
                            // this path.
                            OpenFile();
                        }
                        catch (Exception ex)
                        {
                            TraceModules.System.TraceError(ex.ToString());
                            // start new trail file (this method calls OpenFile at the end)
                            StartNewFile(false);
                        }
                    }
                    else
                    {
                        // start new trail file (this method calls OpenFile at the end)
                        StartNewFile(false);
                    }
                }
                return success;
            }
        }

        /// <summary>
        /// Stamps the line with the current UTC time and the category name. eventCache and source
        /// are not written.
        /// </summary>
        public override void ListenerWrite(TraceEventCache eventCache, string source, TraceCategory traceCategory, string message)
        {
            InitializeListenerIfNeeded();
            InternalWrite(DateTime.UtcNow, m_moduleName, traceCategory.Name, message);
        }

        #region ITraceWriter implementation

        /// <summary>
        /// These interface methods use the caller's timestamp. threadId and processorNumber are
        /// accepted but not written to the line.
        /// </summary>
        void ITraceWriter.TraceVerbose(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
        {
            InternalWrite(time, m_moduleName, "Verbose", message, traceContext.InternalToString());
        }

        void ITraceWriter.TraceInformation(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
        {
            InternalWrite(time, m_moduleName, "Information", message, traceContext.InternalToString());
        }

        void ITraceWriter.TraceWarning(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
        {
            InternalWrite(time, m_moduleName, "Warning", message, traceContext.InternalToString());
        }

        void ITraceWriter.TraceError(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
        {
            InternalWrite(time, m_moduleName, "Error", message, traceContext.InternalToString());
        }

        #endregion

        /// <summary>
        /// Every public overload stamps the line with DateTime.UtcNow. The format overloads use the
        /// invariant culture, so output does not depend on the thread's culture.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(string message)
        {
            DateTime timeStamp = DateTime.UtcNow;
            InternalWrite(timeStamp, m_moduleName, "Verbose", message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(string format, params object[] args)
        {
            DateTime timeStamp = DateTime.UtcNow;
            InternalWrite(timeStamp, m_moduleName, "Verbose", string.Format(CultureInfo.InvariantCulture, format, args));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(string message)
        {
            DateTime timeStamp = DateTime.UtcNow;
            InternalWrite(timeStamp, m_moduleName, "Information", message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(string format, params object[] args)
        {
            DateTime timeStamp = DateTime.UtcNow;
            InternalWrite(timeStamp, m_moduleName, "Information", string.Format(CultureInfo.InvariantCulture, format, args));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(string message)
        {
            DateTime timeStamp = DateTime.UtcNow;
            InternalWrite(timeStamp, m_moduleName, "Warning", message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(string format, params object[] args)
        {
            DateTime timeStamp = DateTime.UtcNow;
            InternalWrite(timeStamp, m_moduleName, "Warning", string.Format(CultureInfo.InvariantCulture, format, args));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(string message)
        {
            DateTime timeStamp = DateTime.UtcNow;
            InternalWrite(timeStamp, m_moduleName, "Error", message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(string format, params object[] args)
        {
            DateTime timeStamp = DateTime.UtcNow;
            InternalWrite(timeStamp, m_moduleName, "Error", string.Format(CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// When the argument is left out, the compiler passes the calling member's name as the
        /// message.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit([CallerMemberName] string message = "")
        {
            DateTime timeStamp = DateTime.UtcNow;
            InternalWrite(timeStamp, m_moduleName, "EntryExit", message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(string format, params object[] args)
        {
            DateTime timeStamp = DateTime.UtcNow;
            InternalWrite(timeStamp, m_moduleName, "EntryExit", string.Format(CultureInfo.InvariantCulture, format, args));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(string message)
        {
            DateTime timeStamp = DateTime.UtcNow;
            InternalWrite(timeStamp, m_moduleName, "Performance", message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(string format, params object[] args)
        {
            DateTime timeStamp = DateTime.UtcNow;
            InternalWrite(timeStamp, m_moduleName, "Performance", string.Format(CultureInfo.InvariantCulture, format, args));
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(TC traceContext, string message)
        {
            DateTime timeStamp = DateTime.UtcNow;
            InternalWrite(timeStamp, m_moduleName, "Verbose", message, traceContext.InternalToString());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(TC traceContext, string format, params object[] args)
        {
            DateTime timeStamp = DateTime.UtcNow;
            InternalWrite(timeStamp, m_moduleName, "Verbose", string.Format(CultureInfo.InvariantCulture, format, args), traceContext.InternalToString());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(TC traceContext, string message)
        {
            DateTime timeStamp = DateTime.UtcNow;
            InternalWrite(timeStamp, m_moduleName, "Information", message, traceContext.InternalToString());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(TC traceContext, string format, params object[] args)
        {
            DateTime timeStamp = DateTime.UtcNow;
            InternalWrite(timeStamp, m_moduleName, "Information", string.Format(CultureInfo.InvariantCulture, format, args), traceContext.InternalToString());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(TC traceContext, string message)
        {
            DateTime timeStamp = DateTime.UtcNow;
            InternalWrite(timeStamp, m_moduleName, "Warning", message, traceContext.InternalToString());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(TC traceContext, string format, params object[] args)
        {
            DateTime timeStamp = DateTime.UtcNow;
            InternalWrite(timeStamp, m_moduleName, "Warning", string.Format(CultureInfo.InvariantCulture, format, args), traceContext.InternalToString());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(TC traceContext, string message)
        {
            DateTime timeStamp = DateTime.UtcNow;
            InternalWrite(timeStamp, m_moduleName, "Error", message, traceContext.InternalToString());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(TC traceContext, string format, params object[] args)
        {
            DateTime timeStamp = DateTime.UtcNow;
            InternalWrite(timeStamp, m_moduleName, "Error", string.Format(CultureInfo.InvariantCulture, format, args), traceContext.InternalToString());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(TC traceContext, [CallerMemberName] string message = "")
        {
            DateTime timeStamp = DateTime.UtcNow;
            InternalWrite(timeStamp, m_moduleName, "EntryExit", message, traceContext.InternalToString());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(TC traceContext, string format, params object[] args)
        {
            DateTime timeStamp = DateTime.UtcNow;
            InternalWrite(timeStamp, m_moduleName, "EntryExit", string.Format(CultureInfo.InvariantCulture, format, args), traceContext.InternalToString());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(TC traceContext, string message)
        {
            DateTime timeStamp = DateTime.UtcNow;
            InternalWrite(timeStamp, m_moduleName, "Performance", message, traceContext.InternalToString());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(TC traceContext, string format, params object[] args)
        {
            DateTime timeStamp = DateTime.UtcNow;
            InternalWrite(timeStamp, m_moduleName, "Performance", string.Format(CultureInfo.InvariantCulture, format, args), traceContext.InternalToString());
        }

        /// <summary>
        /// Builds one line in the form "[yyyy/MM/dd HH:mm:ss.fffffff] [module] [Category] message
        /// [metadata]" followed by Environment.NewLine. The metadata part appears only when
        /// metadata is not null. The time is formatted exactly as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected internal void InternalWrite(DateTime time, string moduleName, string traceCategory, string message, string metadata = null)
        {
            StringBuilder buffer = ThreadStaticStringBuilder.GetLocal("[", 512);
            buffer.Append(time.ToString("yyyy/MM/dd HH:mm:ss.fffffff", CultureInfo.InvariantCulture));
            buffer.Append("] [");
            buffer.Append(moduleName);
            buffer.Append("] [");
            buffer.Append(traceCategory);
            buffer.Append("] ");
            buffer.Append(message);
            if (metadata != null)
            {
                buffer.Append(" [");
                buffer.Append(metadata);
                buffer.Append(']');
            }
            buffer.Append(Environment.NewLine);
            WriteFile(ThreadStaticStringBuilder.ReleaseLocalToString(buffer));
        }

        /// <summary>
        /// No exception leaves this method except one thrown by HandleIOException itself. Disk-full
        /// IO errors may lower TrailCount, and every other error is traced and dropped.
        /// </summary>
        protected void WriteFile(string line)
        {
            try
            {
                int n = line.Length;
                int i = 0;
                // Without the mutex, characters collect in m_charBuffer. Bytes reach the stream
                // only when the buffer fills, the size check rolls the file, or FlushFile runs.
                if (m_writeMutex == null)
                {
                    // write line to text buffer
                    while (n > 0)
                    {
                        int left, index;
                        if (m_charPos == m_charLen)
                        {
                            // The buffer is full, so it is encoded and written whole. flush false
                            // keeps the encoder's state for a high surrogate left at the end.
                            int count = m_encoder.GetBytes(m_charBuffer, 0, m_charPos, m_byteBuffer, 0, false);
                            m_charPos = 0;

                            if (count > 0)
                            {
                                m_stream.Write(m_byteBuffer, 0, count);
                            }
                        }
                        // Copies as much of the line as fits. For example, with a capacity of 128,
                        // 100 characters pending and a 50-character line, 28 are copied now. The
                        // next pass empties the buffer and copies the remaining 22.
                        left = m_charLen - m_charPos;
                        if (left > n)
                            left = n;
                        index = m_charPos;
                        line.CopyTo(i, m_charBuffer, index, left);
                        m_charPos += left;

                        i += left;
                        n -= left;
                    }
                    long size = m_sizeLimit;
                    // m_stream.Length counts only bytes already written, not buffered characters,
                    // so the roll can happen a little after the limit is crossed.
                    if (size > 0L && m_stream.Length >= size)
                    {
                        // Flush buffer before archive
                        if (m_charPos > 0)
                        {
                            int count = m_encoder.GetBytes(m_charBuffer, 0, m_charPos, m_byteBuffer, 0, false);
                            m_charPos = 0;
                            if (count > 0)
                            {
                                m_stream.Write(m_byteBuffer, 0, count);
                            }
                        }
                        StartNewFile(false);
                    }
                }
                else
                {
                    // SyncRoot serializes threads in this process, and the mutex serializes the
                    // processes that share the file.
                    lock (SyncRoot)
                    {
                        try
                        {
                            m_writeMutex.WaitOne();
                            // Another process may have appended since this process last wrote, so
                            // each line starts at the current end of the file.
                            m_stream.Seek(0, SeekOrigin.End);

                            // write line to text buffer
                            while (n > 0)
                            {
                                int left;

                                if (m_charPos == m_charLen)
                                {
                                    int count = m_encoder.GetBytes(m_charBuffer, 0, m_charPos, m_byteBuffer, 0, false);
                                    m_charPos = 0;

                                    if (count > 0)
                                    {
                                        m_stream.Write(m_byteBuffer, 0, count);
                                    }
                                }
                                left = m_charLen - m_charPos;
                                if (left > n)
                                    left = n;
                                line.CopyTo(i, m_charBuffer, m_charPos, left);
                                m_charPos += left;

                                i += left;
                                n -= left;
                            }

                            // Flush buffer
                            if (m_charPos > 0)
                            {
                                int count = m_encoder.GetBytes(m_charBuffer, 0, m_charPos, m_byteBuffer, 0, false);
                                m_charPos = 0;
                                if (count > 0)
                                {
                                    m_stream.Write(m_byteBuffer, 0, count);
                                }
                            }

                            // The file rolls once its length reaches the limit. With rolling off,
                            // MaxSizeLimit is too large for the length to reach in practice.
                            if (m_stream.Length >= m_sizeLimit)
                            {
                                StartNewFile(false);
                            }
                            else
                            {
                                m_stream.Flush();
                            }
                        }
                        finally
                        {
                            try
                            {
                                // A failed release is traced rather than thrown, so the original
                                // write error, if any, reaches the outer catch.
                                m_writeMutex.ReleaseMutex();
                            }
                            catch (Exception ex)
                            {
                                TraceModules.System.TraceError(ex.ToString());
                            }
                        }
                    }
                }
            }
            catch (IOException hex)
            {
                // Only disk-full errors are treated as handled, and those are not traced. Every
                // other IO error is traced.
                if (!HandleIOException(hex))
                {
                    TraceModules.System.TraceError(hex.ToString());
                }
            }
            catch (Exception ex)
            {
                TraceModules.System.TraceError(ex.ToString());
            }
        }

        /// <summary>
        /// Encodes and writes pending characters. In cross-process mode WriteFile already empties
        /// the buffer after every line, so this path normally finds nothing pending.
        /// </summary>
        protected internal void FlushFile()
        {
            try
            {
                if (m_writeMutex == null)
                {
                    // Flush buffer
                    if (m_charPos > 0)
                    {
                        int count = m_encoder.GetBytes(m_charBuffer, 0, m_charPos, m_byteBuffer, 0, false);
                        m_charPos = 0;
                        if (count > 0)
                        {
                            m_stream.Write(m_byteBuffer, 0, count);
                            m_stream.Flush();
                        }
                    }
                }
                else if (m_charPos > 0)
                {
                    try
                    {
                        m_writeMutex.WaitOne();
                        m_stream.Seek(0, SeekOrigin.End);

                        // Flush buffer
                        int count = m_encoder.GetBytes(m_charBuffer, 0, m_charPos, m_byteBuffer, 0, false);
                        m_charPos = 0;
                        if (count > 0)
                        {
                            m_stream.Write(m_byteBuffer, 0, count);
                            m_stream.Flush();
                        }
                    }
                    finally
                    {
                        m_writeMutex.ReleaseMutex();
                    }
                }
            }
            catch (IOException hex)
            {
                if (!HandleIOException(hex))
                {
                    TraceModules.System.TraceError(hex.ToString());
                }
            }
            catch (Exception ex)
            {
                TraceModules.System.TraceError(ex.ToString());
            }
        }

        protected bool HandleIOException(IOException ioException)
        {
            // Compares the low 16 bits of HResult, where the Win32 error code sits, with the
            // disk-full code.
            if (ioException != null && (ioException.HResult & 0xffff) == (int)SystemErrors.ERROR_DISK_FULL) // out of space
            {
                // If even one more file would not fit, CheckAvailableFreeSpace throws IOException.
                // Because this runs inside the catch blocks of WriteFile or FlushFile, that
                // exception leaves those methods.
                if (CheckAvailableFreeSpace())
                {
                    TraceModules.System.TraceWarning(new TC(), "CdfCaptureService.ArchiverThread - Lowered TrailCount to: {0}", TrailCount);
                }
                // Disk-full errors are reported as handled whether or not TrailCount was actually
                // lowered.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Under SyncRoot, it makes sure listener setup has run before writing out any pending
        /// characters. Every failure is traced and swallowed.
        /// </summary>
        public override void Flush()
        {
            try
            {
                lock (SyncRoot)
                {
                    InitializeListenerIfNeeded();
                    FlushFile();
                }
            }
            catch (Exception ex)
            {
                TraceModules.System.TraceError(ex.ToString());
            }
        }

        /// <summary>
        /// Opens the named mutex if another process already created it. Otherwise it creates the
        /// mutex unowned, and on Windows grants Everyone modify and synchronize rights so processes
        /// running under other accounts can open and wait on it.
        /// </summary>
        private static Mutex OpenOrCreateMutex(string mutexName)
        {
            const MutexRights rights = MutexRights.Modify | MutexRights.Synchronize;
            Mutex mutex;

            // Try to open existing mutex.
            if (!Mutex.TryOpenExisting(mutexName, out mutex))
            {
                // Mutex access rules exist only on Windows.
                if (!Os.IsWindows)
                    return new Mutex(false, mutexName);

                // Allow Everyone to read and modify contents and control the mutex
                var mutexSecurity = new MutexSecurity();
                var everyone = new SecurityIdentifier(WellKnownSidType.WorldSid, null).Translate(typeof(NTAccount));
                mutexSecurity.AddAccessRule(new MutexAccessRule(everyone, rights, AccessControlType.Allow));

                bool createdNew;
                mutex = MutexAcl.Create(false, mutexName, out createdNew, mutexSecurity);
            }
            return mutex;
        }

        private static string BuildObjectName(string filePathName, string objectSuffix)
        {
            // Directory separators become underscores, because a backslash in a kernel object name
            // is reserved for namespace prefixes such as "Global\".
            StringBuilder buffer = ThreadStaticStringBuilder.GetLocal(filePathName, filePathName.Length + objectSuffix.Length + 1);
            for (int i = filePathName.Length - 1; i >= 0; i--)
            {
                if (buffer[i] == Path.DirectorySeparatorChar)
                {
                    buffer[i] = '_';
                }
            }
            buffer.Append('_');
            buffer.Append(objectSuffix);
            return ThreadStaticStringBuilder.ReleaseLocalToString(buffer);
        }

        #region Disposable implementation

        /// <summary>
        /// Pending characters are flushed before the stream closes. The stream and the mutex are
        /// released in separate try blocks, so a failure on the stream still closes the mutex.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                lock (SyncRoot)
                {
                    if (!IsDisposed)
                    {
                        try
                        {
                            if (m_stream != null)
                            {
                                FlushFile();
                                try
                                {
                                    m_stream.Close();
                                }
                                finally
                                {
                                    m_stream = null;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            TraceModules.System.TraceError(ex.ToString());
                        }

                        try
                        {
                            if (m_writeMutex != null)
                            {
                                try
                                {
                                    m_writeMutex.Close();
                                }
                                finally
                                {
                                    m_writeMutex = null;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            TraceModules.System.TraceError(ex.ToString());
                        }
                    }
                }
            }

            base.Dispose(disposing);
        }

        #endregion Disposable implementation

        #region Install and Uninstall producer

        /// <summary>
        /// Creates the log folder and grants Everyone read, write, append, delete and
        /// read-permission rights, inherited by subfolders and files. This lets processes running
        /// under other accounts write and roll the logs.
        /// </summary>
        protected internal override void Install(IInstallerLogger logger)
        {
            base.Install(logger);

            DirectoryInfo di = Directory.CreateDirectory(m_folderPath);

            // Allow Everyone to read and write in the directory
            var everyone = new SecurityIdentifier(WellKnownSidType.WorldSid, null).Translate(typeof(NTAccount));
            var accessRule = new FileSystemAccessRule(everyone,
                    FileSystemRights.ReadData | FileSystemRights.WriteData | FileSystemRights.AppendData
                        | FileSystemRights.ReadExtendedAttributes | FileSystemRights.ReadAttributes
                        | FileSystemRights.Delete | FileSystemRights.ReadPermissions,
                    InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                    PropagationFlags.None,
                    AccessControlType.Allow);

            var dSecurity = di.GetAccessControl();
            dSecurity.AddAccessRule(accessRule);
            di.SetAccessControl(dSecurity);
        }

        protected internal override void Uninstall(IInstallerLogger logger)
        {
            base.Uninstall(logger);
            DeleteAllLogFiles();
        }

        /// <summary>
        /// Deletes only stamped files with FileExtension; the unstamped file used when rolling is
        /// off, and archives with a different ArchiveExtension, do not match the pattern.
        /// Directory.Delete fails on a folder that is not empty, and that failure is only traced.
        /// </summary>
        private void DeleteAllLogFiles()
        {
            // dispose
            base.Dispose(); // must not lock this object or its descendants

            //delete log files
            string[] files = Directory.GetFiles(m_folderPath,
                                m_baseFileName + ".????-??-??.??.??.*" + FileExtension,
                                SearchOption.TopDirectoryOnly);

            foreach (string file in files)
            {
                try
                {
                    File.Delete(file);
                }
                catch (Exception ex)
                {
                    TraceModules.System.TraceError(ex.ToString());
                }
            }

            // delete folder
            try
            {
                Directory.Delete(m_folderPath);
            }
            catch (Exception ex)
            {
                TraceModules.System.TraceError(ex.ToString());
            }
        }

        #endregion Install and Uninstall producer

        /// <summary>
        /// When null, archives use FileExtension; when set, ArchiveExtension always begins with a
        /// dot.
        /// </summary>
        private string m_archiveExtension;
        private int m_bufferSize;
        private Encoder m_encoder;
        private byte[] m_byteBuffer;
        private char[] m_charBuffer;
        /// <summary>
        /// Counts the characters waiting in m_charBuffer that have not yet been encoded. It returns
        /// to 0 after each encode.
        /// </summary>
        private int m_charPos;
        /// <summary>
        /// Equals the buffer capacity in characters; WriteFile encodes the buffer when m_charPos
        /// reaches it.
        /// </summary>
        private int m_charLen;
    }
}
