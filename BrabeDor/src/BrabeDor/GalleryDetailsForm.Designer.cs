namespace BrabeDor
{
    /// <summary>
    /// Summary description for GalleryDetailsForm.
    /// </summary>
    public partial class GalleryDetailsForm : DevComponents.DotNetBar.Office2007Form
    {
        private DevComponents.DotNetBar.ButtonX m_CancelButton;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region OnDispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        private void OnDispose()
        {
            if (components != null)
                components.Dispose();
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    OnDispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GalleryDetailsForm));
            this.m_CancelButton = new DevComponents.DotNetBar.ButtonX();
            this.m_ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_OKButton = new DevComponents.DotNetBar.ButtonX();
            this.m_URL = new System.Windows.Forms.TextBox();
            this.m_URLLabel = new System.Windows.Forms.Label();
            this.m_Email = new System.Windows.Forms.TextBox();
            this.m_EmailLabel = new System.Windows.Forms.Label();
            this.m_Introduction = new System.Windows.Forms.TextBox();
            this.m_IntroductionLabel = new System.Windows.Forms.Label();
            this.m_Author = new System.Windows.Forms.TextBox();
            this.m_AuthorLabel = new System.Windows.Forms.Label();
            this.m_Title = new System.Windows.Forms.TextBox();
            this.m_TitleLabel = new System.Windows.Forms.Label();
            this.m_TitleCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.m_AuthorCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.m_EmailCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.m_IntroductionCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.m_URLCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.m_Highlighter = new DevComponents.DotNetBar.Validator.Highlighter();
            this.m_HelpPanel = new DevComponents.DotNetBar.PanelEx();
            this.m_Description = new System.Windows.Forms.Label();
            this.m_Properties = new DevComponents.DotNetBar.PanelEx();
            this.m_ColourButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.m_FontButton = new DevComponents.DotNetBar.ButtonX();
            this.m_HelpPanel.SuspendLayout();
            this.m_Properties.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.m_CancelButton.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.FocusCuesEnabled = false;
            this.m_CancelButton.Location = new System.Drawing.Point( 96, 12 );
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size( 75, 23 );
            this.m_CancelButton.TabIndex = 1;
            this.m_CancelButton.Click += new System.EventHandler( this.m_CancelButton_Click );
            // 
            // m_OKButton
            // 
            this.m_OKButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.m_OKButton.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.m_OKButton.FocusCuesEnabled = false;
            this.m_OKButton.Location = new System.Drawing.Point( 12, 12 );
            this.m_OKButton.Name = "m_OKButton";
            this.m_OKButton.Size = new System.Drawing.Size( 75, 23 );
            this.m_OKButton.TabIndex = 0;
            this.m_OKButton.Click += new System.EventHandler( this.m_OKButton_Click );
            // 
            // m_URL
            // 
            this.m_Highlighter.SetHighlightOnFocus( this.m_URL, true );
            this.m_URL.Location = new System.Drawing.Point( 16, 176 );
            this.m_URL.Name = "m_URL";
            this.m_URL.Size = new System.Drawing.Size( 316, 21 );
            this.m_URL.TabIndex = 9;
            // 
            // m_URLLabel
            // 
            this.m_URLLabel.AutoSize = true;
            this.m_URLLabel.Location = new System.Drawing.Point( 16, 160 );
            this.m_URLLabel.Name = "m_URLLabel";
            this.m_URLLabel.Size = new System.Drawing.Size( 29, 13 );
            this.m_URLLabel.TabIndex = 8;
            this.m_URLLabel.Text = "label";
            // 
            // m_Email
            // 
            this.m_Highlighter.SetHighlightOnFocus( this.m_Email, true );
            this.m_Email.Location = new System.Drawing.Point( 16, 128 );
            this.m_Email.Name = "m_Email";
            this.m_Email.Size = new System.Drawing.Size( 316, 21 );
            this.m_Email.TabIndex = 7;
            // 
            // m_EmailLabel
            // 
            this.m_EmailLabel.AutoSize = true;
            this.m_EmailLabel.Location = new System.Drawing.Point( 16, 112 );
            this.m_EmailLabel.Name = "m_EmailLabel";
            this.m_EmailLabel.Size = new System.Drawing.Size( 29, 13 );
            this.m_EmailLabel.TabIndex = 6;
            this.m_EmailLabel.Text = "label";
            // 
            // m_Introduction
            // 
            this.m_Highlighter.SetHighlightOnFocus( this.m_Introduction, true );
            this.m_Introduction.Location = new System.Drawing.Point( 16, 224 );
            this.m_Introduction.Multiline = true;
            this.m_Introduction.Name = "m_Introduction";
            this.m_Introduction.Size = new System.Drawing.Size( 316, 88 );
            this.m_Introduction.TabIndex = 5;
            // 
            // m_IntroductionLabel
            // 
            this.m_IntroductionLabel.AutoSize = true;
            this.m_IntroductionLabel.Location = new System.Drawing.Point( 16, 208 );
            this.m_IntroductionLabel.Name = "m_IntroductionLabel";
            this.m_IntroductionLabel.Size = new System.Drawing.Size( 29, 13 );
            this.m_IntroductionLabel.TabIndex = 4;
            this.m_IntroductionLabel.Text = "label";
            // 
            // m_Author
            // 
            this.m_Highlighter.SetHighlightOnFocus( this.m_Author, true );
            this.m_Author.Location = new System.Drawing.Point( 16, 80 );
            this.m_Author.Name = "m_Author";
            this.m_Author.Size = new System.Drawing.Size( 316, 21 );
            this.m_Author.TabIndex = 3;
            // 
            // m_AuthorLabel
            // 
            this.m_AuthorLabel.AutoSize = true;
            this.m_AuthorLabel.Location = new System.Drawing.Point( 16, 64 );
            this.m_AuthorLabel.Name = "m_AuthorLabel";
            this.m_AuthorLabel.Size = new System.Drawing.Size( 29, 13 );
            this.m_AuthorLabel.TabIndex = 2;
            this.m_AuthorLabel.Text = "label";
            // 
            // m_Title
            // 
            this.m_Highlighter.SetHighlightOnFocus( this.m_Title, true );
            this.m_Title.Location = new System.Drawing.Point( 16, 32 );
            this.m_Title.Name = "m_Title";
            this.m_Title.Size = new System.Drawing.Size( 316, 21 );
            this.m_Title.TabIndex = 1;
            // 
            // m_TitleLabel
            // 
            this.m_TitleLabel.AutoSize = true;
            this.m_TitleLabel.Location = new System.Drawing.Point( 16, 16 );
            this.m_TitleLabel.Name = "m_TitleLabel";
            this.m_TitleLabel.Size = new System.Drawing.Size( 29, 13 );
            this.m_TitleLabel.TabIndex = 0;
            this.m_TitleLabel.Text = "label";
            // 
            // m_TitleCheck
            // 
            this.m_TitleCheck.AutoSize = true;
            this.m_TitleCheck.BackgroundStyle.Class = "";
            this.m_TitleCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_TitleCheck.FocusCuesEnabled = false;
            this.m_TitleCheck.Location = new System.Drawing.Point( 172, 16 );
            this.m_TitleCheck.Name = "m_TitleCheck";
            this.m_TitleCheck.Size = new System.Drawing.Size( 57, 16 );
            this.m_TitleCheck.TabIndex = 14;
            this.m_TitleCheck.Text = "Display";
            // 
            // m_AuthorCheck
            // 
            this.m_AuthorCheck.AutoSize = true;
            this.m_AuthorCheck.BackgroundStyle.Class = "";
            this.m_AuthorCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_AuthorCheck.FocusCuesEnabled = false;
            this.m_AuthorCheck.Location = new System.Drawing.Point( 172, 64 );
            this.m_AuthorCheck.Name = "m_AuthorCheck";
            this.m_AuthorCheck.Size = new System.Drawing.Size( 57, 16 );
            this.m_AuthorCheck.TabIndex = 13;
            this.m_AuthorCheck.Text = "Display";
            // 
            // m_EmailCheck
            // 
            this.m_EmailCheck.AutoSize = true;
            this.m_EmailCheck.BackgroundStyle.Class = "";
            this.m_EmailCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_EmailCheck.FocusCuesEnabled = false;
            this.m_EmailCheck.Location = new System.Drawing.Point( 172, 112 );
            this.m_EmailCheck.Name = "m_EmailCheck";
            this.m_EmailCheck.Size = new System.Drawing.Size( 57, 16 );
            this.m_EmailCheck.TabIndex = 12;
            this.m_EmailCheck.Text = "Display";
            // 
            // m_IntroductionCheck
            // 
            this.m_IntroductionCheck.AutoSize = true;
            this.m_IntroductionCheck.BackgroundStyle.Class = "";
            this.m_IntroductionCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_IntroductionCheck.FocusCuesEnabled = false;
            this.m_IntroductionCheck.Location = new System.Drawing.Point( 172, 208 );
            this.m_IntroductionCheck.Name = "m_IntroductionCheck";
            this.m_IntroductionCheck.Size = new System.Drawing.Size( 57, 16 );
            this.m_IntroductionCheck.TabIndex = 11;
            this.m_IntroductionCheck.Text = "Display";
            // 
            // m_URLCheck
            // 
            this.m_URLCheck.AutoSize = true;
            this.m_URLCheck.BackgroundStyle.Class = "";
            this.m_URLCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_URLCheck.FocusCuesEnabled = false;
            this.m_URLCheck.Location = new System.Drawing.Point( 172, 160 );
            this.m_URLCheck.Name = "m_URLCheck";
            this.m_URLCheck.Size = new System.Drawing.Size( 57, 16 );
            this.m_URLCheck.TabIndex = 10;
            this.m_URLCheck.Text = "Display";
            // 
            // m_Highlighter
            // 
            this.m_Highlighter.ContainerControl = this;
            this.m_Highlighter.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            // 
            // m_HelpPanel
            // 
            this.m_HelpPanel.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) ) );
            this.m_HelpPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.m_HelpPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.m_HelpPanel.Controls.Add( this.m_Description );
            this.m_HelpPanel.Location = new System.Drawing.Point( 12, 432 );
            this.m_HelpPanel.Name = "m_HelpPanel";
            this.m_HelpPanel.Size = new System.Drawing.Size( 348, 100 );
            this.m_HelpPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.m_HelpPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.m_HelpPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.m_HelpPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.m_HelpPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.m_HelpPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.m_HelpPanel.Style.GradientAngle = 90;
            this.m_HelpPanel.TabIndex = 36;
            // 
            // m_Description
            // 
            this.m_Description.Location = new System.Drawing.Point( 7, 5 );
            this.m_Description.Name = "m_Description";
            this.m_Description.Size = new System.Drawing.Size( 336, 88 );
            this.m_Description.TabIndex = 0;
            // 
            // m_Properties
            // 
            this.m_Properties.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) ) );
            this.m_Properties.CanvasColor = System.Drawing.SystemColors.Control;
            this.m_Properties.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.m_Properties.Controls.Add( this.m_ColourButton );
            this.m_Properties.Controls.Add( this.m_FontButton );
            this.m_Properties.Controls.Add( this.m_URL );
            this.m_Properties.Controls.Add( this.m_TitleLabel );
            this.m_Properties.Controls.Add( this.m_URLLabel );
            this.m_Properties.Controls.Add( this.m_URLCheck );
            this.m_Properties.Controls.Add( this.m_Email );
            this.m_Properties.Controls.Add( this.m_IntroductionCheck );
            this.m_Properties.Controls.Add( this.m_EmailLabel );
            this.m_Properties.Controls.Add( this.m_EmailCheck );
            this.m_Properties.Controls.Add( this.m_Introduction );
            this.m_Properties.Controls.Add( this.m_AuthorCheck );
            this.m_Properties.Controls.Add( this.m_IntroductionLabel );
            this.m_Properties.Controls.Add( this.m_TitleCheck );
            this.m_Properties.Controls.Add( this.m_Author );
            this.m_Properties.Controls.Add( this.m_Title );
            this.m_Properties.Controls.Add( this.m_AuthorLabel );
            this.m_Properties.Location = new System.Drawing.Point( 12, 48 );
            this.m_Properties.Name = "m_Properties";
            this.m_Properties.Size = new System.Drawing.Size( 348, 368 );
            this.m_Properties.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.m_Properties.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.m_Properties.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.m_Properties.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.m_Properties.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.m_Properties.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.m_Properties.Style.GradientAngle = 90;
            this.m_Properties.TabIndex = 37;
            // 
            // m_ColourButton
            // 
            this.m_ColourButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.m_ColourButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.m_ColourButton.DisplayThemeColors = false;
            this.m_ColourButton.FocusCuesEnabled = false;
            this.m_ColourButton.Image = ( (System.Drawing.Image) ( resources.GetObject( "m_ColourButton.Image" ) ) );
            this.m_ColourButton.Location = new System.Drawing.Point( 100, 328 );
            this.m_ColourButton.Name = "m_ColourButton";
            this.m_ColourButton.SelectedColorImageRectangle = new System.Drawing.Rectangle( 2, 2, 12, 12 );
            this.m_ColourButton.Size = new System.Drawing.Size( 37, 23 );
            this.m_ColourButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.m_ColourButton.TabIndex = 38;
            this.m_ColourButton.SelectedColorChanged += new System.EventHandler( this.OnColourChanged );
            // 
            // m_FontButton
            // 
            this.m_FontButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.m_FontButton.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.m_FontButton.FocusCuesEnabled = false;
            this.m_FontButton.Location = new System.Drawing.Point( 16, 328 );
            this.m_FontButton.Name = "m_FontButton";
            this.m_FontButton.Size = new System.Drawing.Size( 75, 23 );
            this.m_FontButton.TabIndex = 15;
            this.m_FontButton.Click += new System.EventHandler( this.OnFontButtonClick );
            // 
            // GalleryDetailsForm
            // 
            this.AcceptButton = this.m_OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size( 373, 544 );
            this.ControlBox = false;
            this.Controls.Add( this.m_Properties );
            this.Controls.Add( this.m_HelpPanel );
            this.Controls.Add( this.m_OKButton );
            this.Controls.Add( this.m_CancelButton );
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GalleryDetailsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.m_HelpPanel.ResumeLayout( false );
            this.m_Properties.ResumeLayout( false );
            this.m_Properties.PerformLayout();
            this.ResumeLayout( false );

        }
        #endregion

        #region m_CancelButton_Click
        private void m_CancelButton_Click( object sender, System.EventArgs e )
        {
            Close();
        }
        #endregion

        #region OnColourChanged
        private void OnColourChanged( object sender, System.EventArgs e )
        {
            System.Drawing.Color selectedColour = m_ColourButton.SelectedColor;
            m_TextColour = selectedColour;
        }
        #endregion

        #region Fields
        private System.Windows.Forms.ToolTip m_ToolTip;
        private DevComponents.DotNetBar.ButtonX m_OKButton;
        private System.Windows.Forms.TextBox m_Introduction;
        private System.Windows.Forms.Label m_IntroductionLabel;
        private System.Windows.Forms.TextBox m_Author;
        private System.Windows.Forms.Label m_AuthorLabel;
        private System.Windows.Forms.TextBox m_Title;
        private System.Windows.Forms.TextBox m_Email;
        private System.Windows.Forms.Label m_EmailLabel;
        private System.Windows.Forms.TextBox m_URL;
        private System.Windows.Forms.Label m_URLLabel;
        private DevComponents.DotNetBar.Controls.CheckBoxX m_URLCheck;
        private DevComponents.DotNetBar.Controls.CheckBoxX m_TitleCheck;
        private DevComponents.DotNetBar.Controls.CheckBoxX m_AuthorCheck;
        private DevComponents.DotNetBar.Controls.CheckBoxX m_EmailCheck;
        private DevComponents.DotNetBar.Controls.CheckBoxX m_IntroductionCheck;
        private DevComponents.DotNetBar.Validator.Highlighter m_Highlighter;
        private DevComponents.DotNetBar.PanelEx m_HelpPanel;
        private System.Windows.Forms.Label m_Description;
        private DevComponents.DotNetBar.PanelEx m_Properties;
        private DevComponents.DotNetBar.ButtonX m_FontButton;
        private DevComponents.DotNetBar.ColorPickerButton m_ColourButton;
        private System.Windows.Forms.Label m_TitleLabel;        
        private System.Drawing.Font m_TextFont;
        private System.Drawing.Color m_TextColour;
        #endregion
    }
}
