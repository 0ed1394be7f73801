/*
 * Shows a top-most dialog that loads the customers tied to a bearer token and lets the user pick
 * one, exposing the choice through CustomerId. The constructor builds a layout holding only a
 * spinner, then starts InitializeAsync; once the fetch ends, InitializeCustomerControls replaces
 * the spinner with a title, combo box, hidden notice label and button panel. The handlers find
 * those controls again by the Name strings set there ("custs", "disabled", "panel", "button"), so
 * renaming one in the builder quietly turns its handler into a no-op. Picking an inactive customer
 * shows the notice and disables the button, and clicking the button stores the selected id and
 * closes.
 */
#nullable disable
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Obrotro.Xaxd.Authentication.EvleVia;
using Obrotro.Xaxd.Cli.Core;
using Microsoft.VisualStudio.Threading;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;

namespace Obrotro.Xaxd.Authentication.OutOfProc.WinForms
{
    internal class CustomerSelectorForm : Form
    {
        private readonly JoinableTaskFactory _joinableTaskFactory;
        private readonly System.ComponentModel.IContainer components;
        public CustomerSelectorForm(string routeTemplate, string bearerToken, string transactionId)
        {
            RouteTemplate = routeTemplate;
            BearerToken = bearerToken;
            TransactionId = transactionId;
            // Each form gets its own JoinableTaskContext, which takes the constructing thread as
            // its main thread.
            _joinableTaskFactory = new JoinableTaskFactory(new JoinableTaskContext());
            components = null;
            StartPosition = FormStartPosition.CenterScreen;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormKeyDown);
            // Builds the spinner layout before the async load starts, so there is always something
            // on screen to replace.
            InitializeComponent();
            // Runs on this thread up to the first await. The await must resume on the UI context,
            // because InitializeCustomerControls rebuilds the form's controls.
            _joinableTaskFactory.RunAsync(() => InitializeAsync());
        }
        /// <summary>
        /// Creates the native window handle if needed and reparents it under the host window; a
        /// zero handle leaves the form top-level.
        /// </summary>
        public void SetParent(IntPtr hostHandle)
        {
            if (hostHandle != IntPtr.Zero)
            {
                NativeMethods.SetParent(this.Handle, hostHandle);
            }
        }
        /// <summary>
        /// Stays null when the fetch fails or returns nothing, and after Escape unless a first
        /// customer was preselected.
        /// </summary>
        public string CustomerId { get; private set; }
        public CustomerProperties[] CustomerItems { get; set; }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.Windows.Forms.PictureBox pic;
        private void FormKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                {this.Close();}
        }
        private readonly string RouteTemplate;
        private readonly string BearerToken;
        private readonly string TransactionId;
        private async Task InitializeAsync()
        {
            try
            {
                var enabledCustomers = await TokenHelper.GetCustomersFromTokenAsync(RouteTemplate, BearerToken, TransactionId, false);
                // Descending on a bool puts active customers first, then names sort ascending:
                // active B, inactive A and active C order as B, C, A.
                this.CustomerItems = enabledCustomers.Values.OrderByDescending(c => c.IsActive).ThenBy(c => c.CustomerDisplayString).ToArray();
            }
            catch (Exception ex)
            {
                // On failure the normal layout is still built, with an empty list, and the notice
                // label is reused to show the exception message; CustomerId stays null.
                this.CustomerItems = new CustomerProperties[0];
                InitializeCustomerControls();
                if (Controls["disabled"] is Label disabled)
                {
                    disabled.Text = ex.Message;
                    disabled.Visible = true;
                }
                return;
            }
            if (this.CustomerItems.Length > 0)
            {
                // Preselects the same first item that InitializeCustomerControls selects in the
                // combo box.
                this.CustomerId = this.CustomerItems[0].CustomerId;
            }

            InitializeCustomerControls();
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(420, 620);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Height = 620;
            this.Icon = Resource1.EdgeService_Dark;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomerSelectorForm";
            this.ShowInTaskbar = false;
            this.Text = "Obrotro Cloud Customer Selector";
            this.TopMost = true;
            this.Width = 420;
            this.Controls.Clear();
            // Spinner
            pic = new PictureBox
            {
                Image = (System.Drawing.Image)Resource1.spinner,
                Size = new Size(64, 64),
                SizeMode = PictureBoxSizeMode.CenterImage
            };
            pic.Left = (this.ClientRectangle.Width - pic.Width) / 2;
            pic.Top = (this.ClientRectangle.Height - pic.Height) / 2;

            this.Controls.Add(pic);

            this.ResumeLayout(false);
        }

        /// <summary>
        /// Runs on the UI thread; clearing the controls disposes nothing and drops the spinner from
        /// the form.
        /// </summary>
        private void InitializeCustomerControls()
        {
            this.SuspendLayout();
            this.Controls.Clear();

            // Title
            var titleFont = new System.Drawing.Font("Calibri-Light", 12, System.Drawing.FontStyle.Bold);
            var textFont = new System.Drawing.Font("Calibri-Light", 12);
            var textColor = Color.FromArgb(
                int.Parse("FF333333", NumberStyles.HexNumber, CultureInfo.InvariantCulture));
            var lbl = new Label
            {
                Text = @"Choose a Customer",
                Font = titleFont,
                Width = 200,
                ForeColor = textColor,
                Location = new System.Drawing.Point(12, 20),
                AutoSize = true
            };

            // Customer List
            var custList = new ComboBox
            {
                Name = "custs",
                DisplayMember = "CustomerDisplayString",
                Font = new System.Drawing.Font("Verdana", 11),
                ForeColor = textColor,
                Width = 320,
                Location = new System.Drawing.Point(15, 50),
                AutoSize = true,
                DroppedDown = true,
                DropDownStyle = ComboBoxStyle.DropDownList
            };
            // The combo box holds the same objects in the same order as CustomerItems, which
            // CustDrawItem depends on when it indexes that array.
            custList.Items.AddRange(CustomerItems);
            if (this.CustomerItems.Length > 0)
            {
                // SelectedIndexChanged is hooked only further down, so this initial selection does
                // not update the notice or button; the sort puts an active customer first whenever
                // one exists.
                custList.SelectedIndex = 0;
            }

            // Owner drawing lets inactive customers render in grey text.
            custList.DrawMode = DrawMode.OwnerDrawFixed;
            custList.DrawItem += CustDrawItem;
            custList.SelectedIndexChanged += CustSelectedIndexChanged;

            // Disabled
            var disabledLbl = new Label
            {
                Name = "disabled",
                Text = @"Selected customer is not entitled to Obrotro DaaS",
                Font = textFont,
                Width = 200,
                ForeColor = textColor,
                Location = new System.Drawing.Point(12, 85),
                AutoSize = true,
                Visible = false
            };

            // Okay button
            var okayButtonPanel = new Panel
            {
                Name = "panel",
                Width = this.ClientRectangle.Width,
                Height = 60,
                BackColor = Color.LightGray,
                AutoSize = true
            };
            // Pins the panel to the bottom: with a 620-high client area and a 60-high panel, Top
            // is 560.
            okayButtonPanel.Location = new System.Drawing.Point(0, this.ClientSize.Height - okayButtonPanel.Height);
            var okButton = new Button
            {
                Name = "button",
                Text = @"Select",
                Font = new System.Drawing.Font("Verdana", 10, System.Drawing.FontStyle.Bold),
                Width = 140,
                Height = 34,
                ForeColor = Color.White,
                BackColor = Color.DodgerBlue
            };
            // Centres the button in the panel: (420 − 140) / 2 = 140 left and (60 − 34) / 2 = 13
            // top.
            okButton.Left = (okayButtonPanel.Width - okButton.Width) / 2;
            okButton.Top = (okayButtonPanel.Height - okButton.Height) / 2;
            okButton.Click += CustOnClickEventHandler;
            okayButtonPanel.Controls.Add(okButton);

            this.Controls.Add(okayButtonPanel);
            this.Controls.Add(lbl);
            this.Controls.Add(custList);
            this.Controls.Add(disabledLbl);
            
            this.ResumeLayout(false);
        }
        private void CustOnClickEventHandler(object sender, EventArgs e)
        {
            // Controls are looked up by the names set in InitializeCustomerControls. Before that runs
            // only the spinner exists, so this returns without closing.
            if (!(Controls["custs"] is ComboBox custs)){return;}
            // With an empty list nothing is selected, so the click returns and the dialog stays
            // open.
            if (!(custs.SelectedItem is CustomerProperties customerItem)){return; }
            this.CustomerId = customerItem.CustomerId;
            this.Close();
        }
        private void CustDrawItem(object sender, DrawItemEventArgs e)
        {
            // The combo box can ask to draw index -1 for its edit area when nothing is selected;
            // such indexes are skipped.
            if (this.CustomerItems == null || e.Index < 0 || e.Index >= this.CustomerItems.Length) { return; }
            var c = this.CustomerItems[e.Index];

            e.DrawBackground();

            var customerTextBrush = c.IsActive ? SystemBrushes.ControlText : SystemBrushes.GrayText;
            // A highlighted row uses highlight text whether or not the customer is active.
            var textBrush = (e.State & DrawItemState.Selected) > 0 ? SystemBrushes.HighlightText : customerTextBrush;
            e.Graphics.DrawString(c.CustomerDisplayString, e.Font, textBrush, e.Bounds);
            e.DrawFocusRectangle();
        }
        private void CustSelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(Controls["custs"] is ComboBox custs)){return;}
            if (!(custs.SelectedItem is CustomerProperties customerItem)){return; }
            if (Controls["disabled"] is Label disabled)
            {
                if (Controls["panel"] is Panel okayButtonPanel)
                {
                    if (okayButtonPanel.Controls["button"] is Button okButton)
                    {
                        // Runs only when the label, panel and button are all found; the notice
                        // shows and the button disables exactly when the selected customer is
                        // inactive.
                        disabled.Visible = !customerItem.IsActive;
                        okButton.Enabled = customerItem.IsActive;
                    }
                }
            }
        }
    }
}
