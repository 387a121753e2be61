/*
 * Presents import options as check boxes plus a scale editor, and turns them into the conversion
 * flags and scale that libdcc receives. The constructor builds the controls, fills in localized
 * captions and defaults, then checks and disables boxes according to the light and furniture
 * arguments. The OK and Cancel handlers set DialogResult and close the form. The caller then
 * passes its own struct pointer to ConversionParameters, which reads the boxes and the scale and
 * forwards them through Module1.SetConversionParameters.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CustomFormControls;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.DotNetBar.Controls;

using libdcc;

namespace BrabeDor
{
	/// <summary>
	/// Dialog for model import options. The conversion parameters are read back through
	/// ConversionParameters after it closes.
	/// </summary>
	public class ProcessModelForm : Office2007Form
	{
		private ButtonX m_OKButton;
		private ButtonX m_CancelButton;
		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolTip m_ToolTip;
		private System.Windows.Forms.Label m_ScaleLabel;
		private CheckBoxX m_SnapToNearestMillimetre;
		
		private int m_Progress;
		private DevComponents.DotNetBar.Controls.CheckBoxX m_Solid;
		private DevComponents.DotNetBar.Controls.CheckBoxX m_ProcessAnimation;
		private DevComponents.DotNetBar.Controls.CheckBoxX m_MaintainNodeStructure;
		private DevComponents.Editors.DoubleInput m_Scale;
		private DevComponents.DotNetBar.Controls.CheckBoxX m_ProcessLights;
		private DevComponents.DotNetBar.Controls.CheckBoxX m_ProcessCameras;
		private DevComponents.DotNetBar.PanelEx m_HelpPanel;
		private System.Windows.Forms.Label m_Description;
		private DevComponents.DotNetBar.PanelEx m_ProcessProperties;
		private bool m_ForLight;
		
		public
		ProcessModelForm(bool forLight, bool forFurniture)
		{
			// The controls are created here, so this call must come before any caption or Checked
			// assignment below. Otherwise those fields are still null.
			InitializeComponent();
			RibbonPredefinedColorSchemes.ApplyOffice2007ColorTable(this);
			
			m_ForLight = forLight;

			// These captions replace the "label" placeholder text that InitializeComponent gives
			// each control.
			m_OKButton.Text = Module1.GetLocalizedText("IAB-7");
			m_CancelButton.Text = Module1.GetLocalizedText("IAB-8");
			
			m_Solid.Text = Module1.GetLocalizedText("IAB-53");
			m_SnapToNearestMillimetre.Text = Module1.GetLocalizedText("IAB-48");
			m_MaintainNodeStructure.Text = Module1.GetLocalizedText("IAB-290");
			m_ProcessAnimation.Text = Module1.GetLocalizedText("IAB-291");
			m_ProcessLights.Text = Module1.GetLocalizedText("IAB-46");
			m_ProcessCameras.Text = Module1.GetLocalizedText("IAB-292");
			
			m_ScaleLabel.Text = Module1.GetLocalizedText("IAB-49");
			this.Text = Module1.GetLocalizedText("IAB-44");

			// These defaults apply before the import kind is known. The blocks below may override
			// them.
			m_Solid.Checked = true;
			m_MaintainNodeStructure.Checked = true;
			m_ProcessAnimation.Checked = false;
			m_ProcessLights.Checked = false;
			m_ProcessCameras.Checked = false;
			
			m_ToolTip.SetToolTip(m_OKButton, Module1.GetLocalizedText("IAB-10"));
			m_ToolTip.SetToolTip(m_CancelButton, Module1.GetLocalizedText("IAB-11"));
			
			m_Description.Text = Module1.GetLocalizedText("IAB-50");

			// A light import always includes lights and never animation. Disabling the boxes keeps
			// the user from changing this.
			if (forLight)
			{
				m_ProcessLights.Checked = true;
				m_ProcessLights.Enabled = false;
				m_ProcessAnimation.Checked = false;
				m_ProcessAnimation.Enabled = false;
			}
			
			// This block runs after the light block. If both arguments are true, lights end up
			// unchecked and disabled, and animation stays disabled from the light block.
			if (forFurniture)
			{
				m_ProcessLights.Checked = false;
				m_ProcessLights.Enabled = false;
				m_ProcessCameras.Checked = false;
				m_ProcessCameras.Enabled = false;
			}
		}
		
		/// <summary>
		/// Writes the chosen flags and scale into the caller's struct and returns that same
		/// pointer. The scale editor has no empty state and a minimum of 0.000001, so the scale
		/// passed on is never zero. The float cast can lose precision: a 1000000 maximum survives
		/// exactly, but values with many decimals are rounded.
		/// </summary>
		public unsafe GeConversionParameters* ConversionParameters(GeConversionParameters* conversion)
		{
			// Start with no flags so each unchecked box leaves its flag out.
			GeConversionControl control = 0;
			
			// Each checked box ORs in one flag. With only Solid and Lights checked, control ends
			// as CADDCC3D_SOLID | CADDCC3D_LIGHT.
			if (m_Solid.Checked)
				control = control | GeConversionControl.CADDCC3D_SOLID;
			
			if (m_SnapToNearestMillimetre.Checked)
				control = control | GeConversionControl.CADDCC3D_MILLIMETER_UNITS;

			if (m_MaintainNodeStructure.Checked)
				control = control | GeConversionControl.CADDCC3D_TREE_VIA_META;
			
			if (m_ProcessAnimation.Checked)
				control = control | GeConversionControl.CADDCC3D_ANIMATION;
			
			if (m_ProcessLights.Checked)
				control = control | GeConversionControl.CADDCC3D_LIGHT;
			
			if (m_ProcessCameras.Checked)
				control = control | GeConversionControl.CADDCC3D_CAMERA;

			// At the default scale of 1, the value passes through unchanged as 1.0f.
			Module1.SetConversionParameters(conversion, control, (float)m_Scale.Value);
			
			return conversion;
		}
		
		/// <summary>
		/// BeginInit and SuspendLayout come before the property settings, and EndInit and
		/// ResumeLayout come after. This applies the settings in one batch. The scale editor is
		/// limited to 0.000001 to 1000000, starts at 1 and cannot be left empty. The tooltip is
		/// created with the components container, so disposing the container releases it too.
		/// </summary>
		void
		InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_OKButton = new DevComponents.DotNetBar.ButtonX();
			this.m_CancelButton = new DevComponents.DotNetBar.ButtonX();
			this.m_ToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.m_ProcessLights = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.m_ProcessCameras = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.m_Scale = new DevComponents.Editors.DoubleInput();
			this.m_ProcessAnimation = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.m_MaintainNodeStructure = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.m_Solid = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.m_ScaleLabel = new System.Windows.Forms.Label();
			this.m_SnapToNearestMillimetre = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.m_HelpPanel = new DevComponents.DotNetBar.PanelEx();
			this.m_Description = new System.Windows.Forms.Label();
			this.m_ProcessProperties = new DevComponents.DotNetBar.PanelEx();
			((System.ComponentModel.ISupportInitialize)(this.m_Scale)).BeginInit();
			this.m_HelpPanel.SuspendLayout();
			this.m_ProcessProperties.SuspendLayout();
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
			this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_CancelButton.FocusCuesEnabled = false;
			this.m_CancelButton.Location = new System.Drawing.Point(96, 12);
			this.m_CancelButton.Name = "m_CancelButton";
			this.m_CancelButton.Size = new System.Drawing.Size(75, 23);
			this.m_CancelButton.TabIndex = 1;
			this.m_CancelButton.Click += new System.EventHandler(this.m_CancelButton_Click);
			// 
			// m_ProcessLights
			// 
			this.m_ProcessLights.AutoSize = true;
			this.m_ProcessLights.BackgroundStyle.Class = "";
			this.m_ProcessLights.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.m_ProcessLights.Location = new System.Drawing.Point(16, 96);
			this.m_ProcessLights.Name = "m_ProcessLights";
			this.m_ProcessLights.Size = new System.Drawing.Size(45, 16);
			this.m_ProcessLights.TabIndex = 15;
			this.m_ProcessLights.Text = "label";
			// 
			// m_ProcessCameras
			// 
			this.m_ProcessCameras.AutoSize = true;
			this.m_ProcessCameras.BackgroundStyle.Class = "";
			this.m_ProcessCameras.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.m_ProcessCameras.Location = new System.Drawing.Point(16, 116);
			this.m_ProcessCameras.Name = "m_ProcessCameras";
			this.m_ProcessCameras.Size = new System.Drawing.Size(45, 16);
			this.m_ProcessCameras.TabIndex = 14;
			this.m_ProcessCameras.Text = "label";
			// 
			// m_Scale
			// 
			this.m_Scale.AllowEmptyState = false;
			this.m_Scale.BackgroundStyle.Class = "DateTimeInputBackground";
			this.m_Scale.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.m_Scale.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.m_Scale.Increment = 1;
			this.m_Scale.Location = new System.Drawing.Point(16, 152);
			this.m_Scale.MaxValue = 1000000;
			this.m_Scale.MinValue = 0.000001;
			this.m_Scale.Name = "m_Scale";
			this.m_Scale.ShowUpDown = true;
			this.m_Scale.Size = new System.Drawing.Size(112, 21);
			this.m_Scale.TabIndex = 13;
			this.m_Scale.Value = 1;
			// 
			// m_ProcessAnimation
			// 
			this.m_ProcessAnimation.AutoSize = true;
			this.m_ProcessAnimation.BackgroundStyle.Class = "";
			this.m_ProcessAnimation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.m_ProcessAnimation.Location = new System.Drawing.Point(16, 76);
			this.m_ProcessAnimation.Name = "m_ProcessAnimation";
			this.m_ProcessAnimation.Size = new System.Drawing.Size(45, 16);
			this.m_ProcessAnimation.TabIndex = 12;
			this.m_ProcessAnimation.Text = "label";
			// 
			// m_MaintainNodeStructure
			// 
			this.m_MaintainNodeStructure.AutoSize = true;
			this.m_MaintainNodeStructure.BackgroundStyle.Class = "";
			this.m_MaintainNodeStructure.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.m_MaintainNodeStructure.Location = new System.Drawing.Point(16, 56);
			this.m_MaintainNodeStructure.Name = "m_MaintainNodeStructure";
			this.m_MaintainNodeStructure.Size = new System.Drawing.Size(45, 16);
			this.m_MaintainNodeStructure.TabIndex = 11;
			this.m_MaintainNodeStructure.Text = "label";
			// 
			// m_Solid
			// 
			this.m_Solid.AutoSize = true;
			this.m_Solid.BackgroundStyle.Class = "";
			this.m_Solid.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.m_Solid.Location = new System.Drawing.Point(16, 36);
			this.m_Solid.Name = "m_Solid";
			this.m_Solid.Size = new System.Drawing.Size(45, 16);
			this.m_Solid.TabIndex = 10;
			this.m_Solid.Text = "label";
			// 
			// m_ScaleLabel
			// 
			this.m_ScaleLabel.AutoSize = true;
			this.m_ScaleLabel.Location = new System.Drawing.Point(16, 136);
			this.m_ScaleLabel.Name = "m_ScaleLabel";
			this.m_ScaleLabel.Size = new System.Drawing.Size(29, 13);
			this.m_ScaleLabel.TabIndex = 9;
			this.m_ScaleLabel.Text = "label";
			// 
			// m_SnapToNearestMillimetre
			// 
			this.m_SnapToNearestMillimetre.AutoSize = true;
			this.m_SnapToNearestMillimetre.BackgroundStyle.Class = "";
			this.m_SnapToNearestMillimetre.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.m_SnapToNearestMillimetre.Location = new System.Drawing.Point(16, 16);
			this.m_SnapToNearestMillimetre.Name = "m_SnapToNearestMillimetre";
			this.m_SnapToNearestMillimetre.Size = new System.Drawing.Size(45, 16);
			this.m_SnapToNearestMillimetre.TabIndex = 7;
			this.m_SnapToNearestMillimetre.Text = "label";
			// 
			// m_HelpPanel
			// 
			this.m_HelpPanel.CanvasColor = System.Drawing.SystemColors.Control;
			this.m_HelpPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.m_HelpPanel.Controls.Add(this.m_Description);
			this.m_HelpPanel.Location = new System.Drawing.Point(12, 256);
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
			// m_ProcessProperties
			// 
			this.m_ProcessProperties.CanvasColor = System.Drawing.SystemColors.Control;
			this.m_ProcessProperties.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.m_ProcessProperties.Controls.Add(this.m_ProcessLights);
			this.m_ProcessProperties.Controls.Add(this.m_SnapToNearestMillimetre);
			this.m_ProcessProperties.Controls.Add(this.m_ProcessCameras);
			this.m_ProcessProperties.Controls.Add(this.m_ScaleLabel);
			this.m_ProcessProperties.Controls.Add(this.m_Scale);
			this.m_ProcessProperties.Controls.Add(this.m_Solid);
			this.m_ProcessProperties.Controls.Add(this.m_ProcessAnimation);
			this.m_ProcessProperties.Controls.Add(this.m_MaintainNodeStructure);
			this.m_ProcessProperties.Location = new System.Drawing.Point(12, 52);
			this.m_ProcessProperties.Name = "m_ProcessProperties";
			this.m_ProcessProperties.Size = new System.Drawing.Size(348, 188);
			this.m_ProcessProperties.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.m_ProcessProperties.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.m_ProcessProperties.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.m_ProcessProperties.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.m_ProcessProperties.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.m_ProcessProperties.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.m_ProcessProperties.Style.GradientAngle = 90;
			this.m_ProcessProperties.TabIndex = 37;
			// 
			// ProcessModelForm
			// 
			this.AcceptButton = this.m_OKButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_CancelButton;
			this.ClientSize = new System.Drawing.Size(373, 370);
			this.ControlBox = false;
			this.Controls.Add(this.m_ProcessProperties);
			this.Controls.Add(this.m_HelpPanel);
			this.Controls.Add(this.m_CancelButton);
			this.Controls.Add(this.m_OKButton);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProcessModelForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.m_Scale)).EndInit();
			this.m_HelpPanel.ResumeLayout(false);
			this.m_ProcessProperties.ResumeLayout(false);
			this.m_ProcessProperties.PerformLayout();
			this.ResumeLayout(false);
		}
		
		/// <summary>
		/// OK is the form's AcceptButton, so pressing Enter also runs this handler. The caller of
		/// ShowDialog then sees DialogResult.OK.
		/// </summary>
		void
		m_OKButton_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// The button's own DialogResult is already Cancel, and the form's CancelButton routes Esc
		/// here. Setting it again keeps the outcome explicit before closing.
		/// </summary>
		void
		m_CancelButton_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			this.Close();
		}
		
		/// <summary>
		/// When disposing is true, the components container is released first, which includes the
		/// tooltip. The base form is disposed after it.
		/// </summary>
		protected override void
		Dispose(bool disposing)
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
					// Running this in finally means the base form is still disposed if disposing
					// the components throws.
					base.Dispose(true);
				}
			}
			else
				base.Dispose(disposing);
		}
	}
}
