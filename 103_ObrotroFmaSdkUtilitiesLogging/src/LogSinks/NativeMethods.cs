using System;
using System.Runtime.InteropServices;

namespace Obrotro.Fma.Sdk.Utilities.Logging.LogSinks
{
    internal static class NativeMethods
    {
        [DllImport("kernel32.dll")]
        private static extern uint GetCurrentThreadId();

        [DllImport("libc", EntryPoint = "gettid")]
        private static extern int gettid();

        /// <summary>
        /// The operating system's id of the current thread (on Linux its task id).
        /// </summary>
        public static int GetCurrentWin32ThreadId() => OperatingSystem.IsWindows() ? (int)GetCurrentThreadId() : gettid();
    }
}
