using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Obrotro.Xaxd.Authentication.OutOfProc
{
    /// <summary>
    /// user32 calls that place the sign-in windows over the parent process's window.
    /// </summary>
    internal static class NativeMethods
    {
        private delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

        [DllImport("user32.dll", SetLastError = true)]
        internal static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool EnumWindows(EnumWindowsProc lpEnumFunc, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);

        /// <summary>
        /// The process's top-level windows, in the order EnumWindows gives them (top of the z-order first).
        /// </summary>
        internal static IntPtr[] GetProcessWindows(int processId)
        {
            var windows = new List<IntPtr>();
            EnumWindows((hWnd, lParam) =>
            {
                GetWindowThreadProcessId(hWnd, out var windowProcessId);
                if (windowProcessId == (uint)processId)
                {
                    windows.Add(hWnd);
                }

                return true;
            }, IntPtr.Zero);

            return windows.ToArray();
        }
    }
}
