using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Obrotro.Sdk.Proxy.Cmdlets
{
    /// <summary>
    /// Sets a timeout to Messagebox
    /// </summary>
    public class AutoClosingMessageBox
    {
        /// <summary>
        /// The Win32 message that asks a window to close, the same as pressing its close button.
        /// </summary>
        private const int WM_CLOSE = 0x0010;

        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, UInt32 Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// This timer fires once, after the timeout, and then closes the box.
        /// </summary>
        private readonly System.Threading.Timer TimeoutTimer;
        private readonly string Caption;

        /// <summary>
        /// Constructor that takes a set of parameters to produce a Message Box with a timeout.
        /// </summary>
        public AutoClosingMessageBox(string text, string caption, MessageBoxButtons button, MessageBoxIcon icon, int timeout)
        {
            Caption = caption;
            // The period is Timeout.Infinite, so the callback runs at most once. A timeout of zero
            // fires at once, possibly before the box exists, and nothing then closes it.
            TimeoutTimer = new System.Threading.Timer(OnTimerElapsed, null, timeout, Timeout.Infinite);
            // MessageBox.Show blocks until the box closes. The using block disposes the timer when
            // it returns, so a box closed by hand cancels any pending close.
            using (TimeoutTimer)
                MessageBox.Show(text, caption, button, icon);
        }

        /// <summary>
        /// Shows a modal message box with a timeout
        /// </summary>
        public static void Show(string text, string caption, MessageBoxButtons button, MessageBoxIcon icon, int timeout)
        {
            new AutoClosingMessageBox(text, caption, button, icon, timeout);
        }

        /// <summary>
        /// Timeout event
        /// </summary>
        private void OnTimerElapsed(object state)
        {
            // The window is found by caption alone. Another dialog with the same caption could be
            // the one closed.
            IntPtr mbWnd = FindWindow("#32770", Caption); // lpClassName is #32770 for MessageBox
            if (mbWnd != IntPtr.Zero)
                SendMessage(mbWnd, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
            // The timer is also disposed by the constructor's using block. Disposing twice has no
            // effect.
            TimeoutTimer.Dispose();
        }
    }
}
