/*
 * Builds a fixed modal dialog with four sliders in one panel and a help text in another, seeds
 * each slider from a float argument and hands the slider positions back as floats. The constructor
 * must call InitializeComponent before anything else, because every later step sets text, values
 * and tooltips on controls created there. The OK and Cancel buttons also serve as the form's
 * AcceptButton and CancelButton, so Enter and Escape close it as well. Nothing is recomputed while
 * the dialog is open; the getters simply read the sliders whenever they are called.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace BrabeDor
{
	/// <summary>
	/// Dialog that edits brightness, contrast, hue and saturation; the caller reads the four
	/// getters after it closes, whichever button was pressed.
	/// </summary>
	public class LightAdjustmentForm : DevComponents.DotNetBar.Office2007Form
	{
		private DevComponents.DotNetBar.ButtonX m_CancelButton;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label m_Description;
		private System.Windows.Forms.ToolTip m_ToolTip;
		private DevComponents.DotNetBar.ButtonX m_OKButton;
		private DevComponents.DotNetBar.Controls.Slider m_Brightness;
		private DevComponents.DotNetBar.Controls.Slider m_Hue;
		private DevComponents.DotNetBar.Controls.Slider m_Saturation;
		private DevComponents.DotNetBar.Controls.Slider m_Contrast;
		private DevComponents.DotNetBar.PanelEx m_HelpPanel;
		private DevComponents.DotNetBar.PanelEx m_Properties;
		private System.Windows.Forms.Panel panel1;

		#region Construction
		public LightAdjustmentForm(float brightness, float contrast, float hue, float saturation)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Applied after InitializeComponent so the color table reaches the controls it has
			// just created.
			DevComponents.DotNetBar.RibbonPredefinedColorSchemes.ApplyOffice2007ColorTable(this);

			// Set text
			m_OKButton.Text = Module1.GetLocalizedText("IAB-7");
			m_CancelButton.Text = Module1.GetLocalizedText("IAB-8");
			Text = Module1.GetLocalizedText("IAB-208");
			m_Brightness.Text = Module1.GetLocalizedText("IAB-330");
			// The cast truncates toward zero before clamping, so 12.7 becomes 12 and -3.9 becomes
			// -3; values outside -50..50 are pinned to the slider range set in the designer.
			m_Brightness.Value = Module1.ClampInt((int)brightness, m_Brightness.Minimum, m_Brightness.Maximum);
			m_Contrast.Text = Module1.GetLocalizedText("IAB-332");
			// Each clamp uses that slider's own Minimum and Maximum, so a range changed in the
			// designer needs no edit here.
			m_Contrast.Value = Module1.ClampInt((int)contrast, m_Contrast.Minimum, m_Contrast.Maximum);
			m_Hue.Text = Module1.GetLocalizedText("IAB-334");
			m_Hue.Value = Module1.ClampInt((int)hue, m_Hue.Minimum, m_Hue.Maximum);
			m_Saturation.Text = Module1.GetLocalizedText("IAB-336");
			m_Saturation.Value = Module1.ClampInt((int)saturation, m_Saturation.Minimum, m_Saturation.Maximum);

			// All tooltips share the single m_ToolTip, which InitializeComponent creates with the
			// components container.
			m_ToolTip.SetToolTip(m_OKButton, Module1.GetLocalizedText("IAB-10"));
			m_ToolTip.SetToolTip(m_CancelButton, Module1.GetLocalizedText("IAB-11"));
			m_ToolTip.SetToolTip(m_Brightness, Module1.GetLocalizedText("IAB-331"));
			m_ToolTip.SetToolTip(m_Contrast, Module1.GetLocalizedText("IAB-333"));
			m_ToolTip.SetToolTip(m_Hue, Module1.GetLocalizedText("IAB-335"));
			m_ToolTip.SetToolTip(m_Saturation, Module1.GetLocalizedText("IAB-337"));

			m_Description.Text = Module1.GetLocalizedText("IAB-209");
		}

		/// <summary>
		/// The tooltip is owned by components, so disposing the container releases it too.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// When this is called from a finalizer, disposing is false, and the container's
			// managed members must not be touched then.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}				
			}
			// The base Form disposes the child controls and the window handle.
			base.Dispose( disposing );
		}
		#endregion

		#region Methods
		/// <summary>
		/// Values are whole numbers in -50..50 because the slider holds an int; the float return
		/// only widens it.
		/// </summary>
		public float Brightness()
		{
			return m_Brightness.Value;
		}
		public float Contrast()
		{
			// Like the other getters, this widens the slider's int, so a slider at -17 yields
			// -17f.
			return m_Contrast.Value;
		}
		public float Hue()
		{
			return m_Hue.Value;
		}
		public float Saturation()
		{
			return m_Saturation.Value;
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_CancelButton = new DevComponents.DotNetBar.ButtonX();
			this.m_Description = new System.Windows.Forms.Label();
			this.m_ToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.m_OKButton = new DevComponents.DotNetBar.ButtonX();
			this.m_Saturation = new DevComponents.DotNetBar.Controls.Slider();
			this.m_Hue = new DevComponents.DotNetBar.Controls.Slider();
			this.m_Contrast = new DevComponents.DotNetBar.Controls.Slider();
			this.m_Brightness = new DevComponents.DotNetBar.Controls.Slider();
			this.m_HelpPanel = new DevComponents.DotNetBar.PanelEx();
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
			this.m_CancelButton.TabIndex = 1;
			this.m_CancelButton.Click += new System.EventHandler(this.m_CancelButton_Click);
			// 
			// m_Description
			// 
			this.m_Description.Location = new System.Drawing.Point(7, 5);
			this.m_Description.Name = "m_Description";
			this.m_Description.Size = new System.Drawing.Size(336, 88);
			this.m_Description.TabIndex = 0;
			// 
			// m_OKButton
			// 
			this.m_OKButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.m_OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_OKButton.FocusCuesEnabled = false;
			this.m_OKButton.Location = new System.Drawing.Point(12, 12);
			this.m_OKButton.Name = "m_OKButton";
			this.m_OKButton.Size = new System.Drawing.Size(75, 23);
			this.m_OKButton.TabIndex = 0;
			this.m_OKButton.Click += new System.EventHandler(this.m_OKButton_Click);
			// 
			// m_Saturation
			// 
			// 
			// 
			// 
			this.m_Saturation.BackgroundStyle.Class = "";
			this.m_Saturation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.m_Saturation.FocusCuesEnabled = false;
			this.m_Saturation.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Top;
			this.m_Saturation.Location = new System.Drawing.Point(16, 148);
			this.m_Saturation.Maximum = 50;
			this.m_Saturation.Minimum = -50;
			this.m_Saturation.Name = "m_Saturation";
			this.m_Saturation.Size = new System.Drawing.Size(320, 39);
			this.m_Saturation.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.m_Saturation.TabIndex = 23;
			this.m_Saturation.Text = "label";
			this.m_Saturation.Value = 0;
			this.m_Saturation.ValueChanged += new System.EventHandler(this.SaturationChanged);
			// 
			// m_Hue
			// 
			// 
			// 
			// 
			this.m_Hue.BackgroundStyle.Class = "";
			this.m_Hue.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.m_Hue.FocusCuesEnabled = false;
			this.m_Hue.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Top;
			this.m_Hue.Location = new System.Drawing.Point(16, 104);
			this.m_Hue.Maximum = 50;
			this.m_Hue.Minimum = -50;
			this.m_Hue.Name = "m_Hue";
			this.m_Hue.Size = new System.Drawing.Size(320, 39);
			this.m_Hue.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.m_Hue.TabIndex = 22;
			this.m_Hue.Text = "label";
			this.m_Hue.Value = 0;
			this.m_Hue.ValueChanged += new System.EventHandler(this.HueChanged);
			// 
			// m_Contrast
			// 
			// 
			// 
			// 
			this.m_Contrast.BackgroundStyle.Class = "";
			this.m_Contrast.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.m_Contrast.FocusCuesEnabled = false;
			this.m_Contrast.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Top;
			this.m_Contrast.Location = new System.Drawing.Point(16, 60);
			this.m_Contrast.Maximum = 50;
			this.m_Contrast.Minimum = -50;
			this.m_Contrast.Name = "m_Contrast";
			this.m_Contrast.Size = new System.Drawing.Size(320, 39);
			this.m_Contrast.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.m_Contrast.TabIndex = 21;
			this.m_Contrast.Text = "label";
			this.m_Contrast.Value = 0;
			this.m_Contrast.ValueChanged += new System.EventHandler(this.ContrastChanged);
			// 
			// m_Brightness
			// 
			// 
			// 
			// 
			this.m_Brightness.BackgroundStyle.Class = "";
			this.m_Brightness.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.m_Brightness.FocusCuesEnabled = false;
			this.m_Brightness.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Top;
			this.m_Brightness.Location = new System.Drawing.Point(16, 16);
			this.m_Brightness.Maximum = 50;
			this.m_Brightness.Minimum = -50;
			this.m_Brightness.Name = "m_Brightness";
			this.m_Brightness.Size = new System.Drawing.Size(320, 39);
			this.m_Brightness.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.m_Brightness.TabIndex = 20;
			this.m_Brightness.Text = "label";
			this.m_Brightness.Value = 0;
			this.m_Brightness.ValueChanged += new System.EventHandler(this.BrightnessChanged);
			// 
			// m_HelpPanel
			// 
			// 
			// 
			// 
			this.m_HelpPanel.CanvasColor = System.Drawing.SystemColors.Control;
			this.m_HelpPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.m_HelpPanel.Controls.Add(this.m_Description);
			this.m_HelpPanel.Location = new System.Drawing.Point(12, 264);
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
			this.m_HelpPanel.TabIndex = 35;
			// 
			// m_Properties
			// 
			// 
			// 
			// 
			this.m_Properties.CanvasColor = System.Drawing.SystemColors.Control;
			this.m_Properties.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.m_Properties.Controls.Add(this.m_Saturation);
			this.m_Properties.Controls.Add(this.m_Brightness);
			this.m_Properties.Controls.Add(this.m_Hue);
			this.m_Properties.Controls.Add(this.m_Contrast);
			this.m_Properties.Location = new System.Drawing.Point(12, 48);
			this.m_Properties.Name = "m_Properties";
			this.m_Properties.Size = new System.Drawing.Size(348, 200);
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
			this.m_Properties.TabIndex = 36;
			// 
			// LightAdjustmentForm
			// 
			this.AcceptButton = this.m_OKButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_CancelButton;
			this.ClientSize = new System.Drawing.Size(373, 380);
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
			this.Name = "LightAdjustmentForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.m_HelpPanel.ResumeLayout(false);
			this.m_Properties.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Handlers
		/// <summary>
		/// The button's DialogResult is OK, so closing here still reports OK to ShowDialog.
		/// </summary>
		private void m_OKButton_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		private void m_CancelButton_Click(object sender, System.EventArgs e)
		{
			// Escape also reaches this handler through CancelButton. The sliders keep their moved
			// positions, so callers must check the dialog result to ignore them.
			Close();
		}
		/// <summary>
		/// Adjustments are read only when the dialog closes, so slider changes need no handling
		/// here.
		/// </summary>
		private void BrightnessChanged(object sender, System.EventArgs e)
		{
		}
		private void ContrastChanged(object sender, System.EventArgs e)
		{
		}
		private void HueChanged(object sender, System.EventArgs e)
		{
		}
		/// <summary>
		/// Each empty handler is subscribed to a slider's ValueChanged in InitializeComponent, so
		/// deleting one also means deleting that subscription.
		/// </summary>
		private void SaturationChanged(object sender, System.EventArgs e)
		{
		}
		#endregion
	}
}
