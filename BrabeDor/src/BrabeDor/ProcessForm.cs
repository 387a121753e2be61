/*
 * Shows a modal dialog with a description, a status line and a spinning donut while a
 * ProcessDelegate runs on a BackgroundWorker. The constructor either starts the work at once or
 * waits for OK. The OK handler resets the progress counter and starts both the timer and the
 * worker. The timer's ticks animate the donut, and the worker's completion handler stops the
 * timer, reports any error and closes the form. A static reference lets other code find the live
 * form through Get, and OpenDialog lets the background thread show dialogs on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrabeDor
{
	using global::DevComponents.DotNetBar;

	public partial class ProcessForm : DevComponents.DotNetBar.Office2007Form
	{
		/// <summary>
		/// Points at the most recently constructed form; cleared again in ReleaseResources, so Get
		/// returns null once that form is disposed.
		/// </summary>
		private static ProcessForm m_pInstance = null;

		private System.ComponentModel.BackgroundWorker m_BackgroundTask;
		/// <summary>
		/// Created inside components, so ReleaseResources disposes it; each Tick advances the
		/// donut.
		/// </summary>
		private System.Windows.Forms.Timer m_ProgressTimer;
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.ToolTip m_ToolTip;

		/// <summary>
		/// Parameterless callback that OpenDialog always runs on the form's UI thread.
		/// </summary>
		public delegate void OpenDialogDelegate();

		#region Data Members

		private DevComponents.DotNetBar.ButtonX m_OKButton;
		private DevComponents.DotNetBar.ButtonX m_CancelButton;
		/// <summary>
		/// Animation counter, reset to 0 on each start and advanced only by the timer.
		/// </summary>
		private int m_Progress;
		private bool m_Cancelled;
		private DevComponents.DotNetBar.Bar m_StatusBar;
		private DevComponents.DotNetBar.LabelItem m_StatusLabel;
		private ProcessDelegate m_ProcessDelegate;
		private DevComponents.DotNetBar.PanelEx m_HelpPanel;
		private System.Windows.Forms.Label m_Description;
		private DevComponents.DotNetBar.CircularProgressItem m_ProgressBar;
		private bool m_ProcessResult;

		#endregion Data Members

		#region Construction

		/// <summary>
		/// With okButton false the task starts here in the constructor and the OK button is hidden.
		/// With okButton true nothing runs until OK is clicked.
		/// </summary>
		public ProcessForm(string title, string description, bool centreScreen, bool okButton, bool cancelButton, ProcessDelegate processDelegate)
		{
			m_pInstance = this;
			// Set true only at the end of either branch, so any exception before then leaves it
			// false.
			bool bSuccess = false;

			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				// Runs after InitializeComponent because it restyles controls that must already
				// exist.
				RibbonPredefinedColorSchemes.ApplyOffice2007ColorTable(this);

				// Overrides the CenterParent position that InitializeComponent sets.
				if (centreScreen) {
					StartPosition = FormStartPosition.CenterScreen;
				}

				m_OKButton.Text = Module1.GetLocalizedText("IAB-7");
				m_CancelButton.Text = Module1.GetLocalizedText("IAB-8");

				this.Text = title;

				m_ToolTip.SetToolTip(m_OKButton, Module1.GetLocalizedText("IAB-10"));
				m_ToolTip.SetToolTip(m_CancelButton, Module1.GetLocalizedText("IAB-11"));

				m_Description.Text = description;

				// With cancelButton false and no control box, the dialog can only close when the
				// worker completes.
				m_CancelButton.Enabled = cancelButton;

				m_Cancelled = false;
				m_ProcessDelegate = processDelegate;
				m_ProcessResult = false;
				if (okButton) {
					bSuccess = true;
				}
				else {
					m_OKButton.Enabled = false;
					m_OKButton.Visible = false;

					// The hidden OK button's slot is reused so Cancel sits at the left edge
					// instead of leaving a gap.
					Point pos = m_OKButton.Location;

					m_CancelButton.Location = pos;

					// Starts the timer and the worker before the form is shown, since this runs
					// inside the constructor.
					m_OKButton_Click(null, new EventArgs());

					bSuccess = true;
				}
			}
			finally
			{
				// Only reached when an exception left bSuccess false; the partly built form is
				// disposed before the exception propagates.
				if (!bSuccess) {
					base.Dispose(true);
				}
			}
		}

		#endregion Construction

		#region Public Implementation

		/// <summary>
		/// Both flags start false in the constructor.
		/// </summary>
		public bool Cancelled() { return (m_Cancelled); }
		public bool ProcessResult() { return (m_ProcessResult); }

		/// <summary>
		/// Writes the label directly without marshalling, unlike OpenDialog.
		/// </summary>
		public void StatusText(string text)
		{
			m_StatusLabel.Text = text;
		}

		/// <summary>
		/// Marshals the call onto the form's UI thread so the process delegate can open dialogs
		/// from the background thread.
		/// </summary>
		public void OpenDialog(OpenDialogDelegate openDialog)
		{
			OpenDialogDelegateDelegate pDelegate = null;

			if (InvokeRequired) {
				// Wraps this same method, so the invoked call re-enters on the UI thread, finds
				// InvokeRequired false and runs openDialog there. Invoke blocks the calling thread
				// until the dialog returns.
				pDelegate = new OpenDialogDelegateDelegate(OpenDialog);

				object[] args = new object[]{openDialog};
				Invoke(pDelegate, args);
			}
			else {
				openDialog();
			}
		}

		/// <summary>
		/// Returns null before any form is built and after the latest one is disposed.
		/// </summary>
		public static ProcessForm Get()
		{
			return (m_pInstance);
		}

		#endregion Public Implementation

		#region Private Implementation

		#region Windows Form Designer generated code

		private void ReleaseResources()
		{
			// The static is cleared before the container is disposed, so Get stops returning a
			// form that is being torn down.
			m_pInstance = null;
			if( components != null ) {
				System.IDisposable disposable_component = components;
				if( disposable_component != null ) {
					disposable_component.Dispose();
				}
			}
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_CancelButton = new DevComponents.DotNetBar.ButtonX();
			this.m_BackgroundTask = new System.ComponentModel.BackgroundWorker();
			this.m_ProgressTimer = new System.Windows.Forms.Timer(this.components);
			this.m_ToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.m_OKButton = new DevComponents.DotNetBar.ButtonX();
			this.m_StatusBar = new DevComponents.DotNetBar.Bar();
			this.m_StatusLabel = new DevComponents.DotNetBar.LabelItem();
			this.m_ProgressBar = new DevComponents.DotNetBar.CircularProgressItem();
			this.m_HelpPanel = new DevComponents.DotNetBar.PanelEx();
			this.m_Description = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.m_StatusBar)).BeginInit();
			this.m_HelpPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_CancelButton
			// 
			this.m_CancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.m_CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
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
			this.m_OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_OKButton.FocusCuesEnabled = false;
			this.m_OKButton.Location = new System.Drawing.Point(12, 12);
			this.m_OKButton.Name = "m_OKButton";
			this.m_OKButton.Size = new System.Drawing.Size(75, 23);
			this.m_OKButton.TabIndex = 0;
			this.m_OKButton.Click += new System.EventHandler(this.m_OKButton_Click);
			// 
			// m_StatusBar
			// 
			this.m_StatusBar.AntiAlias = true;
			this.m_StatusBar.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
			this.m_StatusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_StatusBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.m_StatusLabel,
            this.m_ProgressBar});
			this.m_StatusBar.Location = new System.Drawing.Point(0, 164);
			this.m_StatusBar.Name = "m_StatusBar";
			this.m_StatusBar.Size = new System.Drawing.Size(373, 19);
			this.m_StatusBar.Stretch = true;
			this.m_StatusBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.m_StatusBar.TabIndex = 6;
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
			this.m_ProgressBar.ProgressBarType = DevComponents.DotNetBar.eCircularProgressType.Donut;
			// 
			// m_HelpPanel
			// 
			this.m_HelpPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.m_HelpPanel.CanvasColor = System.Drawing.SystemColors.Control;
			this.m_HelpPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.m_HelpPanel.Controls.Add(this.m_Description);
			this.m_HelpPanel.Location = new System.Drawing.Point(12, 48);
			this.m_HelpPanel.Name = "m_HelpPanel";
			this.m_HelpPanel.Size = new System.Drawing.Size(348, 100);
			this.m_HelpPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.m_HelpPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.m_HelpPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.m_HelpPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.m_HelpPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBorder;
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
			// ProcessForm
			// 
			this.AcceptButton = this.m_OKButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(373, 183);
			this.ControlBox = false;
			this.Controls.Add(this.m_HelpPanel);
			this.Controls.Add(this.m_StatusBar);
			this.Controls.Add(this.m_OKButton);
			this.Controls.Add(this.m_CancelButton);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProcessForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.m_StatusBar)).EndInit();
			this.m_HelpPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Closing here is what ends the dialog on both success and failure, so the timer must stop
		/// first or it keeps ticking against a closing form.
		/// </summary>
		private void m_BackgroundTask_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			m_ProgressTimer.Stop();
			if (e.Error != null)
			{
				// The error text is shown with the form's title as caption, and the form then
				// closes in either case.
				MessageBox.Show(this, e.Error.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			Close();
		}

		private void m_OKButton_Click(object sender, EventArgs e)
		{
			// Each run restarts the donut from empty.
			m_Progress = 0;
			m_ProgressTimer.Start();

			m_OKButton.Enabled = false;
			// The OK button is disabled before starting because RunWorkerAsync throws if the
			// worker is already busy.
			m_BackgroundTask.RunWorkerAsync();
		}

		private void m_ProgressTimer_Tick(object sender, EventArgs e)
		{
			// The counter runs 0..Maximum+4 and wraps, and values above Maximum are clamped, so
			// the donut stays full for a few ticks before restarting. With Maximum 10: 1..10 fill,
			// 11..14 hold at 10, 0 restarts.
			m_Progress = (m_Progress + 1) % (m_ProgressBar.Maximum + 5);
			int pos;
			if (m_ProgressBar.Maximum <m_Progress) {
				pos = m_ProgressBar.Maximum;
			}
			else {
				pos = m_Progress;
			}

			// pos always lies between 0 and Maximum, so the value set here never exceeds the
			// donut's range.
			m_ProgressBar.Value = pos;
		}

		protected override void Dispose( bool disposing)
		{
			if( disposing ) {
				try {
					ReleaseResources();
				} finally {
					base.Dispose(true);
				}
			} else {
				base.Dispose(false);
			}
		}

		/// <summary>
		/// Receives the running form so the work can call StatusText and OpenDialog on it.
		/// </summary>
		public delegate bool ProcessDelegate(ProcessForm processForm);
		
		#endregion Private Implementation
	}
}
