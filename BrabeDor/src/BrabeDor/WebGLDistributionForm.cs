/*
 * Shows a fixed dialog that edits the WebGL upload connection settings: server URL, server type,
 * port, user name, password and an upload flag. The constructor localises every caption, fills the
 * server type list, copies saved values from the gallery preferences into the controls and
 * disables panels by edition level. A background worker and a timer share the progress display:
 * each tick advances the ring in the status bar, and when the worker completes, the timer stops
 * and the form closes. Picking a server type resets the port to the default for that type.
 */
namespace BrabeDor
{
   using System;
   using System.ComponentModel;
   using System.Drawing;
   using System.Windows.Forms;

   using DevComponents.DotNetBar;

   using libcore;

   public partial class WebGLDistributionForm : DevComponents.DotNetBar.Office2007Form
   {
      private ButtonX             m_CancelButton;
      /// <summary>
      /// Its DoWork and RunWorkerCompleted handlers are wired in InitializeComponent, and
      /// completion closes the form.
      /// </summary>
      private BackgroundWorker    m_BackgroundTask;
      /// <summary>
      /// Drives the status bar ring; it is created inside components, so disposing components
      /// disposes it too.
      /// </summary>
      private Timer               m_ProgressTimer;
      private System.ComponentModel.IContainer    components;
      private ToolTip             m_ToolTip;
      private ButtonX             m_OKButton;
      private Bar                 m_StatusBar;
      private LabelItem           m_StatusLabel;
      /// <summary>
      /// Masked with the system password character set in InitializeComponent.
      /// </summary>
      private TextBox             m_Password;
      private Label               m_PasswordLabel;
      private TextBox             m_UserName;
      private Label               m_UserNameLabel;
      private TextBox             m_URL;
      private Label               m_URLLabel;
      private DevComponents.DotNetBar.Controls.CheckBoxX m_UploadCheck;

      /// <summary>
      /// Bundles the dialog values so they can be handed to the background task as a single object.
      /// </summary>
      private class WebGLDistributionParams
      {
         public string m_FileName;
         public string m_URL;
         public int m_Type;
         public int m_Port;
         public string m_UserName;
         public string m_Password;
         public bool m_UploadCheck;
      };

      private DevComponents.DotNetBar.PanelEx m_HelpPanel;
      private Label m_Description;
      private DevComponents.DotNetBar.PanelEx m_Properties;
      private CircularProgressItem m_ProgressBar;
      private DevComponents.DotNetBar.ButtonX m_Customise;
      /// <summary>
      /// Animation counter advanced on each timer tick and kept in 0 to 14 by the modulus there.
      /// </summary>
      private int m_Progress;
      private DevComponents.DotNetBar.Controls.ComboBoxEx m_Type;
      private Label m_TypeLabel;
      /// <summary>
      /// Accepts 1 to 65535 and starts at 1 until the constructor loads the saved port.
      /// </summary>
      private DevComponents.Editors.IntegerInput m_Port;
      private Label m_PortLabel;
      private bool m_IncludeTour;

      /// <summary>
      /// Marked unsafe because the saved settings are read through the pointer returned by
      /// TheGalleryPreferences.
      /// </summary>
      public unsafe WebGLDistributionForm()
      {
         // Set only after every step succeeds; the finally block reads it to decide whether to
         // dispose.
         bool initialised = false;
         string[] serverTypes = null;

         try
         {
            InitializeComponent();

            DevComponents.DotNetBar.RibbonPredefinedColorSchemes.ApplyOffice2007ColorTable (this);

            m_OKButton.Text = Module1.GetLocalizedText("IAB-7");
            m_CancelButton.Text = Module1.GetLocalizedText("IAB-8");
            m_Customise.Text = Module1.GetLocalizedText("IAB-398");
            m_URLLabel.Text = Module1.GetLocalizedText("IAB-311");
            m_TypeLabel.Text = Module1.GetLocalizedText("IAB-551");
            m_PortLabel.Text = Module1.GetLocalizedText("IAB-550");
            m_UserNameLabel.Text = Module1.GetLocalizedText("IAB-312");
            m_PasswordLabel.Text = Module1.GetLocalizedText("IAB-313");
            m_UploadCheck.Text = Module1.GetLocalizedText("IAB-314");
            this.Text = Module1.GetLocalizedText("IAB-532");

            // Item order follows the comma-separated localized list, and the saved WebGLURLType is
            // an index into it. Reordering the list changes which type a saved index selects and
            // which type gets port 21.
            serverTypes = Module1.GetLocalizedText("IAB-552").Split(',');
            // Each comma-separated entry becomes one item; an empty list string still yields one
            // empty item, because Split returns a single element.
            for (int i = 0; i < serverTypes.Length; i++)
            {
               m_Type.Items.Add(serverTypes[i]);
            }

            m_ToolTip.SetToolTip (m_OKButton, Module1.GetLocalizedText("IAB-10"));
            m_ToolTip.SetToolTip (m_CancelButton, Module1.GetLocalizedText("IAB-11"));
            m_ToolTip.SetToolTip (m_Customise, Module1.GetLocalizedText("IAB-399"));

            m_ToolTip.SetToolTip(m_URL, Module1.GetLocalizedText("IAB-317"));
            m_ToolTip.SetToolTip(m_UserName, Module1.GetLocalizedText("IAB-318"));
            m_ToolTip.SetToolTip(m_Password, Module1.GetLocalizedText("IAB-319"));
            m_ToolTip.SetToolTip(m_UploadCheck, Module1.GetLocalizedText("IAB-320"));

            m_Description.Text = Module1.GetLocalizedText("IAB-533");

            // The string constructor copies characters from the preference buffer up to its first
            // null character.
            m_URL.Text = new string(Module1.TheGalleryPreferences()->WebGLURL);
            // This must run before the saved port is loaded. Setting the index fires
            // OnServerTypeChanged, which would replace the saved port with the default for the
            // type.
            m_Type.SelectedIndex = Module1.TheGalleryPreferences()->WebGLURLType;
            // The saved port must fall within the 1 to 65535 range set on the IntegerInput.
            m_Port.Value = Module1.TheGalleryPreferences()->WebGLPort;
            // User name and password are read the same way as the URL, from null-terminated
            // buffers.
            m_UserName.Text = new string(Module1.TheGalleryPreferences()->WebGLUserName);
            m_Password.Text = new string(Module1.TheGalleryPreferences()->WebGLPassword);
            // Any nonzero stored value counts as checked.
            m_UploadCheck.Checked = Module1.TheGalleryPreferences()->WebGLUploadCheck != 0 ? true : false;

            // Below level 2, all connection fields are read-only. Below level 3, only
            // customisation is blocked.
            if (Module1.GetEditionLevel() < 2)
            {
               // Disabling the panel disables every connection control inside it, including the
               // type list and port.
               m_Properties.Enabled = false;
            }

            if (Module1.GetEditionLevel() < 3)
            {
               m_Customise.Enabled = false;
            }

            initialised = true;
         }
         finally
         {
            // If construction throws partway through, the base form is disposed before the
            // exception leaves the constructor.
            if (!initialised)
               base.Dispose(true);
         }
      }

      // Clean up any resources being used.
      protected override void Dispose(bool disposing)
      {
         // Contained components are released only on explicit disposal, not on the finalizer path.
         if (disposing)
         {
            try
            {
               if (components != null)
                  components.Dispose();
            }
            finally
            {
               // The base form is always disposed, even when disposing components throws.
               base.Dispose(true);
            }
         }
         else
         {
            // On the finalizer path, only the base form is asked to release its resources.
            base.Dispose(false);
         }
      }

      /// <summary>
      /// Builds and places every control and wires the event handlers, including the
      /// SelectedIndexChanged handler on m_Type that the constructor's ordering depends on. Layout
      /// is suspended at the start and resumed at the end, so controls are positioned once.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.m_CancelButton = new DevComponents.DotNetBar.ButtonX();
         this.m_BackgroundTask = new System.ComponentModel.BackgroundWorker();
         this.m_ProgressTimer = new System.Windows.Forms.Timer(this.components);
         this.m_ToolTip = new System.Windows.Forms.ToolTip(this.components);
         this.m_OKButton = new DevComponents.DotNetBar.ButtonX();
         this.m_StatusBar = new DevComponents.DotNetBar.Bar();
         this.m_StatusLabel = new DevComponents.DotNetBar.LabelItem();
         this.m_ProgressBar = new DevComponents.DotNetBar.CircularProgressItem();
         this.m_UploadCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
         this.m_Password = new System.Windows.Forms.TextBox();
         this.m_PasswordLabel = new System.Windows.Forms.Label();
         this.m_UserName = new System.Windows.Forms.TextBox();
         this.m_UserNameLabel = new System.Windows.Forms.Label();
         this.m_URL = new System.Windows.Forms.TextBox();
         this.m_URLLabel = new System.Windows.Forms.Label();
         this.m_HelpPanel = new DevComponents.DotNetBar.PanelEx();
         this.m_Description = new System.Windows.Forms.Label();
         this.m_Properties = new DevComponents.DotNetBar.PanelEx();
         this.m_Port = new DevComponents.Editors.IntegerInput();
         this.m_PortLabel = new System.Windows.Forms.Label();
         this.m_Type = new DevComponents.DotNetBar.Controls.ComboBoxEx();
         this.m_TypeLabel = new System.Windows.Forms.Label();
         this.m_Customise = new DevComponents.DotNetBar.ButtonX();
         ((System.ComponentModel.ISupportInitialize)(this.m_StatusBar)).BeginInit();
         this.m_HelpPanel.SuspendLayout();
         this.m_Properties.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.m_Port)).BeginInit();
         this.SuspendLayout();
         // 
         // m_CancelButton
         // 
         this.m_CancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
         this.m_CancelButton.FocusCuesEnabled = false;
         this.m_CancelButton.Location = new System.Drawing.Point(96, 12);
         this.m_CancelButton.Name = "m_CancelButton";
         this.m_CancelButton.Size = new System.Drawing.Size(75, 23);
         this.m_CancelButton.TabIndex = 1;
         this.m_CancelButton.Click += new System.EventHandler(this.m_CancelButton_Click);
         // 
         // m_BackgroundTask
         // 
         this.m_BackgroundTask.DoWork += new System.ComponentModel.DoWorkEventHandler(this.m_BackgroundTask_DoWork);
         this.m_BackgroundTask.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.m_BackgroundTask_RunWorkerCompleted);
         // 
         // m_ProgressTimer
         // 
         this.m_ProgressTimer.Tick += new System.EventHandler(this.m_ProgressTimer_Tick);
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
         // m_StatusBar
         // 
         this.m_StatusBar.AntiAlias = true;
         this.m_StatusBar.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
         this.m_StatusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.m_StatusBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.m_StatusLabel,
            this.m_ProgressBar});
         this.m_StatusBar.Location = new System.Drawing.Point(0, 388);
         this.m_StatusBar.Name = "m_StatusBar";
         this.m_StatusBar.Size = new System.Drawing.Size(373, 19);
         this.m_StatusBar.Stretch = true;
         this.m_StatusBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.m_StatusBar.TabIndex = 8;
         this.m_StatusBar.TabStop = false;
         // 
         // m_StatusLabel
         // 
         this.m_StatusLabel.Name = "m_StatusLabel";
         // 
         // m_ProgressBar
         // 
         this.m_ProgressBar.Diameter = 16;
         this.m_ProgressBar.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Center;
         this.m_ProgressBar.Maximum = 10;
         this.m_ProgressBar.Name = "m_ProgressBar";
         this.m_ProgressBar.ProgressBarType = DevComponents.DotNetBar.eCircularProgressType.Donut;
         // 
         // m_UploadCheck
         // 
         this.m_UploadCheck.AutoSize = true;
         // 
         // 
         // 
         this.m_UploadCheck.BackgroundStyle.Class = "";
         this.m_UploadCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.m_UploadCheck.FocusCuesEnabled = false;
         this.m_UploadCheck.Location = new System.Drawing.Point(204, 16);
         this.m_UploadCheck.Name = "m_UploadCheck";
         this.m_UploadCheck.Size = new System.Drawing.Size(56, 16);
         this.m_UploadCheck.TabIndex = 15;
         this.m_UploadCheck.Text = "Upload";
         // 
         // m_Password
         // 
         this.m_Password.Location = new System.Drawing.Point(16, 176);
         this.m_Password.Name = "m_Password";
         this.m_Password.Size = new System.Drawing.Size(316, 21);
         this.m_Password.TabIndex = 7;
         this.m_Password.UseSystemPasswordChar = true;
         // 
         // m_PasswordLabel
         // 
         this.m_PasswordLabel.AutoSize = true;
         this.m_PasswordLabel.Location = new System.Drawing.Point(16, 160);
         this.m_PasswordLabel.Name = "m_PasswordLabel";
         this.m_PasswordLabel.Size = new System.Drawing.Size(29, 13);
         this.m_PasswordLabel.TabIndex = 6;
         this.m_PasswordLabel.Text = "label";
         // 
         // m_UserName
         // 
         this.m_UserName.Location = new System.Drawing.Point(16, 128);
         this.m_UserName.Name = "m_UserName";
         this.m_UserName.Size = new System.Drawing.Size(316, 21);
         this.m_UserName.TabIndex = 3;
         // 
         // m_UserNameLabel
         // 
         this.m_UserNameLabel.AutoSize = true;
         this.m_UserNameLabel.Location = new System.Drawing.Point(16, 112);
         this.m_UserNameLabel.Name = "m_UserNameLabel";
         this.m_UserNameLabel.Size = new System.Drawing.Size(29, 13);
         this.m_UserNameLabel.TabIndex = 2;
         this.m_UserNameLabel.Text = "label";
         // 
         // m_URL
         // 
         this.m_URL.Location = new System.Drawing.Point(16, 32);
         this.m_URL.Name = "m_URL";
         this.m_URL.Size = new System.Drawing.Size(316, 21);
         this.m_URL.TabIndex = 1;
         // 
         // m_URLLabel
         // 
         this.m_URLLabel.AutoSize = true;
         this.m_URLLabel.Location = new System.Drawing.Point(16, 16);
         this.m_URLLabel.Name = "m_URLLabel";
         this.m_URLLabel.Size = new System.Drawing.Size(29, 13);
         this.m_URLLabel.TabIndex = 0;
         this.m_URLLabel.Text = "label";
         // 
         // m_HelpPanel
         // 
         this.m_HelpPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.m_HelpPanel.CanvasColor = System.Drawing.SystemColors.Control;
         this.m_HelpPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.m_HelpPanel.Controls.Add(this.m_Description);
         this.m_HelpPanel.Location = new System.Drawing.Point(13, 273);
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
         this.m_HelpPanel.TabIndex = 36;
         // 
         // m_Description
         // 
         this.m_Description.Location = new System.Drawing.Point(7, 5);
         this.m_Description.Name = "m_Description";
         this.m_Description.Size = new System.Drawing.Size(336, 88);
         this.m_Description.TabIndex = 0;
         // 
         // m_Properties
         // 
         this.m_Properties.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.m_Properties.CanvasColor = System.Drawing.SystemColors.Control;
         this.m_Properties.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.m_Properties.Controls.Add(this.m_Port);
         this.m_Properties.Controls.Add(this.m_PortLabel);
         this.m_Properties.Controls.Add(this.m_Type);
         this.m_Properties.Controls.Add(this.m_TypeLabel);
         this.m_Properties.Controls.Add(this.m_URLLabel);
         this.m_Properties.Controls.Add(this.m_URL);
         this.m_Properties.Controls.Add(this.m_UploadCheck);
         this.m_Properties.Controls.Add(this.m_UserNameLabel);
         this.m_Properties.Controls.Add(this.m_Password);
         this.m_Properties.Controls.Add(this.m_UserName);
         this.m_Properties.Controls.Add(this.m_PasswordLabel);
         this.m_Properties.Location = new System.Drawing.Point(12, 48);
         this.m_Properties.Name = "m_Properties";
         this.m_Properties.Size = new System.Drawing.Size(348, 212);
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
         // m_Port
         // 
         // 
         // 
         // 
         this.m_Port.BackgroundStyle.Class = "DateTimeInputBackground";
         this.m_Port.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.m_Port.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
         this.m_Port.Location = new System.Drawing.Point(204, 80);
         this.m_Port.MaxValue = 65535;
         this.m_Port.MinValue = 1;
         this.m_Port.Name = "m_Port";
         this.m_Port.ShowUpDown = true;
         this.m_Port.Size = new System.Drawing.Size(128, 21);
         this.m_Port.TabIndex = 19;
         this.m_Port.Value = 1;
         // 
         // m_PortLabel
         // 
         this.m_PortLabel.AutoSize = true;
         this.m_PortLabel.Location = new System.Drawing.Point(204, 64);
         this.m_PortLabel.Name = "m_PortLabel";
         this.m_PortLabel.Size = new System.Drawing.Size(29, 13);
         this.m_PortLabel.TabIndex = 18;
         this.m_PortLabel.Text = "label";
         // 
         // m_Type
         // 
         this.m_Type.DisplayMember = "Text";
         this.m_Type.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
         this.m_Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.m_Type.FocusCuesEnabled = false;
         this.m_Type.FormattingEnabled = true;
         this.m_Type.ItemHeight = 15;
         this.m_Type.Location = new System.Drawing.Point(16, 80);
         this.m_Type.Name = "m_Type";
         this.m_Type.Size = new System.Drawing.Size(176, 21);
         this.m_Type.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.m_Type.TabIndex = 17;
         this.m_Type.SelectedIndexChanged += new System.EventHandler(this.OnServerTypeChanged);
         // 
         // m_TypeLabel
         // 
         this.m_TypeLabel.AutoSize = true;
         this.m_TypeLabel.Location = new System.Drawing.Point(16, 64);
         this.m_TypeLabel.Name = "m_TypeLabel";
         this.m_TypeLabel.Size = new System.Drawing.Size(29, 13);
         this.m_TypeLabel.TabIndex = 16;
         this.m_TypeLabel.Text = "label";
         // 
         // m_Customise
         // 
         this.m_Customise.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
         this.m_Customise.FocusCuesEnabled = false;
         this.m_Customise.Location = new System.Drawing.Point(284, 12);
         this.m_Customise.Name = "m_Customise";
         this.m_Customise.Size = new System.Drawing.Size(75, 23);
         this.m_Customise.TabIndex = 39;
         this.m_Customise.Click += new System.EventHandler(this.OnCustomise);
         // 
         // WebGLDistributionForm
         // 
         this.AcceptButton = this.m_OKButton;
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(373, 407);
         this.ControlBox = false;
         this.Controls.Add(this.m_Customise);
         this.Controls.Add(this.m_Properties);
         this.Controls.Add(this.m_HelpPanel);
         this.Controls.Add(this.m_StatusBar);
         this.Controls.Add(this.m_OKButton);
         this.Controls.Add(this.m_CancelButton);
         this.DoubleBuffered = true;
         this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "WebGLDistributionForm";
         this.ShowIcon = false;
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         ((System.ComponentModel.ISupportInitialize)(this.m_StatusBar)).EndInit();
         this.m_HelpPanel.ResumeLayout(false);
         this.m_Properties.ResumeLayout(false);
         this.m_Properties.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.m_Port)).EndInit();
         this.ResumeLayout(false);

      }

      private void m_BackgroundTask_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
      {
         // The timer is stopped before Close so that no tick touches the progress item after the
         // form begins closing.
         m_ProgressTimer.Stop();

         Close();
      }

      /// <summary>
      /// m_Progress persists between ticks, so each cycle continues from where the previous tick
      /// left it.
      /// </summary>
      private void m_ProgressTimer_Tick(object sender, EventArgs e)
      {
         // The counter runs from 0 to 14 because the modulus is Maximum + 5. With Maximum 10,
         // ticks 10 to 14 all clamp to 10, so the ring stays full for five ticks before it
         // restarts at 0.
         m_Progress = (m_Progress + 1) % (m_ProgressBar.Maximum + 5);

         m_ProgressBar.Value = m_ProgressBar.Maximum < m_Progress ? m_ProgressBar.Maximum : m_Progress;
      }

      /// <summary>
      /// Opens the viewer customisation dialog modally with this form as owner; the button is
      /// disabled below edition level 3.
      /// </summary>
      private void OnCustomise(object sender, EventArgs e)
      {
         ViewerCustomisationForm dlg = new ViewerCustomisationForm();

         dlg.ShowDialog(this);
      }

      /// <summary>
      /// Wired to m_Type.SelectedIndexChanged, so a change made by the user and one made by code
      /// both run through here.
      /// </summary>
      private void OnServerTypeChanged(object sender, EventArgs e)
      {
         // Index 0 maps to port 21 and every other index maps to 22. This also fires when the
         // constructor sets SelectedIndex, so it overwrites any port set before that.
         m_Port.Value = m_Type.SelectedIndex == 0 ? 21 : 22;
      }
   }
}
