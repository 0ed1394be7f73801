namespace Obrotro.Diagnostics
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Threading;
    using Obrotro.Diagnostics.Tracing;
    using Microsoft.Win32;

    /// <summary>
    /// A class with methods that aid in supporting debugger attachment.
    /// </summary>
    [DebuggerNonUserCode]
    public static class DebuggerSupport
    {
        /// <summary>
        /// Obrotro constants.
        /// </summary>
        public static class Constants
        {
            /// <summary>
            ///  Obrotro Diagnostics registry key (and class).
            /// </summary>
            public const string ObrotroDiagnosticsKey = @"SOFTWARE\Obrotro\Diagnostics";

            /// <summary>
            ///  'WaitForDebuggerOnStartupEnabled' registry value (and property) name.
            /// </summary>
            public const string WaitForDebuggerOnStartupEnabled = "WaitForDebuggerOnStartupEnabled";

            /// <summary>
            ///  'WaitForDebuggerTimeoutSeconds' registry value (and property) name.
            /// </summary>
            public const string WaitForDebuggerTimeoutSeconds = "WaitForDebuggerTimeoutSeconds";

            /// <summary>
            ///  'WaitForDebuggerIntervalMillieconds' registry value (and property) name.
            /// </summary>
            public const string WaitForDebuggerIntervalMillieconds = "WaitForDebuggerIntervalMillieconds";

            /// <summary>
            ///  'WaitForDebuggerTimeoutSeconds' registry value (and property) default value.
            /// </summary>
            public const int DefaultWaitForDebuggerTimeoutSeconds = 60;

            /// <summary>
            ///  'WaitForDebuggerIntervalMillieconds' registry value (and property) default value.
            /// </summary>
            public const int DefaultWaitForDebuggerIntervalMillieconds = 1000;
        }

        /// <summary>
        ///  Gets a value indicating if we are being debugged in Visual Studio.
        /// </summary>
        public static bool IsDevEnv
        {
            get
            {
                return Process.GetCurrentProcess().ProcessName.Equals("devenv", StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Gets or sets our registry base path; The default value is `SOFTWARE\Obrotro\Diagnostics`.
        /// </summary>
        public static string RegBasePath
        {
            get
            {
                return s_regBasePath;
            }

            set
            {
                s_regBasePath = value ?? Constants.ObrotroDiagnosticsKey;
            }
        }

        private static string s_regBasePath = Constants.ObrotroDiagnosticsKey;
        private static string s_subkeyName;

        /// <summary>
        /// Gets or sets our default sub key name (registry and config); The default value is the name of the process without the extension.
        /// </summary>
        public static string SubkeyName
        {
            get
            {
                if (s_subkeyName == null)
                {
                    s_subkeyName = Path.GetFileNameWithoutExtension((Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly()).ManifestModule.ScopeName);
                }

                return s_subkeyName;
            }

            set
            {
                s_subkeyName = value;
            }
        }

        /// <summary>
        /// Check if we should wait for the debugger to attach before continuing execution (blocking call).
        /// </summary>
        public static void ConsoleWaitForDebuggerAttached()
        {
            ConsoleWaitForDebuggerAttached(false);
        }

        /// <summary>
        /// Check if we should wait for the debugger to attach before continuing execution (blocking call).
        /// </summary>
        /// <param name="force">If set to <c>true</c> will ignore the registry setting.</param>
        public static void ConsoleWaitForDebuggerAttached(bool force)
        {
            ConsoleWaitForDebuggerAttached(force, false);
        }

        /// <summary>
        /// Check if we should wait for the debugger to attach before continuing execution (blocking call).
        /// </summary>
        /// <param name="force">If set to <c>true</c> will ignore the registry setting.</param>
        /// <param name="keepListener">Keep the <see cref="ConsoleProvider"/> trace listener after wait finishes.</param>
        public static void ConsoleWaitForDebuggerAttached(bool force, bool keepListener)
        {
            // -1 means no listener was added by this call, so the finally block removes nothing
            // unless this call added one.
            int index = -1;
            // save state
            string type = TraceProviderFactory.ProviderType;
            try
            {
                // The provider type is switched to the console provider only for the duration of
                // the wait; the finally block puts the saved type back even if the wait throws.
                TraceProviderFactory.ProviderType = typeof(ConsoleProvider).Name;
                index = AddConsoleListener();
                if (keepListener)
                {
                    // Clearing the index hands the added listener over to the caller, because
                    // RestoreConsoleListener ignores a negative index.
                    index = -1;
                }

                WaitForDebuggerAttached(force);
            }
            finally
            {
                // This removes by index, so it assumes no listener was inserted or removed ahead
                // of this one during the wait.
                RestoreConsoleListener(index);
                TraceProviderFactory.ProviderType = type; // restore state
            }
        }

        /// <summary>
        /// Check if we should wait for the debugger to attach before continuing execution (blocking call).
        /// </summary>
        public static void WaitForDebuggerAttached()
        {
            WaitForDebuggerAttached(false);
        }

        /// <summary>
        /// Check if we should wait for the debugger to attach before continuing execution (blocking call).
        /// </summary>
        /// <param name="force">If set to <c>true</c> will ignore the registry setting.</param>
        public static void WaitForDebuggerAttached(bool force)
        {
            // if we are on Windows, use registry
            if (Tracing.Os.IsWindows)
            {
                // On Windows only the registry is consulted; app settings are read only on other
                // platforms.
                WaitForDebuggerAttachedReg(force);
                return;
            }

            // use app settings
            WaitForDebuggerAttachedAppSettings(force);
        }

        private static void WaitForDebuggerAttachedReg(bool force)
        {
            // If a debugger is already attached, this returns before any registry access and
            // Debugger.Break is not reached.
            if (Debugger.IsAttached)
            {
                return;
            }

            try
            {
                // The key path is the base path plus the process-derived subkey, opened under
                // HKEY_LOCAL_MACHINE, for example SOFTWARE\Obrotro\Diagnostics\MyService.
                string subkeyName = Path.Combine(s_regBasePath, SubkeyName);
                using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey(subkeyName, RegistryKeyPermissionCheck.ReadSubTree))
                {
                    if (regKey == null)
                    {
                        // With force set, a missing key still leads to a wait; LoadInteger then
                        // returns the defaults of 60 seconds and 1000 milliseconds.
                        if (!force)
                        {
                            // no key, no value, no debugger
                            return;
                        }
                    }

                    // The timeout and interval are read before the enabled check. The key is opened
                    // for reading only, so LoadInteger skips writing missing default values.
                    var isEnabled = force || LoadInteger(regKey, Constants.WaitForDebuggerOnStartupEnabled, 0) != 0;
                    var timeout = LoadInteger(regKey, Constants.WaitForDebuggerTimeoutSeconds, Constants.DefaultWaitForDebuggerTimeoutSeconds);
                    var interval = LoadInteger(regKey, Constants.WaitForDebuggerIntervalMillieconds, Constants.DefaultWaitForDebuggerIntervalMillieconds);
                    if (!isEnabled)
                    {
                        return;
                    }

                    // A timeout of zero or less turns the wait off, the same as clearing the
                    // enabled flag.
                    if (timeout <= 0)
                    {
                        return;
                    }

                    Trace.TraceInformation(string.Format(CultureInfo.InvariantCulture, "Waiting for debugger to attach before starting the Service (will timeout in {0} seconds)", timeout));
                    var start = DateTime.UtcNow;
                    do
                    {
                        // The sleep comes before the first check, so the shortest wait is one
                        // interval even if a debugger attaches at once.
                        Thread.Sleep(interval);
                        // The elapsed time is measured from the original start, but it is compared
                        // with the latest timeout read from the registry, so raising that value
                        // while waiting extends the wait.
                        if ((DateTime.UtcNow - start).TotalSeconds >= timeout)
                        {
                            Trace.TraceWarning("Waiting for debugger to attach before starting the Service has timed out");
                            return;
                        }

                        // The key is read again on every pass, so clearing the flag in the
                        // registry ends a wait that is in progress.
                        if (!force && LoadInteger(regKey, Constants.WaitForDebuggerOnStartupEnabled, 0) == 0)
                        {
                            Trace.TraceInformation("Waiting for debugger to attach before starting the Service is no longer enabled");
                            return;
                        }

                        timeout = LoadInteger(regKey, Constants.WaitForDebuggerTimeoutSeconds, Constants.DefaultWaitForDebuggerTimeoutSeconds);
                        if (timeout <= 0)
                        {
                            Trace.TraceInformation("Waiting for debugger to attach before starting the Service is no longer enabled");
                            return;
                        }

                        try
                        {
                            // Escape cancels only a forced wait; without force, keys are not read.
                            if (force && Console.KeyAvailable)
                            {
                                // ReadKey with true keeps the key from being echoed, and keys
                                // other than Escape are read and discarded.
                                if (Console.ReadKey(true).Key == ConsoleKey.Escape)
                                {
                                    Trace.TraceInformation("Waiting for debugger to attach was cancelled by [Escape] keystroke");
                                    return;
                                }
                            }
                        }
                        catch (InvalidOperationException)
                        {
                            // system may not support 'Console'
                        }
                    }
                    while (!Debugger.IsAttached);
                }

                Trace.TraceInformation("Debugger has been attached");
            }
            catch
            {
                // Any failure, such as missing registry permission, ends silently without breaking
                // into the debugger.
                return;
            }

            // This is reached only after the loop ends with a debugger attached; every timeout or
            // cancel path returns before it.
            Debugger.Break();
        }

        /// <summary>
        /// Returns the default for a null key, for a missing value, or for a value that is not a
        /// DWORD.
        /// </summary>
        private static int LoadInteger(RegistryKey regKey, string valueName, int defaultValue)
        {
            if (regKey == null)
            {
                return defaultValue;
            }

            object o = regKey.GetValue(valueName);
            if (o == null)
            {
                // A missing value is written back with its default so that it shows up in the
                // registry for editing; on a key opened for reading only the write is skipped.
                try
                {
                    regKey.SetValue(valueName, defaultValue);
                }
                catch (UnauthorizedAccessException)
                {
                    // key was opened for reading only
                }
            }

            if (o is int)
            {
                return (int)o;
            }

            return defaultValue;
        }

        private static void WaitForDebuggerAttachedAppSettings(bool force)
        {
            if (Debugger.IsAttached)
            {
                return;
            }

            // The enabled flag must equal "True", ignoring case; any other text, or a missing key,
            // counts as false.
            var isEnabled = force || string.Equals(bool.TrueString, System.Configuration.ConfigurationManager.AppSettings["DebuggerSupport." + Constants.WaitForDebuggerOnStartupEnabled], StringComparison.OrdinalIgnoreCase);
            int timeout;
            // If parsing fails, timeout is left at 0, and the check below then turns the wait off.
            int.TryParse(System.Configuration.ConfigurationManager.AppSettings["DebuggerSupport." + Constants.WaitForDebuggerTimeoutSeconds], out timeout);
            int interval;
            // A missing or unparsable interval gives 0, so Thread.Sleep(0) only yields and the
            // loop polls without a pause.
            int.TryParse(System.Configuration.ConfigurationManager.AppSettings["DebuggerSupport." + Constants.WaitForDebuggerIntervalMillieconds], out interval);
            if (!isEnabled)
            {
                return;
            }

            if (timeout <= 0)
            {
                return;
            }

            Trace.TraceInformation(string.Format(CultureInfo.InvariantCulture, "Waiting for debugger to attach before starting the Service (will timeout in {0} seconds)", timeout));
            var start = DateTime.UtcNow;
            do
            {
                Thread.Sleep(interval);
                if ((DateTime.UtcNow - start).TotalSeconds >= timeout)
                {
                    Trace.TraceWarning("Waiting for debugger to attach before starting the Service has timed out");
                    return;
                }

                // Refreshing the section makes the next read pick up edits made to the config file
                // while waiting.
                System.Configuration.ConfigurationManager.RefreshSection("appSettings");
                if (!force && !string.Equals(bool.TrueString, System.Configuration.ConfigurationManager.AppSettings["DebuggerSupport." + Constants.WaitForDebuggerOnStartupEnabled], StringComparison.OrdinalIgnoreCase))
                {
                    Trace.TraceInformation("Waiting for debugger to attach before starting the Service is no longer enabled");
                    return;
                }

                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["DebuggerSupport." + Constants.WaitForDebuggerTimeoutSeconds], out timeout);
                if (timeout <= 0)
                {
                    Trace.TraceInformation("Waiting for debugger to attach before starting the Service is no longer enabled");
                    return;
                }

                try
                {
                    if (force && Console.KeyAvailable)
                    {
                        if (Console.ReadKey(true).Key == ConsoleKey.Escape)
                        {
                            Trace.TraceInformation("Waiting for debugger to attach was cancelled by [Escape] keystroke");
                            return;
                        }
                    }
                }
                catch (InvalidOperationException)
                {
                    // system may not support 'Console'
                }
            }
            while (!Debugger.IsAttached);

            // Unlike the registry path, this path does not call Debugger.Break after the debugger
            // attaches.
            Trace.TraceInformation("Debugger has been attached");
        }

        /// <summary>
        ///  Adds a 'ConsoleProvider' trace listener if one hasn't already been added.
        /// </summary>
        /// <returns>Index of added trace listener; otherwise, -1.</returns>
        public static int AddConsoleListener()
        {
            // Only an exact type match counts; a subclass of ConsoleProvider is not treated as
            // already present.
            if (FindTraceListenerByType(typeof(ConsoleProvider)) != -1)
            {
                return -1;
            }

            // TraceListenerCollection.Add returns the index of the new listener, which callers
            // later pass to RestoreConsoleListener.
            return Trace.Listeners.Add(ConsoleProvider.Create("DebuggerSupport"));
        }

        /// <summary>
        ///  Restores the trace listener to it it's original state;  Removes trace listener at the specified index if it is valid; otherwise, do nothing.
        /// </summary>
        /// <param name="traceListenerIndex">Index of trace listener to restore.</param>
        /// <returns><c>true</c> if it succeeds; otherwise, <c>false</c>.</returns>
        public static bool RestoreConsoleListener(int traceListenerIndex)
        {
            // An out-of-range index, including -1, is a no-op, which lets callers pass back the
            // result of AddConsoleListener unchecked.
            if (traceListenerIndex >= 0 && traceListenerIndex < Trace.Listeners.Count)
            {
                Trace.Listeners.RemoveAt(traceListenerIndex);
                return true;
            }

            return false;
        }

        private static int FindTraceListenerByType(Type traceListenerType)
        {
            for (int i = 0; i < Trace.Listeners.Count; ++i)
            {
                if (Trace.Listeners[i].GetType() == traceListenerType)
                {
                    return i;
                }
            }

            return -1;
        }
    }
}
