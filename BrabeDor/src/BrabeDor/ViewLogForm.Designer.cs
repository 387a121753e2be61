namespace BrabeDor
{
    partial class ViewLogForm
    {
        private System.ComponentModel.BackgroundWorker m_BackgroundTask;
        private System.Windows.Forms.Timer m_ProgressTimer;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolTip m_ToolTip;
        private DevComponents.DotNetBar.ButtonX m_OKButton;
        private static ViewLogForm m_pInstance = null;
        int m_Progress;
        bool m_Cancelled;
        private DevComponents.DotNetBar.Controls.TextBoxX m_Properties;
        DevComponents.DotNetBar.PanelEx m_HelpPanel;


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
                    m_pInstance = null;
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
            this.components = new System.ComponentModel.Container();
            this.m_BackgroundTask = new System.ComponentModel.BackgroundWorker();
            this.m_ProgressTimer = new System.Windows.Forms.Timer(this.components);
            this.m_ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_OKButton = new DevComponents.DotNetBar.ButtonX();
            this.m_HelpPanel = new DevComponents.DotNetBar.PanelEx();
            this.m_Properties = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.m_HelpPanel.SuspendLayout();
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
            this.m_OKButton.TabIndex = ((int)(0));
            this.m_OKButton.Click += new System.EventHandler(this.m_OKButton_Click);
            // 
            // m_HelpPanel
            // 
            this.m_HelpPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_HelpPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.m_HelpPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.m_HelpPanel.Controls.Add(this.m_Properties);
            this.m_HelpPanel.Location = new System.Drawing.Point(12, 48);
            this.m_HelpPanel.Name = "m_HelpPanel";
            this.m_HelpPanel.Size = new System.Drawing.Size(612, 324);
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
            // m_Properties
            // 
            // 
            // 
            // 
            this.m_Properties.Border.Class = "TextBoxBorder";
            this.m_Properties.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_Properties.Location = new System.Drawing.Point(12, 12);
            this.m_Properties.Multiline = true;
            this.m_Properties.Name = "m_Properties";
            this.m_Properties.ReadOnly = true;
            this.m_Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.m_Properties.Size = new System.Drawing.Size(588, 300);
            this.m_Properties.TabIndex = 0;
            // 
            // ViewLogForm
            // 
            this.AcceptButton = this.m_OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 386);
            this.ControlBox = false;
            this.Controls.Add(this.m_HelpPanel);
            this.Controls.Add(this.m_OKButton);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ViewLogForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.m_HelpPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public static ViewLogForm Get()
        {
            return m_pInstance;
        }

    }
}
