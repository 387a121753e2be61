/*
 * Builds a fixed-size dialog centered on its parent, with a multiline license code box, a help
 * panel and OK and Cancel buttons; Enter triggers OK, and Escape triggers Cancel.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace BrabeDor
{
	public partial class LicenseCodeForm : DevComponents.DotNetBar.Office2007Form
	{
	    private DevComponents.DotNetBar.ButtonX m_CancelButton;
        private IContainer components;
		private ToolTip m_ToolTip;
        private DevComponents.DotNetBar.ButtonX m_OKButton;
		private TextBox m_LicenseCode;
		private Label m_LicenseCodeLabel;
	    private DevComponents.DotNetBar.PanelEx m_HelpPanel;
		private Label m_Description;
        private DevComponents.DotNetBar.PanelEx m_Properties;
		private DevComponents.DotNetBar.Validator.Highlighter m_Highlighter;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Only the container holding the tooltip is disposed here, and the base call
				// releases the child controls.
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
            this.m_CancelButton = new DevComponents.DotNetBar.ButtonX();
            this.m_ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_OKButton = new DevComponents.DotNetBar.ButtonX();
            this.m_LicenseCode = new System.Windows.Forms.TextBox();
            this.m_LicenseCodeLabel = new System.Windows.Forms.Label();
            this.m_Highlighter = new DevComponents.DotNetBar.Validator.Highlighter();
            this.m_HelpPanel = new DevComponents.DotNetBar.PanelEx();
            this.m_Description = new System.Windows.Forms.Label();
            this.m_Properties = new DevComponents.DotNetBar.PanelEx();
            this.m_HelpPanel.SuspendLayout();
            this.m_Properties.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.m_CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.FocusCuesEnabled = false;
            this.m_CancelButton.Location = new System.Drawing.Point(96, 12);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_CancelButton.TabIndex = 2;
            this.m_CancelButton.Click += new System.EventHandler(this.m_CancelButton_Click);
            // 
            // m_OKButton
            // 
            this.m_OKButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.m_OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_OKButton.FocusCuesEnabled = false;
            this.m_OKButton.Location = new System.Drawing.Point(12, 12);
            this.m_OKButton.Name = "m_OKButton";
            this.m_OKButton.Size = new System.Drawing.Size(75, 23);
            this.m_OKButton.TabIndex = 1;
            this.m_OKButton.Click += new System.EventHandler(this.m_OKButton_Click);
            // 
            // m_LicenseCode
            // 
            this.m_Highlighter.SetHighlightOnFocus(this.m_LicenseCode, true);
            this.m_LicenseCode.Location = new System.Drawing.Point(16, 32);
            this.m_LicenseCode.Multiline = true;
            this.m_LicenseCode.Name = "m_LicenseCode";
            this.m_LicenseCode.Size = new System.Drawing.Size(316, 88);
            this.m_LicenseCode.TabIndex = 0;
            // 
            // m_LicenseCodeLabel
            // 
            this.m_LicenseCodeLabel.AutoSize = true;
            this.m_LicenseCodeLabel.Location = new System.Drawing.Point(16, 16);
            this.m_LicenseCodeLabel.Name = "m_LicenseCodeLabel";
            this.m_LicenseCodeLabel.Size = new System.Drawing.Size(29, 13);
            this.m_LicenseCodeLabel.TabIndex = 0;
            this.m_LicenseCodeLabel.Text = "label";
            // 
            // m_Highlighter
            // 
            this.m_Highlighter.ContainerControl = this;
            this.m_Highlighter.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            // 
            // m_HelpPanel
            // 
            // 
            // 
            // 
            this.m_HelpPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_HelpPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.m_HelpPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.m_HelpPanel.Controls.Add(this.m_Description);
            this.m_HelpPanel.Location = new System.Drawing.Point(12, 204);
            this.m_HelpPanel.Name = "m_HelpPanel";
            this.m_HelpPanel.Size = new System.Drawing.Size(348, 101);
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
            this.m_Description.Location = new System.Drawing.Point(8, 8);
            this.m_Description.Name = "m_Description";
            this.m_Description.Size = new System.Drawing.Size(336, 88);
            this.m_Description.TabIndex = 0;
            // 
            // m_Properties
            // 
            // 
            // 
            // 
            this.m_Properties.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_Properties.CanvasColor = System.Drawing.SystemColors.Control;
            this.m_Properties.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.m_Properties.Controls.Add(this.m_LicenseCodeLabel);
            this.m_Properties.Controls.Add(this.m_LicenseCode);
            this.m_Properties.Location = new System.Drawing.Point(12, 48);
            this.m_Properties.Name = "m_Properties";
            this.m_Properties.Size = new System.Drawing.Size(348, 140);
            // 
            // 
            // 
            this.m_Properties.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.m_Properties.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.m_Properties.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.m_Properties.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.m_Properties.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.m_Properties.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.m_Properties.Style.GradientAngle = 90;
            this.m_Properties.TabIndex = 0;
            // 
            // LicenseCodeForm
            // 
            this.AcceptButton = this.m_OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(373, 319);
            this.ControlBox = false;
            this.Controls.Add(this.m_Properties);
            this.Controls.Add(this.m_HelpPanel);
            this.Controls.Add(this.m_OKButton);
            this.Controls.Add(this.m_CancelButton);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicenseCodeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.m_HelpPanel.ResumeLayout(false);
            this.m_Properties.ResumeLayout(false);
            this.m_Properties.PerformLayout();
            this.ResumeLayout(false);

		}

		#region Handlers
		private void m_CancelButton_Click(object sender, EventArgs e)
		{
			// Explicit Close also ends a modeless display, where the button's Cancel dialog result
			// alone would not close the form.
			Close();
		}
		#endregion
	}
}
