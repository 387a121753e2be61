using System;
using System.Windows.Forms;

namespace BrabeDor
{
    public partial class IntroDialog : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.ButtonX m_NewButton;
        private DevComponents.DotNetBar.ButtonX m_OpenButton;
        private DevComponents.DotNetBar.ButtonX m_ExitButton;
        private DevComponents.DotNetBar.ButtonX m_RecentGallery;
        private DevComponents.DotNetBar.Controls.CheckBoxX m_ShowDialogOnStartup;
        DevComponents.DotNetBar.PanelEx m_HelpPanel;
        private System.Windows.Forms.Label m_Description;
        private DevComponents.DotNetBar.ButtonX m_GuideButton;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (components != null) components.Dispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IntroDialog));
            this.m_NewButton = new DevComponents.DotNetBar.ButtonX();
            this.m_OpenButton = new DevComponents.DotNetBar.ButtonX();
            this.m_ExitButton = new DevComponents.DotNetBar.ButtonX();
            this.m_RecentGallery = new DevComponents.DotNetBar.ButtonX();
            this.m_ShowDialogOnStartup = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.m_HelpPanel = new DevComponents.DotNetBar.PanelEx();
            this.m_Description = new System.Windows.Forms.Label();
            this.m_GuideButton = new DevComponents.DotNetBar.ButtonX();
            this.m_HelpPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_NewButton
            // 
            this.m_NewButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.m_NewButton.FocusCuesEnabled = false;
            this.m_NewButton.Image = ((System.Drawing.Image)(resources.GetObject("m_NewButton.Image")));
            this.m_NewButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.m_NewButton.Location = new System.Drawing.Point(16, 16);
            this.m_NewButton.Name = "m_NewButton";
            this.m_NewButton.Size = new System.Drawing.Size(104, 96);
            this.m_NewButton.TabIndex = ((int)(0));
            this.m_NewButton.Click += new System.EventHandler(this.m_NewButton_Click);
            // 
            // m_OpenButton
            // 
            this.m_OpenButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.m_OpenButton.FocusCuesEnabled = false;
            this.m_OpenButton.Image = ((System.Drawing.Image)(resources.GetObject("m_OpenButton.Image")));
            this.m_OpenButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.m_OpenButton.Location = new System.Drawing.Point(132, 16);
            this.m_OpenButton.Name = "m_OpenButton";
            this.m_OpenButton.Size = new System.Drawing.Size(100, 96);
            this.m_OpenButton.TabIndex = ((int)(1));
            this.m_OpenButton.Click += new System.EventHandler(this.m_OpenButton_Click);
            // 
            // m_ExitButton
            // 
            this.m_ExitButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.m_ExitButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_ExitButton.FocusCuesEnabled = false;
            this.m_ExitButton.Image = ((System.Drawing.Image)(resources.GetObject("m_ExitButton.Image")));
            this.m_ExitButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.m_ExitButton.Location = new System.Drawing.Point(356, 16);
            this.m_ExitButton.Name = "m_ExitButton";
            this.m_ExitButton.Size = new System.Drawing.Size(100, 96);
            this.m_ExitButton.TabIndex = ((int)(3));
            this.m_ExitButton.Click += new System.EventHandler(this.m_ExitButton_Click);
            // 
            // m_RecentGallery
            // 
            this.m_RecentGallery.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.m_RecentGallery.FocusCuesEnabled = false;
            this.m_RecentGallery.Location = new System.Drawing.Point(16, 124);
            this.m_RecentGallery.Name = "m_RecentGallery";
            this.m_RecentGallery.Size = new System.Drawing.Size(440, 32);
            this.m_RecentGallery.TabIndex = ((int)(4));
            this.m_RecentGallery.Click += new System.EventHandler(this.m_RecentGallery_Click);
            // 
            // m_ShowDialogOnStartup
            // 
            this.m_ShowDialogOnStartup.AutoSize = true;
            // 
            // 
            // 
            this.m_ShowDialogOnStartup.BackgroundStyle.Class = "";
            this.m_ShowDialogOnStartup.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_ShowDialogOnStartup.FocusCuesEnabled = false;
            this.m_ShowDialogOnStartup.Location = new System.Drawing.Point(12, 476);
            this.m_ShowDialogOnStartup.Name = "m_ShowDialogOnStartup";
            this.m_ShowDialogOnStartup.Size = new System.Drawing.Size(80, 16);
            this.m_ShowDialogOnStartup.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // 
            // 
            this.m_ShowDialogOnStartup.TabIndex = 5;
            this.m_ShowDialogOnStartup.Text = "checkBoxX1";
            // 
            // m_HelpPanel
            // 
            this.m_HelpPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.m_HelpPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.m_HelpPanel.Controls.Add(this.m_Description);
            this.m_HelpPanel.Location = new System.Drawing.Point(16, 168);
            this.m_HelpPanel.Name = "m_HelpPanel";
            this.m_HelpPanel.Size = new System.Drawing.Size(440, 296);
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
            this.m_HelpPanel.TabIndex = 37;
            // 
            // m_Description
            // 
            this.m_Description.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_Description.Location = new System.Drawing.Point(7, 5);
            this.m_Description.Name = "m_Description";
            this.m_Description.Size = new System.Drawing.Size(425, 283);
            this.m_Description.TabIndex = ((int)(0));
            // 
            // m_GuideButton
            // 
            this.m_GuideButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.m_GuideButton.FocusCuesEnabled = false;
            this.m_GuideButton.Image = ((System.Drawing.Image)(resources.GetObject("m_GuideButton.Image")));
            this.m_GuideButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.m_GuideButton.Location = new System.Drawing.Point(244, 16);
            this.m_GuideButton.Name = "m_GuideButton";
            this.m_GuideButton.Size = new System.Drawing.Size(100, 96);
            this.m_GuideButton.TabIndex = ((int)(2));
            this.m_GuideButton.Click += new System.EventHandler(this.m_GuideButtonClick);
            // 
            // IntroDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(471, 503);
            this.Controls.Add(this.m_GuideButton);
            this.Controls.Add(this.m_HelpPanel);
            this.Controls.Add(this.m_ShowDialogOnStartup);
            this.Controls.Add(this.m_RecentGallery);
            this.Controls.Add(this.m_ExitButton);
            this.Controls.Add(this.m_OpenButton);
            this.Controls.Add(this.m_NewButton);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IntroDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "BrabeDor";
            this.m_HelpPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private unsafe void m_ExitButton_Click(object sender, EventArgs e)
        {
          DialogResult = DialogResult.Cancel;
          Module1.SetPreferenceFlag(Module1.TheGalleryPreferences(), m_ShowDialogOnStartup.Checked);
          Close();
        }

    }
}
