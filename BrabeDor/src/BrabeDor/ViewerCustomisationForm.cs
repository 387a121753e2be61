/*
 * Builds a fixed-size dialog with a bordered properties panel of rows, each pairing a caption
 * label with a text box and a "Display" check box. Three rows instead hold a read-only file box
 * beside a browse button. A help panel with a description label sits below, and OK and Cancel
 * buttons sit above. InitializeComponent creates and places the controls, wires the OK, Cancel and
 * browse clicks, and registers each text box with the highlighter. With the control box hidden,
 * the buttons and the Escape key are the only way out.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace BrabeDor
{
	public partial class ViewerCustomisationForm : DevComponents.DotNetBar.Office2007Form
	{
		private DevComponents.DotNetBar.ButtonX m_CancelButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// The three file names sit beside file boxes marked ReadOnly, so a path cannot be typed in
        /// by the user and can only be set from code.
        /// </summary>
        private string m_BackgroundFileName;
        private string m_SpinnerFileName;
        private string m_LogoFileName;
        /// <summary>
        /// The tooltip is created inside the components container, so Dispose releases it along
        /// with that container.
        /// </summary>
        private ToolTip m_ToolTip;
        private DevComponents.DotNetBar.ButtonX m_OKButton;
        private TextBox m_DescriptionText;
        private Label m_DescriptionLabel;
        private TextBox m_TitleText;
        private TextBox m_VideoDeviceText;
        private Label m_VideoDeviceLabel;
        private TextBox m_ResolutionText;
        private Label m_ResolutionLabel;
        private DevComponents.DotNetBar.Controls.CheckBoxX m_ResolutionCheck;
        private DevComponents.DotNetBar.Controls.CheckBoxX m_TitleCheck;
        private DevComponents.DotNetBar.Controls.CheckBoxX m_DescriptionCheck;
        private DevComponents.DotNetBar.Controls.CheckBoxX m_VideoDeviceCheck;
        private Label m_TitleLabel;
        private DevComponents.DotNetBar.PanelEx m_HelpPanel;
        private Label m_Description;
        private DevComponents.DotNetBar.PanelEx m_Properties;
        private Label m_AntiAliasingLabel;
        private TextBox m_TargetText;
        private Label m_TargetLabel;
        private DevComponents.DotNetBar.Controls.CheckBoxX m_TargetCheck;
        private DevComponents.DotNetBar.Controls.CheckBoxX m_SynchronisationCheck;
        private DevComponents.DotNetBar.Controls.CheckBoxX m_AntiAliasingCheck;
        private TextBox m_SynchronisationText;
        private TextBox m_AntiAliasingText;
        private Label m_SynchronisationLabel;
        private TextBox m_HintsText;
        private Label m_HintsLabel;
        private DevComponents.DotNetBar.Controls.CheckBoxX m_HintsCheck;
        private TextBox m_AspectText;
        private Label m_AspectLabel;
        private DevComponents.DotNetBar.Controls.CheckBoxX m_AspectCheck;
        private DevComponents.DotNetBar.ButtonX m_BackgroundBrowse;
        private TextBox m_BackgroundFile;
        private Label m_BackgroundLabel;
        private DevComponents.DotNetBar.Controls.CheckBoxX m_BackgroundCheck;
        private TextBox m_LoadingText;
        private Label m_LoadingLabel;
        private DevComponents.DotNetBar.Controls.CheckBoxX m_LoadingCheck;
        private DevComponents.DotNetBar.ButtonX m_LogoBrowse;
        private TextBox m_LogoFile;
        private Label m_LogoLabel;
        private DevComponents.DotNetBar.Controls.CheckBoxX m_LogoCheck;
        private DevComponents.DotNetBar.ButtonX m_SpinnerBrowse;
        private TextBox m_SpinnerFile;
        private Label m_SpinnerLabel;
        private DevComponents.DotNetBar.Controls.CheckBoxX m_SpinnerCheck;
        private DevComponents.DotNetBar.Validator.Highlighter m_Highlighter;

        #region Form Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null if InitializeComponent never ran, which is why it is checked
            // before disposing.
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    // Base disposal runs in finally so the form's own handles are released even
                    // when disposing the container throws.
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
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
            this.m_ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_OKButton = new DevComponents.DotNetBar.ButtonX();
            this.m_ResolutionText = new System.Windows.Forms.TextBox();
            this.m_ResolutionLabel = new System.Windows.Forms.Label();
            this.m_VideoDeviceText = new System.Windows.Forms.TextBox();
            this.m_VideoDeviceLabel = new System.Windows.Forms.Label();
            this.m_DescriptionText = new System.Windows.Forms.TextBox();
            this.m_DescriptionLabel = new System.Windows.Forms.Label();
            this.m_TitleText = new System.Windows.Forms.TextBox();
            this.m_TitleLabel = new System.Windows.Forms.Label();
            this.m_TitleCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.m_DescriptionCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.m_VideoDeviceCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.m_ResolutionCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.m_Highlighter = new DevComponents.DotNetBar.Validator.Highlighter();
            this.m_TargetText = new System.Windows.Forms.TextBox();
            this.m_SynchronisationText = new System.Windows.Forms.TextBox();
            this.m_AntiAliasingText = new System.Windows.Forms.TextBox();
            this.m_AspectText = new System.Windows.Forms.TextBox();
            this.m_HintsText = new System.Windows.Forms.TextBox();
            this.m_HelpPanel = new DevComponents.DotNetBar.PanelEx();
            this.m_Description = new System.Windows.Forms.Label();
            this.m_Properties = new DevComponents.DotNetBar.PanelEx();
            this.m_HintsLabel = new System.Windows.Forms.Label();
            this.m_HintsCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.m_AspectLabel = new System.Windows.Forms.Label();
            this.m_AspectCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.m_AntiAliasingLabel = new System.Windows.Forms.Label();
            this.m_TargetLabel = new System.Windows.Forms.Label();
            this.m_TargetCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.m_SynchronisationCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.m_AntiAliasingCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.m_SynchronisationLabel = new System.Windows.Forms.Label();
            this.m_LoadingText = new System.Windows.Forms.TextBox();
            this.m_LoadingLabel = new System.Windows.Forms.Label();
            this.m_LoadingCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.m_BackgroundFile = new System.Windows.Forms.TextBox();
            this.m_BackgroundLabel = new System.Windows.Forms.Label();
            this.m_BackgroundCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.m_BackgroundBrowse = new DevComponents.DotNetBar.ButtonX();
            this.m_SpinnerBrowse = new DevComponents.DotNetBar.ButtonX();
            this.m_SpinnerFile = new System.Windows.Forms.TextBox();
            this.m_SpinnerLabel = new System.Windows.Forms.Label();
            this.m_SpinnerCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.m_LogoBrowse = new DevComponents.DotNetBar.ButtonX();
            this.m_LogoFile = new System.Windows.Forms.TextBox();
            this.m_LogoLabel = new System.Windows.Forms.Label();
            this.m_LogoCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.m_HelpPanel.SuspendLayout();
            this.m_Properties.SuspendLayout();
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
            // m_ResolutionText
            // 
            this.m_Highlighter.SetHighlightOnFocus(this.m_ResolutionText, true);
            this.m_ResolutionText.Location = new System.Drawing.Point(16, 176);
            this.m_ResolutionText.Name = "m_ResolutionText";
            this.m_ResolutionText.Size = new System.Drawing.Size(316, 21);
            this.m_ResolutionText.TabIndex = 9;
            // 
            // m_ResolutionLabel
            // 
            this.m_ResolutionLabel.AutoSize = true;
            this.m_ResolutionLabel.Location = new System.Drawing.Point(16, 160);
            this.m_ResolutionLabel.Name = "m_ResolutionLabel";
            this.m_ResolutionLabel.Size = new System.Drawing.Size(29, 13);
            this.m_ResolutionLabel.TabIndex = 8;
            this.m_ResolutionLabel.Text = "label";
            // 
            // m_VideoDeviceText
            // 
            this.m_Highlighter.SetHighlightOnFocus(this.m_VideoDeviceText, true);
            this.m_VideoDeviceText.Location = new System.Drawing.Point(16, 128);
            this.m_VideoDeviceText.Name = "m_VideoDeviceText";
            this.m_VideoDeviceText.Size = new System.Drawing.Size(316, 21);
            this.m_VideoDeviceText.TabIndex = 7;
            // 
            // m_VideoDeviceLabel
            // 
            this.m_VideoDeviceLabel.AutoSize = true;
            this.m_VideoDeviceLabel.Location = new System.Drawing.Point(16, 112);
            this.m_VideoDeviceLabel.Name = "m_VideoDeviceLabel";
            this.m_VideoDeviceLabel.Size = new System.Drawing.Size(29, 13);
            this.m_VideoDeviceLabel.TabIndex = 6;
            this.m_VideoDeviceLabel.Text = "label";
            // 
            // m_DescriptionText
            // 
            this.m_Highlighter.SetHighlightOnFocus(this.m_DescriptionText, true);
            this.m_DescriptionText.Location = new System.Drawing.Point(16, 80);
            this.m_DescriptionText.Name = "m_DescriptionText";
            this.m_DescriptionText.Size = new System.Drawing.Size(316, 21);
            this.m_DescriptionText.TabIndex = 3;
            // 
            // m_DescriptionLabel
            // 
            this.m_DescriptionLabel.AutoSize = true;
            this.m_DescriptionLabel.Location = new System.Drawing.Point(16, 64);
            this.m_DescriptionLabel.Name = "m_DescriptionLabel";
            this.m_DescriptionLabel.Size = new System.Drawing.Size(29, 13);
            this.m_DescriptionLabel.TabIndex = 2;
            this.m_DescriptionLabel.Text = "label";
            // 
            // m_TitleText
            // 
            this.m_Highlighter.SetHighlightOnFocus(this.m_TitleText, true);
            this.m_TitleText.Location = new System.Drawing.Point(16, 32);
            this.m_TitleText.Name = "m_TitleText";
            this.m_TitleText.Size = new System.Drawing.Size(316, 21);
            this.m_TitleText.TabIndex = 1;
            // 
            // m_TitleLabel
            // 
            this.m_TitleLabel.AutoSize = true;
            this.m_TitleLabel.Location = new System.Drawing.Point(16, 16);
            this.m_TitleLabel.Name = "m_TitleLabel";
            this.m_TitleLabel.Size = new System.Drawing.Size(29, 13);
            this.m_TitleLabel.TabIndex = 0;
            this.m_TitleLabel.Text = "label";
            // 
            // m_TitleCheck
            // 
            this.m_TitleCheck.AutoSize = true;
            // 
            // 
            // 
            this.m_TitleCheck.BackgroundStyle.Class = "";
            this.m_TitleCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_TitleCheck.FocusCuesEnabled = false;
            this.m_TitleCheck.Location = new System.Drawing.Point(171, 15);
            this.m_TitleCheck.Name = "m_TitleCheck";
            this.m_TitleCheck.Size = new System.Drawing.Size(57, 16);
            this.m_TitleCheck.TabIndex = 14;
            this.m_TitleCheck.Text = "Display";
            // 
            // m_DescriptionCheck
            // 
            this.m_DescriptionCheck.AutoSize = true;
            // 
            // 
            // 
            this.m_DescriptionCheck.BackgroundStyle.Class = "";
            this.m_DescriptionCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_DescriptionCheck.FocusCuesEnabled = false;
            this.m_DescriptionCheck.Location = new System.Drawing.Point(171, 63);
            this.m_DescriptionCheck.Name = "m_DescriptionCheck";
            this.m_DescriptionCheck.Size = new System.Drawing.Size(57, 16);
            this.m_DescriptionCheck.TabIndex = 13;
            this.m_DescriptionCheck.Text = "Display";
            // 
            // m_VideoDeviceCheck
            // 
            this.m_VideoDeviceCheck.AutoSize = true;
            // 
            // 
            // 
            this.m_VideoDeviceCheck.BackgroundStyle.Class = "";
            this.m_VideoDeviceCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_VideoDeviceCheck.FocusCuesEnabled = false;
            this.m_VideoDeviceCheck.Location = new System.Drawing.Point(171, 111);
            this.m_VideoDeviceCheck.Name = "m_VideoDeviceCheck";
            this.m_VideoDeviceCheck.Size = new System.Drawing.Size(57, 16);
            this.m_VideoDeviceCheck.TabIndex = 12;
            this.m_VideoDeviceCheck.Text = "Display";
            // 
            // m_ResolutionCheck
            // 
            this.m_ResolutionCheck.AutoSize = true;
            // 
            // 
            // 
            this.m_ResolutionCheck.BackgroundStyle.Class = "";
            this.m_ResolutionCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_ResolutionCheck.FocusCuesEnabled = false;
            this.m_ResolutionCheck.Location = new System.Drawing.Point(171, 159);
            this.m_ResolutionCheck.Name = "m_ResolutionCheck";
            this.m_ResolutionCheck.Size = new System.Drawing.Size(57, 16);
            this.m_ResolutionCheck.TabIndex = 10;
            this.m_ResolutionCheck.Text = "Display";
            // 
            // m_Highlighter
            // 
            this.m_Highlighter.ContainerControl = this;
            this.m_Highlighter.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            // 
            // m_TargetText
            // 
            this.m_Highlighter.SetHighlightOnFocus(this.m_TargetText, true);
            this.m_TargetText.Location = new System.Drawing.Point(344, 128);
            this.m_TargetText.Name = "m_TargetText";
            this.m_TargetText.Size = new System.Drawing.Size(316, 21);
            this.m_TargetText.TabIndex = 20;
            // 
            // m_SynchronisationText
            // 
            this.m_Highlighter.SetHighlightOnFocus(this.m_SynchronisationText, true);
            this.m_SynchronisationText.Location = new System.Drawing.Point(344, 80);
            this.m_SynchronisationText.Name = "m_SynchronisationText";
            this.m_SynchronisationText.Size = new System.Drawing.Size(316, 21);
            this.m_SynchronisationText.TabIndex = 18;
            // 
            // m_AntiAliasingText
            // 
            this.m_Highlighter.SetHighlightOnFocus(this.m_AntiAliasingText, true);
            this.m_AntiAliasingText.Location = new System.Drawing.Point(344, 32);
            this.m_AntiAliasingText.Name = "m_AntiAliasingText";
            this.m_AntiAliasingText.Size = new System.Drawing.Size(316, 21);
            this.m_AntiAliasingText.TabIndex = 16;
            // 
            // m_AspectText
            // 
            this.m_Highlighter.SetHighlightOnFocus(this.m_AspectText, true);
            this.m_AspectText.Location = new System.Drawing.Point(16, 224);
            this.m_AspectText.Name = "m_AspectText";
            this.m_AspectText.Size = new System.Drawing.Size(316, 21);
            this.m_AspectText.TabIndex = 28;
            // 
            // m_HintsText
            // 
            this.m_Highlighter.SetHighlightOnFocus(this.m_HintsText, true);
            this.m_HintsText.Location = new System.Drawing.Point(344, 176);
            this.m_HintsText.Name = "m_HintsText";
            this.m_HintsText.Size = new System.Drawing.Size(316, 21);
            this.m_HintsText.TabIndex = 31;
            // 
            // m_HelpPanel
            // 
            this.m_HelpPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.m_HelpPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.m_HelpPanel.Controls.Add(this.m_Description);
            this.m_HelpPanel.Location = new System.Drawing.Point(12, 416);
            this.m_HelpPanel.Name = "m_HelpPanel";
            this.m_HelpPanel.Size = new System.Drawing.Size(676, 101);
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
            this.m_Description.Size = new System.Drawing.Size(664, 88);
            this.m_Description.TabIndex = 0;
            // 
            // m_Properties
            // 
            this.m_Properties.CanvasColor = System.Drawing.SystemColors.Control;
            this.m_Properties.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.m_Properties.Controls.Add(this.m_LogoBrowse);
            this.m_Properties.Controls.Add(this.m_LogoFile);
            this.m_Properties.Controls.Add(this.m_LogoLabel);
            this.m_Properties.Controls.Add(this.m_LogoCheck);
            this.m_Properties.Controls.Add(this.m_SpinnerBrowse);
            this.m_Properties.Controls.Add(this.m_SpinnerFile);
            this.m_Properties.Controls.Add(this.m_SpinnerLabel);
            this.m_Properties.Controls.Add(this.m_SpinnerCheck);
            this.m_Properties.Controls.Add(this.m_BackgroundBrowse);
            this.m_Properties.Controls.Add(this.m_BackgroundFile);
            this.m_Properties.Controls.Add(this.m_BackgroundLabel);
            this.m_Properties.Controls.Add(this.m_BackgroundCheck);
            this.m_Properties.Controls.Add(this.m_LoadingText);
            this.m_Properties.Controls.Add(this.m_LoadingLabel);
            this.m_Properties.Controls.Add(this.m_LoadingCheck);
            this.m_Properties.Controls.Add(this.m_HintsText);
            this.m_Properties.Controls.Add(this.m_HintsLabel);
            this.m_Properties.Controls.Add(this.m_HintsCheck);
            this.m_Properties.Controls.Add(this.m_AspectText);
            this.m_Properties.Controls.Add(this.m_AspectLabel);
            this.m_Properties.Controls.Add(this.m_AspectCheck);
            this.m_Properties.Controls.Add(this.m_AntiAliasingLabel);
            this.m_Properties.Controls.Add(this.m_TargetText);
            this.m_Properties.Controls.Add(this.m_TargetLabel);
            this.m_Properties.Controls.Add(this.m_TargetCheck);
            this.m_Properties.Controls.Add(this.m_SynchronisationCheck);
            this.m_Properties.Controls.Add(this.m_AntiAliasingCheck);
            this.m_Properties.Controls.Add(this.m_SynchronisationText);
            this.m_Properties.Controls.Add(this.m_AntiAliasingText);
            this.m_Properties.Controls.Add(this.m_SynchronisationLabel);
            this.m_Properties.Controls.Add(this.m_ResolutionText);
            this.m_Properties.Controls.Add(this.m_TitleLabel);
            this.m_Properties.Controls.Add(this.m_ResolutionLabel);
            this.m_Properties.Controls.Add(this.m_ResolutionCheck);
            this.m_Properties.Controls.Add(this.m_VideoDeviceText);
            this.m_Properties.Controls.Add(this.m_VideoDeviceLabel);
            this.m_Properties.Controls.Add(this.m_VideoDeviceCheck);
            this.m_Properties.Controls.Add(this.m_DescriptionCheck);
            this.m_Properties.Controls.Add(this.m_TitleCheck);
            this.m_Properties.Controls.Add(this.m_DescriptionText);
            this.m_Properties.Controls.Add(this.m_TitleText);
            this.m_Properties.Controls.Add(this.m_DescriptionLabel);
            this.m_Properties.Location = new System.Drawing.Point(12, 48);
            this.m_Properties.Name = "m_Properties";
            this.m_Properties.Size = new System.Drawing.Size(676, 356);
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
            this.m_Properties.TabIndex = 37;
            // 
            // m_HintsLabel
            // 
            this.m_HintsLabel.AutoSize = true;
            this.m_HintsLabel.Location = new System.Drawing.Point(344, 160);
            this.m_HintsLabel.Name = "m_HintsLabel";
            this.m_HintsLabel.Size = new System.Drawing.Size(29, 13);
            this.m_HintsLabel.TabIndex = 30;
            this.m_HintsLabel.Text = "label";
            // 
            // m_HintsCheck
            // 
            this.m_HintsCheck.AutoSize = true;
            // 
            // 
            // 
            this.m_HintsCheck.BackgroundStyle.Class = "";
            this.m_HintsCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_HintsCheck.FocusCuesEnabled = false;
            this.m_HintsCheck.Location = new System.Drawing.Point(499, 159);
            this.m_HintsCheck.Name = "m_HintsCheck";
            this.m_HintsCheck.Size = new System.Drawing.Size(57, 16);
            this.m_HintsCheck.TabIndex = 32;
            this.m_HintsCheck.Text = "Display";
            // 
            // m_AspectLabel
            // 
            this.m_AspectLabel.AutoSize = true;
            this.m_AspectLabel.Location = new System.Drawing.Point(16, 208);
            this.m_AspectLabel.Name = "m_AspectLabel";
            this.m_AspectLabel.Size = new System.Drawing.Size(29, 13);
            this.m_AspectLabel.TabIndex = 27;
            this.m_AspectLabel.Text = "label";
            // 
            // m_AspectCheck
            // 
            this.m_AspectCheck.AutoSize = true;
            // 
            // 
            // 
            this.m_AspectCheck.BackgroundStyle.Class = "";
            this.m_AspectCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_AspectCheck.FocusCuesEnabled = false;
            this.m_AspectCheck.Location = new System.Drawing.Point(171, 207);
            this.m_AspectCheck.Name = "m_AspectCheck";
            this.m_AspectCheck.Size = new System.Drawing.Size(57, 16);
            this.m_AspectCheck.TabIndex = 29;
            this.m_AspectCheck.Text = "Display";
            // 
            // m_AntiAliasingLabel
            // 
            this.m_AntiAliasingLabel.AutoSize = true;
            this.m_AntiAliasingLabel.Location = new System.Drawing.Point(344, 16);
            this.m_AntiAliasingLabel.Name = "m_AntiAliasingLabel";
            this.m_AntiAliasingLabel.Size = new System.Drawing.Size(29, 13);
            this.m_AntiAliasingLabel.TabIndex = 15;
            this.m_AntiAliasingLabel.Text = "label";
            // 
            // m_TargetLabel
            // 
            this.m_TargetLabel.AutoSize = true;
            this.m_TargetLabel.Location = new System.Drawing.Point(344, 112);
            this.m_TargetLabel.Name = "m_TargetLabel";
            this.m_TargetLabel.Size = new System.Drawing.Size(29, 13);
            this.m_TargetLabel.TabIndex = 19;
            this.m_TargetLabel.Text = "label";
            // 
            // m_TargetCheck
            // 
            this.m_TargetCheck.AutoSize = true;
            // 
            // 
            // 
            this.m_TargetCheck.BackgroundStyle.Class = "";
            this.m_TargetCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_TargetCheck.FocusCuesEnabled = false;
            this.m_TargetCheck.Location = new System.Drawing.Point(499, 111);
            this.m_TargetCheck.Name = "m_TargetCheck";
            this.m_TargetCheck.Size = new System.Drawing.Size(57, 16);
            this.m_TargetCheck.TabIndex = 24;
            this.m_TargetCheck.Text = "Display";
            // 
            // m_SynchronisationCheck
            // 
            this.m_SynchronisationCheck.AutoSize = true;
            // 
            // 
            // 
            this.m_SynchronisationCheck.BackgroundStyle.Class = "";
            this.m_SynchronisationCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_SynchronisationCheck.FocusCuesEnabled = false;
            this.m_SynchronisationCheck.Location = new System.Drawing.Point(499, 63);
            this.m_SynchronisationCheck.Name = "m_SynchronisationCheck";
            this.m_SynchronisationCheck.Size = new System.Drawing.Size(57, 16);
            this.m_SynchronisationCheck.TabIndex = 25;
            this.m_SynchronisationCheck.Text = "Display";
            // 
            // m_AntiAliasingCheck
            // 
            this.m_AntiAliasingCheck.AutoSize = true;
            // 
            // 
            // 
            this.m_AntiAliasingCheck.BackgroundStyle.Class = "";
            this.m_AntiAliasingCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_AntiAliasingCheck.FocusCuesEnabled = false;
            this.m_AntiAliasingCheck.Location = new System.Drawing.Point(499, 15);
            this.m_AntiAliasingCheck.Name = "m_AntiAliasingCheck";
            this.m_AntiAliasingCheck.Size = new System.Drawing.Size(57, 16);
            this.m_AntiAliasingCheck.TabIndex = 26;
            this.m_AntiAliasingCheck.Text = "Display";
            // 
            // m_SynchronisationLabel
            // 
            this.m_SynchronisationLabel.AutoSize = true;
            this.m_SynchronisationLabel.Location = new System.Drawing.Point(344, 64);
            this.m_SynchronisationLabel.Name = "m_SynchronisationLabel";
            this.m_SynchronisationLabel.Size = new System.Drawing.Size(29, 13);
            this.m_SynchronisationLabel.TabIndex = 17;
            this.m_SynchronisationLabel.Text = "label";
            // 
            // m_LoadingText
            // 
            this.m_Highlighter.SetHighlightOnFocus(this.m_LoadingText, true);
            this.m_LoadingText.Location = new System.Drawing.Point(344, 224);
            this.m_LoadingText.Name = "m_LoadingText";
            this.m_LoadingText.Size = new System.Drawing.Size(316, 21);
            this.m_LoadingText.TabIndex = 34;
            // 
            // m_LoadingLabel
            // 
            this.m_LoadingLabel.AutoSize = true;
            this.m_LoadingLabel.Location = new System.Drawing.Point(344, 208);
            this.m_LoadingLabel.Name = "m_LoadingLabel";
            this.m_LoadingLabel.Size = new System.Drawing.Size(29, 13);
            this.m_LoadingLabel.TabIndex = 33;
            this.m_LoadingLabel.Text = "label";
            // 
            // m_LoadingCheck
            // 
            this.m_LoadingCheck.AutoSize = true;
            // 
            // 
            // 
            this.m_LoadingCheck.BackgroundStyle.Class = "";
            this.m_LoadingCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_LoadingCheck.FocusCuesEnabled = false;
            this.m_LoadingCheck.Location = new System.Drawing.Point(499, 207);
            this.m_LoadingCheck.Name = "m_LoadingCheck";
            this.m_LoadingCheck.Size = new System.Drawing.Size(57, 16);
            this.m_LoadingCheck.TabIndex = 35;
            this.m_LoadingCheck.Text = "Display";
            // 
            // m_BackgroundFile
            // 
            this.m_Highlighter.SetHighlightOnFocus(this.m_BackgroundFile, true);
            this.m_BackgroundFile.Location = new System.Drawing.Point(16, 272);
            this.m_BackgroundFile.Name = "m_BackgroundFile";
            this.m_BackgroundFile.ReadOnly = true;
            this.m_BackgroundFile.Size = new System.Drawing.Size(216, 21);
            this.m_BackgroundFile.TabIndex = 37;
            // 
            // m_BackgroundLabel
            // 
            this.m_BackgroundLabel.AutoSize = true;
            this.m_BackgroundLabel.Location = new System.Drawing.Point(16, 256);
            this.m_BackgroundLabel.Name = "m_BackgroundLabel";
            this.m_BackgroundLabel.Size = new System.Drawing.Size(29, 13);
            this.m_BackgroundLabel.TabIndex = 36;
            this.m_BackgroundLabel.Text = "label";
            // 
            // m_BackgroundCheck
            // 
            this.m_BackgroundCheck.AutoSize = true;
            // 
            // 
            // 
            this.m_BackgroundCheck.BackgroundStyle.Class = "";
            this.m_BackgroundCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_BackgroundCheck.FocusCuesEnabled = false;
            this.m_BackgroundCheck.Location = new System.Drawing.Point(171, 255);
            this.m_BackgroundCheck.Name = "m_BackgroundCheck";
            this.m_BackgroundCheck.Size = new System.Drawing.Size(57, 16);
            this.m_BackgroundCheck.TabIndex = 38;
            this.m_BackgroundCheck.Text = "Display";
            // 
            // m_BackgroundBrowse
            // 
            this.m_BackgroundBrowse.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.m_BackgroundBrowse.FocusCuesEnabled = false;
            this.m_BackgroundBrowse.Location = new System.Drawing.Point(240, 272);
            this.m_BackgroundBrowse.Name = "m_BackgroundBrowse";
            this.m_BackgroundBrowse.Size = new System.Drawing.Size(92, 23);
            this.m_BackgroundBrowse.TabIndex = 38;
            this.m_BackgroundBrowse.Click += new System.EventHandler(this.DoBackgroundBrowseClick);
            // 
            // m_SpinnerBrowse
            // 
            this.m_SpinnerBrowse.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.m_SpinnerBrowse.FocusCuesEnabled = false;
            this.m_SpinnerBrowse.Location = new System.Drawing.Point(568, 272);
            this.m_SpinnerBrowse.Name = "m_SpinnerBrowse";
            this.m_SpinnerBrowse.Size = new System.Drawing.Size(92, 23);
            this.m_SpinnerBrowse.TabIndex = 42;
            this.m_SpinnerBrowse.Click += new System.EventHandler(this.DoSpinnerBrowseClick);
            // 
            // m_SpinnerFile
            // 
            this.m_Highlighter.SetHighlightOnFocus(this.m_SpinnerFile, true);
            this.m_SpinnerFile.Location = new System.Drawing.Point(344, 272);
            this.m_SpinnerFile.Name = "m_SpinnerFile";
            this.m_SpinnerFile.ReadOnly = true;
            this.m_SpinnerFile.Size = new System.Drawing.Size(216, 21);
            this.m_SpinnerFile.TabIndex = 40;
            // 
            // m_SpinnerLabel
            // 
            this.m_SpinnerLabel.AutoSize = true;
            this.m_SpinnerLabel.Location = new System.Drawing.Point(344, 256);
            this.m_SpinnerLabel.Name = "m_SpinnerLabel";
            this.m_SpinnerLabel.Size = new System.Drawing.Size(29, 13);
            this.m_SpinnerLabel.TabIndex = 39;
            this.m_SpinnerLabel.Text = "label";
            // 
            // m_SpinnerCheck
            // 
            this.m_SpinnerCheck.AutoSize = true;
            // 
            // 
            // 
            this.m_SpinnerCheck.BackgroundStyle.Class = "";
            this.m_SpinnerCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_SpinnerCheck.FocusCuesEnabled = false;
            this.m_SpinnerCheck.Location = new System.Drawing.Point(499, 255);
            this.m_SpinnerCheck.Name = "m_SpinnerCheck";
            this.m_SpinnerCheck.Size = new System.Drawing.Size(57, 16);
            this.m_SpinnerCheck.TabIndex = 41;
            this.m_SpinnerCheck.Text = "Display";
            // 
            // m_LogoBrowse
            // 
            this.m_LogoBrowse.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.m_LogoBrowse.FocusCuesEnabled = false;
            this.m_LogoBrowse.Location = new System.Drawing.Point(240, 320);
            this.m_LogoBrowse.Name = "m_LogoBrowse";
            this.m_LogoBrowse.Size = new System.Drawing.Size(92, 23);
            this.m_LogoBrowse.TabIndex = 46;
            this.m_LogoBrowse.Click += new System.EventHandler(this.DoLogoBrowseClick);
            // 
            // m_LogoFile
            // 
            this.m_Highlighter.SetHighlightOnFocus(this.m_LogoFile, true);
            this.m_LogoFile.Location = new System.Drawing.Point(16, 320);
            this.m_LogoFile.Name = "m_LogoFile";
            this.m_LogoFile.ReadOnly = true;
            this.m_LogoFile.Size = new System.Drawing.Size(216, 21);
            this.m_LogoFile.TabIndex = 44;
            // 
            // m_LogoLabel
            // 
            this.m_LogoLabel.AutoSize = true;
            this.m_LogoLabel.Location = new System.Drawing.Point(16, 304);
            this.m_LogoLabel.Name = "m_LogoLabel";
            this.m_LogoLabel.Size = new System.Drawing.Size(29, 13);
            this.m_LogoLabel.TabIndex = 43;
            this.m_LogoLabel.Text = "label";
            // 
            // m_LogoCheck
            // 
            this.m_LogoCheck.AutoSize = true;
            // 
            // 
            // 
            this.m_LogoCheck.BackgroundStyle.Class = "";
            this.m_LogoCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_LogoCheck.FocusCuesEnabled = false;
            this.m_LogoCheck.Location = new System.Drawing.Point(171, 303);
            this.m_LogoCheck.Name = "m_LogoCheck";
            this.m_LogoCheck.Size = new System.Drawing.Size(57, 16);
            this.m_LogoCheck.TabIndex = 45;
            this.m_LogoCheck.Text = "Display";
            // 
            // ViewerCustomisationForm
            // 
            this.AcceptButton = this.m_OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(701, 530);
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
            this.Name = "ViewerCustomisationForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.m_HelpPanel.ResumeLayout(false);
            this.m_Properties.ResumeLayout(false);
            this.m_Properties.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The button's DialogResult of Cancel already ends a modal ShowDialog. Close also
        /// dismisses the form when it was opened with Show, where setting DialogResult does not
        /// close it.
        /// </summary>
        private void m_CancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion
    }
}
