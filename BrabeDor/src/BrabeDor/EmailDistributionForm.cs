/*
 * Shows a fixed-size dialog where the user enters recipients, a subject and body text. Every
 * caption and tooltip is replaced with localized text after the designer layout is built. The
 * form's background worker and a WinForms timer work together through the m_Progress counter:
 * timer ticks animate a spoke spinner in the status bar, and when the worker reports completion
 * the timer stops and the dialog closes itself. A Customise button opens a separate viewer
 * customisation dialog, but only at edition level 3 or above.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using LogicNP.CryptoLicensing;
using System.Xml.XPath;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Net.Mail;
using System.Threading;
using System.ComponentModel;

namespace BrabeDor
{
    public partial class EmailDistributionForm : Office2007Form
    {
        private ButtonX m_CancelButton;
        /// <summary>
        /// Its DoWork and RunWorkerCompleted handlers are wired in InitializeComponent, and
        /// completion ends the dialog.
        /// </summary>
        private System.ComponentModel.BackgroundWorker m_BackgroundTask;
        /// <summary>
        /// No Interval is set in InitializeComponent, so the timer ticks at the WinForms default.
        /// </summary>
        private System.Windows.Forms.Timer m_ProgressTimer;
        /// <summary>
        /// Null until InitializeComponent runs, and it holds only the timer and tooltip.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip m_ToolTip;
        private ButtonX m_OKButton;
        private System.Windows.Forms.TextBox m_BodyText;
        private System.Windows.Forms.Label m_Label3;
        private System.Windows.Forms.TextBox m_Subject;
        private System.Windows.Forms.Label m_Label2;
        private System.Windows.Forms.TextBox m_Recipients;
        private System.Windows.Forms.Label m_Label1;
        private DevComponents.DotNetBar.Validator.Highlighter m_Highlighter;
        private Bar m_StatusBar;
        private LabelItem m_StatusLabel;
        private PanelEx m_HelpPanel;
        private System.Windows.Forms.Label m_Description;
        private PanelEx m_EmailProperties;
        private CircularProgressItem m_ProgressBar;
        private ButtonX m_Customise;
        /// <summary>
        /// Spinner tick counter that starts at 0 and cycles from 0 to Maximum plus 4.
        /// </summary>
        private int m_Progress;

        public EmailDistributionForm()
        {
            // Stays false unless every setup step below completes, so the finally block can
            // dispose a half-built form instead of leaking its components.
            bool initialised = false;

            try
            {
                // Must run first, because every assignment below dereferences fields that are null
                // until it runs.
                this.InitializeComponent();

                RibbonPredefinedColorSchemes.ApplyOffice2007ColorTable(this);

                // Apply custom text values.

                m_OKButton.Text = Module1.GetLocalizedText("IAB-7");
                m_CancelButton.Text = Module1.GetLocalizedText("IAB-8");

                m_Customise.Text = Module1.GetLocalizedText("IAB-398");

                this.Text = Module1.GetLocalizedText("IAB-23");

                // The designer leaves these labels with placeholder text, so they show nothing
                // meaningful unless they are set here.
                m_Label1.Text = Module1.GetLocalizedText("IAB-25");
                m_Label2.Text = Module1.GetLocalizedText("IAB-26");
                m_Label3.Text = Module1.GetLocalizedText("IAB-27");

                m_ToolTip.SetToolTip(m_OKButton, Module1.GetLocalizedText("IAB-10"));
                m_ToolTip.SetToolTip(m_CancelButton, Module1.GetLocalizedText("IAB-11"));
                m_ToolTip.SetToolTip(m_Customise, Module1.GetLocalizedText("IAB-399"));

                m_ToolTip.SetToolTip(m_Recipients, Module1.GetLocalizedText("IAB-28"));
                m_ToolTip.SetToolTip(m_Subject, Module1.GetLocalizedText("IAB-29"));
                m_ToolTip.SetToolTip(m_BodyText, Module1.GetLocalizedText("IAB-30"));

                m_Description.Text = Module1.GetLocalizedText("IAB-24");

                // Editions below 3 keep the button visible but disabled, so viewer customisation
                // cannot be opened.
                if (Module1.GetEditionLevel() < 3)
                {
                    // The Click handler stays wired, but a disabled button raises no Click event.
                    m_Customise.Enabled = false;
                }

                initialised = true;
            }
            finally
            {
                // Only runs when construction threw; the exception still propagates after
                // disposal.
                if (!initialised)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// With false, only the base cleanup runs and the component container is left untouched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // Components is null if InitializeComponent never ran, so it is checked before
                    // disposal.
                    if (components != null)
                    {
                        // Releases the timer and tooltip, the only items InitializeComponent adds
                        // to this container.
                        components.Dispose();
                    }
                }
                finally
                {
                    // Base disposal sits in finally so it happens even if disposing the components
                    // throws.
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// The Cancel button is the form's CancelButton and returns DialogResult.Cancel. OK is the
        /// AcceptButton but sets no DialogResult, so pressing Enter runs its click handler without
        /// closing the form by itself. With ControlBox false, the title bar offers no close button.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_CancelButton = new DevComponents.DotNetBar.ButtonX();
            this.m_BackgroundTask = new System.ComponentModel.BackgroundWorker();
            this.m_ProgressTimer = new System.Windows.Forms.Timer(this.components);
            this.m_ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_OKButton = new DevComponents.DotNetBar.ButtonX();
            this.m_BodyText = new System.Windows.Forms.TextBox();
            this.m_Label3 = new System.Windows.Forms.Label();
            this.m_Subject = new System.Windows.Forms.TextBox();
            this.m_Label2 = new System.Windows.Forms.Label();
            this.m_Recipients = new System.Windows.Forms.TextBox();
            this.m_Label1 = new System.Windows.Forms.Label();
            this.m_Highlighter = new DevComponents.DotNetBar.Validator.Highlighter();
            this.m_StatusBar = new DevComponents.DotNetBar.Bar();
            this.m_StatusLabel = new DevComponents.DotNetBar.LabelItem();
            this.m_ProgressBar = new DevComponents.DotNetBar.CircularProgressItem();
            this.m_HelpPanel = new DevComponents.DotNetBar.PanelEx();
            this.m_Description = new System.Windows.Forms.Label();
            this.m_EmailProperties = new DevComponents.DotNetBar.PanelEx();
            this.m_Customise = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.m_StatusBar)).BeginInit();
            this.m_HelpPanel.SuspendLayout();
            this.m_EmailProperties.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.FocusCuesEnabled = false;
            this.m_CancelButton.Location = new System.Drawing.Point(96, 12);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_CancelButton.TabIndex = 1;
            this.m_CancelButton.Click += new System.EventHandler(this.m_CancelButton_Click);
            // 
            // m_BackgroundTask
            // 
            this.m_BackgroundTask.DoWork += new System.ComponentModel.DoWorkEventHandler(this.m_BackgroundTask_DoWork);
            this.m_BackgroundTask.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.m_BackgroundTask_RunWorkerCompleted);
            // 
            // m_ProgressTimer
            // 
            this.m_ProgressTimer.Tick += new System.EventHandler(this.m_ProgressTimer_Tick);
            // 
            // m_OKButton
            // 
            this.m_OKButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.m_OKButton.FocusCuesEnabled = false;
            this.m_OKButton.Location = new System.Drawing.Point(12, 12);
            this.m_OKButton.Name = "m_OKButton";
            this.m_OKButton.Size = new System.Drawing.Size(75, 23);
            this.m_OKButton.TabIndex = 0;
            this.m_OKButton.Click += new System.EventHandler(this.m_OKButton_Click);
            // 
            // m_BodyText
            // 
            this.m_Highlighter.SetHighlightOnFocus(this.m_BodyText, true);
            this.m_BodyText.Location = new System.Drawing.Point(13, 193);
            this.m_BodyText.Multiline = true;
            this.m_BodyText.Name = "m_BodyText";
            this.m_BodyText.Size = new System.Drawing.Size(320, 92);
            this.m_BodyText.TabIndex = 5;
            // 
            // m_Label3
            // 
            this.m_Label3.AutoSize = true;
            this.m_Label3.Location = new System.Drawing.Point(13, 177);
            this.m_Label3.Name = "m_Label3";
            this.m_Label3.Size = new System.Drawing.Size(29, 13);
            this.m_Label3.TabIndex = 4;
            this.m_Label3.Text = "label";
            // 
            // m_Subject
            // 
            this.m_Highlighter.SetHighlightOnFocus(this.m_Subject, true);
            this.m_Subject.Location = new System.Drawing.Point(13, 145);
            this.m_Subject.Name = "m_Subject";
            this.m_Subject.Size = new System.Drawing.Size(320, 21);
            this.m_Subject.TabIndex = 3;
            // 
            // m_Label2
            // 
            this.m_Label2.AutoSize = true;
            this.m_Label2.Location = new System.Drawing.Point(13, 129);
            this.m_Label2.Name = "m_Label2";
            this.m_Label2.Size = new System.Drawing.Size(29, 13);
            this.m_Label2.TabIndex = 2;
            this.m_Label2.Text = "label";
            // 
            // m_Recipients
            // 
            this.m_Highlighter.SetHighlightOnFocus(this.m_Recipients, true);
            this.m_Recipients.Location = new System.Drawing.Point(13, 29);
            this.m_Recipients.Multiline = true;
            this.m_Recipients.Name = "m_Recipients";
            this.m_Recipients.Size = new System.Drawing.Size(320, 92);
            this.m_Recipients.TabIndex = 1;
            // 
            // m_Label1
            // 
            this.m_Label1.AutoSize = true;
            this.m_Label1.Location = new System.Drawing.Point(13, 13);
            this.m_Label1.Name = "m_Label1";
            this.m_Label1.Size = new System.Drawing.Size(29, 13);
            this.m_Label1.TabIndex = 0;
            this.m_Label1.Text = "label";
            // 
            // m_Highlighter
            // 
            this.m_Highlighter.ContainerControl = this;
            this.m_Highlighter.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            // 
            // m_StatusBar
            // 
            this.m_StatusBar.AntiAlias = true;
            this.m_StatusBar.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.m_StatusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_StatusBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.m_StatusLabel,
            this.m_ProgressBar});
            this.m_StatusBar.Location = new System.Drawing.Point(0, 481);
            this.m_StatusBar.Name = "m_StatusBar";
            this.m_StatusBar.Size = new System.Drawing.Size(373, 19);
            this.m_StatusBar.Stretch = true;
            this.m_StatusBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.m_StatusBar.TabIndex = 8;
            this.m_StatusBar.TabStop = false;
            // 
            // m_StatusLabel
            // 
            this.m_StatusLabel.Name = "m_StatusLabel";
            // 
            // m_ProgressBar
            // 
            this.m_ProgressBar.Diameter = 16;
            this.m_ProgressBar.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.m_ProgressBar.Maximum = 10;
            this.m_ProgressBar.Name = "m_ProgressBar";
            this.m_ProgressBar.ProgressBarType = DevComponents.DotNetBar.eCircularProgressType.Spoke;
            // 
            // m_HelpPanel
            // 
            this.m_HelpPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_HelpPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.m_HelpPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.m_HelpPanel.Controls.Add(this.m_Description);
            this.m_HelpPanel.Location = new System.Drawing.Point(12, 364);
            this.m_HelpPanel.Name = "m_HelpPanel";
            this.m_HelpPanel.Size = new System.Drawing.Size(348, 100);
            this.m_HelpPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.m_HelpPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.m_HelpPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.m_HelpPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.m_HelpPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.m_HelpPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.m_HelpPanel.Style.GradientAngle = 90;
            this.m_HelpPanel.TabIndex = 36;
            // 
            // m_Description
            // 
            this.m_Description.Location = new System.Drawing.Point(7, 5);
            this.m_Description.Name = "m_Description";
            this.m_Description.Size = new System.Drawing.Size(336, 88);
            this.m_Description.TabIndex = 0;
            // 
            // m_EmailProperties
            // 
            this.m_EmailProperties.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_EmailProperties.CanvasColor = System.Drawing.SystemColors.Control;
            this.m_EmailProperties.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.m_EmailProperties.Controls.Add(this.m_BodyText);
            this.m_EmailProperties.Controls.Add(this.m_Label1);
            this.m_EmailProperties.Controls.Add(this.m_Label3);
            this.m_EmailProperties.Controls.Add(this.m_Recipients);
            this.m_EmailProperties.Controls.Add(this.m_Subject);
            this.m_EmailProperties.Controls.Add(this.m_Label2);
            this.m_EmailProperties.Location = new System.Drawing.Point(12, 48);
            this.m_EmailProperties.Name = "m_EmailProperties";
            this.m_EmailProperties.Size = new System.Drawing.Size(348, 300);
            this.m_EmailProperties.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.m_EmailProperties.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.m_EmailProperties.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.m_EmailProperties.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.m_EmailProperties.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.m_EmailProperties.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.m_EmailProperties.Style.GradientAngle = 90;
            this.m_EmailProperties.TabIndex = 37;
            // 
            // m_Customise
            // 
            this.m_Customise.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.m_Customise.FocusCuesEnabled = false;
            this.m_Customise.Location = new System.Drawing.Point(284, 12);
            this.m_Customise.Name = "m_Customise";
            this.m_Customise.Size = new System.Drawing.Size(75, 23);
            this.m_Customise.TabIndex = 38;
            this.m_Customise.Click += new System.EventHandler(this.OnCustomise);
            // 
            // EmailDistributionForm
            // 
            this.AcceptButton = this.m_OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(373, 500);
            this.ControlBox = false;
            this.Controls.Add(this.m_Customise);
            this.Controls.Add(this.m_EmailProperties);
            this.Controls.Add(this.m_HelpPanel);
            this.Controls.Add(this.m_StatusBar);
            this.Controls.Add(this.m_OKButton);
            this.Controls.Add(this.m_CancelButton);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EmailDistributionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.m_StatusBar)).EndInit();
            this.m_HelpPanel.ResumeLayout(false);
            this.m_EmailProperties.ResumeLayout(false);
            this.m_EmailProperties.PerformLayout();
            this.ResumeLayout(false);

        }

        #region Build

        /// <summary>
        /// Runs on the UI thread and closes the form whatever the outcome, because neither e.Error
        /// nor e.Cancelled is read.
        /// </summary>
        private void m_BackgroundTask_RunWorkerCompleted(
                object sender,
                System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Stops the spinner before closing so no tick fires against a disposed form.
            m_ProgressTimer.Stop();

            this.Close();
        }

        /// <summary>
        /// Both the wrap and the clamp read Maximum, so changing it also changes the cycle length.
        /// For example, a Maximum of 20 gives a 25-tick cycle.
        /// </summary>
        private void m_ProgressTimer_Tick(object sender, EventArgs e)
        {
            // Counts 0 to Maximum+4 and wraps; with Maximum 10 the cycle is 15 ticks, so the
            // spinner fills over ticks 0 to 10 and holds full for four more before restarting.
            m_Progress = ++m_Progress % (m_ProgressBar.Maximum + 5);

            // Clamps to Maximum because the counter runs past it; the values 11 to 14 would fall
            // outside the progress item's range.
            m_ProgressBar.Value = (m_ProgressBar.Maximum < m_Progress) ? m_ProgressBar.Maximum : m_Progress;
        }

        /// <summary>
        /// Can only be reached when the button is enabled, and the constructor disables it below
        /// edition level 3.
        /// </summary>
        private void OnCustomise(object sender, EventArgs e)
        {
            // Modal with this form as owner; the form is created fresh on each click.
            new ViewerCustomisationForm().ShowDialog(this);
        }

        #endregion
    }
}
