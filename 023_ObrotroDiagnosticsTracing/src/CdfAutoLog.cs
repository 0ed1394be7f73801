/*
 * Builds and starts a CDF capture session for the current process and owns it until disposed.
 * Start creates an instance and runs InternalStart, which takes each setting from the caller's
 * arguments or, when absent, from appSettings keys beginning "CdfAutoLog.". It then deals with an
 * existing session of the same name, checks for running viewer sessions, resolves the module list,
 * starts a CdfCapture and enables the modules on it. When capture is turned off, a viewer or a
 * kept session is found, or no module qualifies, Capture stays or becomes null. Flush and Dispose
 * act on the held CdfCapture, and both flush a LogFileProvider record handler so buffered bytes
 * reach its file.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Threading;

namespace Obrotro.Diagnostics.Tracing

{
    /// <summary>
    ///   Provides the ability to enable capture of CDF logs for the current AppDomain
    ///   from a list of trace modules.
    ///   Per default, the trace modules which are listed in the configuration
    ///   file are automatically initialized from this class.
    /// </summary>
    /// <remarks>
    // For any configuration option you want to override in your application's app.config
    // file, you can do so by prefixing the option name with '/configuration/appSettings/'
    // and use the 'add' element; e.g.:
    // <configuration>
    //   <appSettings>
    //     <add key="CdfAutoLog.Enabled" value="False"/>
    //   </appSettings>
    // </configuration>
    /// </remarks>
    public sealed class CdfAutoLog : IDisposable
    {
        /// <summary>
        /// Same value InternalStart falls back to when neither the argument nor the
        /// CdfAutoLog.ValidateTraceModules setting is given; a present but unparsable setting makes
        /// bool.TryParse yield false instead.
        /// </summary>
        public const bool DefaultValidateTraceModules = true;
        /// <summary>
        /// Same value InternalStart falls back to when neither the argument nor
        /// CdfAutoLog.OverrideSession is given; an unparsable setting yields false.
        /// </summary>
        public const bool DefaultOverrideSession = true;

        /// <summary>
        /// Set only by InternalStart after CdfCapture.Start; left null when no capture is started,
        /// reset to null when no module qualifies and after Dispose.
        /// </summary>
        private CdfCapture m_capture;

        /// <summary>
        /// Null when Start decided not to capture, so callers must check before use.
        /// </summary>
        public CdfCapture Capture
        {
            get { return m_capture; }
        }

        /// <summary>
        ///   Starts default capture which invokes CdfCapture.Start().
        /// </summary>
        /// <remarks>
        ///   <para>If there is no reason to not capture all trace modules, which are
        ///   listed within the config file or from the registry, you can use this
        ///   method to make use of the behavior to log all modules per default.</para>
        ///   <para>This is the method used to automatically capture CDF logs based
        ///   on the configuration settings. This method is provided if the above
        ///   is not enough.</para>
        ///   <para>Call CdfCapture.Start() which is not done from within this method directly
        ///   but from within InternalStart().</para>
        /// </remarks>
        public static CdfAutoLog Start(IEnumerable<ITraceProvider> traceProviders = null,
                                       string sessionName = null,
                                       string[] traceModules = null,
                                       bool? validateTraceModules = null,
                                       bool? overrideSession = null,
                                       CdfCaptureOptions captureOptions = null,
                                       ICdfCaptureTraceRecordHandler traceRecordHandler = null,
                                       ReviewCaptureOptions reviewCaptureOptions = null,
                                       string outputToTraceModuleName = null)
        {
            // Created before InternalStart runs so the catch block below has an instance to
            // dispose.
            var capture = new CdfAutoLog();

            try
            {
                // Null arguments are filled from configuration inside InternalStart; the instance
                // may come back with a null Capture without any exception.
                capture.InternalStart(traceProviders, sessionName, traceModules,
                                      validateTraceModules, overrideSession, captureOptions,
                                      traceRecordHandler, reviewCaptureOptions,
                                      outputToTraceModuleName);

                // allow some time to setup the consumer
                // workaround for issues regarding eventless captures, which
                // may occur because setting up the consumer takes some additional
                // time
                Thread.Sleep(100);

                return capture;
            }
            catch
            {
                // Stops a CdfCapture that InternalStart had already started before failing, e.g.
                // when EnableModules rejects a module after CdfCapture.Start succeeded, then
                // rethrows the original exception.
                capture.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Private so that instances only come from Start, which always runs InternalStart.
        /// </summary>
        private CdfAutoLog()
        {
        }

        /// <summary>
        /// Order matters: options are completed first, existing and viewer sessions may cancel the
        /// capture by nulling captureOptions, and only then are modules resolved and the capture
        /// started. The traceProviders sequence is enumerated up to three times, so it must be
        /// re-enumerable.
        /// </summary>
        private void InternalStart(IEnumerable<ITraceProvider> traceProviders,
                                   string sessionName,
                                   string[] traceModules,
                                   bool? validateTraceModules = null,
                                   bool? overrideSession = null,
                                   CdfCaptureOptions captureOptions = null,
                                   ICdfCaptureTraceRecordHandler traceRecordHandler = null,
                                   ReviewCaptureOptions reviewCaptureOptions = null,
                                   string outputToTraceModuleName = null)
        {
            // Caller's name wins; otherwise CdfCapture supplies the default, which also forms the
            // default log file name below.
            if (sessionName == null)
            {
                sessionName = CdfCapture.GetDefaultSessionName();
            }

            bool traceModulesWereCaptured = false;

            if (traceProviders != null)
            {
                using (var e = traceProviders.GetEnumerator())
                {
                    // True only when the sequence has at least one element; an empty sequence is
                    // treated like null. The enumerator is disposed right after the check.
                    traceModulesWereCaptured = e.MoveNext();
                }
            }
            else
            {
                // Empty array so the later foreach loops over providers need no null checks.
                traceProviders = new ITraceProvider[0];
            }

            // Options come from configuration only when the caller passed none; caller-supplied
            // options skip every "CdfAutoLog." option key read in this block.
            if (captureOptions == null)
            {
                bool configEnabled;
                // A missing key becomes "True", so capture is on by default; an unparsable value
                // parses as false, leaving captureOptions null so no capture is started. An
                // existing session with the same name is still stopped further down.
                bool.TryParse
                    (ConfigurationManager.AppSettings["CdfAutoLog.Enabled"] ?? bool.TrueString,
                     out configEnabled);
                if (configEnabled)
                {
                    // LogFileName may be null here; a LogFileProvider or the session name fills it
                    // later.
                    captureOptions = new CdfCaptureOptions
                    {
                        LogFileName = ConfigurationManager.AppSettings
                                                          ["CdfAutoLog.Etl.LogFileName"],
                    };

                    string knownSessionNames
                        = ConfigurationManager.AppSettings
                                              ["CdfAutoLog.KnownViewerSessionNames"];
                    // Empty values are ignored so the viewer-session check below runs only when
                    // names are configured.
                    if (!string.IsNullOrEmpty(knownSessionNames))
                    {
                        captureOptions.KnownViewerSessionNames = knownSessionNames;
                    }

                    try
                    {
                        // Case-insensitive parse; a missing key passes null and Enum.Parse throws,
                        // as does an unknown name, so both end in the CircularLog fallback.
                        captureOptions.FileMode = (CdfCaptureFileMode)
                            Enum.Parse(typeof (CdfCaptureFileMode), ConfigurationManager.
                                                                        AppSettings["CdfAutoLog."
                                                                                    + "Etl."
                                                                                    + "FileMode"]
                                          , true);
                    }
                    catch
                    {
                        captureOptions.FileMode = CdfCaptureFileMode.CircularLog;
                    }

                    bool tmp;
                    // Missing key defaults to "False"; the same tmp variable is reused for each
                    // boolean setting and every TryParse overwrites it.
                    bool.TryParse(ConfigurationManager.
                                      AppSettings["CdfAutoLog.Etl.AppendToExistingFile"]
                                      ?? false
                                             .ToString(CultureInfo.InvariantCulture),
                                  out tmp);
                    captureOptions.AppendToExistingFile = tmp;

                    int tmp2;
                    // Missing key defaults to 200; an unparsable value leaves tmp2 at 0.
                    int.TryParse(ConfigurationManager.
                                     AppSettings["CdfAutoLog.Etl.MaximumFileSize"] ?? 200.
                                     ToString(CultureInfo.InvariantCulture),
                                 out tmp2);
                    captureOptions.MaximumFileSize = tmp2;
                    bool.TryParse(ConfigurationManager.
                                      AppSettings["CdfAutoLog.Etl.PreAllocateFile"] ?? false.
                                                                                           ToString
                                                                                               (CultureInfo.
                                                                                                   InvariantCulture),
                                  out tmp);
                    // Missing key defaults to false.
                    captureOptions.PreAllocateFile = tmp;
                    bool.TryParse(ConfigurationManager.
                                      AppSettings["CdfAutoLog.Etl.DelayOpenFile"] ?? false.
                                                                                          ToString
                                                                                              (CultureInfo.
                                                                                                  InvariantCulture),
                                  out tmp);
                    // Missing key defaults to false.
                    captureOptions.DelayOpenFile = tmp;
                    // Default follows whether providers were supplied: passing one provider and no
                    // setting parses "True", so PrivateInProc becomes true.
                    bool.TryParse(ConfigurationManager.
                                      AppSettings["CdfAutoLog.PrivateInProc"] ?? traceModulesWereCaptured.
                                                                                    ToString(CultureInfo
                                                                                                 .
                                                                                                 InvariantCulture),
                                  out tmp);
                    captureOptions.PrivateInProc = tmp;

                    try
                    {
                        // Same fallback pattern as FileMode: missing or unknown names end in
                        // HighResolution.
                        captureOptions.ClockType = (CdfCaptureClockType)
                            Enum.Parse(typeof (CdfCaptureClockType), ConfigurationManager.
                                                                         AppSettings["CdfAutoLog."
                                                                                     + "ClockType"]
                                          , true);
                    }
                    catch
                    {
                        captureOptions.ClockType = CdfCaptureClockType.HighResolution;
                    }

                    int tmp3;
                    // Missing key defaults to -1, which has all 32 bits set; an unparsable value
                    // gives 0. tmp3 is reused for every integer setting that follows.
                    int.TryParse(ConfigurationManager.AppSettings["CdfAutoLog.Flags"] ?? (-1).
                                                                                            ToString
                                                                                                (CultureInfo.
                                                                                                    InvariantCulture),
                                 out tmp3);
                    captureOptions.Flags = tmp3;

                    // Missing key defaults to 0xff, i.e. 255.
                    int.TryParse(ConfigurationManager.AppSettings["CdfAutoLog.Level"] ?? 0xff.
                                                                                             ToString
                                                                                                 (CultureInfo
                                                                                                      .
                                                                                                      InvariantCulture),
                                 out tmp3);
                    captureOptions.Level = tmp3;

                    // Missing key defaults to 256; an unparsable value gives 0.
                    int.TryParse(ConfigurationManager.AppSettings["CdfAutoLog.BufferSize"] ?? 256.
                                                                                                  ToString
                                                                                                      (CultureInfo.
                                                                                                          InvariantCulture),
                                 out tmp3);
                    captureOptions.BufferSize = tmp3;

                    // Missing key defaults to 512.
                    int.TryParse(ConfigurationManager.
                                     AppSettings["CdfAutoLog.MinimumBuffers"] ?? 512.ToString(
                                                                                              CultureInfo
                                                                                                  .
                                                                                                  InvariantCulture),
                                 out tmp3);
                    captureOptions.MinimumBuffers = tmp3;

                    // Missing key defaults to 1024.
                    int.TryParse(ConfigurationManager.
                                     AppSettings["CdfAutoLog.MaximumBuffers"] ?? 1024.ToString(
                                                                                               CultureInfo
                                                                                                   .
                                                                                                   InvariantCulture),
                                 out tmp3);
                    captureOptions.MaximumBuffers = tmp3;

                    // Missing key defaults to 0.
                    int.TryParse(ConfigurationManager.AppSettings["CdfAutoLog.FlushTimer"] ?? 0.
                                                                                                ToString
                                                                                                    (CultureInfo
                                                                                                         .
                                                                                                         InvariantCulture),
                                 out tmp3);
                    captureOptions.FlushTimer = tmp3;
                }
            }

            if (captureOptions != null)
            {
                // Applies to caller-supplied options too: private in-process capture only enables
                // modules backed by supplied providers, so it cannot work without any.
                if (!traceModulesWereCaptured && captureOptions.PrivateInProc)
                {
                    throw new ArgumentException
                        ("PrivateInProc requires a list of trace modules.");
                }

                if (traceRecordHandler != null)
                {
                    // Caller's handler replaces the one in the options, but an output trace module
                    // resolved below replaces it again.
                    captureOptions.TraceRecordHandler = traceRecordHandler;
                }
            }

            if (captureOptions != null)
            {
                if (outputToTraceModuleName == null)
                {
                    // Argument wins; the setting is read only when the caller gave no name.
                    outputToTraceModuleName
                        = ConfigurationManager.AppSettings
                                              ["CdfAutoLog.OutputToTraceModuleName"];
                }

                if (outputToTraceModuleName != null)
                {
                    // Builds a TraceModule whose setting getter answers
                    // "TraceProvider.CdfAutoLog.Type" with the CsvProvider type name when the
                    // factory has no value for it. The module's provider becomes the record
                    // handler; the cast throws InvalidCastException if that provider does not
                    // implement ICdfCaptureTraceRecordHandler.
                    captureOptions.TraceRecordHandler = (ICdfCaptureTraceRecordHandler)new TraceModule
                                                            (outputToTraceModuleName,
                                                             delegate(SettingGetterContext
                                                                          context,
                                                                      string key)
                                                                 {
                                                                     var result = TraceProviderFactory
                                                                         .SettingGetter(context
                                                                                      , key);
                                                                     if (result == null && key
                                                                         == "TraceProvider.CdfAutoLog.Type")
                                                                     {
                                                                         return typeof (CsvProvider
                                                                             ).FullName;
                                                                     }
                                                                     return result;
                                                                 }).TraceProvider;

                    // when redirecting output to logfile make sure LogFileName is set
                    var captureLogFileProvider = captureOptions.TraceRecordHandler
                                                    as LogFileProvider;
                    // A LogFileProvider dictates the capture's LogFileName, overriding any
                    // configured CdfAutoLog.Etl.LogFileName.
                    if (captureLogFileProvider != null)
                    {
                        captureOptions.LogFileName = captureLogFileProvider
                                                       .BaseFilePathName;
                    }
                }

                // set default log file name if still null
                if (captureOptions.LogFileName == null)
                {
                    // E.g. session "Session1" gives "Session1.etl".
                    captureOptions.LogFileName = sessionName + ".etl";
                }
            }

            // Missing setting defaults to true, so an existing session with the same name is
            // replaced.
            if (overrideSession == null)
            {
                bool tmp;
                bool.TryParse(ConfigurationManager.
                                  AppSettings["CdfAutoLog.OverrideSession"] ?? true.ToString(
                                                                                             CultureInfo
                                                                                                 .
                                                                                                 InvariantCulture),
                              out tmp);
                overrideSession = tmp;
            }

            {
                string logFileToDelete = null;

                // TryGetSession returns null when no such session runs. This block runs even when
                // captureOptions is already null, so a disabled configuration still stops a
                // same-named session.
                using (var existingSession = CdfCapture.TryGetSession(sessionName))
                {
                    if (existingSession != null)
                    {
                        if (overrideSession.Value)
                        {
                            // save LogFilename before Stop() because the property
                            // isn't available anymore after the session was stopped
                            logFileToDelete = existingSession.LogFileName;
                            // Stopping frees the session name for CdfCapture.Start below.
                            existingSession.Stop();
                        }
                        else
                        {
                            // Keeping the running session means this call starts nothing, and
                            // Capture stays null.
                            captureOptions = null;
                        }
                    }
                }

                if (!string.IsNullOrEmpty(logFileToDelete))
                {
                    // The old file is kept only when the new capture appends to it; with no new
                    // capture it is always deleted.
                    if (captureOptions == null ||
                        captureOptions.AppendToExistingFile == false)
                    {
                        try
                        {
                            // Failures, such as a file still in use, are swallowed and leave the
                            // file in place.
                            File.Delete(logFileToDelete);
                        }
                        catch
                        {
                        }
                    }
                }
            }

            if (captureOptions != null && captureOptions.KnownViewerSessionNames != null)
            {
                // Comma-separated list; e.g. "ViewerA, ViewerB" splits into "ViewerA" and "
                // ViewerB", and each entry is trimmed in place before lookup.
                var sessionNames = captureOptions.KnownViewerSessionNames
                                                 .Split(new[] {','},
                                                        StringSplitOptions.RemoveEmptyEntries);
                for (var i = sessionNames.Length - 1; i >= 0; i--)
                {
                    using (var existingSession = CdfCapture
                                                   .TryGetSession(sessionNames[i]
                                                                      = sessionNames[i].Trim().
                                                                             Trim()))
                    {
                        if (existingSession != null)
                        {
                            // Any running viewer session cancels the capture; the loop stops at
                            // the first one found.
                            captureOptions = null;
                            break;
                        }
                    }
                }
            }

            if (captureOptions != null)
            {
                // Precedence: caller's array, then providers' module names when providers exist
                // and the setting is absent, then "*All*" (case-insensitive) for every module in
                // the registry, then a comma-separated list. With no setting and no providers it
                // stays null and the check below throws.
                if (traceModules == null)
                {
                    string modulesKeyValue = ConfigurationManager.
                                                 AppSettings["CdfAutoLog."
                                                             + "TraceModules"];
                    if (traceModulesWereCaptured && modulesKeyValue == null)
                    {
                        var l = new List<string>();
                        foreach (var traceProvider in traceProviders)
                        {
                            l.Add(traceProvider.ModuleName);
                        }
                        traceModules = l.ToArray();
                    }
                    else if (string.Equals(modulesKeyValue, "*All*"
                                         , StringComparison.OrdinalIgnoreCase))
                    {
                        var l = new List<string>();
                        // Only the dictionary keys, the full module names, are used.
                        var modules = CdfCapture.GetAllTraceModulesFromRegistry();
                        foreach (var fullModuleName in modules.Keys)
                        {
                            l.Add(fullModuleName);
                        }
                        traceModules = l.ToArray();
                    }
                    else if (modulesKeyValue != null)
                    {
                        traceModules = modulesKeyValue.Split(new[] {','},
                                                             StringSplitOptions.
                                                                 RemoveEmptyEntries);
                    }
                }

                // Missing setting defaults to true; an unparsable value gives false.
                if (validateTraceModules == null)
                {
                    bool tmp;
                    bool.TryParse(ConfigurationManager.
                                      AppSettings["CdfAutoLog.ValidateTraceModules"] ?? true.
                                                                                            ToString
                                                                                                (CultureInfo
                                                                                                    .
                                                                                                    InvariantCulture),
                                  out tmp);
                    validateTraceModules = tmp;
                }

                if (reviewCaptureOptions != null)
                {
                    // The delegate sees fully defaulted options and its return value is what gets
                    // started.
                    captureOptions = reviewCaptureOptions(captureOptions);
                }

                if (traceModules == null || traceModules.Length == 0)
                {
                    // Also thrown for an empty caller array or a setting made only of commas.
                    throw new ArgumentException("No trace modules to capture.");
                }

                for (var i = traceModules.Length - 1; i >= 0; i--)
                {
                    // Trims in place, which also changes the caller's array when one was passed.
                    traceModules[i] = traceModules[i].Trim();
                }

                // Ordinal keys; for duplicate module names the first provider wins.
                var sourcesToCapture = new Dictionary<string, ITraceProvider>(StringComparer.Ordinal);
                foreach (var provider in traceProviders)
                {
                    if (!sourcesToCapture.ContainsKey(provider.ModuleName))
                    {
                        sourcesToCapture.Add(provider.ModuleName, provider);
                    }
                }

                // Room for the names plus the System module added first.
                var modulesToCapture = new List<string>(traceModules.Length + 2);

                // The System module is enabled only when its provider is a CdfProvider.
                if (typeof (CdfProvider).IsAssignableFrom
                    (TraceModules.System.TraceProvider.GetType()))
                {
                    modulesToCapture.Add(TraceModules.System.TraceProvider.ModuleName);
                }

                // Private mode enables only modules whose supplied provider is a CdfProvider. With
                // validation on, a name without a provider throws; with it off, such a name is
                // skipped. E.g. modules A and B where only A's provider is a CdfProvider enables
                // System (if CDF) and A.
                if (captureOptions.PrivateInProc)
                {
                    foreach (var traceModule in traceModules)
                    {
                        ITraceProvider matchingProvider;
                        if (!sourcesToCapture.TryGetValue(traceModule, out matchingProvider)
                            && validateTraceModules.Value)
                        {
                            throw new ArgumentException(string.Format(CultureInfo.CurrentCulture,
                                                                      "TraceModule: \"{0}\" is "
                                                                      + "missing from traceProviders",
                                                                      traceModule));
                        }
                        if (matchingProvider != null
                            && typeof (CdfProvider).IsAssignableFrom(matchingProvider.GetType()))
                        {
                            modulesToCapture.Add(traceModule);
                            sourcesToCapture[traceModule] = null;
                        }
                    }
                }
                else
                {
                    // Non-private mode passes every name and leaves validation to EnableModules.
                    foreach (var traceModule in traceModules)
                    {
                        modulesToCapture.Add(traceModule);
                    }
                }

                // Assigned before modules are enabled so Dispose can stop it if enabling throws.
                m_capture = 
                    CdfCapture.Start(sessionName, captureOptions);

                // Zero is possible only in private mode when no qualifying CdfProvider exists,
                // including System.
                if (modulesToCapture.Count > 0)
                {
                    var arrayOfModulesToCapture = modulesToCapture.ToArray();

                    // Logs the module count and each name through the System module inside an
                    // entry/exit scope.
                    using (TraceModules.System.TraceEntryExit(new TC(389, "InternalStart", @"C:\tc\work\630a105b56634a2c\libs\csharp\logging\cdf_sharp\win\CdfAutoLog.cs"), "CdfAutoLog.InternalStart - Enabling {0} trace modules:", arrayOfModulesToCapture.Length))
                    {
                        foreach (var moduleToCapture in arrayOfModulesToCapture)
                        {
                            TraceModules.System.TraceInformation(moduleToCapture);
                        }
                    }                        

                    // Non-null here because it was filled from configuration above.
                    m_capture.EnableModules((bool)validateTraceModules,
                                            arrayOfModulesToCapture);
                }
                else
                {
                    // File name is taken before disposal so the file can be deleted afterwards.
                    var captureLogFileName = m_capture.LogFileName;

                    if (m_capture != null)
                    {
                        try
                        {
                            // Dispose errors are ignored; the capture is dropped either way.
                            m_capture.Dispose();
                        }
                        catch
                        {
                        }

                        m_capture = null;
                    }

                    try
                    {
                        // Removes the file of the empty capture; failures are ignored.
                        File.Delete(captureLogFileName);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Flushes a long running capture. Later access to trace log file may fail until capture is disposed.
        /// </summary>
        public void Flush()
        {
            // No-op when Start did not capture.
            if (m_capture != null)
            {
                m_capture.Flush();

                //// try get exclusive access to file, let last bytes flush
                Thread.Sleep(100);

                // Kept so the original handler can be restored after the temporary wrapper.
                var traceRecordHandler = m_capture.TraceRecordHandler;

                if (traceRecordHandler != null)
                {
                    var logFileProvider = m_capture.TraceRecordHandler as LogFileProvider;
                    if (logFileProvider != null)
                    {
                        try
                        {
                            // Swaps in a wrapper whose OnHandleRecord locks on itself; taking that
                            // same lock here makes records routed through the wrapper wait until
                            // the file provider has flushed.
                            m_capture.TraceRecordHandler = new RecordHandlerWithLock(traceRecordHandler);

                            lock (m_capture.TraceRecordHandler)
                            {
                                logFileProvider.Flush();
                            }
                        }
                        finally
                        {
                            // Restores the original handler even when the flush throws.
                            m_capture.TraceRecordHandler = traceRecordHandler;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Safe to call repeatedly: m_capture is null after the first call.
        /// </summary>
        public void Dispose()
        {
            if (m_capture != null)
            {
                // Read before disposal because m_capture is cleared below.
                var traceRecordHandler = m_capture.TraceRecordHandler;

                try
                {
                    m_capture.Dispose();
                }
                catch (Exception ex)
                {
                    // Disposal errors are logged through the System module, not rethrown, so the
                    // log file still gets flushed.
                    TraceModules.System.TraceError(ex.ToString());
                }

                m_capture = null;

                var traceProvider = traceRecordHandler as LogFileProvider;
                if (traceProvider != null)
                {
                    // finally let byte buffer flush to log file
                    traceProvider.Flush();
                }
            }
        }

        /// <summary>
        /// Wraps a handler so records are delivered one at a time under a lock on the wrapper itself.
        /// </summary>
        private sealed class RecordHandlerWithLock : ICdfCaptureTraceRecordHandler
        {
            /// <summary>
            /// The handler Flush swapped out; every record is forwarded to it.
            /// </summary>
            private readonly ICdfCaptureTraceRecordHandler m_traceRecordHandler;
            private readonly object m_lock = new object();

            public RecordHandlerWithLock(ICdfCaptureTraceRecordHandler traceRecordHandler)
            {
                // Flush passes the capture's current handler and puts it back afterwards.
                m_traceRecordHandler = traceRecordHandler;
            }

            public void OnHandleRecord(ICdfTraceRecord traceRecord)
            {
                // Locks on the wrapper instance, the same object Flush locks, so delivery and file
                // flush never overlap.
                lock (this)
                {
                    m_traceRecordHandler.OnHandleRecord(traceRecord);
                }
            }
        }
    }
}
