#nullable disable
using System;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

namespace Obrotro.Xaxd.Authentication.OutOfProc.WinForms
{
    /// <summary>
    /// The sign-in window: a WebView2 browser filling the form opens <c>uri</c>, and every navigation it
    /// starts goes to <c>navigating</c>, which may cancel it (Athena takes the code from the redirect).
    /// </summary>
    internal class WebView2Form : Form
    {
        private readonly WebView2 _webView;

        public WebView2Form(Uri uri, EventHandler<CoreWebView2NavigationStartingEventArgs> navigating)
        {
            StartPosition = FormStartPosition.CenterScreen;
            // Setting Source starts the browser (implicit initialization) and then opens uri.
            _webView = new WebView2 { Dock = DockStyle.Fill, Source = uri };
            _webView.NavigationStarting += navigating;
            Controls.Add(_webView);
        }

        public void SetParent(IntPtr hostHandle)
        {
            // A zero handle leaves the form top-level.
            if (hostHandle != IntPtr.Zero)
            {
                NativeMethods.SetParent(this.Handle, hostHandle);
            }
        }

        /// <summary>
        /// Deletes the browser profile's cookies (the sign-in session); nothing to do when the browser never started.
        /// </summary>
        public void ClearCookies()
        {
            _webView.CoreWebView2?.CookieManager.DeleteAllCookies();
        }
    }
}
