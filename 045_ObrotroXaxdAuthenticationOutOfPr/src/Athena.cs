/*
 * Runs an interactive browser sign-in in a separate process and sends the result back to its
 * parent over an anonymous pipe. ExecuteAsync finds the parent's window and opens a WebView2 form
 * on a dedicated STA thread at the authorize endpoint. It then blocks on the shared AutoResetEvent
 * until BrowserNavigating captures the code from the redirect, the form closes, or the UI thread
 * fails. The code is exchanged for a bearer token, which ProcessBearerTokenAsync checks against
 * the customer list, sometimes showing a customer picker on the same form and waiting on the event
 * again. The customer, service profile and token are written as JSON to the pipe, with exit code 0
 * after the write and 1 otherwise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO.Pipes;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using Obrotro.Xaxd.Authentication.EvleVia;
using Obrotro.Xaxd.Authentication.OutOfProc.WinForms;
using Obrotro.Xaxd.Cli.Core;
// System.Windows.Forms has an ICommandExecutor of its own.
using ICommandExecutor = Obrotro.Xaxd.Cli.Core.ICommandExecutor;
using Microsoft.Extensions.Logging;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;

namespace Obrotro.Xaxd.Authentication.OutOfProc
{
    [Description("Authenticate with Obrotro Cloud Athena IdP")]
    internal sealed class Athena : ICommandExecutor
    {
        /// <summary>
        /// The only signal between the UI thread and ExecuteAsync. It is set by code capture, form
        /// close, UI-thread failure or the Select click, and waited on once for the code and once
        /// more for the customer choice.
        /// </summary>
        private readonly AutoResetEvent AutoEvent = new AutoResetEvent(false);

        /// <summary>
        /// Sorted customers shown in the picker; CustDrawItem indexes this array with the combo's
        /// item index, so its order must match the combo items.
        /// </summary>
        private CustomerProperties[] CustomerItems;
        /// <summary>
        /// Created on the UI thread and set to null in FormClosed; code on other threads reaches it
        /// through Invoke.
        /// </summary>
        private WebView2Form _form;
        /// <summary>
        /// Stays null if the form closes before a redirect with a code, which makes ExecuteAsync
        /// return 1.
        /// </summary>
        private string _authCode;

        [Required]
        [Description("The Athena service URI")]
        [Aliases("--athena-uri")]
        [DefaultValue("https://accounts.cloud.com")]
        public string AthenaUri { get; set; }

        [Required]
        [Description("The CC route template")]
        [Aliases("--route-template")]
        public string RouteTemplate { get; set; }

        [Required]
        [Description("The redirect uri")]
        [Aliases("--redirect-uri")]
        [DefaultValue("https://ralvevan-powershell/")]
        public string RedirectUri { get; set; }

        [Required]
        [Description("The client to use when interacting with CC Athena")]
        [Aliases("--client-id")]
        public string ClientId { get; set; }

        [Description("The customer identifier")]
        [Aliases("--customer-id")]
        public string CustomerId { get; set; }

        [Description("The customer service profile")]
        [Aliases("--service-profile")]
        public string ServiceProfile { get; set; }

        [Required]
        [Description("The pipe identifier")]
        [Aliases("--pipe-id")]
        public string PipeHandle { get; set; }

        [Description("The transaction identifier")]
        [Aliases("--transaction-id")]
        public string TransactionId { get; set; }

        /// <summary>
        /// The default -1 skips the window lookup, so hostHandle stays IntPtr.Zero.
        /// </summary>
        [Description("The parent process identifier")]
        [Aliases("--parent-process-id")]
        [DefaultValue(-1)]
        public int ParentProcessId { get; set; }

        public async Task<int> ExecuteAsync(ILogger logger, System.Threading.CancellationToken cancellationToken = default)
        {
            try
            {
                var hostHandle = IntPtr.Zero;
                if (ParentProcessId != -1)
                {
                    var process = Process.GetProcessById(ParentProcessId);

                    process.Refresh();

                    // A process with no visible main window reports zero here, so the first window
                    // found by NativeMethods for that process is used instead, or zero if it has
                    // none.
                    if (process.MainWindowHandle != IntPtr.Zero)
                    {
                        hostHandle = process.MainWindowHandle;
                    }
                    else
                    {
                        var windows = NativeMethods.GetProcessWindows(ParentProcessId);
                        hostHandle = windows.Length > 0 ? windows[0] : IntPtr.Zero;
                    }
                }

                AthenaUri = AthenaUri.TrimEnd('/');

                var uri = new Uri($"{AthenaUri}/core/connect/authorize?client_id={ClientId}&scope=openid%20email%20profile%20ctx_principal_aliases%20offline_access%20ctx_universal%20ctx_adoid%20allow_compressed_groups&response_type=code&state=d04a3c26-35d1-47ef-9528-bb3ab226f23f&redirect_uri={RedirectUri}");
                // Clears any earlier signal so the WaitOne below waits for this sign-in only.
                AutoEvent.Reset();
                GetAuthCode(hostHandle, uri);
                // Synchronous wait; this thread stays blocked while the UI thread runs the
                // browser.
                AutoEvent.WaitOne();

                if (!string.IsNullOrEmpty(_authCode))
                {
                    var redirectUri = new Uri(RedirectUri).AbsoluteUri;
                    // The form is still open here; ProcessBearerTokenAsync may reuse it for the
                    // customer picker and then closes it.
                    var bearerToken = await GetBearerTokenAsync(_authCode, ClientId, redirectUri, TransactionId);

                    var message = new
                    {
                        CustomerId,
                        ServiceProfile,
                        CCAthenaBearerToken = bearerToken
                    };

                    // JSON with CustomerId, ServiceProfile and CCAthenaBearerToken; when
                    // ProcessBearerTokenAsync returned null, the token property is null and the
                    // method still returns 0.
                    var payload = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(message, Formatting.Indented));
                    // PipeHandle is the string form of the pipe handle the parent passed on the
                    // command line.
                    using (var pipe = new AnonymousPipeClientStream(PipeDirection.Out, PipeHandle))
                    {
                        await pipe.WriteAsync(payload, 0, payload.Length, cancellationToken);
                        await pipe.FlushAsync(cancellationToken);
                        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                        {
                            // Blocks until the parent has read every byte before closing;
                            // WaitForPipeDrain is a Windows-only API, hence the platform check.
                            pipe.WaitForPipeDrain();
                        }

                        pipe.Close();

                        // success
                        return 0;
                    }
                }
            }
            catch
            {
            }

            // Reached when no code was captured or when any exception was swallowed above.
            return 1;
        }

        private async Task<string> GetBearerTokenAsync(string authCode, string clientId, string redirectUri, string transactionId)
        {
            // The token response goes straight to ProcessBearerTokenAsync, which also closes the
            // form on every path that does not throw.
            var token = await TokenHelper.GetBearerTokenAsync(RouteTemplate, authCode, clientId, redirectUri, transactionId, 3);
            return await ProcessBearerTokenAsync(token, transactionId);
        }

        /// <summary>
        /// WinForms and WebView2 need an STA thread with its own message loop, so the form lives on
        /// a new thread while ExecuteAsync blocks on AutoEvent.
        /// </summary>
        private Thread GetAuthCode(IntPtr hostHandle, Uri uri)
        {
            var thread = new Thread(delegate ()
            {
                try
                {
                    _form = new WebView2Form(uri, BrowserNavigating)
                    {
                        Width = 420,
                        Height = 620,
                        FormBorderStyle = FormBorderStyle.FixedDialog,
                        MaximizeBox = false,
                        MinimizeBox = false,
                        BackColor = Color.White,
                        Text = @"Obrotro Cloud",
                        TopMost = true,
                        Icon = Resource1.EdgeService_Dark
                    };

                    // Closing the window without signing in still wakes ExecuteAsync through
                    // FormClosed.
                    _form.Closed += FormClosed;
                    _form.Show();
                    // Called after Show so the window already exists when it is attached to the
                    // host window.
                    _form.SetParent(hostHandle);

                    // Run is given no form, so the loop keeps running until FormClosed calls
                    // Application.ExitThread.
                    Application.Run();
                }
                catch
                {
                    // If building or showing the form throws, the event is still set so
                    // ExecuteAsync does not wait forever; _authCode stays null.
                    AutoEvent.Set();
                }
            });

            // The apartment state must be set before Start.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();

            return thread;
        }

        /// <summary>
        /// Runs on the UI thread. It signals first, then ends the message loop and releases the
        /// form, and the null lets the later _form?.Invoke in ProcessBearerTokenAsync be skipped.
        /// </summary>
        private void FormClosed(object sender, EventArgs e)
        {
            AutoEvent.Set();
            Application.ExitThread();
            _form.ClearCookies();
            _form.Dispose();
            _form = null;
        }

        /// <summary>
        /// Fires for every navigation start; only a navigation to the redirect host whose query has
        /// both code and state is intercepted.
        /// </summary>
        private void BrowserNavigating(object sender, CoreWebView2NavigationStartingEventArgs e)
        {
            var expectedRedirectUri = RedirectUri;
            var authUri = new Uri(e.Uri);
            if (authUri.GetLeftPart(UriPartial.Authority).Equals(expectedRedirectUri.TrimEnd('/'), StringComparison.Ordinal) == false)
            {
                return;
            }

            if (string.IsNullOrEmpty(authUri.Query))
            {
                return;
            }

            var queryParameters = HttpUtility.ParseQueryString(authUri.Query);
            if (queryParameters.AllKeys.Contains("code") == false || queryParameters.AllKeys.Contains("state") == false)
            {
                return;
            }

            // Cancelling keeps the browser from loading the redirect host, and clearing the
            // controls removes the browser view.
            e.Cancel = true;
            _form.Controls.Clear();

            var state = queryParameters["state"];

            // With state "undefined", the navigation is still cancelled and the form left blank,
            // but no code is stored and the event is not set until the form is closed.
            if (state != "undefined")
            {
                // clean up the browser screen
                _form.SuspendLayout();

                // add a spinner
                var pic = new PictureBox
                {
                    Image = Resource1.spinner,
                    Location = new Point(_form.ClientSize.Width / 2 - 16, 190),
                    Size = new Size(32, 32)
                };

                _form.Invoke(new MethodInvoker(delegate
                {
                    _form.Controls.Add(pic);
                }));

                _form.ResumeLayout(false);

                // Stored before Set so ExecuteAsync sees the code as soon as it wakes.
                _authCode = queryParameters["code"];
                AutoEvent.Set();
            }
        }

        /// <summary>
        /// An empty token passes through unchanged. A null customer list or an unknown CustomerId
        /// turns it into null. A single customer is picked automatically, and several customers
        /// bring up the picker.
        /// </summary>
        private async Task<string> ProcessBearerTokenAsync(string bearerToken, string transactionId)
        {
            if (!string.IsNullOrEmpty(bearerToken))
            {
                var result = await TokenHelper.GetCustomersFromTokenAsync(RouteTemplate, bearerToken, transactionId, false);
                if (result == null)
                {
                    bearerToken = null;
                }
                else if (!string.IsNullOrEmpty(CustomerId))
                {
                    if (result.TryGetValue(CustomerId, out var customer))
                    {
                        ServiceProfile = customer.ServiceProfile;
                    }
                    else
                    {
                        bearerToken = null;
                    }
                }
                else if (result.Count == 1)
                {
                    CustomerId = result.Keys.First();
                    ServiceProfile = result.Values.First().ServiceProfile;
                }
                else
                {
                    // Clears any pending signal so the WaitOne below waits for the Select click or
                    // the form closing.
                    AutoEvent.Reset();

                    // Sorting descending on IsActive puts active customers (true) first, then
                    // orders by display string.
                    CustomerItems = result.Values.OrderByDescending(c => c.IsActive).ThenBy(c => c.CustomerDisplayString).ToArray();

                    // Built through Invoke because this method runs on ExecuteAsync's side, not on
                    // the form's thread.
                    _form.Invoke(new MethodInvoker(delegate
                    {
                        _form.SuspendLayout();
                        _form.AutoScaleMode = AutoScaleMode.Font;
                        _form.AutoScaleDimensions = new SizeF(6F, 13F);
                        _form.Controls.Clear();

                        var boldFont = new Font("Calibri-Light", 12, FontStyle.Bold);
                        var defaultFont = new Font("Calibri-Light", 12);
                        // "FF333333" parses to a negative int because its top bit is set; FromArgb
                        // reads it as alpha 255 with red, green and blue 0x33, an opaque dark
                        // gray.
                        var inkColor = Color.FromArgb(int.Parse("FF333333", NumberStyles.HexNumber, CultureInfo.InvariantCulture));
                        var selectLabel = new Label
                        {
                            Text = @"Choose a Customer",
                            Font = boldFont,
                            Width = 200,
                            ForeColor = inkColor,
                            Location = new Point(12, 20),
                            AutoSize = true
                        };

                        var customersComboBox = new ComboBox
                        {
                            Name = "custs",
                            DisplayMember = nameof(CustomerProperties.CustomerDisplayString),
                            Font = new Font("Verdana", 11),
                            ForeColor = inkColor,
                            Width = 360,
                            Location = new Point(15, 50),
                            AutoSize = true
                        };

                        customersComboBox.Items.AddRange(CustomerItems);
                        // Owner drawing lets CustDrawItem gray out inactive customers.
                        customersComboBox.DrawMode = DrawMode.OwnerDrawFixed;
                        customersComboBox.DrawItem += CustDrawItem;
                        customersComboBox.SelectedIndexChanged += CustSelectedIndexChanged;

                        var noEntitlement = new Label
                        {
                            Name = "disabled",
                            Text = @"Selected customer is not entitled to Obrotro DaaS",
                            Font = defaultFont,
                            Width = 200,
                            ForeColor = inkColor,
                            Location = new Point(12, 85),
                            AutoSize = true,
                            Visible = false
                        };

                        var buttonPanel = new Panel
                        {
                            Name = "panel",
                            Width = 420,
                            Height = 60,
                            BackColor = Color.LightGray,
                            Location = new Point(0, 400),
                            AutoSize = true,
                        };

                        var button = new Button
                        {
                            Name = "button",
                            Text = @"Select",
                            Font = new Font("Verdana", 10, FontStyle.Bold),
                            Width = 140,
                            Height = 34,
                            ForeColor = Color.White,
                            BackColor = Color.DodgerBlue,
                            Location = new Point(210, 14)
                        };

                        button.Click += CustOnClickEventHandler;

                        buttonPanel.Controls.Add(button);
                        _form.Controls.Add(buttonPanel);
                        _form.Controls.Add(selectLabel);
                        _form.Controls.Add(customersComboBox);
                        _form.Controls.Add(noEntitlement);
                        _form.ResumeLayout(false);

                        // Done after ResumeLayout to pin the panel to the bottom edge: with a
                        // client height of 581 and a panel height of 60, y is 521. With a panel
                        // width of 420, the button x is 420 - 180 = 240.
                        buttonPanel.Location = new Point(0, _form.ClientSize.Height - buttonPanel.Height);
                        button.Location = new Point(buttonPanel.Width - (button.Width + 40), button.Location.Y);
                    }));

                    // CustOnClickEventHandler sets CustomerId before signalling, so the lookup
                    // below uses a key taken from result.
                    AutoEvent.WaitOne();

                    ServiceProfile = result[CustomerId].ServiceProfile;
                }
            }

            // Skipped when the form is already closed; otherwise closing raises FormClosed, which
            // ends the UI thread's loop.
            _form?.Invoke(new MethodInvoker(delegate
            {
                _form.Close();
            }));

            return bearerToken;
        }

        #region Select Customer

        /// <summary>
        /// Does nothing until a customer is selected; once one is, CustSelectedIndexChanged
        /// disables this button for inactive customers.
        /// </summary>
        private void CustOnClickEventHandler(object sender, EventArgs e)
        {
            var combo = _form.Controls["custs"] as ComboBox;
            if (combo?.SelectedItem is not CustomerProperties customer)
            {
                return;
            }

            CustomerId = customer.CustomerId;

            AutoEvent.Set();
        }

        /// <summary>
        /// Draws each entry from CustomerItems by index. Inactive customers use gray text, and the
        /// selected entry uses highlight text over the drawn background.
        /// </summary>
        private void CustDrawItem(object sender, DrawItemEventArgs e)
        {
            if (CustomerItems == null || e.Index < 0 || e.Index >= CustomerItems.Length)
            {
                return;
            }

            var item = CustomerItems[e.Index];

            e.DrawBackground();

            var background = item.IsActive ? SystemBrushes.ControlText : SystemBrushes.GrayText;
            var foreground = (e.State & DrawItemState.Selected) > 0 ? SystemBrushes.HighlightText : background;
            e.Graphics.DrawString(item.CustomerDisplayString, e.Font, foreground, e.Bounds);
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Shows the warning label and disables Select for inactive customers. The controls are
        /// found by the names given in the picker, and the handler returns quietly if any is
        /// missing.
        /// </summary>
        private void CustSelectedIndexChanged(object sender, EventArgs e)
        {
            var combo = _form.Controls["custs"] as ComboBox;
            if (combo?.SelectedItem is not CustomerProperties customer)
            {
                return;
            }

            var label = _form.Controls["disabled"] as Label;
            if (label == null)
            {
                return;
            }

            var pane = _form.Controls["panel"] as Panel;
            if (pane == null)
            {
                return;
            }

            var okButton = pane.Controls["button"] as Button;
            if (okButton == null)
            {
                return;
            }

            label.Visible = !customer.IsActive;
            okButton.Enabled = customer.IsActive;
        }

        #endregion Select Customer
    }
}
