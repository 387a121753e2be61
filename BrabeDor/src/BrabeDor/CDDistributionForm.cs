/*
 * A fixed-size dialog with OK, Cancel and Customise buttons whose caption, tooltips and
 * description text come from Module1.GetLocalizedText lookups in the constructor.
 * InitializeComponent wires a BackgroundWorker's DoWork and completion handlers; on completion the
 * form stops its progress timer and closes itself. Each progress-timer tick advances m_Progress
 * and the circular bar in the status bar. The Customise button opens a ViewerCustomisationForm
 * modally over this dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;
using System.Security.Cryptography;

namespace BrabeDor
{
  public partial class CDDistributionForm : Office2007Form
  {
    public CDDistributionForm()
    {
      try
      {
        InitializeComponent();

        RibbonPredefinedColorSchemes.ApplyOffice2007ColorTable(this);

        // Localise
        m_OKButton.Text = Module1.GetLocalizedText("IAB-7");
        m_CancelButton.Text = Module1.GetLocalizedText("IAB-8");
        m_Customise.Text = Module1.GetLocalizedText("IAB-398");
        this.Text = Module1.GetLocalizedText("IAB-21");
        m_ToolTip.SetToolTip(m_OKButton, Module1.GetLocalizedText("IAB-10"));
        m_ToolTip.SetToolTip(m_CancelButton, Module1.GetLocalizedText("IAB-11"));
        m_ToolTip.SetToolTip(m_Customise, Module1.GetLocalizedText("IAB-399"));
        m_Description.Text = Module1.GetLocalizedText("IAB-22");

        // Customisation stays disabled when nnx returns less than 3.
        if (Module1.GetEditionLevel() < 3)
          m_Customise.Enabled = false;
      }
      catch
      {
        // Releases the components already created before rethrowing, since a caller never receives
        // a form whose constructor threw.
        Dispose();
        throw;
      }
    }
    private System.ComponentModel.BackgroundWorker m_BackgroundTask;
    private System.Windows.Forms.Timer m_ProgressTimer;
    /// <summary>
    /// Container that owns the progress timer and tooltip, so Dispose releases both through this
    /// one field.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ToolTip m_ToolTip;
    private ButtonX m_OKButton;
    private Bar m_StatusBar;
    private LabelItem m_StatusLabel;
    private PanelEx m_HelpPanel;
    private Label m_Description;
    private ButtonX m_CancelButton;
    private CircularProgressItem m_ProgressBar;
    /// <summary>
    /// Tick counter used only by m_ProgressTimer_Tick; it starts at 0 as a field default.
    /// </summary>
    private int m_Progress;
    private ButtonX m_Customise;
    private bool m_IncludeTour;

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
      this.m_Customise = new DevComponents.DotNetBar.ButtonX();
      ((System.ComponentModel.ISupportInitialize)(this.m_StatusBar)).BeginInit();
      this.m_HelpPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_CancelButton
      // 
      this.m_CancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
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
      this.m_ProgressBar.ProgressBarType = DevComponents.DotNetBar.eCircularProgressType.Colors;
      // 
      // m_HelpPanel
      // 
      this.m_HelpPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.m_HelpPanel.CanvasColor = System.Drawing.SystemColors.Control;
      this.m_HelpPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.m_HelpPanel.Controls.Add(this.m_Description);
      this.m_HelpPanel.Location = new System.Drawing.Point(12, 48);
      this.m_HelpPanel.Name = "m_HelpPanel";
      this.m_HelpPanel.Size = new System.Drawing.Size(348, 100);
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
      // m_Customise
      // 
      this.m_Customise.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.m_Customise.FocusCuesEnabled = false;
      this.m_Customise.Location = new System.Drawing.Point(284, 12);
      this.m_Customise.Name = "m_Customise";
      this.m_Customise.Size = new System.Drawing.Size(75, 23);
      this.m_Customise.TabIndex = 39;
      this.m_Customise.Click += new System.EventHandler(this.OnCustomise);
      // 
      // CDDistributionForm
      // 
      this.AcceptButton = this.m_OKButton;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(373, 183);
      this.ControlBox = false;
      this.Controls.Add(this.m_Customise);
      this.Controls.Add(this.m_HelpPanel);
      this.Controls.Add(this.m_StatusBar);
      this.Controls.Add(this.m_OKButton);
      this.Controls.Add(this.m_CancelButton);
      this.DoubleBuffered = true;
      this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "CDDistributionForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      ((System.ComponentModel.ISupportInitialize)(this.m_StatusBar)).EndInit();
      this.m_HelpPanel.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    private void m_BackgroundTask_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
    {
      // The timer is stopped before closing so no further tick updates a closed form.
      m_ProgressTimer.Stop();
      Close();
    }

    private void m_ProgressTimer_Tick(object sender, EventArgs e)
    {
      // m_Progress cycles through 0..14 (Maximum 10 plus 5), and the bar is clamped at 10, so it
      // holds full for four ticks before wrapping to 0.
      m_Progress = ++m_Progress % (m_ProgressBar.Maximum + 5);
      // With Maximum 10, m_Progress 12 shows 10, and after 14 the next tick gives 15 % 15 = 0,
      // restarting the bar empty.
      m_ProgressBar.Value = m_ProgressBar.Maximum < m_Progress ? m_ProgressBar.Maximum : m_Progress;
    }

    /// <summary>
    /// ShowDialog with this form as owner blocks input to this dialog until the customisation form
    /// closes.
    /// </summary>
    private void OnCustomise(object sender, EventArgs e)
    {
      (new ViewerCustomisationForm()).ShowDialog(this);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        try
        {
          if (components != null)
            components.Dispose();
        }
        finally
        {
          // The finally block ensures the base form is disposed even if disposing the components
          // throws.
          base.Dispose(true);
        }
      }
      else
      {
        // On the finalizer path the components container is not touched, and only the base form
        // releases its own resources.
        base.Dispose(false);
      }
    }
  }
}
