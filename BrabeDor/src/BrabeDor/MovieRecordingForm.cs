/*
 * Shows a dialog where the user sets movie recording options: size, frame rate, anti-aliasing,
 * compressor, key frame interval and data rate. The constructor builds the controls, sets
 * localized text and tooltips, and loads the saved gallery preferences into the inputs, clamping
 * some of them to the control ranges. The Movie* properties read the chosen values back from the
 * controls, typically after the dialog closes. The two checkboxes switch their inputs on and off
 * through CheckedChanged handlers. MovieUseKeyFrames and MovieUseDataRate also look at that
 * enabled state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using libcore;
namespace BrabeDor
{
	public partial class MovieRecordingForm : DevComponents.DotNetBar.Office2007Form
	{
		private DevComponents.DotNetBar.ButtonX m_CancelButton;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolTip m_ToolTip;
		private DevComponents.DotNetBar.ButtonX m_OKButton;
		private System.Windows.Forms.Label m_WidthLabel;
		private DevComponents.DotNetBar.Validator.Highlighter m_Highlighter;
		private DevComponents.DotNetBar.PanelEx m_HelpPanel;
		private System.Windows.Forms.Label m_Description;
		private DevComponents.Editors.IntegerInput m_Width;
		private DevComponents.Editors.IntegerInput m_FPS;
		private System.Windows.Forms.Label m_FPSLabel;
		private DevComponents.Editors.IntegerInput m_Height;
		private System.Windows.Forms.Label m_HeightLabel;
		private DevComponents.DotNetBar.PanelEx m_Properties;
		private DevComponents.Editors.IntegerInput m_KeyFrames;
		private DevComponents.DotNetBar.Controls.CheckBoxX m_UseKeyFrames;
		private DevComponents.Editors.IntegerInput m_DataRate;
		private DevComponents.DotNetBar.Controls.CheckBoxX m_UseDataRate;
		private System.Windows.Forms.Label m_CompressorLabel;
		private DevComponents.DotNetBar.Controls.ComboBoxEx m_Compressor;
		private DevComponents.DotNetBar.Controls.CheckBoxX m_AntiAliasing;
		/// <summary>
		/// MovieCompressor unboxes entries with a (uint) cast, so each element must be a boxed
		/// uint. A boxed int or another numeric type would throw InvalidCastException.
		/// </summary>
		private System.Collections.ArrayList m_fccHandlers;
		private System.Collections.ArrayList m_CompressorFlags;
		public int MovieWidth
		{
			get
			{
				// Clearing the two low bits rounds down to a multiple of 4, so 401 and 403 both
				// give 400. The minimum of 32 is already a multiple and stays unchanged.
				return this.m_Width.Value & -4;
			}
		}
		public int MovieHeight
		{
			get
			{
				// Rounds down to a multiple of 4 like the width. For example, 302 gives 300 and
				// the default 300 stays unchanged.
				return this.m_Height.Value & -4;
			}
		}
		public int MovieFPS
		{
			get
			{
				// Not rounded. The control keeps it within 1..100.
				return this.m_FPS.Value;
			}
		}
		public bool MovieAntiAliased
		{
			get
			{
				return this.m_AntiAliasing.Checked;
			}
		}
		public bool MovieUseKeyFrames
		{
			get
			{
				// A checked box counts only while it is enabled. A disabled box reports false
				// whatever its check state.
				return this.m_UseKeyFrames.Enabled && this.m_UseKeyFrames.Checked;
			}
		}
		public bool MovieUseDataRate
		{
			get
			{
				return this.m_UseDataRate.Enabled && this.m_UseDataRate.Checked;
			}
		}
		public int MovieKeyFrames
		{
			get
			{
				// Returns the control value even when the input is disabled, so it only means
				// something when MovieUseKeyFrames is true. MovieDataRate works the same way with
				// MovieUseDataRate.
				return this.m_KeyFrames.Value;
			}
		}
		public int MovieDataRate
		{
			get
			{
				return this.m_DataRate.Value;
			}
		}
		public uint MovieCompressor
		{
			get
			{
				if (this.m_Compressor.SelectedIndex >= 0)
				{
					// The selected combo index is used directly as an index into m_fccHandlers, so
					// both lists must keep the same order.
					return (uint)this.m_fccHandlers[this.m_Compressor.SelectedIndex];
				}
				// Reached when nothing is selected. For example, with an empty compressor list
				// this returns 0.
				return 0u;
			}
		}
		/// <summary>
		/// Marked unsafe because it dereferences the pointer returned by TheGalleryPreferences and
		/// takes the address of its MovieCompressor field.
		/// </summary>
		public unsafe MovieRecordingForm()
		{
			try
			{
				// Must run first because it creates every control the following lines use,
				// including the Min/MaxValue limits that the clamping below relies on.
				this.InitializeComponent();
				DevComponents.DotNetBar.RibbonPredefinedColorSchemes.ApplyOffice2007ColorTable(this);
				this.m_OKButton.Text = Module1.GetLocalizedText("IAB-7");
				this.m_CancelButton.Text = Module1.GetLocalizedText("IAB-8");
				this.Text = Module1.GetLocalizedText("IAB-380");
				this.m_WidthLabel.Text = Module1.GetLocalizedText("IAB-382");
				this.m_HeightLabel.Text = Module1.GetLocalizedText("IAB-383");
				this.m_FPSLabel.Text = Module1.GetLocalizedText("IAB-384");
				this.m_CompressorLabel.Text = Module1.GetLocalizedText("IAB-474");
				this.m_UseKeyFrames.Text = Module1.GetLocalizedText("IAB-476");
				this.m_UseDataRate.Text = Module1.GetLocalizedText("IAB-477");
				this.m_AntiAliasing.Text = Module1.GetLocalizedText("IAB-385");
				this.m_ToolTip.SetToolTip(this.m_OKButton, Module1.GetLocalizedText("IAB-10"));
				this.m_ToolTip.SetToolTip(this.m_CancelButton, Module1.GetLocalizedText("IAB-11"));
				this.m_ToolTip.SetToolTip(this.m_Width, Module1.GetLocalizedText("IAB-386"));
				this.m_ToolTip.SetToolTip(this.m_Height, Module1.GetLocalizedText("IAB-387"));
				this.m_ToolTip.SetToolTip(this.m_FPS, Module1.GetLocalizedText("IAB-388"));
				this.m_ToolTip.SetToolTip(this.m_AntiAliasing, Module1.GetLocalizedText("IAB-389"));
				this.m_ToolTip.SetToolTip(this.m_Compressor, Module1.GetLocalizedText("IAB-475"));
				this.m_ToolTip.SetToolTip(this.m_KeyFrames, Module1.GetLocalizedText("IAB-478"));
				this.m_ToolTip.SetToolTip(this.m_DataRate, Module1.GetLocalizedText("IAB-479"));
				this.m_Description.Text = Module1.GetLocalizedText("IAB-390");
				// Unlike the data rate and key frame values further down, these saved values are
				// assigned without an explicit clamp.
				this.m_Width.Value = Module1.TheGalleryPreferences()->MovieWidth;
				this.m_Height.Value = Module1.TheGalleryPreferences()->MovieHeight;
				this.m_FPS.Value = Module1.TheGalleryPreferences()->MovieFPS;
				this.m_AntiAliasing.Checked = (Module1.TheGalleryPreferences()->MovieAntiAlias != 0);
				char[] codeSeparator = new char[]
				{
					';'
				};
				// Codes, names and descriptions are parallel ';'-separated lists matched by
				// position. The loop runs over names, so codes and descriptions need at least as
				// many entries, or indexing throws.
				string[] codes = Module1.GetLocalizedText("IAB-518").Split(codeSeparator);
				char[] nameSeparator = new char[]
				{
					';'
				};
				string[] names = Module1.GetLocalizedText("IAB-519").Split(nameSeparator);
				char[] descriptionSeparator = new char[]
				{
					';'
				};
				string[] descriptions = Module1.GetLocalizedText("IAB-520").Split(descriptionSeparator);
				// Items are added in the same order as names, so an item's index is its position
				// in all three lists.
				for (int i = 0; i < names.Length; i++)
				{
					// The format receives the description as argument 0 and the name as argument
					// 1.
					this.m_Compressor.Items.Add(string.Format(Module1.GetLocalizedText("IAB-521"), descriptions[i], names[i]));
					// The code is compared case-insensitively with the saved compressor. If
					// several codes match, the last one stays selected.
					if (string.Compare(codes[i], new string(Module1.GetWideStringCharPointer(&Module1.TheGalleryPreferences()->MovieCompressor)), true) == 0)
					{
						// The item just added is the last one, so this selects index i.
						this.m_Compressor.SelectedItem = this.m_Compressor.Items[this.m_Compressor.Items.Count - 1];
					}
				}
				// Split always returns at least one element, so Items[0] exists when no saved code
				// matched.
				if (this.m_Compressor.SelectedItem == null)
				{
					this.m_Compressor.SelectedItem = this.m_Compressor.Items[0];
				}
				// The saved value is divided by 1024 and then clamped to the control's 10..10000
				// range. For example, 2048000 becomes 2000, and 5120 becomes 5, which is raised to
				// 10.
				this.m_DataRate.Value = Math.Max(Math.Min((int)((uint)Module1.TheGalleryPreferences()->MovieDataRate / 1024u), this.m_DataRate.MaxValue), this.m_DataRate.MinValue);
				// The saved key frame interval is clamped to 1..100 before it is assigned.
				this.m_KeyFrames.Value = Math.Max(Math.Min(Module1.TheGalleryPreferences()->MovieKeyFrames, this.m_KeyFrames.MaxValue), this.m_KeyFrames.MinValue);
				// MovieFlags bit 4 holds the key frame choice and bit 2 the data rate choice.
				// Setting Checked here raises the change handlers, which enable or disable the
				// matching input.
				this.m_UseKeyFrames.Checked = ((Module1.TheGalleryPreferences()->MovieFlags & 4) != 0);
				// Both boxes start unchecked. A saved flag of 0 therefore raises no
				// CheckedChanged, and the matching input keeps its designer enabled state.
				this.m_UseDataRate.Checked = ((Module1.TheGalleryPreferences()->MovieFlags & 2) != 0);
			}
			catch
			{
				// Disposes the partly built form before rethrowing, so its components are released
				// when construction fails.
				base.Dispose(true);
				throw;
			}
		}
		/// <summary>
		/// Creates the controls and sets layout, ranges and default values such as 400 by 300 at 30
		/// fps. The constructor then overwrites these defaults from preferences. BeginInit/EndInit
		/// and SuspendLayout/ResumeLayout wrap the property assignments so each control applies
		/// them in one batch.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_CancelButton = new DevComponents.DotNetBar.ButtonX();
			this.m_ToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.m_OKButton = new DevComponents.DotNetBar.ButtonX();
			this.m_WidthLabel = new System.Windows.Forms.Label();
			this.m_Highlighter = new DevComponents.DotNetBar.Validator.Highlighter();
			this.m_Width = new DevComponents.Editors.IntegerInput();
			this.m_Height = new DevComponents.Editors.IntegerInput();
			this.m_FPS = new DevComponents.Editors.IntegerInput();
			this.m_KeyFrames = new DevComponents.Editors.IntegerInput();
			this.m_DataRate = new DevComponents.Editors.IntegerInput();
			this.m_Compressor = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.m_AntiAliasing = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.m_HelpPanel = new DevComponents.DotNetBar.PanelEx();
			this.m_Description = new System.Windows.Forms.Label();
			this.m_HeightLabel = new System.Windows.Forms.Label();
			this.m_FPSLabel = new System.Windows.Forms.Label();
			this.m_Properties = new DevComponents.DotNetBar.PanelEx();
			this.m_CompressorLabel = new System.Windows.Forms.Label();
			this.m_UseDataRate = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.m_UseKeyFrames = new DevComponents.DotNetBar.Controls.CheckBoxX();
			((System.ComponentModel.ISupportInitialize)(this.m_Width)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_Height)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_FPS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_KeyFrames)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_DataRate)).BeginInit();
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
			// m_WidthLabel
			// 
			this.m_WidthLabel.AutoSize = true;
			this.m_WidthLabel.Location = new System.Drawing.Point(16, 13);
			this.m_WidthLabel.Name = "m_WidthLabel";
			this.m_WidthLabel.Size = new System.Drawing.Size(29, 13);
			this.m_WidthLabel.TabIndex = 0;
			this.m_WidthLabel.Text = "label";
			// 
			// m_Highlighter
			// 
			this.m_Highlighter.ContainerControl = this;
			this.m_Highlighter.LicenseKey = "YOUR-LICENSE-KEY";
			// 
			// m_Width
			// 
			this.m_Width.BackgroundStyle.Class = "DateTimeInputBackground";
			this.m_Width.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.m_Width.ButtonFreeText.Checked = true;
			this.m_Width.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.m_Width.FreeTextEntryMode = true;
			this.m_Highlighter.SetHighlightOnFocus(this.m_Width, true);
			this.m_Width.Location = new System.Drawing.Point(16, 29);
			this.m_Width.MaxValue = 1000;
			this.m_Width.MinValue = 32;
			this.m_Width.Name = "m_Width";
			this.m_Width.ShowUpDown = true;
			this.m_Width.Size = new System.Drawing.Size(80, 21);
			this.m_Width.TabIndex = 6;
			this.m_Width.Value = 400;
			// 
			// m_Height
			// 
			this.m_Height.BackgroundStyle.Class = "DateTimeInputBackground";
			this.m_Height.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.m_Height.ButtonFreeText.Checked = true;
			this.m_Height.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.m_Height.FreeTextEntryMode = true;
			this.m_Highlighter.SetHighlightOnFocus(this.m_Height, true);
			this.m_Height.Location = new System.Drawing.Point(104, 29);
			this.m_Height.MaxValue = 1000;
			this.m_Height.MinValue = 32;
			this.m_Height.Name = "m_Height";
			this.m_Height.ShowUpDown = true;
			this.m_Height.Size = new System.Drawing.Size(80, 21);
			this.m_Height.TabIndex = 8;
			this.m_Height.Value = 300;
			// 
			// m_FPS
			// 
			this.m_FPS.BackgroundStyle.Class = "DateTimeInputBackground";
			this.m_FPS.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.m_FPS.ButtonFreeText.Checked = true;
			this.m_FPS.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.m_FPS.FreeTextEntryMode = true;
			this.m_Highlighter.SetHighlightOnFocus(this.m_FPS, true);
			this.m_FPS.Location = new System.Drawing.Point(192, 29);
			this.m_FPS.MaxValue = 100;
			this.m_FPS.MinValue = 1;
			this.m_FPS.Name = "m_FPS";
			this.m_FPS.ShowUpDown = true;
			this.m_FPS.Size = new System.Drawing.Size(80, 21);
			this.m_FPS.TabIndex = 10;
			this.m_FPS.Value = 30;
			// 
			// m_KeyFrames
			// 
			this.m_KeyFrames.BackgroundStyle.Class = "DateTimeInputBackground";
			this.m_KeyFrames.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.m_KeyFrames.ButtonFreeText.Checked = true;
			this.m_KeyFrames.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.m_KeyFrames.FreeTextEntryMode = true;
			this.m_Highlighter.SetHighlightOnFocus(this.m_KeyFrames, true);
			this.m_KeyFrames.Location = new System.Drawing.Point(16, 132);
			this.m_KeyFrames.MaxValue = 100;
			this.m_KeyFrames.MinValue = 1;
			this.m_KeyFrames.Name = "m_KeyFrames";
			this.m_KeyFrames.ShowUpDown = true;
			this.m_KeyFrames.Size = new System.Drawing.Size(80, 21);
			this.m_KeyFrames.TabIndex = 13;
			this.m_KeyFrames.Value = 1;
			// 
			// m_DataRate
			// 
			this.m_DataRate.BackgroundStyle.Class = "DateTimeInputBackground";
			this.m_DataRate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.m_DataRate.ButtonFreeText.Checked = true;
			this.m_DataRate.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.m_DataRate.FreeTextEntryMode = true;
			this.m_Highlighter.SetHighlightOnFocus(this.m_DataRate, true);
			this.m_DataRate.Location = new System.Drawing.Point(16, 184);
			this.m_DataRate.MaxValue = 10000;
			this.m_DataRate.MinValue = 10;
			this.m_DataRate.Name = "m_DataRate";
			this.m_DataRate.ShowUpDown = true;
			this.m_DataRate.Size = new System.Drawing.Size(80, 21);
			this.m_DataRate.TabIndex = 15;
			this.m_DataRate.Value = 2000;
			// 
			// m_Compressor
			// 
			this.m_Compressor.DisplayMember = "Text";
			this.m_Compressor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.m_Compressor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_Compressor.FocusCuesEnabled = false;
			this.m_Compressor.FormattingEnabled = true;
			this.m_Highlighter.SetHighlightOnFocus(this.m_Compressor, true);
			this.m_Compressor.ItemHeight = 15;
			this.m_Compressor.Location = new System.Drawing.Point(16, 80);
			this.m_Compressor.Name = "m_Compressor";
			this.m_Compressor.Size = new System.Drawing.Size(256, 21);
			this.m_Compressor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.m_Compressor.TabIndex = 16;
			this.m_Compressor.SelectedIndexChanged += new System.EventHandler(this.DoCompressorChanged);
			// 
			// m_AntiAliasing
			// 
			this.m_AntiAliasing.AutoSize = true;
			this.m_AntiAliasing.BackgroundStyle.Class = "";
			this.m_AntiAliasing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.m_AntiAliasing.FocusCuesEnabled = false;
			this.m_AntiAliasing.Location = new System.Drawing.Point(12, 216);
			this.m_AntiAliasing.Name = "m_AntiAliasing";
			this.m_AntiAliasing.Size = new System.Drawing.Size(68, 16);
			this.m_AntiAliasing.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.m_AntiAliasing.TabIndex = 11;
			this.m_AntiAliasing.Text = "checkBox";
			// 
			// m_HelpPanel
			// 
			this.m_HelpPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.m_HelpPanel.CanvasColor = System.Drawing.SystemColors.Control;
			this.m_HelpPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.m_HelpPanel.Controls.Add(this.m_Description);
			this.m_HelpPanel.Location = new System.Drawing.Point(12, 308);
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
			// m_HeightLabel
			// 
			this.m_HeightLabel.AutoSize = true;
			this.m_HeightLabel.Location = new System.Drawing.Point(104, 13);
			this.m_HeightLabel.Name = "m_HeightLabel";
			this.m_HeightLabel.Size = new System.Drawing.Size(29, 13);
			this.m_HeightLabel.TabIndex = 7;
			this.m_HeightLabel.Text = "label";
			// 
			// m_FPSLabel
			// 
			this.m_FPSLabel.AutoSize = true;
			this.m_FPSLabel.Location = new System.Drawing.Point(192, 13);
			this.m_FPSLabel.Name = "m_FPSLabel";
			this.m_FPSLabel.Size = new System.Drawing.Size(29, 13);
			this.m_FPSLabel.TabIndex = 9;
			this.m_FPSLabel.Text = "label";
			// 
			// m_Properties
			// 
			this.m_Properties.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.m_Properties.CanvasColor = System.Drawing.SystemColors.Control;
			this.m_Properties.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.m_Properties.Controls.Add(this.m_CompressorLabel);
			this.m_Properties.Controls.Add(this.m_Compressor);
			this.m_Properties.Controls.Add(this.m_DataRate);
			this.m_Properties.Controls.Add(this.m_UseDataRate);
			this.m_Properties.Controls.Add(this.m_KeyFrames);
			this.m_Properties.Controls.Add(this.m_UseKeyFrames);
			this.m_Properties.Controls.Add(this.m_AntiAliasing);
			this.m_Properties.Controls.Add(this.m_WidthLabel);
			this.m_Properties.Controls.Add(this.m_FPS);
			this.m_Properties.Controls.Add(this.m_Width);
			this.m_Properties.Controls.Add(this.m_FPSLabel);
			this.m_Properties.Controls.Add(this.m_HeightLabel);
			this.m_Properties.Controls.Add(this.m_Height);
			this.m_Properties.Location = new System.Drawing.Point(12, 48);
			this.m_Properties.Name = "m_Properties";
			this.m_Properties.Size = new System.Drawing.Size(348, 244);
			this.m_Properties.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.m_Properties.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.m_Properties.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.m_Properties.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.m_Properties.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.m_Properties.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.m_Properties.Style.GradientAngle = 90;
			this.m_Properties.TabIndex = 37;
			// 
			// m_CompressorLabel
			// 
			this.m_CompressorLabel.AutoSize = true;
			this.m_CompressorLabel.Location = new System.Drawing.Point(16, 60);
			this.m_CompressorLabel.Name = "m_CompressorLabel";
			this.m_CompressorLabel.Size = new System.Drawing.Size(29, 13);
			this.m_CompressorLabel.TabIndex = 17;
			this.m_CompressorLabel.Text = "label";
			// 
			// m_UseDataRate
			// 
			this.m_UseDataRate.AutoSize = true;
			this.m_UseDataRate.BackgroundStyle.Class = "";
			this.m_UseDataRate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.m_UseDataRate.FocusCuesEnabled = false;
			this.m_UseDataRate.Location = new System.Drawing.Point(12, 164);
			this.m_UseDataRate.Name = "m_UseDataRate";
			this.m_UseDataRate.Size = new System.Drawing.Size(68, 16);
			this.m_UseDataRate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.m_UseDataRate.TabIndex = 14;
			this.m_UseDataRate.Text = "checkBox";
			this.m_UseDataRate.CheckedChanged += new System.EventHandler(this.DoUseDataRateChanged);
			// 
			// m_UseKeyFrames
			// 
			this.m_UseKeyFrames.AutoSize = true;
			this.m_UseKeyFrames.BackgroundStyle.Class = "";
			this.m_UseKeyFrames.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.m_UseKeyFrames.FocusCuesEnabled = false;
			this.m_UseKeyFrames.Location = new System.Drawing.Point(12, 112);
			this.m_UseKeyFrames.Name = "m_UseKeyFrames";
			this.m_UseKeyFrames.Size = new System.Drawing.Size(68, 16);
			this.m_UseKeyFrames.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.m_UseKeyFrames.TabIndex = 12;
			this.m_UseKeyFrames.Text = "checkBox";
			this.m_UseKeyFrames.CheckedChanged += new System.EventHandler(this.DoUseKeyFramesChanged);
			// 
			// MovieRecordingForm
			// 
			this.AcceptButton = this.m_OKButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_CancelButton;
			this.ClientSize = new System.Drawing.Size(373, 421);
			this.ControlBox = false;
			this.Controls.Add(this.m_Properties);
			this.Controls.Add(this.m_HelpPanel);
			this.Controls.Add(this.m_OKButton);
			this.Controls.Add(this.m_CancelButton);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MovieRecordingForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.m_Width)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_Height)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_FPS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_KeyFrames)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_DataRate)).EndInit();
			this.m_HelpPanel.ResumeLayout(false);
			this.m_Properties.ResumeLayout(false);
			this.m_Properties.PerformLayout();
			this.ResumeLayout(false);
		}
		private void m_CancelButton_Click(object sender, EventArgs e)
		{
			// The button's DialogResult is Cancel, so a modal caller sees Cancel once the form
			// closes.
			base.Close();
		}
		private void DoUseKeyFramesChanged(object sender, EventArgs e)
		{
			// The input stays editable only while its checkbox is ticked.
			this.m_KeyFrames.Enabled = this.m_UseKeyFrames.Checked;
		}
		private void DoUseDataRateChanged(object sender, EventArgs e)
		{
			// Mirrors the key frame handler: the data rate input is editable only while its box is
			// ticked.
			this.m_DataRate.Enabled = this.m_UseDataRate.Checked;
		}
		private void DoCompressorChanged(object sender, EventArgs e)
		{
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					if (this.components != null)
					{
						this.components.Dispose();
					}
				}
				finally
				{
					// Runs in finally so the base form is disposed even if disposing the
					// components throws.
					base.Dispose(true);
				}
			}
			else
			{
				// On the finalizer path only the base class runs. The components container is left
				// alone because its managed objects may already be finalized.
				base.Dispose(false);
			}
		}
	}
}
