/*
 * Runs a modal dialog that lets the user set up four flood lights, each with localized labels and
 * tooltips, inside a scrollable panel above a help text panel. InitializeComponent builds the
 * layout, SetupFloodLight fills in one light's texts, and SunChanged keeps the lights consistent
 * when one becomes the sun. The ToolTip belongs to the components container, which Dispose
 * releases through ReleaseResources.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace BrabeDor
{
	using global::DevComponents.DotNetBar;

	public partial class FloodLightForm : DevComponents.DotNetBar.Office2007Form
	{
		private DevComponents.DotNetBar.ButtonX m_CancelButton;

		/// <summary>
		/// Owns the ToolTip, so disposing this container also releases the tooltips set in
		/// SetupFloodLight.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label m_Description;
		private System.Windows.Forms.ToolTip m_ToolTip;
		private DevComponents.DotNetBar.ButtonX m_OKButton;
		private DevComponents.DotNetBar.PanelEx panelEx1;
		/// <summary>
		/// The four lights sit 120 pixels apart, at y 8, 128, 248 and 368, inside a panel 284 high,
		/// so the lower lights are reached by the panel's AutoScroll.
		/// </summary>
		private FloodLight m_FloodLight4;
		private FloodLight m_FloodLight3;
		private FloodLight m_FloodLight2;
		private FloodLight m_FloodLight1;
		private DevComponents.DotNetBar.PanelEx m_HelpPanel;

		/// <summary>
		/// Disposing the container disposes every component created with it, here the ToolTip.
		/// </summary>
		private void ReleaseResources()
		{
			if( components != null ) {
				System.IDisposable disposable_component = components;
				if( disposable_component != null ) {
					disposable_component.Dispose();
				}
			}
		}

		/// <summary>
		/// AcceptButton and CancelButton map Enter to OK and Esc to Cancel, and ControlBox is
		/// false, so these buttons are the only way out of the dialog.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_CancelButton = new DevComponents.DotNetBar.ButtonX();
			this.m_Description = new System.Windows.Forms.Label();
			this.m_ToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.m_OKButton = new DevComponents.DotNetBar.ButtonX();
			this.m_HelpPanel = new DevComponents.DotNetBar.PanelEx();
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.m_FloodLight4 = new BrabeDor.FloodLight();
			this.m_FloodLight3 = new BrabeDor.FloodLight();
			this.m_FloodLight2 = new BrabeDor.FloodLight();
			this.m_FloodLight1 = new BrabeDor.FloodLight();
			this.m_HelpPanel.SuspendLayout();
			this.panelEx1.SuspendLayout();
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
			// m_Description
			// 
			this.m_Description.Location = new System.Drawing.Point(7, 5);
			this.m_Description.Name = "m_Description";
			this.m_Description.Size = new System.Drawing.Size(449, 88);
			this.m_Description.TabIndex = 0;
			// 
			// m_OKButton
			// 
			this.m_OKButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.m_OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_OKButton.FocusCuesEnabled = false;
			this.m_OKButton.Location = new System.Drawing.Point(12, 12);
			this.m_OKButton.Name = "m_OKButton";
			this.m_OKButton.Size = new System.Drawing.Size(75, 23);
			this.m_OKButton.TabIndex = 0;
			this.m_OKButton.Click += new System.EventHandler(this.m_OKButton_Click);
			// 
			// m_HelpPanel
			// 
			this.m_HelpPanel.CanvasColor = System.Drawing.SystemColors.Control;
			this.m_HelpPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.m_HelpPanel.Controls.Add(this.m_Description);
			this.m_HelpPanel.Location = new System.Drawing.Point(12, 348);
			this.m_HelpPanel.Name = "m_HelpPanel";
			this.m_HelpPanel.Size = new System.Drawing.Size(460, 100);
			this.m_HelpPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.m_HelpPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.m_HelpPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.m_HelpPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.m_HelpPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBorder;
			this.m_HelpPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.m_HelpPanel.Style.GradientAngle = 90;
			this.m_HelpPanel.TabIndex = 35;
			// 
			// panelEx1
			// 
			this.panelEx1.AutoScroll = true;
			this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.panelEx1.Controls.Add(this.m_FloodLight4);
			this.panelEx1.Controls.Add(this.m_FloodLight3);
			this.panelEx1.Controls.Add(this.m_FloodLight2);
			this.panelEx1.Controls.Add(this.m_FloodLight1);
			this.panelEx1.Location = new System.Drawing.Point(12, 48);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Size = new System.Drawing.Size(460, 284);
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.panelEx1.Style.GradientAngle = 90;
			this.panelEx1.TabIndex = 36;
			// 
			// m_FloodLight4
			// 
			this.m_FloodLight4.AutoSize = true;
			this.m_FloodLight4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_FloodLight4.Location = new System.Drawing.Point(8, 368);
			this.m_FloodLight4.Name = "m_FloodLight4";
			this.m_FloodLight4.Size = new System.Drawing.Size(431, 110);
			this.m_FloodLight4.TabIndex = 37;
			// 
			// m_FloodLight3
			// 
			this.m_FloodLight3.AutoSize = true;
			this.m_FloodLight3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_FloodLight3.Location = new System.Drawing.Point(8, 248);
			this.m_FloodLight3.Name = "m_FloodLight3";
			this.m_FloodLight3.Size = new System.Drawing.Size(431, 110);
			this.m_FloodLight3.TabIndex = 37;
			// 
			// m_FloodLight2
			// 
			this.m_FloodLight2.AutoSize = true;
			this.m_FloodLight2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_FloodLight2.Location = new System.Drawing.Point(8, 128);
			this.m_FloodLight2.Name = "m_FloodLight2";
			this.m_FloodLight2.Size = new System.Drawing.Size(431, 110);
			this.m_FloodLight2.TabIndex = 1;
			// 
			// m_FloodLight1
			// 
			this.m_FloodLight1.AutoSize = true;
			this.m_FloodLight1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_FloodLight1.Location = new System.Drawing.Point(8, 8);
			this.m_FloodLight1.Name = "m_FloodLight1";
			this.m_FloodLight1.Size = new System.Drawing.Size(431, 110);
			this.m_FloodLight1.TabIndex = 0;
			// 
			// FloodLightForm
			// 
			this.AcceptButton = this.m_OKButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_CancelButton;
			this.ClientSize = new System.Drawing.Size(486, 462);
			this.ControlBox = false;
			this.Controls.Add(this.panelEx1);
			this.Controls.Add(this.m_HelpPanel);
			this.Controls.Add(this.m_OKButton);
			this.Controls.Add(this.m_CancelButton);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FloodLightForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.m_HelpPanel.ResumeLayout(false);
			this.panelEx1.ResumeLayout(false);
			this.panelEx1.PerformLayout();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The button's DialogResult of Cancel becomes the dialog's result when Close ends a modal
		/// showing.
		/// </summary>
		private void m_CancelButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Applies localized labels and tooltips to one light's child controls; must run after
		/// InitializeComponent has created the FloodLight controls.
		/// </summary>
		private void SetupFloodLight(FloodLight floodLight)
		{
			floodLight.LightEnable().Text = Module1.GetLocalizedText("IAB-450");
			floodLight.LightDirectional().Text = Module1.GetLocalizedText("IAB-451");
			floodLight.LightPenetrating().Text = Module1.GetLocalizedText("IAB-452");
			floodLight.LightSunSource().Text = Module1.GetLocalizedText("IAB-462");
			floodLight.LightColour().Text = Module1.GetLocalizedText("IAB-253");
			floodLight.LightInclination().Text = Module1.GetLocalizedText("IAB-453");
			floodLight.LightAzimuth().Text = Module1.GetLocalizedText("IAB-454");

			m_ToolTip.SetToolTip(floodLight.LightEnable(), Module1.GetLocalizedText("IAB-455"));
			m_ToolTip.SetToolTip(floodLight.LightDirectional(), Module1.GetLocalizedText("IAB-456"));
			m_ToolTip.SetToolTip(floodLight.LightPenetrating(), Module1.GetLocalizedText("IAB-457"));
			m_ToolTip.SetToolTip(floodLight.LightSunSource(), Module1.GetLocalizedText("IAB-458"));
			m_ToolTip.SetToolTip(floodLight.LightColour(), Module1.GetLocalizedText("IAB-459"));
			m_ToolTip.SetToolTip(floodLight.LightInclination(), Module1.GetLocalizedText("IAB-460"));
			m_ToolTip.SetToolTip(floodLight.LightAzimuth(), Module1.GetLocalizedText("IAB-461"));
		}

		/// <summary>
		/// Keeps the rule that at most one light is the sun: checking one clears the other three.
		/// Unchecking does nothing, so zero suns is allowed.
		/// </summary>
		private void SunChanged(FloodLight floodLight, bool @checked)
		{
			if (@checked) {
				// Lists all four lights; a light added to the form must be added here too or it
				// escapes the single-sun rule.
				FloodLight [] floodLights = new FloodLight [] {m_FloodLight1, m_FloodLight2, m_FloodLight3, m_FloodLight4};

				for (int i = 0; i < floodLights.Length; i++) {
					// The changed light is skipped by reference so its own tick is not undone.
					if (floodLights [i] != floodLight) {
						// Setting Checked to false may raise SunChanged again with checked false,
						// which returns at once, so this cannot recurse.
						floodLights [i].LightSunSource().Checked = false;
					}
				}
			}
		}

		/// <summary>
		/// ReleaseResources runs inside try so base.Dispose(true) still runs if it throws.
		/// </summary>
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
	}
}
