/*
 * A modal dialog that offers four localized choices in a list and, when OK is pressed, runs a
 * background task with the chosen index while a status-bar donut animates. The OK click resets the
 * shared counter `m_Progress`, disables OK, starts the worker and then starts the timer. The
 * disabled OK button acts as the running flag that the tick handler checks. When the worker
 * completes, the timer stops, any error is shown, and the form closes.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Threading;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Validator;

#endregion

namespace BrabeDor
{
    public partial class FinaliseLightingForm : Office2007Form
    {
        private ButtonX m_OKButton;
        private ButtonX m_CancelButton;
        private ListBox m_ResolutionList;
        /// <summary>
        /// DoWork and RunWorkerCompleted are wired in InitializeComponent; since the worker is
        /// started from the UI thread, the completion handler runs there and may touch controls.
        /// </summary>
        private BackgroundWorker m_BackgroundTask;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread. It is added to `components`, so
        /// Dispose releases it.
        /// </summary>
        private System.Windows.Forms.Timer m_ProgressTimer;
        private IContainer components;
        private ToolTip m_ToolTip;
        private Highlighter m_Highlighter;
        private Bar m_StatusBar;
        private LabelItem m_StatusLabel;
        private PanelEx m_HelpPanel;
        private Label m_Description;
        private PanelEx panelEx1;
        private CircularProgressItem m_ProgressBar;

        public unsafe FinaliseLightingForm()
        {
            // If any setup step throws, the finally block disposes the partly built form instead
            // of leaking its components.
            bool succeeded = false;
            try
            {
                InitializeComponent();

                RibbonPredefinedColorSchemes.ApplyOffice2007ColorTable(this);

                // The order of these four entries fixes the meaning of list indexes 0–3 that are
                // handed to the worker.
                Object[] aMenuItems =
                                {
                                    Module1.GetLocalizedText("IAB-3"), Module1.GetLocalizedText("IAB-4"), Module1.GetLocalizedText("IAB-5"),
                                    Module1.GetLocalizedText("IAB-6")
                                };
                m_ResolutionList.Items.AddRange(aMenuItems);
                // The saved preference value is used directly as the list index, so it must fall
                // within 0–3.
                m_ResolutionList.SelectedIndex = Module1.GetThumbnailCount(Module1.TheGalleryPreferences());

                m_OKButton.Text = Module1.GetLocalizedText("IAB-7");
                m_CancelButton.Text = Module1.GetLocalizedText("IAB-8");

                this.Text = Module1.GetLocalizedText("IAB-9");

                m_ToolTip.SetToolTip(m_OKButton, Module1.GetLocalizedText("IAB-10"));
                m_ToolTip.SetToolTip(m_CancelButton, Module1.GetLocalizedText("IAB-11"));
                m_ToolTip.SetToolTip(m_ResolutionList, Module1.GetLocalizedText("IAB-12"));

                m_Description.Text = Module1.GetLocalizedText("IAB-13");

                succeeded = true;
            }
            finally
            {
                if (!succeeded)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// BeginInit and SuspendLayout are paired with EndInit and ResumeLayout at the end, so
        /// layout is applied once after all properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.m_OKButton = new ButtonX();
            this.m_CancelButton = new ButtonX();
            this.m_ResolutionList = new ListBox();
            this.m_BackgroundTask = new BackgroundWorker();
            this.m_ProgressTimer = new System.Windows.Forms.Timer(this.components);
            this.m_ToolTip = new ToolTip(this.components);
            this.m_Highlighter = new Highlighter();
            this.m_StatusBar = new Bar();
            this.m_StatusLabel = new LabelItem();
            this.m_ProgressBar = new CircularProgressItem();
            this.m_HelpPanel = new PanelEx();
            this.m_Description = new Label();
            this.panelEx1 = new PanelEx();
            ((ISupportInitialize)(this.m_StatusBar)).BeginInit();
            this.m_HelpPanel.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            //
            // m_OKButton
            //
            this.m_OKButton.AccessibleRole = AccessibleRole.PushButton;
            this.m_OKButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.m_OKButton.FocusCuesEnabled = false;
            this.m_OKButton.Location = new Point(12, 12);
            this.m_OKButton.Name = "m_OKButton";
            this.m_OKButton.Size = new Size(75, 23);
            this.m_OKButton.TabIndex = 0;
            this.m_OKButton.Click += new EventHandler(this.m_OKButton_Click);
            //
            // m_CancelButton
            //
            this.m_CancelButton.AccessibleRole = AccessibleRole.PushButton;
            this.m_CancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.m_CancelButton.FocusCuesEnabled = false;
            this.m_CancelButton.Location = new Point(96, 12);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new Size(75, 23);
            this.m_CancelButton.TabIndex = 1;
            this.m_CancelButton.Click += new EventHandler(this.m_CancelButton_Click);
            //
            // m_ResolutionList
            //
            this.m_ResolutionList.FormattingEnabled = true;
            this.m_Highlighter.SetHighlightOnFocus(this.m_ResolutionList, true);
            this.m_ResolutionList.Location = new Point(16, 16);
            this.m_ResolutionList.Name = "m_ResolutionList";
            this.m_ResolutionList.Size = new Size(316, 56);
            this.m_ResolutionList.TabIndex = 2;
            //
            // m_BackgroundTask
            //
            this.m_BackgroundTask.DoWork += new DoWorkEventHandler(this.m_BackgroundTask_DoWork);
            this.m_BackgroundTask.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.m_BackgroundTask_RunWorkerCompleted);
            //
            // m_ProgressTimer
            //
            this.m_ProgressTimer.Tick += new EventHandler(this.m_ProgressTimer_Tick);
            //
            // m_Highlighter
            //
            this.m_Highlighter.ContainerControl = this;
            this.m_Highlighter.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            //
            // m_StatusBar
            //
            this.m_StatusBar.AntiAlias = true;
            this.m_StatusBar.BarType = eBarType.StatusBar;
            this.m_StatusBar.Dock = DockStyle.Bottom;
            this.m_StatusBar.Items.AddRange(new BaseItem[] {
                this.m_StatusLabel,
                this.m_ProgressBar});
            this.m_StatusBar.Location = new Point(0, 268);
            this.m_StatusBar.Name = "m_StatusBar";
            this.m_StatusBar.Size = new Size(373, 19);
            this.m_StatusBar.Stretch = true;
            this.m_StatusBar.Style = eDotNetBarStyle.Office2010;
            this.m_StatusBar.TabIndex = 7;
            this.m_StatusBar.TabStop = false;
            //
            // m_StatusLabel
            //
            this.m_StatusLabel.Name = "m_StatusLabel";
            //
            // m_ProgressBar
            //
            this.m_ProgressBar.Diameter = 16;
            this.m_ProgressBar.ItemAlignment = eItemAlignment.Far;
            this.m_ProgressBar.Maximum = 10;
            this.m_ProgressBar.Name = "m_ProgressBar";
            this.m_ProgressBar.ProgressBarType = eCircularProgressType.Donut;
            //
            // m_HelpPanel
            //
            this.m_HelpPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.m_HelpPanel.CanvasColor = SystemColors.Control;
            this.m_HelpPanel.ColorSchemeStyle = eDotNetBarStyle.Office2010;
            this.m_HelpPanel.Controls.Add(this.m_Description);
            this.m_HelpPanel.Location = new Point(12, 152);
            this.m_HelpPanel.Name = "m_HelpPanel";
            this.m_HelpPanel.Size = new Size(348, 100);
            this.m_HelpPanel.Style.Alignment = StringAlignment.Center;
            this.m_HelpPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.m_HelpPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.m_HelpPanel.Style.Border = eBorderType.SingleLine;
            this.m_HelpPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.m_HelpPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.m_HelpPanel.Style.GradientAngle = 90;
            this.m_HelpPanel.TabIndex = 36;
            //
            // m_Description
            //
            this.m_Description.Location = new Point(7, 5);
            this.m_Description.Name = "m_Description";
            this.m_Description.Size = new Size(336, 88);
            this.m_Description.TabIndex = 0;
            //
            // panelEx1
            //
            this.panelEx1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panelEx1.CanvasColor = SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = eDotNetBarStyle.Office2010;
            this.panelEx1.Controls.Add(this.m_ResolutionList);
            this.panelEx1.Location = new Point(12, 48);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new Size(348, 88);
            this.panelEx1.Style.Alignment = StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 37;
            //
            // FinaliseLightingForm
            //
            this.AcceptButton = this.m_OKButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(373, 287);
            this.ControlBox = false;
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.m_HelpPanel);
            this.Controls.Add(this.m_StatusBar);
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_OKButton);
            this.DoubleBuffered = true;
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FinaliseLightingForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            ((ISupportInitialize)(this.m_StatusBar)).EndInit();
            this.m_HelpPanel.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// `components` owns the timer and tooltip. Calling base.Dispose in the finally block means
        /// the form is still disposed if releasing them throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private void m_BackgroundTask_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Stop the timer before closing so no further tick updates controls that are being
            // disposed.
            m_ProgressTimer.Stop();
            // `e.Error` is set when the DoWork handler threw; the form closes either way after the
            // message is dismissed.
            if (e.Error != null)
            {
                MessageBox.Show(this, e.Error.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Close();
        }

        private void m_OKButton_Click(object sender, EventArgs e)
        {
            // Reset so each run's animation starts from an empty donut.
            m_Progress = 0;
            // Besides marking the task as running for the tick handler, this stops a second click
            // from calling RunWorkerAsync while the worker is busy, which would throw.
            m_OKButton.Enabled = false;

            // The selected list index (0–3) is passed as the worker argument; the task reads the
            // quality level from it rather than touching the list off the UI thread.
            m_BackgroundTask.RunWorkerAsync(m_ResolutionList.SelectedIndex);

            m_ProgressTimer.Start();
        }

        private void m_ProgressTimer_Tick(object sender, EventArgs e)
        {
            // The OK button is disabled only while the background task runs, so ticks arriving
            // before a start do not move the indicator.
            if (!m_OKButton.Enabled)
            {
                // Counts 0..Maximum+4 and wraps, so with Maximum 10 the donut fills over ten
                // ticks, then holds full for four more ticks (values 11–14 clamp to 10) before
                // restarting at 0.
                m_Progress = ++m_Progress % (m_ProgressBar.Maximum + 5);

                // Clamps the hold phase, e.g. a counter of 12 shows as 10.
                m_ProgressBar.Value = m_ProgressBar.Maximum >= m_Progress ? m_Progress : m_ProgressBar.Maximum;
            }
        }

        /// <summary>
        /// Animation step counter, read and written only on the UI thread by the click and tick
        /// handlers.
        /// </summary>
        private int m_Progress;
    }
}
