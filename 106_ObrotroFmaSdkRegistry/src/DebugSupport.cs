using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Fma.Sdk.Utilities;

namespace Obrotro.Fma.Sdk.Registry
{
    /// <summary>
    /// Facilitate working with Windows debugger
    /// </summary>
    [DebuggerStepThrough]
    public static class DebugSupport
    {
        /// <summary>
        /// Registry value name: Value represents a number of seconds to wait for the debugger to be attached to this process before starting the Service.
        /// <para>After this timeout elapsed, the Service will continue starting without a debugger.
        /// The setting of this parameter to value less then one second will disable waiting for the debugger.</para>
        /// </summary>
        public const string WaitForDebuggerAttachedTimeoutSecondsValue = "WaitForDebuggerAttachedTimeoutSeconds";

        /// <summary>
        /// Registry value name: Value represents a number of milliseconds between checking for the debugger to be attached.
        /// <para>Specify a low value to improve wait responsiveness</para>
        /// </summary>
        public const string WaitForDebuggerAttachedIntervalMillisecondsValue = "WaitForDebuggerAttachedIntervalMilliseconds";

        /// <summary>
        /// Default number of milliseconds between checking the debugger attachment status
        /// </summary>
        public const int DefaultIntervalMilliseconds = 500;

        /// <summary>
        /// Registry path for the debugging configuration. Specify a valid value before calling this DebugSupport or it will not be functional.
        /// </summary>
        public static string RegistryPath
        {
            get; set;
        }

        /// <summary>
        /// If the debugger isn't attached to this process, wait for it to become attached.
        /// <para>Controlled by the following registry parameters:</para>
        /// <para>@ <see cref="WaitForDebuggerAttachedTimeoutSecondsValue"/> - number of seconds to wait for the debugger attachment before returning (default value 0 - don't wait).
        /// Value of a parameter is re-read on every iteration, so it can be changed mid-way through the wait to stop waiting altogether or increase the total wait time</para>
        /// <para>@ <see cref="WaitForDebuggerAttachedIntervalMillisecondsValue"/> - number of milliseconds between checking for the debugger attachment.</para>
        /// <para>Break into the code once the debugger attaches to initiate the debugging session</para>
        /// </summary>
        /// <remarks>If you want to step into the code right after debugger attaches and this method returns, be sure to step-over this method or it would break and hit
        /// <see cref="Debugger.Break"/></remarks>
        /// <exception cref="IOException"/>
        public static void WaitForDebuggerAttached()
        {
            // An already attached debugger skips both the registry read and the final break, so
            // the method returns without breaking into the code.
            if (Debugger.IsAttached)
                return;

            // The hive wrapper and its key are disposed when this block ends, including on the
            // early returns below.
            using (Win32Registry registry = new Win32Registry())
            using (IRegistryKey hklm = registry.LocalMachine)
            {
                // absence of the key is considered normal - on most of servers there is no debugger attached. If there is the value, we will check attachment
                // status until it becomes attached or till timeout happens
                using (IRegistryKey reg = hklm.OpenSubkey(RegistryPath ?? string.Empty, false))
                {
                    // A missing key means no wait was configured, so the service starts normally
                    // without logging anything.
                    if (reg == null)
                        return;

                    // Zero, a negative number, a missing value or a value that is not a DWORD all
                    // disable the wait.
                    int timeoutSeconds = GetWaitForDebuggerAttachedTimeoutSeconds(reg);
                    if (timeoutSeconds <= 0)
                        return;

                    // log only if we are going to wait for the debugger
                    StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("Waiting for debugger to attach before starting the Service (will timeout in {0} seconds)", timeoutSeconds);

                    // The start time is taken once, so the elapsed time is measured from here even
                    // if the timeout value is raised later.
                    DateTime now = DateTime.UtcNow;
                    do
                    {
                        // The interval is re-read on every pass, so a change in the registry takes
                        // effect on the next sleep.
                        int intervalMilliseconds = GetWaitForDebuggerAttachedIntervalMilliseconds(reg);

                        // Thread.Sleep throws ArgumentOutOfRangeException for negative values
                        // other than -1, and -1 blocks forever.
                        Thread.Sleep(intervalMilliseconds);

                        // The timeout is checked after the sleep, so the total wait can overshoot
                        // by up to one interval. For example, with a timeout of 3 s and an
                        // interval of 2000 ms, the loop returns after about 4 s.
                        if ((DateTime.UtcNow - now).TotalSeconds >= timeoutSeconds)
                            return;

                        // Setting the value to 0 while waiting stops the wait at the next check.
                        // Raising it extends the wait, measured from the original start time.
                        timeoutSeconds = GetWaitForDebuggerAttachedTimeoutSeconds(reg);
                        if (timeoutSeconds <= 0)
                            return;
                    }
                    while (!Debugger.IsAttached);
                }
            }

            // the debugger has attached, break into the code to start the debugging session
            Debugger.Break();
        }

        /// <summary>
        /// Only a REG_DWORD value is boxed as int, so any other value kind falls back to 0, which
        /// means no wait.
        /// </summary>
        static int GetWaitForDebuggerAttachedTimeoutSeconds(IRegistryKey key)
        {
            object val = key.GetValue(WaitForDebuggerAttachedTimeoutSecondsValue, 0);
            return val is int ? (int)val : 0;
        }

        /// <summary>
        /// Any value kind other than REG_DWORD falls back to 500 ms.
        /// </summary>
        static int GetWaitForDebuggerAttachedIntervalMilliseconds(IRegistryKey key)
        {
            object val = key.GetValue(WaitForDebuggerAttachedIntervalMillisecondsValue, DefaultIntervalMilliseconds);
            return val is int ? (int)val : DefaultIntervalMilliseconds;
        }
    }
}
