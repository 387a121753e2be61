/*
 * Edits a light's range and, for cone lights, its inner and outer cone angles with three sliders.
 * The constructor loads the passed values into the sliders, turning cone angles from radians into
 * whole degrees and clamping each value to its slider's bounds. The caller then reads the values
 * back through Range, InnerCone and OuterCone. The cone change handlers keep the inner angle no
 * greater than the outer one, and they refresh each slider's localized caption.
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
	/// Summary description for LightRangeForm.
	/// </summary>
	public class LightRangeForm : DevComponents.DotNetBar.Office2007Form
	{
		private DevComponents.DotNetBar.ButtonX m_CancelButton;
		private System.ComponentModel.IContainer components;
		private Label m_Description;
		private ToolTip m_ToolTip;
		private ButtonX m_OKButton;
		private Slider m_Range;
		private Slider m_OuterCone;
		private Slider m_InnerCone;
		private DevComponents.DotNetBar.PanelEx panelEx1;
		private PanelEx m_HelpPanel;

		public LightRangeForm(bool cone, float range, float innerCone, float outerCone)
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
				RibbonPredefinedColorSchemes.ApplyOffice2007ColorTable(this);

				//
				// Set Button Text
				//
				m_OKButton.Text = Module1.GetLocalizedText("IAB-7");
				m_CancelButton.Text = Module1.GetLocalizedText("IAB-8");

				//
				// Set Title Bar Text
				//
				Text = Module1.GetLocalizedText("IAB-269");

				//
				// Set Controls
				//
				m_Range.Value = Module1.ClampInt(((int)((double)range)), m_Range.Minimum, m_Range.Maximum);
				// Cone angles arrive in radians but are held as whole degrees, so a value read
				// back can differ slightly from the one passed in.
				m_InnerCone.Value = Module1.ClampInt(Module1.Round(Module1.RadiansToDegrees((float)innerCone)), m_InnerCone.Minimum, m_InnerCone.Maximum);
				m_OuterCone.Value = Module1.ClampInt(Module1.Round(Module1.RadiansToDegrees((float)outerCone)), m_OuterCone.Minimum, m_OuterCone.Maximum);
				// The handlers are called directly with null arguments to set the first captions
				// and reconcile the cones; for example, inner 40 with outer 30 raises the outer
				// slider to 40.
				RangeChanged(null, null);
				InnerConeChanged(null, null);
				OuterConeChanged(null, null);

				//
				// ToolTips
				//
				m_ToolTip.SetToolTip(m_OKButton, Module1.GetLocalizedText("IAB-10"));
				m_ToolTip.SetToolTip(m_CancelButton, Module1.GetLocalizedText("IAB-11"));
				m_ToolTip.SetToolTip(m_Range, Module1.GetLocalizedText("IAB-265"));
				m_ToolTip.SetToolTip(m_InnerCone, Module1.GetLocalizedText("IAB-266"));
				m_ToolTip.SetToolTip(m_OuterCone, Module1.GetLocalizedText("IAB-267"));

				//
				// Description
				//
				m_Description.Text = Module1.GetLocalizedText("IAB-268");

				// Without a cone, both cone sliders are disabled, but InnerCone and OuterCone
				// still return their values.
				if (cone)
				{
				}
				else
				{
					m_InnerCone.Enabled = false;
					m_OuterCone.Enabled = false;
				}
			}
			catch
			{
				// Releases the partly built form before passing the exception on to the caller.
				base.Dispose(true);
				throw;
			}
		}

		public float Range()
		{
			// A whole number, since the slider holds an integer.
			return (m_Range.Value);
		}

		public float InnerCone()
		{
			// Converts the slider's degrees back into radians, the unit the constructor received.
			return (Module1.DegreesToRadians(m_InnerCone.Value));
		}

		public float OuterCone()
		{
			return (Module1.DegreesToRadians(m_OuterCone.Value));
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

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
            this.m_OuterCone = new DevComponents.DotNetBar.Controls.Slider();
            this.m_InnerCone = new DevComponents.DotNetBar.Controls.Slider();
            this.m_Range = new DevComponents.DotNetBar.Controls.Slider();
            this.m_HelpPanel = new DevComponents.DotNetBar.PanelEx();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.m_HelpPanel.SuspendLayout();
            this.panelEx1.SuspendLayout();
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
            // m_OuterCone
            // 
            // 
            // 
            // 
            this.m_OuterCone.BackgroundStyle.Class = "";
            this.m_OuterCone.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_OuterCone.FocusCuesEnabled = false;
            this.m_OuterCone.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Bottom;
            this.m_OuterCone.Location = new System.Drawing.Point(12, 100);
            this.m_OuterCone.Minimum = 1;
            this.m_OuterCone.Name = "m_OuterCone";
            this.m_OuterCone.Size = new System.Drawing.Size(324, 39);
            this.m_OuterCone.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.m_OuterCone.TabIndex = 22;
            this.m_OuterCone.Text = "label";
            this.m_OuterCone.Value = 0;
            this.m_OuterCone.ValueChanged += new System.EventHandler(this.OuterConeChanged);
            // 
            // m_InnerCone
            // 
            // 
            // 
            // 
            this.m_InnerCone.BackgroundStyle.Class = "";
            this.m_InnerCone.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_InnerCone.FocusCuesEnabled = false;
            this.m_InnerCone.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Bottom;
            this.m_InnerCone.Location = new System.Drawing.Point(12, 56);
            this.m_InnerCone.Minimum = 1;
            this.m_InnerCone.Name = "m_InnerCone";
            this.m_InnerCone.Size = new System.Drawing.Size(324, 39);
            this.m_InnerCone.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.m_InnerCone.TabIndex = 21;
            this.m_InnerCone.Text = "label";
            this.m_InnerCone.Value = 0;
            this.m_InnerCone.ValueChanged += new System.EventHandler(this.InnerConeChanged);
            // 
            // m_Range
            // 
            // 
            // 
            // 
            this.m_Range.BackgroundStyle.Class = "";
            this.m_Range.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_Range.FocusCuesEnabled = false;
            this.m_Range.LabelPosition = DevComponents.DotNetBar.eSliderLabelPosition.Bottom;
            this.m_Range.Location = new System.Drawing.Point(12, 12);
            this.m_Range.Minimum = 1;
            this.m_Range.Name = "m_Range";
            this.m_Range.Size = new System.Drawing.Size(324, 39);
            this.m_Range.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.m_Range.TabIndex = 20;
            this.m_Range.Text = "label";
            this.m_Range.Value = 0;
            this.m_Range.ValueChanged += new System.EventHandler(this.RangeChanged);
            // 
            // m_HelpPanel
            // 
            this.m_HelpPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.m_HelpPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.m_HelpPanel.Controls.Add(this.m_Description);
            this.m_HelpPanel.Location = new System.Drawing.Point(12, 208);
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
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx1.Controls.Add(this.m_OuterCone);
            this.panelEx1.Controls.Add(this.m_Range);
            this.panelEx1.Controls.Add(this.m_InnerCone);
            this.panelEx1.Location = new System.Drawing.Point(12, 48);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(348, 148);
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
            this.panelEx1.TabIndex = 36;
            // 
            // LightRangeForm
            // 
            this.AcceptButton = this.m_OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(373, 321);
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
            this.Name = "LightRangeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.m_HelpPanel.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Only closes the form; the button's DialogResult of OK is set in InitializeComponent.
		/// </summary>
		private void m_OKButton_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void m_CancelButton_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void RangeChanged(object sender, System.EventArgs e)
		{
			m_Range.Text = String.Format(Module1.GetLocalizedText("IAB-251"), m_Range.Value);
		}

		private void InnerConeChanged(object sender, System.EventArgs e)
		{
			// Pushes the outer cone up so that it never falls below the inner one.
			if(m_OuterCone.Value < m_InnerCone.Value)
			{
				m_OuterCone.Value = m_InnerCone.Value;
			}
			m_InnerCone.Text = String.Format(Module1.GetLocalizedText("IAB-263"), m_InnerCone.Value);
		}

		private void OuterConeChanged(object sender, System.EventArgs e)
		{
			// Pulls the inner cone down to match, the mirror of the rule in InnerConeChanged.
			if(m_InnerCone.Value > m_OuterCone.Value)
			{
				m_InnerCone.Value = m_OuterCone.Value;
			}
			m_OuterCone.Text = String.Format(Module1.GetLocalizedText("IAB-264"), m_OuterCone.Value);
		}
	}
}
