/*
 * Declares the controls and state of an audio playback dialog and lays them out in
 * InitializeComponent. The dialog has OK and Cancel buttons and a Delete button that starts
 * disabled. It also has a panel of audio details, a help panel, and a status bar holding a label
 * and a circular progress item whose maximum is 10.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;

namespace BrabeDor
{
	/// <summary>
	/// Summary description for PlayAudioForm.
	/// </summary>
	public partial class PlayAudioForm : DevComponents.DotNetBar.Office2007Form
	{
		private DevComponents.DotNetBar.ButtonX m_OKButton;
		private DevComponents.DotNetBar.ButtonX m_CancelButton;
		private System.Windows.Forms.Timer m_ProgressTimer;
		private System.ComponentModel.IContainer components;
		private ToolTip m_ToolTip;
		private int m_Progress;
		private bool m_Playing;
		private string m_AudioFileName;
		/// <summary>
		/// A raw pointer field, so the class must be compiled with unsafe code allowed.
		/// </summary>
		private unsafe libaudio.GeSoundSource *m_pSoundSource;
		private System.Windows.Forms.Label m_AudioInfo;
		private DevComponents.DotNetBar.Bar m_StatusBar;
		private DevComponents.DotNetBar.LabelItem m_StatusLabel;
		private PanelEx m_HelpPanel;
		private Label m_Description;
		private DevComponents.DotNetBar.PanelEx panelEx1;
		private CircularProgressItem m_ProgressBar;
		private DevComponents.DotNetBar.ButtonX m_Delete;
		private string m_RemoveAudioQuestion;
		private string m_RemoveAudioToolTip;

		public string AudioFileName()
		{
			return (m_AudioFileName);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The timer and tooltip were created with this container, so disposing it releases
				// both.
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.m_OKButton = new DevComponents.DotNetBar.ButtonX();
            this.m_CancelButton = new DevComponents.DotNetBar.ButtonX();
            this.m_ProgressTimer = new System.Windows.Forms.Timer(this.components);
            this.m_ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_AudioInfo = new System.Windows.Forms.Label();
            this.m_StatusBar = new DevComponents.DotNetBar.Bar();
            this.m_StatusLabel = new DevComponents.DotNetBar.LabelItem();
            this.m_ProgressBar = new DevComponents.DotNetBar.CircularProgressItem();
            this.m_HelpPanel = new DevComponents.DotNetBar.PanelEx();
            this.m_Description = new System.Windows.Forms.Label();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.m_Delete = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.m_StatusBar)).BeginInit();
            this.m_HelpPanel.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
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
            // m_ProgressTimer
            // 
            this.m_ProgressTimer.Tick += new System.EventHandler(this.m_ProgressTimer_Tick);
            // 
            // m_AudioInfo
            // 
            this.m_AudioInfo.Location = new System.Drawing.Point(8, 8);
            this.m_AudioInfo.Name = "m_AudioInfo";
            this.m_AudioInfo.Size = new System.Drawing.Size(336, 57);
            this.m_AudioInfo.TabIndex = 6;
            // 
            // m_StatusBar
            // 
            this.m_StatusBar.AntiAlias = true;
            this.m_StatusBar.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.m_StatusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_StatusBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.m_StatusLabel,
            this.m_ProgressBar});
            this.m_StatusBar.Location = new System.Drawing.Point(0, 252);
            this.m_StatusBar.Name = "m_StatusBar";
            this.m_StatusBar.Size = new System.Drawing.Size(373, 19);
            this.m_StatusBar.Stretch = true;
            this.m_StatusBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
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
            this.m_ProgressBar.ProgressBarType = DevComponents.DotNetBar.eCircularProgressType.Wedge;
            // 
            // m_HelpPanel
            // 
            this.m_HelpPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.m_HelpPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.m_HelpPanel.Controls.Add(this.m_Description);
            this.m_HelpPanel.Location = new System.Drawing.Point(12, 136);
            this.m_HelpPanel.Name = "m_HelpPanel";
            this.m_HelpPanel.Size = new System.Drawing.Size(348, 100);
            // 
            // 
            // 
            this.m_HelpPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.m_HelpPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.m_HelpPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.m_HelpPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.m_HelpPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.m_HelpPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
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
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx1.Controls.Add(this.m_AudioInfo);
            this.panelEx1.Location = new System.Drawing.Point(12, 48);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(348, 73);
            // 
            // 
            // 
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 37;
            // 
            // m_Delete
            // 
            this.m_Delete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.m_Delete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_Delete.Enabled = false;
            this.m_Delete.FocusCuesEnabled = false;
            this.m_Delete.Location = new System.Drawing.Point(284, 12);
            this.m_Delete.Name = "m_Delete";
            this.m_Delete.Size = new System.Drawing.Size(75, 23);
            this.m_Delete.TabIndex = 38;
            this.m_Delete.Click += new System.EventHandler(this.m_Delete_Click);
            // 
            // PlayAudioForm
            // 
            this.AcceptButton = this.m_OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(373, 271);
            this.ControlBox = false;
            this.Controls.Add(this.m_Delete);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.m_HelpPanel);
            this.Controls.Add(this.m_StatusBar);
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_OKButton);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PlayAudioForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.m_StatusBar)).EndInit();
            this.m_HelpPanel.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
	}
}
